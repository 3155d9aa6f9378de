/*
 * Runs the main menu. Awake shows only the menu canvas, Start fades the screen and reveals the
 * buttons, and the panel methods swap the buttons and title for a panel and back. StartTheGame
 * raises the static OnPlayerStart event at once, which the level code listens to. A coroutine then
 * plays the title animation for 1 s before switching to the game canvas and setting GameManager's
 * started flag. Choosing a new plane reloads the whole scene after a fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class StartGame : MonoBehaviour {
    [SerializeField]
    private Canvas gameUI;
    [SerializeField]
    private Canvas mainMenuUI;
    [SerializeField]
    private Canvas choosePlanePanel;
    [SerializeField]
    private GameObject fadeScreen;
    [SerializeField]
    private GameObject choosePlaneButton;
    [SerializeField]
    private GameObject startButton;
    [SerializeField]
    private GameObject optionsButton;
    [SerializeField]
    private GameObject helpButton;
    [SerializeField]
    private GameObject optionsPanel;
    [SerializeField]
    private GameObject gameTitle;

    public delegate void PlayerStartedGame();
    public static event PlayerStartedGame OnPlayerStart;

    private void Awake() {
        if (gameUI == null) {
            gameUI = GameObject.FindGameObjectWithTag("GameUI").GetComponent<Canvas>();
        }
        // Hidden at once, so only the menu canvas shows until the game starts.
        gameUI.gameObject.SetActive(false);
        if (mainMenuUI == null) {
            mainMenuUI = GetComponentInParent<Canvas>();
        }
        mainMenuUI.gameObject.SetActive(true);
    }

    private void Start() {
        // The fade object is activated first if it is inactive, then faded out over 0.5 s either
        // way.
        if (fadeScreen.activeSelf) {
            fadeScreen.GetComponent<FadeTheScreen>().FadeOut(0.5f);
        } else if (!fadeScreen.activeSelf) {
            fadeScreen.SetActive(true);
            fadeScreen.GetComponent<FadeTheScreen>().FadeOut(0.5f);
        }
        // Buttons appear after the same 0.5 s that the fade takes.
        Invoke("BringOutButtons", 0.5f);
        GameMusic.gm.PlayMainMenuMusic();
    }

    private void BringOutButtons() {
        startButton.SetActive(true);
        choosePlaneButton.SetActive(true);
        optionsButton.SetActive(true);
        helpButton.SetActive(true);
    }

    private void PutAwayButtonsAndGameTitle(bool option) {
        // The flag is inverted: true hides the buttons and title, and false shows them again.
        option = !option;
        startButton.SetActive(option);
        choosePlaneButton.SetActive(option);
        optionsButton.SetActive(option);
        gameTitle.SetActive(option);
        helpButton.SetActive(option);
    }

    private void PutAwayOnlyButtons() {
        bool state = false;
        startButton.SetActive(state);
        choosePlaneButton.SetActive(state);
        optionsButton.SetActive(state);
        helpButton.SetActive(state);
    }

    public void EnterChoosePlanePanel() {
        ButtonSounds.bs.PlayAcceptButtonSound();
        PutAwayButtonsAndGameTitle(true);
        choosePlanePanel.gameObject.SetActive(true);
    }

    public void ExitChoosePlanePanel() {
        ButtonSounds.bs.PlayDeclinedButtonSound();
        PutAwayButtonsAndGameTitle(false);
    }

    public void EnterOptionsPanel() {
        ButtonSounds.bs.PlayAcceptButtonSound();
        PutAwayButtonsAndGameTitle(true);
        optionsPanel.SetActive(true);
    }

    public void ExitOptionsPanel() {
        ButtonSounds.bs.PlayDeclinedButtonSound();
        PutAwayButtonsAndGameTitle(false);
        optionsPanel.SetActive(false);
        SoundManager.sm.SaveSoundSetting();
    }

    public void EnterHelpPanel() {
        ButtonSounds.bs.PlayAcceptButtonSound();
        PutAwayButtonsAndGameTitle(true);
    }

    public void ExitHelpPanel() {
        ButtonSounds.bs.PlayDeclinedButtonSound();
        PutAwayButtonsAndGameTitle(false);
    }

    /// <summary>
    /// The scene is reloaded by build index once the 0.5 s fade ends, so every object starts over.
    /// </summary>
    public void ExitChoosePlanePanelAndRestartGame() {
        fadeScreen.GetComponent<FadeTheScreen>().FadeIn(0.5f);
        gameTitle.SetActive(true);
        Invoke("SwitchNewPlaneRestartGame", 0.5f);
    }

    private void SwitchNewPlaneRestartGame() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void StartTheGame() {
        // -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on during play.
        Screen.sleepTimeout = -1;
        GameFunctions.ForceGarbageCollection();
        ButtonSounds.bs.PlayAcceptButtonSound();
        // The event is null when nothing has subscribed, so it is checked before being raised.
        if (OnPlayerStart != null) {
            OnPlayerStart();
        }
        // The event has already fired before this coroutine's 1 s wait, so level code runs while
        // the title animation still plays.
        StartCoroutine(DoThingsBeforeStartingGame());
    }

    IEnumerator DoThingsBeforeStartingGame() {
        PutAwayOnlyButtons();
        gameTitle.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        // Set only after the wait, so TeleportCounter ignores teleports made during the title
        // animation.
        GameManager.gm.PlayerStartedGame = true;
        gameTitle.GetComponent<Animator>().enabled = false;
        gameTitle.SetActive(false);
        mainMenuUI.gameObject.SetActive(false);
        gameUI.gameObject.SetActive(true);
    }
}
