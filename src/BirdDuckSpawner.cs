using System.Collections;
using UnityEngine;

/// <summary>
/// Places fixed duck formations at 200 units ahead or more; each formation takes birds from the
/// shared pool.
/// </summary>
public class BirdDuckSpawner : MonoBehaviour
{
    // This class works on a object pooling system
    // Keeping the game objects in the memory and 
    // setting them to active and in-active when we want to spawn or remove them
    [SerializeField]
    BirdDuckPool birdDuckObjectFromPool;

    private void Awake()
    {
        if (birdDuckObjectFromPool == null)
        {
            birdDuckObjectFromPool = FindObjectOfType<BirdDuckPool>();
        }
    }

    public void BringOutLeftFormationBirds()
    {
        SpawnLeftFormationBirds();
    }

    private void SpawnLeftFormationBirds()
    {
        // Spaced 10 apart in x and 15 in z: x goes -30, -20 up to 30 while z goes 200, 215 up to
        // 290.
        byte howManyBirds = 7;
        GameObject[] obj = new GameObject[howManyBirds];
        Vector3[] spawnVector = new Vector3[howManyBirds];

        float zStart = 200.0f;
        float xStart = -30.0f;

        // The first bird is starting at an x of -30, and each bird after that is 
        // 10 in the x axis spot further, up until the last bird being at an x of 30
        // the gaps between each bird are 10 x's apart, all within 30 distance from the player
        // also the z axis value is 15 farther away for each bird
        for (byte i = 0; i < howManyBirds; i++)
        {
            spawnVector[i] = new Vector3(xStart, 0, zStart);
            xStart += 10.0f;
            zStart += 15.0f;
        }

        for (byte i = 0; i < howManyBirds; i++)
        {
            obj[i] = birdDuckObjectFromPool.GetPooledObject();

            // A full pool ends the formation early, so fewer than seven birds may appear.
            if (obj[i] == null)
                break;

            // Activated before being positioned, so for that moment the bird sits wherever it was
            // last left.
            obj[i].SetActive(true);

            obj[i].transform.position = spawnVector[i];
            obj[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }
    }

    public void BringOutRightFormationBirds()
    {
        SpawnRightFormationBirds();
    }
    private void SpawnRightFormationBirds()
    {
        byte howManyBirds = 7;
        GameObject[] obj = new GameObject[howManyBirds];
        Vector3[] spawnVector = new Vector3[howManyBirds];

        float zStart = 200.0f;
        // Mirror of the left formation: x goes 30 down to -30 while z goes 200 up to 290.
        float xStart = 30.0f;

        // The first bird is starting at an x of 30, and each bird after that is 
        // 10 in the x axis spot lower, up until the last bird being at an x of -30
        // the gaps between each bird are 10 x's apart, all within 30 distance from the player
        // also the z axis value is 15 farther away for each bird
        for (byte i = 0; i < howManyBirds; i++)
        {
            spawnVector[i] = new Vector3(xStart, 0, zStart);
            xStart -= 10.0f;
            zStart += 15.0f;
        }

        for (byte i = 0; i < howManyBirds; i++)
        {
            obj[i] = birdDuckObjectFromPool.GetPooledObject();

            if (obj[i] == null)
                break;

            obj[i].SetActive(true);

            obj[i].transform.position = spawnVector[i];
            obj[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }
    }

    public void BringOutWeaveThroughLeftRightMiddleBirds()
    {
        SpawnWeaveThroughLeftRightMiddleShape();
    }

    private void SpawnWeaveThroughLeftRightMiddleShape()
    {
        byte howManyBirds = 7;
        GameObject[] obj = new GameObject[howManyBirds];
        Vector3[] spawnVector = new Vector3[howManyBirds];

        // First, first = (-30, 0, 200)
        // Second, first = (-20, 0, 215)
        // third, first = (-10, 0, 230)
        // first, first = (30, 0, 230)
        // second, first = (20, 0, 245)
        // third, first = (10, 0, 260)
        // fourth, first = (0, 0, 275)
        spawnVector[0] = new Vector3(-30.0f, 0, 200.0f);
        // Two diagonal lines: three from the left at z 200 to 230, then four from the right at z
        // 230 to 275, ending in the centre.
        spawnVector[1] = new Vector3(-20.0f, 0, 215.0f);
        spawnVector[2] = new Vector3(-10.0f, 0, 230.0f);
        spawnVector[3] = new Vector3(30.0f, 0, 230.0f);
        spawnVector[4] = new Vector3(20.0f, 0, 245.0f);
        spawnVector[5] = new Vector3(10.0f, 0, 260.0f);
        spawnVector[6] = new Vector3(0, 0, 275.0f);

        for (byte i = 0; i < howManyBirds; i++)
        {
            obj[i] = birdDuckObjectFromPool.GetPooledObject();

            if (obj[i] == null)
                break;

            obj[i].SetActive(true);

            obj[i].transform.position = spawnVector[i];
            obj[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }
    }

    public void BringOutWeaveThroughRightLeftMiddleBirds()
    {
        SpawnWeaveThroughRightLeftMiddleShape();
    }

    private void SpawnWeaveThroughRightLeftMiddleShape()
    {
        byte howManyBirds = 7;
        GameObject[] obj = new GameObject[howManyBirds];
        Vector3[] spawnVector = new Vector3[howManyBirds];

        // First, first = (30, 0, 200)
        // Second, first = (20, 0, 215)
        // third, first = (10, 0, 230)
        // first, first = (-30, 0, 230)
        // second, first = (-20, 0, 245)
        // third, first = (-10, 0, 260)
        // fourth, first = (0, 0, 275)
        spawnVector[0] = new Vector3(30.0f, 0, 200.0f);
        // Mirror of the left-first weave: three from the right, then four from the left ending in
        // the centre.
        spawnVector[1] = new Vector3(20.0f, 0, 215.0f);
        spawnVector[2] = new Vector3(10.0f, 0, 230.0f);
        spawnVector[3] = new Vector3(-30.0f, 0, 230.0f);
        spawnVector[4] = new Vector3(-20.0f, 0, 245.0f);
        spawnVector[5] = new Vector3(-10.0f, 0, 260.0f);
        spawnVector[6] = new Vector3(0, 0, 275.0f);

        for (byte i = 0; i < howManyBirds; i++)
        {
            obj[i] = birdDuckObjectFromPool.GetPooledObject();

            if (obj[i] == null)
                break;

            obj[i].SetActive(true);

            obj[i].transform.position = spawnVector[i];
            obj[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }
    }

    public void BringOutSpawnBigVShapeFormationBirds()
    {
        StartCoroutine(SpawnBigVShape());
    }
    /// <summary>
    /// All five start stacked at x 0, then after half a second the outer pairs spread to plus and
    /// minus 12 and 6, forming a V with its point nearest the player.
    /// </summary>
    IEnumerator SpawnBigVShape()
    {
        GameObject[] birds = new GameObject[5];
        Vector3[] startPositions = new Vector3[5];
        startPositions[0] = new Vector3(0, 0, 230);
        startPositions[1] = new Vector3(0, 0, 215);
        startPositions[2] = new Vector3(0, 0, 200);
        startPositions[3] = new Vector3(0, 0, 215);
        startPositions[4] = new Vector3(0, 0, 230);

        for (byte i = 0; i < 5; i++)
        {
            birds[i] = birdDuckObjectFromPool.GetPooledObject();

            // An early break leaves later array slots null; MoveEnds leaves a pair with a null
            // bird where it is.
            if (birds[i] == null)
                break;

            birds[i].SetActive(true);
            birds[i].transform.position = startPositions[i];
            birds[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }

        // The wait lets the stacked birds travel toward the player before they fan out.
        yield return new WaitForSeconds(0.5f);

        StartCoroutine(MoveEnds(birds[0], birds[4], 12));
        StartCoroutine(MoveEnds(birds[1], birds[3], 6));
    }

    /// <summary>
    /// Moves the first bird to negative targetPosX and the second to positive, 50 units per second,
    /// keeping each one's depth.
    /// </summary>
    IEnumerator MoveEnds(GameObject _birdOne, GameObject _birdTwo, float targetPosX)
    {
        if (_birdOne == null || _birdTwo == null)
            yield break;

        // Ends only when the first bird lands exactly on its target; MoveTowards does reach it
        // exactly, and the second bird travels the same distance, so both arrive together.
        while (_birdOne.transform.position.x != -targetPosX)
        {
            _birdOne.transform.position = Vector3.MoveTowards(_birdOne.transform.position, new Vector3(-targetPosX, 0, _birdOne.transform.position.z), 50 * Time.deltaTime);
            _birdTwo.transform.position = Vector3.MoveTowards(_birdTwo.transform.position, new Vector3(targetPosX, 0, _birdTwo.transform.position.z), 50 * Time.deltaTime);

            yield return new WaitForFixedUpdate();
        }
    }

    public void BringOutSmallVShapedFormationBirds()
    {
        StartCoroutine(SmallVShapeBirds());
    }

    /// <summary>
    /// Three birds from x 0, the two outer ones spreading to plus and minus 10 after half a second.
    /// </summary>
    IEnumerator SmallVShapeBirds()
    {
        GameObject[] birds = new GameObject[3];
        Vector3[] startPositions = new Vector3[3];
        startPositions[0] = new Vector3(0, 0, 215);
        startPositions[1] = new Vector3(0, 0, 200);
        startPositions[2] = new Vector3(0, 0, 215);

        for (byte i = 0; i < 3; i++)
        {
            birds[i] = birdDuckObjectFromPool.GetPooledObject();

            if (birds[i] == null)
                break;

            birds[i].SetActive(true);
            birds[i].transform.position = startPositions[i];
            birds[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }

        yield return new WaitForSeconds(0.5f);

        StartCoroutine(MoveEnds(birds[0], birds[2], 10));
    }

    public void BringOutUpsideDownVWithGapInMiddleFormationBirds()
    {
        StartCoroutine(SpawnUpsideDownVWithGapInMiddleFormationBirds());
    }
    /// <summary>
    /// Pairs share a depth and spread to 33, 26 and 16 each side, so the nearest pair is widest and
    /// the centre stays open.
    /// </summary>
    IEnumerator SpawnUpsideDownVWithGapInMiddleFormationBirds()
    {
        GameObject[] birds = new GameObject[6];
        Vector3[] startPositions = new Vector3[6];
        startPositions[0] = new Vector3(0, 0, 200);
        startPositions[1] = new Vector3(0, 0, 215);
        startPositions[2] = new Vector3(0, 0, 230);
        startPositions[3] = new Vector3(0, 0, 230);
        startPositions[4] = new Vector3(0, 0, 215);
        startPositions[5] = new Vector3(0, 0, 200);

        for (byte i = 0; i < 6; i++)
        {
            birds[i] = birdDuckObjectFromPool.GetPooledObject();

            if (birds[i] == null)
                break;

            birds[i].SetActive(true);
            birds[i].transform.position = startPositions[i];
            birds[i].transform.rotation = new Quaternion(0, 0, 0, 1);
        }

        yield return new WaitForSeconds(0.5f);

        StartCoroutine(MoveEnds(birds[0], birds[5], 33));
        StartCoroutine(MoveEnds(birds[1], birds[4], 26));
        StartCoroutine(MoveEnds(birds[2], birds[3], 16));
    }
}
