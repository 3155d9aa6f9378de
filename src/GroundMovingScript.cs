/*
 * Scrolls this object toward negative world Z every frame at GameConstants.objectSpeed, and once
 * its local Z reaches zero it jumps back to local Z 240, so it loops endlessly.
 */
using UnityEngine;

public class GroundMovingScript : MonoBehaviour
{
	private Transform thisTransform;
	
	private void Awake()
	{
		thisTransform = GetComponent<Transform>();
	}
	
	private void Update()
	{
		if(thisTransform.localPosition.z <= 0)
		{
			thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, 0);
			MoveBack();
		}
		
		thisTransform.Translate(new Vector3(0,0, -1) * Time.deltaTime * GameConstants.objectSpeed, Space.World);
	}
	
	private void MoveBack()
	{
		thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, 240);
	}
}
