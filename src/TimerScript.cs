/*
 * Runs the survival timer on this object's UI Text each time the object is enabled. When the run
 * ends, it saves the time, awards time achievements, hands the time to PlayerUnlockedPlanes and
 * posts it to the leaderboard. Counting continues while timerCounterIsOn is set and the player is
 * alive.
 */
using UnityEngine; 
using System.Collections;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour
{
    public PlayerUnlockedPlanes playerUnlockedPlanes; 
    private Text timerText; 
    private bool timerCounterIsOn; 
    
    private float theTime; 

    /// <summary>
    /// Two-digit format for the fraction, so 7 hundredths show as "07".
    /// </summary>
    private string decimalTwo = "D2"; 

    private void Awake() 
    {
        if(playerUnlockedPlanes == null)
            playerUnlockedPlanes = FindObjectOfType<PlayerUnlockedPlanes>(); 
        timerText = GetComponent<Text>(); 
    }

    private void OnEnable() {
        timerCounterIsOn = true; 
        StartCoroutine(StartTimer());
    }

    private IEnumerator StartTimer()
    {
        theTime = 0.0f; 
        uint theSeconds = 0U; 
        uint theSecondsBehindTheDecimal = 0U; 

        yield return new WaitForEndOfFrame(); 

        while(timerCounterIsOn && PlayerHealth.playerHealth.IsPlayerAlive == true)
        {
            // Stops the loop once whole seconds reach 999999. The text is not refreshed
            // afterwards, and the raw theTime is what gets saved.
            if(theSeconds >= 999999U) 
            {
                theSeconds = 999999U; 
                theSecondsBehindTheDecimal = 99U; 
                break; 
            }
            theTime += Time.deltaTime;
            theSeconds = (uint)theTime;
            // Example: theTime 12.345 gives 12 whole seconds and (1234.5 % 100) = 34.5, truncated
            // to 34, shown as "12.34".
            theSecondsBehindTheDecimal = (uint)((theTime * 100.0f) % 100.0f);
            
            timerText.text = theSeconds + "." + theSecondsBehindTheDecimal.ToString(decimalTwo);

            yield return new WaitForFixedUpdate();
        }
        timerCounterIsOn = false; 
        GameControl gameData = new GameControl();
        gameData.SaveScore(theTime);
        CheckTimeForAchievement();
        playerUnlockedPlanes.Score_Time = theTime; 
        GooglePlayServices.PostScoreToLeaderboard(theTime);
    }

    private void CheckTimeForAchievement()
    {
        // The checks are nested, so a time of 1000 or more triggers all three achievements, and
        // 500 triggers the first two.
        if(theTime >= 100.0f)
        {
            Achievements.OneHundredScoreTime();
            if(theTime >= 500.0f)
            {
                Achievements.FiveHundredScoreTime();
                if(theTime >= 1000.0f)
                {
                    Achievements.OneThousandScoreTime();
                }
            }
        }
    }
}
