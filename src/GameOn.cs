using UnityEngine;




public class GameOn : MonoBehaviour
{
    [SerializeField] Canvas gameOverCanvas;

    [SerializeField] GameObject timerTextObject;

    [SerializeField] GameObject closeCallPointsTextObject;

    [SerializeField] GameObject pauseButton;

	void Awake ()
	{
		if (pauseButton == null)
		{
			pauseButton = GameObject.FindGameObjectWithTag("GameUI");
		}
	}
	/// <summary>
	/// Each subscription here is matched by the removal in OnDisable, so a disabled object never
	/// gets the death event.
	/// </summary>
	void OnEnable ()
	{
        // Subscribe to a death event
        PlayerHealth.OnPlayerHasDied += BringOutDeathUI;

        // Start a coroutine to bring out timer and closeCall
        StartCoroutine(BringOutTimerAndScoreText());
    }


	System.Collections.IEnumerator BringOutTimerAndScoreText()
	{
        bool turnOnObjects = true;

        // Wait for a little bit, while the ready and start sounds play
        yield return new WaitForSeconds(3.85f);

        // Start a sound
        LevelTransitionSounds.lts.PlayerStartGameTimerSound();

        // Bring out the objects again
        timerTextObject.SetActive(turnOnObjects);

        closeCallPointsTextObject.SetActive(turnOnObjects);        
	}

	void BringOutDeathUI()
	{
        // Stop any sounds that play
        GameMusic.gm.OverrideAndStopMusicAbruptly();
        EnviornmentSounds.es.StopAndOverrideEnvironmentSounds();

		pauseButton.SetActive(false);

		// The half-second delay lets the music and environment stops take effect before the
		// game-over canvas appears.
		Invoke("GameOverMenu", 0.5f);
	}

	void GameOverMenu()
	{
		gameOverCanvas.gameObject.SetActive(true);
	}

	void OnDisable()
	{
        // Unsubscribe to the player hit event
        PlayerHealth.OnPlayerHasDied -= BringOutDeathUI;
    }

}
