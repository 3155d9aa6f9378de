/*
 * Fades the skybox material's GameConstants.skyboxColor property between preset colours. Each
 * public method starts one fade unless another fade is already running. The "sun" colour is
 * whatever the skybox held when Start ran. Each fade blends from the colour currently on the
 * skybox to its target, one step per frame. The snow fades take about 3 s and the rest about 5 s.
 * Because the running flag is shared, a request made during any fade is dropped, not queued.
 */
using System.Collections;
using UnityEngine;

public class SkyboxController : MonoBehaviour
{
    /// <summary>
    /// Read once in Start. It is the target of the three fades back to sun and the value OnDisable
    /// restores.
    /// </summary>
    private Color colorInitializedWith;
    private bool running;

    private void Start()
    {
        colorInitializedWith = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
    }

    public void TransitionFromSunToSnow()
    {
        // Dropped while any fade runs, of whichever kind.
        if (!running)
        {
            StartCoroutine(TransitionSunToSnowColor());
        }
    }

    public void TransitionFromSnowToSun()
    {
        if (!running)
        {
            StartCoroutine(TransitionSnowToSunColor());
        }
    }

    public void TransitionFromSunToDark()
    {
        if (!running)
        {
            StartCoroutine(TransitionSunToDarkColor());
        }
    }

    public void TransitionFromDarkToSun()
    {
        if (!running)
        {
            StartCoroutine(TransitionDarkToSunColor());
        }
    }

    public void TransitionFromDarkToEvil()
    {
        if (!running)
        {
            StartCoroutine(TransitionDarkToEvilColor());
        }
    }

    public void TransitionFromEvilToSun()
    {
        if (!running)
        {
            StartCoroutine(TransitionEvilToSunColor());
        }
    }

    private IEnumerator TransitionSunToSnowColor()
    {
        running = true;
        // Blending from the live colour lets a fade start from any state, not only the one in its
        // name.
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        Color colorEnd = new Color(0.322f, 0.365f, 0.431f, 1.0f);
        float lerp = 0.0f;

        // lerp grows by deltaTime/3. At 60 fps each step adds about 0.0056, so the fade takes
        // about 180 frames, or 3 s.
        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 3f);
        }

        // Cleared only when the loop ends, or by OnDisable.
        running = false;
    }

    private IEnumerator TransitionSnowToSunColor()
    {
        running = true;
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        Color colorEnd = colorInitializedWith;
        float lerp = 0.0f;

        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 3f);
        }

        running = false;
    }

    private IEnumerator TransitionSunToDarkColor()
    {
        running = true;
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        // For this and the remaining fades, lerp grows by deltaTime/5, which is about 300 frames
        // at 60 fps.
        Color colorEnd = new Color(0.059f, 0.094f, 0.153f, 1.0f);
        float lerp = 0.0f;

        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 5f);
        }

        running = false;
    }

    private IEnumerator TransitionDarkToSunColor()
    {
        running = true;
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        Color colorEnd = colorInitializedWith;
        float lerp = 0.0f;

        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 5f);
        }

        running = false;
    }

    private IEnumerator TransitionDarkToEvilColor()
    {
        running = true;
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        // A dark red target, reached from whatever colour is current.
        Color colorEnd = new Color(0.199f, 0.0f, 0.0f, 1.0f);
        float lerp = 0.0f;

        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 5f);
        }

        running = false;
    }

    private IEnumerator TransitionEvilToSunColor()
    {
        running = true;
        Color colorCurrent = RenderSettings.skybox.GetColor(GameConstants.skyboxColor);
        Color colorEnd = colorInitializedWith;
        float lerp = 0.0f;

        while (lerp < 1)
        {
            RenderSettings.skybox.SetColor(GameConstants.skyboxColor, Color.Lerp(colorCurrent, colorEnd, lerp));
            yield return new WaitForEndOfFrame();
            lerp += (Time.deltaTime / 5f);
        }

        running = false;
    }

    /// <summary>
    /// RenderSettings.skybox is a shared material asset; restoring it here keeps a fade colour from
    /// staying on it. A fade cut off here no longer runs, so later requests are taken again.
    /// </summary>
    private void OnDisable()
    {
        RenderSettings.skybox.SetColor(GameConstants.skyboxColor, colorInitializedWith);
        running = false;
    }
}
