using UnityEngine;

public class GameManager : MonoBehaviour {
	public static GameManager gm = null;

	/// <summary>
	/// Static, so it survives scene reloads; the save files are only checked once per app run.
	/// </summary>
	private static bool bootedUpOnce = false;

	private bool playerStartedGame;
	private bool playerPaused;

	public bool PlayerStartedGame
	{
		get { return playerStartedGame; }
		set { playerStartedGame = value; }
	}

	public bool PlayerPaused
	{
		get { return playerPaused; }
		set { playerPaused = value; }
	}

	void Awake ()
	{
		// Each scene load replaces gm with the newest instance.
		gm = this;

		// Remove all frame limits
		Application.targetFrameRate = -1;

        // Let the phone follow its own sleep setting
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        // Unpause the game
        Time.timeScale = 1;

        // Unmute the game
        AudioListener.pause = false;
    }

	void Start()
	{
		// Create the game save file if this is the first time we are booting the game up
		if (bootedUpOnce == false)
		{
            // Create the save file so we can save any score
            GameControl gameControl = new GameControl();
            gameControl.CreateInitialFile();

            // Create the save file to determine what has been unlocked
            UnlockablesControl unlockablesControl = new UnlockablesControl();
            unlockablesControl.CreateInitialFile();

            // We have booted up for the first time (only ever used here)
            bootedUpOnce = true;
		}
	}
}
