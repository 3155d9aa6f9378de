/*
 * Moves a house toward negative world Z at the shared object speed and deactivates it once it
 * passes Z -100 or touches a mountain or windmill tower; clearing its rotation on disable stops
 * the spawner's additive random yaw from building up across reuses.
 */
using UnityEngine;

public class HouseScript : MonoBehaviour
{
	private Transform thisTransform;
	
	private void Awake()
	{
		thisTransform = GetComponent<Transform>();
		
	}

	private void Update()
	{
		if(thisTransform.position.z <= -100)
		{
			Destroy();
		}
		
		thisTransform.Translate(new Vector3(0,0,-1) * Time.deltaTime * GameConstants.objectSpeed, Space.World);
	}
	
	private void Destroy()
	{
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}
	
	private void OnDisable()
	{
		thisTransform.rotation = new Quaternion(0, 0, 0, 1.0f);
	}
	
	private void OnTriggerEnter(Collider obj)
	{
		if(obj.CompareTag(GameConstants.mountain) || obj.CompareTag(GameConstants.windmillTower))
		{
			gameObject.SetActive(false);
		}
	}
}
