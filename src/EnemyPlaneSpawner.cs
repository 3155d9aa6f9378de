/*
 * Spawns waves of enemy planes taken from the pool. Each call made while the player is alive plays
 * a sound, then activates planes one second apart, and each wave has one more plane than the last,
 * up to five.
 */
using UnityEngine;
using System.Collections;

public class EnemyPlaneSpawner : MonoBehaviour {

	// Uses object pooling to reuse planes instead of using more ram memory
	[SerializeField]
	EnemyPlanePool enemyPlaneObjectFromPool;

	byte numberOfPlanes = 1;

	void Start () 
	{
		if (enemyPlaneObjectFromPool == null) 
		{
			enemyPlaneObjectFromPool =  FindObjectOfType<EnemyPlanePool>();
		}
    }

	public void BringOutTheEnemyPlanes()
	{
        if (PlayerHealth.playerHealth.IsPlayerAlive) 
        {
            StartCoroutine(SpawnObject());
        }
	}

	IEnumerator SpawnObject() 
	{
        LevelTransitionSounds.lts.PlayAfterMountainsFastenSeatbeltSound();
        yield return new WaitForSeconds(.2f);

        for (byte i = 0; i < numberOfPlanes; i++)
        {
            Spawn();
            yield return new WaitForSeconds(1);
        }

		numberOfPlanes++;
		if (numberOfPlanes > 5) 
		{
			numberOfPlanes = 5;
		}
	}

	private void Spawn()
    { 
	    // Returns null when every pooled plane is active, and that spawn is skipped.
	    GameObject firstObject = enemyPlaneObjectFromPool.GetPooledObject();

		if (firstObject == null)
		{
            return;
		}

        firstObject.transform.position = new Vector3(GetRandomLeftOrRightPosition(), 50, 211);
		firstObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		firstObject.SetActive(true);
	}

	private float GetRandomLeftOrRightPosition() 
	{
		float rand = 0;
		// Integer Random.Range excludes its upper bound, giving 0 or 1; left positions fall in
		// -110 to -79 and right ones in 80 to 111.
		byte leftOrRight = (byte)Random.Range(0, 2);

		switch(leftOrRight)
		{
		case 0 : // LEFT
            rand = -100 + Random.Range(-10f, 21f);
			break;
        default: // RIGHT
            rand = 100 + Random.Range(-20f, 11f);
            break;
        }
		return rand;
	}
}
