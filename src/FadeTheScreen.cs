/*
 * Fades a full-screen black panel. FadeOut takes it from opaque to clear and then hides it; FadeIn
 * takes it from clear to opaque and hides it afterwards only if turnOffWhenDone is set.
 * startWithPanelOn chooses whether the panel shows before any fade.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeTheScreen : MonoBehaviour {

    Image panelScreen;

    public bool startWithPanelOn;
    public bool turnOffWhenDone;

    void Awake() 
    {
        panelScreen = GetComponent<Image>();
    }

    void Start() 
    {
        if (startWithPanelOn)
        {
            panelScreen.enabled = true;
        }
        else 
        {
            panelScreen.enabled = false;
        }
    }

    public void FadeOut(float seconds)
    {
        IEnumerator method = FadeOutCoroutine(seconds);
        StartCoroutine(method);
    }

    IEnumerator FadeOutCoroutine(float seconds)
    {
        panelScreen.enabled = true;
        float alpha = 1.0f;
        while (alpha != 0)
        {
            // Each step removes 3/seconds times the last frame's delta, so with seconds = 3 and 60
            // fps frames, alpha falls about 0.0167 per step and reaches zero in roughly 60 steps.
            alpha -= 3.0f * (1.0f / seconds) * Time.deltaTime;
            if (alpha < 0) { alpha = 0; }
            panelScreen.color = new Color(0f, 0f, 0f, alpha);
            yield return new WaitForSeconds(0.016666668f);
        }
        panelScreen.enabled = false;

    }

    public void FadeIn(float seconds)
    {
        IEnumerator method = FadeInCoroutine(seconds);
        StartCoroutine(method);
    }

    IEnumerator FadeInCoroutine(float seconds)
    {
        panelScreen.enabled = true;
        float alpha = 0;
        while (alpha != 1)
        {
            alpha += 3.0f * (1.0f / seconds) * Time.deltaTime;
            if (alpha >= 1) 
            {
                alpha = 1;
            }
            panelScreen.color = new Color(0f, 0f, 0f, alpha);
            yield return new WaitForSeconds(0.016666668f);
        }

        if (turnOffWhenDone) 
        { 
            panelScreen.enabled = false;
        }
    }
}
