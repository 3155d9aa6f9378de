/*
 * Writes timing stats to a Text component about six times a second, using a frame delta that is
 * smoothed each frame by 10% toward the latest value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class InGameStats : MonoBehaviour
{
	private Text stats;

	private float deltaTime;

	private void Awake()
	{
		stats = GetComponent<Text>();
		
		StartCoroutine(ShowText());
	}

	private void Update ()
	{
		// For example, a stored 0.02 with a new delta of 0.01 becomes 0.019, so FPS reads about
		// 52.6.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}

	private IEnumerator ShowText()
	{
		while(true)
		{
			stats.text =
			"\n" +
			"Time played since start: " + Time.realtimeSinceStartup +
			"\nTime played on level : " + Time.timeSinceLevelLoad +
			"\nFPS: " + 1.0f / deltaTime +
			"\nMS: " + (deltaTime * 1000.0f) +
			"\n" +
			"Game status : Beta Build: 0x0004" +
			"\nCreator : Jsp";
		
			yield return new WaitForSeconds(0.16666667f);
		}
	}
}
