/*
 * Places pooled pirate ships in up to five lanes ahead of the player. Start fixes each lane's x
 * inside its own band at height -27. Each BringOutThePirateShips call first re-rolls every lane's
 * z between 220 and 270. It then takes the requested number of ships from PirateShipPool,
 * activates them and puts each ship in a distinct lane.
 */
using UnityEngine;

public class PirateShipSpawner : MonoBehaviour
{
	[SerializeField]
	private PirateShipPool pirateShipPool;

	/// <summary>
	/// Five lane positions. The x bands set in Start keep the lanes at least 25 units apart; for
	/// example, lane 1 lies in -35..-30 and lane 2 in -5..5.
	/// </summary>
	Vector3[] pos = new Vector3[5];

	private void Awake()
	{
		if (pirateShipPool == null)
		{
			pirateShipPool = FindObjectOfType<PirateShipPool>();
		}
	}

	private void Start()
	{
		pos[0] = new Vector3(Random.Range(-70f, -65f), -27, 220f);
		pos[1] = new Vector3(Random.Range(-35f, -30f), -27, 220f);
		pos[2] = new Vector3(Random.Range(-5f, 5f), -27, 220f);
		pos[3] = new Vector3(Random.Range(30f, 35f), -27, 220f);
		pos[4] = new Vector3(Random.Range(65f, 70f), -27, 220f);
	}

	/// <summary>
	/// Any count other than 1 to 5, including 0, spawns a single ship.
	/// </summary>
	public void BringOutThePirateShips(byte _numOfShips)
	{
		RandomForwardPosition();

		switch (_numOfShips)
		{
			case 1:
			SpawnOneShip();
			break;

			case 2:
			SpawnTwoShips();
			break;

			case 3:
			SpawnThreeShips();
			break;

			case 4:
			SpawnFourShips();
			break;

			case 5:
			SpawnFiveShips();
			break;

			default:
			SpawnOneShip();
			break;
		}
	}

	private void RandomForwardPosition()
	{
		for (byte i = 0; i < pos.Length; i++)
		{
			pos[i].z = Random.Range(220f, 270f);
		}
	}

	private void SpawnOneShip()
	{
		GameObject ps1 = pirateShipPool.GetPooledObject();
		if (ps1 == null) return;

		// The int overload of Random.Range excludes its upper bound, so this picks a lane from 0
		// to 4.
		byte random1 = (byte)Random.Range(0, pos.Length);
		ps1.transform.position = pos[random1];
		ps1.SetActive(true);
	}

	private void SpawnTwoShips()
	{
		GameObject ps1 = pirateShipPool.GetPooledObject();
		if (ps1 == null) return;
		ps1.SetActive(true);

		GameObject ps2 = pirateShipPool.GetPooledObject();
		if (ps2 == null) return;
		ps2.SetActive(true);

		// random2 starts at 0 and is redrawn only while it equals random1. With random1 = 3 the
		// loop never runs, and the second ship takes lane 0.
		byte random1;
		byte random2 = 0;

		random1 = (byte)Random.Range(0, pos.Length);

		while (random2 == random1)
		{
			random2 = (byte)Random.Range(0, pos.Length);
		}

		ps1.transform.position = pos[random1];
		ps2.transform.position = pos[random2];
	}

	private void SpawnThreeShips()
	{
		GameObject ps1 = pirateShipPool.GetPooledObject();
		if (ps1 == null) return;
		ps1.SetActive(true);

		GameObject ps2 = pirateShipPool.GetPooledObject();
		if (ps2 == null) return;
		ps2.SetActive(true);

		GameObject ps3 = pirateShipPool.GetPooledObject();
		if (ps3 == null) return;
		ps3.SetActive(true);

		byte[] ran = new byte[3];

		// Every value written into ran is used as an index into pos, so each must be below 5.
		GameFunctions.GetRandomNonRepeatingValues(ref ran, 7);

		ps1.transform.position = pos[ran[0]];
		ps2.transform.position = pos[ran[1]];
		ps3.transform.position = pos[ran[2]];
	}

	private void SpawnFourShips()
	{
		byte[] ran = new byte[4];

		GameObject[] ps = new GameObject[4];

		for (byte i = 0; i < 4; i++)
		{
			ps[i] = pirateShipPool.GetPooledObject();
			if (ps[i] == null) return;

			ps[i].SetActive(true);
		}

		GameFunctions.GetRandomNonRepeatingValues(ref ran, 6);

		for (byte i = 0; i < 4; i++)
		{
			if (ps[i] != null)
			{
				ps[i].transform.position = pos[ran[i]];
			}
		}

	}

	private void SpawnFiveShips()
	{
		GameObject[] ps = new GameObject[5];

		for (byte i = 0; i < 5; i++)
		{
			ps[i] = pirateShipPool.GetPooledObject();
			if (ps[i] == null) return;

			ps[i].SetActive(true);
			// All five lanes are used in order, so no random selection is needed here.
			ps[i].transform.position = pos[i];
		}

	}
}
