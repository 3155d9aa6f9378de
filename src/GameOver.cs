/*
 * Runs the game-over screen. It shows the best saved score, waits for any unlock announcement,
 * then starts the game-over music and reveals the menu buttons. Unity calls OnEnable before Start,
 * so the best-score text is filled before Start launches the coroutine. The coroutine asks
 * PlayerUnlockedPlanes to check unlocks, waits 1.75 s, and shows unlock text through
 * DisplayUnlockedPlanesText. It waits until that display finishes before playing sounds and
 * enabling the buttons. The retry and credits buttons hide or restore the UI through PutAwayUI,
 * and retry reloads the active scene after a fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Prefix placed before the formatted best score.
    /// </summary>
    private const string HIGH_SCORE_BEST_STRING = "Best : ";

    [SerializeField] DisplayUnlockedPlanesText displayUnlockedPlaneText;

    [SerializeField] Text highScoreText;

    [SerializeField] Text gameOverText;
   
	[SerializeField] Button retryButton;

    [SerializeField] FadeTheScreen fadeScreen;

	[SerializeField] GameObject gameTitle;

    [SerializeField] Button creditsButton;

    [SerializeField] GameObject creditsPanel;

    [SerializeField] Text timerCounterText;

    [SerializeField] Text closeCallPointsText;

    [SerializeField] Button leadboardsButton;

    [SerializeField] Button achievementsButton;
    
    void Awake ()
    {
        // Fallback lookup by object name when the field is not assigned in the inspector.
        // GameObject.Find only finds active objects.
        if (highScoreText == null)
        {
            highScoreText = GameObject.Find("HighScoreText").GetComponent<Text>();
        }

        if (fadeScreen == null)
        {
            fadeScreen = FindObjectOfType<FadeTheScreen>();
        }

        // Credits start hidden no matter how the scene was saved.
        creditsPanel.SetActive(false);
    }

    void Start ()
    {
        // Start the gameover sequence animation
        StartCoroutine(AnimateGameOverTitleThenShowGameOverMenuUI());
    }

	/// <summary>
	/// Runs on every enable, so the best score is reloaded from the save file each time the screen
	/// appears.
	/// </summary>
	void OnEnable ()
	{
        // Will be called everytime this object is turned on (game object)
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        ParseInBestTime();
	}

    IEnumerator AnimateGameOverTitleThenShowGameOverMenuUI ()
    {
        PlayerUnlockedPlanes playerUnlocked = FindObjectOfType<PlayerUnlockedPlanes>();

        if (playerUnlocked != null)
        {
            playerUnlocked.CheckScoresToSeeWhatPlanePlayerUnlocked();
        }

       

        // Let the gameover sequence animation run for a little bit before opening the menu UI
        yield return new WaitForSeconds(1.75f);

        displayUnlockedPlaneText.DisplayUnlockedPlaneTexts();

        // Holds the coroutine until the unlock display reports it is done; the music and buttons
        // wait on this.
        yield return new WaitUntil(() => displayUnlockedPlaneText.IsDisplayingUnlockedPlanes == false);

        // Play sound that we are gameover
        GameMusic.gm.PlayGameOverMusic();

        LevelTransitionSounds.lts.PlayPlayerDeathSound();

        // Disables the Animator so it stops driving the game-over text.
        gameOverText.gameObject.GetComponent<Animator>().enabled = false;

        ShowButtonsAndUIAfterGameOverAnimation();   
    }

    void ShowButtonsAndUIAfterGameOverAnimation ()
    {
        bool turnOnObjects = true;

        leadboardsButton.gameObject.SetActive(turnOnObjects);

        achievementsButton.gameObject.SetActive(turnOnObjects);

        retryButton.gameObject.SetActive(turnOnObjects);

        creditsButton.gameObject.SetActive(turnOnObjects);

        highScoreText.gameObject.SetActive(turnOnObjects);
    }

    //END OF PROCESSES -------------------

    void ParseInBestTime()
    {
        GameControl gameControl = new GameControl();
        float highScoreResult = gameControl.LoadScore();

        // Worked example: 2.0625 gives integral 2, and 206.25 % 100 is 6.25, truncated to 6. D2
        // pads that to "06", so the text reads "Best : 2.06".
        uint integralPart = (uint)highScoreResult;
        uint fractionalPart = (uint)((highScoreResult * 100) % 100);

        highScoreText.text = HIGH_SCORE_BEST_STRING + integralPart + "." + fractionalPart.ToString("D2");

    }

    public void RestartGame()
    {
        // Play sound just for pressing the button
        ButtonSounds.bs.PlayAcceptButtonSound();

        // Stop any sounds immediately
        GameMusic.gm.OverrideAndStopMusicAbruptly();

		// Covers the screen before the scene reloads.
		fadeScreen.FadeIn(0.5f);

		PutAwayUI(true);

		gameTitle.SetActive(true);

		// The one-second delay lets the 0.5 s fade finish. Invoke finds the method by name, so
		// renaming RestartingGame means changing this string too.
		Invoke("RestartingGame", 1.0f);
	}

    public void ShowCredits()
    {
        ButtonSounds.bs.PlayControlsChangingSound();

        PutAwayUI(true);

        creditsPanel.SetActive(true);
    }

    public void CloseCredits ()
    {
        ButtonSounds.bs.PlayControlsChangingSound();

        PutAwayUI(false);

        creditsPanel.SetActive(false);

    }

	/// <summary>
	/// option is inverted so that true means hide: PutAwayUI(true) turns the texts and buttons off,
	/// and PutAwayUI(false) turns them back on.
	/// </summary>
	void PutAwayUI(bool option)
	{
		option = !option;

		gameOverText.enabled = option;

		highScoreText.enabled = option;

		retryButton.gameObject.SetActive(option);

		creditsButton.gameObject.SetActive(option);

        leadboardsButton.gameObject.SetActive(option);

        achievementsButton.gameObject.SetActive(option);

        timerCounterText.enabled = option;

        closeCallPointsText.enabled = option;
	}


    void RestartingGame()
    {
        // Reloading the active scene by its build index restarts the game from a fresh copy of the
        // scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

}
