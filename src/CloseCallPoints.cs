/*
 * Counts close-call points during a run and shows them as a four-digit number. While enabled it
 * listens to PlaneCloseCallTrigger for single-point and bonus events, adding 1 or 25 with the
 * total capped at 9999. On player death it passes the total to PlayerUnlockedPlanes and fires the
 * close-call achievements. Missing inspector references are found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class CloseCallPoints : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    private Text pointsText;
    private ushort closeCallsPoints;
    /// <summary>
    /// Zero-pads to four digits. Example: 7 is shown as "0007".
    /// </summary>
    private readonly string decimalFour = "D4";

    public ShowBonusPointsText bonusPointsText;
    public PlayerUnlockedPlanes playerUnlockedPlanes;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        if (playerUnlockedPlanes == null)
        {
            playerUnlockedPlanes = FindObjectOfType<PlayerUnlockedPlanes>();
        }
        if (bonusPointsText == null)
        {
            bonusPointsText = FindObjectOfType<ShowBonusPointsText>();
        }

        pointsText = GetComponent<Text>();
        closeCallsPoints = 0;
    }

    private void OnEnable()
    {
        PlayerHealth.OnPlayerHasDied += PlayerDiedTallyCloseCalls;
        PlaneCloseCallTrigger.OnPlayerHasScoredPointForCloseEncounter += AddOnePointToScore;
        PlaneCloseCallTrigger.OnPlayerHasScoredBonusCloseEncounter += AddBonusPointsToScore;
        // Refreshes the label on enable, so it shows the current count before any event arrives.
        pointsText.text = closeCallsPoints.ToString(decimalFour);
    }

    //-----------------------------Private Methods--------------------------
    private void AddBonusPointsToScore()
    {
        // A byte holding 25 widens to ushort when passed to CountInPoints.
        byte bonusPoints = 25;
        CountInPoints(bonusPoints);
        pointsText.text = closeCallsPoints.ToString(decimalFour);
        bonusPointsText.ShowBonusText();
        ButtonSounds.bs.PlaySuccessSecondButtonSound();
    }

    private void AddOnePointToScore()
    {
        ushort pointsToScore = 1;
        CountInPoints(pointsToScore);
        pointsText.text = closeCallsPoints.ToString(decimalFour);
        ButtonSounds.bs.PlayUnpauseButtonSound();
    }

    private void CountInPoints(ushort countInPoints)
    {
        ushort max = 9999;
        // ushort holds up to 65535, so adding 1 or 25 to a value of at most 9999 cannot overflow
        // before the cap. Example: 9990 + 25 = 10015, which is cut back to 9999.
        closeCallsPoints += countInPoints;
        if (closeCallsPoints > max)
        {
            closeCallsPoints = max;
        }
    }

    private void PlayerDiedTallyCloseCalls()
    {
        playerUnlockedPlanes.Score_CloseCallsPoints = closeCallsPoints;

        // Achievements fire once the total reaches 50 or 100, also when a bonus passes them.
        if (closeCallsPoints >= 50)
        {
            Achievements.FiftyCloseCalls();
            // Nested under the 50 check, so a total of 100 or more fires both achievements.
            if (closeCallsPoints >= 100)
            {
                Achievements.OneHundredCloseCalls();
            }
        }
    }

    private void OnDisable()
    {
        PlayerHealth.OnPlayerHasDied -= PlayerDiedTallyCloseCalls;
        PlaneCloseCallTrigger.OnPlayerHasScoredPointForCloseEncounter -= AddOnePointToScore;
        PlaneCloseCallTrigger.OnPlayerHasScoredBonusCloseEncounter -= AddBonusPointsToScore;
    }
}
