/*
 * Places pooled houses at a random X from -85 to 85, height -29.5 and Z 260, each with a random
 * yaw; the first comes after 4 to 6 seconds and the rest every 3 to 6 seconds, while the player
 * lives and StopSpawn is unset.
 */
using UnityEngine;
using System.Collections;

public class HouseSpawner : MonoBehaviour
{
	[SerializeField]
    private HousePool houseObjectFromPool; 

    /// <summary>
    /// Guards BringOutTheHouses so that only one spawning coroutine runs at a time.
    /// </summary>
    private bool routineRunning;
    
    private bool stopSpawn;

    private void Start()
    {
    	if(houseObjectFromPool == null)
    	{
    		houseObjectFromPool = FindObjectOfType<HousePool>();
    	}
    	StartCoroutine(SpawnObject());
    }

	public bool StopSpawn
	{
		set { stopSpawn = value; }
	}
	
    public void BringOutTheHouses()
    {
    	if(!routineRunning)
    	{
    		StartCoroutine(SpawnObject());
    	}
    }

    private IEnumerator SpawnObject()
    {
    	routineRunning = true;
		float spawnRate = 3.0f;
		
		yield return new WaitForSeconds(Random.Range(4.0f, 6.0f));
		
		while(PlayerHealth.playerHealth.IsPlayerAlive && stopSpawn == false)
		{
			Spawn();
			spawnRate = Random.Range(3.0f, 6.0f);
			yield return new WaitForSeconds(spawnRate);
		}
		routineRunning = false;
		// The stop request is consumed here, so a later BringOutTheHouses call starts spawning
		// again.
		stopSpawn = false;
	}
	
	private void Spawn()
	{
		GameObject house = houseObjectFromPool.GetPooledObject();
		if(house == null)
		{
			return;
		}
		house.transform.position = new Vector3(Random.Range(-85.0f, 85.0f), -29.5f, 260);
		
		house.transform.Rotate(new Vector3(0, Random.Range(-30.0f, 31.0f), 0));
		house.SetActive(true);
	}
}
