/*
 * Animates one smoke puff: each frame it spins, rises ten units per second and grows while its X
 * scale is at most 2.5, and it deactivates itself at local Z 20 or above; disabling resets
 * position, scale and rotation so the spawner can reactivate it from the start.
 */
using UnityEngine;

public class HouseChimneySmoke : MonoBehaviour
{
	private Transform smoke;
	
	private void Awake()
	{
		smoke = GetComponent<Transform>();
	}
	
	private void OnEnable()
	{
	}

	private void Update()
	{
		if(smoke.localPosition.z >= 20)
		{
			Destroy();
			return;
		}
		
		smoke.Rotate(0, 50 * Time.deltaTime, 50 * Time.deltaTime, Space.Self);
		
		smoke.Translate(new Vector3(0, 1 * Time.deltaTime * 10, 0), Space.World);
		
		if(smoke.localScale.x <= 2.5f)
		{
			Vector3 smokeScale = new Vector3(1, 1, 1);
			
			smoke.localScale += smokeScale * Time.deltaTime * 0.25f;
			smoke.localScale += smokeScale * Time.deltaTime * 0.25f;
			smoke.localScale += smokeScale * Time.deltaTime * 0.25f;
		}
	}
	
	private void Destroy()
	{
		gameObject.SetActive(false);
	}
	
	private void ResetSmokeTransformation()
	{
		smoke.localPosition = new Vector3(0, 0, 0);
		smoke.localScale = new Vector3(1,1,1);
		smoke.rotation = new Quaternion(0, 0, 0, 1.0f);
	}
	
	private void OnDisable()
	{
		ResetSmokeTransformation();
		Destroy();
	}
}
