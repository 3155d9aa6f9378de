using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class DisplayUnlockedPlanesText : MonoBehaviour {

    // Each time we call this method we have the ability to display each plane that was unlocked in the game.
    ThePlanes[] planesArray;
    Text planeUnlockText;

    RectTransform textTransform;

    readonly string planeUnlocked = "Unlocked ";
    /// <summary>
    /// Starts true so a caller polling IsDisplayingUnlockedPlanes waits until the display routine
    /// has finished at least once.
    /// </summary>
    bool isDisplayingUnlockedPlanes = true;


    // Returns the state of the unlocked planes text.
    // Returns true if we are displaying the plane or is false otherwise
    public bool IsDisplayingUnlockedPlanes 
    { get { return isDisplayingUnlockedPlanes; } }

    void Awake () 
    {
        string plane1 = "OG Buster!";   // OG PLANE
        string plane2 = "Premi-yum Dhart!";  // PAPER PLANE
        string plane3 = "Flappity Flap Flap!";  // BIRD PLANE
        string plane4 = "Plane-T!";    // Plane T
        string plane5 = "Hooge Plane!";   // Hooge Plane
        string plane6 = "Bree-US Hybrid!";   // CAR TIRE PLANE
        
        bool planeLockedByDefault = false;
        isDisplayingUnlockedPlanes = true;

        planeUnlockText = GetComponent<Text>();

        // Order of which plane will unlock
        planesArray = new ThePlanes[] 
        {
            new ThePlanes(plane1, planeLockedByDefault),
            new ThePlanes(plane2, planeLockedByDefault),
            new ThePlanes(plane3, planeLockedByDefault),
            new ThePlanes(plane4, planeLockedByDefault),
            new ThePlanes(plane5, planeLockedByDefault),
            new ThePlanes(plane6, planeLockedByDefault),
        };

        textTransform = GetComponent<RectTransform>();
        // Starts 700 units right of center, off screen, so the first slide-in comes from the
        // right.
        textTransform.localPosition = new Vector3(700, 0, 0);
    }


    /* THIS METHOD is called when ever we unlock a plane. 
        * By doing so we can add the plane data ot the planesArray, and that's how we can
        * print out what planes are currently unlocked. */
    public void SetPlaneToUnlocked(byte planeIndex)
    {
        // planeIndex must be 0 to 5; a larger index throws IndexOutOfRangeException before this
        // null check runs.
        if (planesArray[planeIndex] != null)
        {
            // ex: PLANE 2 is locked to false but unlocked = true
            planesArray[planeIndex].IsUnlocked = true;
        }
    }
	
	public void DisplayUnlockedPlaneTexts()
	{
		StartCoroutine(DisplayPlaneTextRoutine());
	}

    IEnumerator DisplayPlaneTextRoutine()
    {
        // A byte count is enough for the six planes; past 255 entries the cast would wrap.
        byte numberOfPlanesToUnlock = (byte)planesArray.Length;
        float timeBetweenEachUnlockedPlane = 1.85f;

        bool aPlaneUnlocked = false;
        bool ranOnce = false;

        for (byte i = 0; i < numberOfPlanesToUnlock; i++) 
        {
            if (planesArray[i] != null)
            { 
                if (planesArray[i].IsUnlocked) 
                {
                    // The slide-in starts only once, on the first unlocked plane; each later name
                    // just replaces the text in place.
                    if (!ranOnce)
                    {
                        StartCoroutine(MoveUnlockedPlaneTextToMiddleOfScreen());
                        ranOnce = true; // We dont need to do this again until its called again
                        aPlaneUnlocked = true; // We know atleast 1 plane was unlocked
                    }

                    ButtonSounds.bs.PlaySuccessButtonSound();
                    planeUnlockText.text = planeUnlocked + planesArray[i].Plane;
                    // Each name stays up 1.85 seconds, so three unlocked planes take about 5.55
                    // seconds before the slide-out.
                    yield return new WaitForSeconds(timeBetweenEachUnlockedPlane);
                }
            }
        }

        // With nothing unlocked the text never moved in, so it is not moved out, and only the 0.1
        // second wait runs.
        if (aPlaneUnlocked) 
        {
                StartCoroutine(MoveUnlockedPlaneTextFromMiddleToOutOfTheScreen());
        }

        float timeDelayForTextToGetOffScreen = .1f; // Waits X amount of seconds before displaying that we have stopped displaying texts
        yield return new WaitForSeconds(timeDelayForTextToGetOffScreen);

        planeUnlockText.text = string.Empty;

        // Stays false after this, since nothing shown sets it back to true.
        isDisplayingUnlockedPlanes = false;
    }

    IEnumerator MoveUnlockedPlaneTextToMiddleOfScreen() 
    {
        float xPosition = textTransform.localPosition.x;
        float speedOfText = 10000f;
        float stopPosition = 0;

        // Exact float equality works because xPosition is clamped to stopPosition on the last
        // step.
        while (textTransform.localPosition.x != stopPosition) 
        {
            // At 10000 units per second and 60 fps each frame moves about 167 units, so 700 units
            // takes about 5 frames.
            xPosition -= Time.deltaTime * speedOfText;
            if (xPosition < stopPosition) 
            {
                xPosition = stopPosition;
            }

            textTransform.localPosition = new Vector3(xPosition, 0, 0);
            yield return new WaitForEndOfFrame();
        }
    }

    IEnumerator MoveUnlockedPlaneTextFromMiddleToOutOfTheScreen()
    {
        float xPosition = textTransform.localPosition.x;
        float speedOfText = 10000f;
        // Keeps moving left from the middle to -800, the mirror of the 700 start.
        float stopPosition = -800;

        while (textTransform.localPosition.x != stopPosition)
        {
            xPosition -= Time.deltaTime * speedOfText;
            if (xPosition < stopPosition)
            {
                xPosition = stopPosition;
            }

            textTransform.localPosition = new Vector3(xPosition, 0, 0);
            yield return new WaitForEndOfFrame();
        }
    }

    class ThePlanes 
    {
        string plane;
        bool isUnlocked;

        public ThePlanes(string _s, bool _l) 
        {
            plane = _s;
            isUnlocked = _l;
        }
        public string Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        public bool IsUnlocked
        {
            get { return isUnlocked; }
            set { isUnlocked = value; }
        }
    }
}
