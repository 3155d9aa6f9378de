/*
 * Moves a particle object when it is enabled to a fixed world position chosen by screen aspect
 * ratio, mirrored in x for the left or right side. The ratio is width divided by height times 100,
 * truncated to an integer. Six listed ratios each select a y offset, and any other ratio leaves
 * the position as placed in the scene. If both flags are set, only the left placement runs.
 */
using UnityEngine;

public class TouchParticles : MonoBehaviour
{
    [SerializeField]
    private bool leftParticles = false;
    
    [SerializeField]
    private bool rightParticles = false; 

    private Transform thisTransform; 

    private void Awake() {
        thisTransform = GetComponent<Transform>(); 
    }

    private void OnEnable() {
        if(leftParticles == true)
            MoveLeftParticles();
        else if(rightParticles == true)
            MoveRightParticles(); 
    }

    private void MoveLeftParticles()
    {

        // Example: 1920×1080 gives 177.7, truncated to 177; 2048×1536 gives 133.
        int getScreenResolution = (int)((float)Screen.width / (float)Screen.height * 100);

        Debug.Log(getScreenResolution);

        Vector3 iPhoneParticlesLeft = new Vector3(-31.0f, -146.0f, -20.0f);
        Vector3 iPadParticlesLeft = new Vector3(-31.0f, -182.0f, -20.0f);
        Vector3 iPhoneXParticlesLeft = new Vector3(-31.0f, -105.0f, -20.0f);
        Vector3 S8ParticlesLeft = new Vector3(-31.0f, -128.0f, -20.0f);
        Vector3 OnePlus5ParticlesLeft = new Vector3(-31.0f, -116.0f, -20.0f);
        Vector3 GalaxyA510ParticlesLeft = new Vector3(-31.0f, -121.0f, -20.0f);

        Debug.Log("Screen resolition: " + getScreenResolution);

        // Only exact integer matches move the particles; for example, 2340×1080 gives 216, which
        // has no case.
        switch(getScreenResolution)
        {
            case 150: 
                ChangeParticlePosition(iPhoneParticlesLeft); 
                break; 
            case 133: 
                ChangeParticlePosition(iPadParticlesLeft);
                break; 
            case 177: 
                ChangeParticlePosition(iPhoneXParticlesLeft);
                break; 
            case 160: 
                ChangeParticlePosition(S8ParticlesLeft);
                break; 
            case 170: 
                ChangeParticlePosition(OnePlus5ParticlesLeft);
                break; 
            case 166: 
                ChangeParticlePosition(GalaxyA510ParticlesLeft);
                break;
        }
    }

    /// <summary>
    /// Mirror of MoveLeftParticles, with x at +31 instead of -31.
    /// </summary>
    private void MoveRightParticles()
    {
        int getScreenResolution = (int)((float)Screen.width / (float)Screen.height * 100);

        Debug.Log(getScreenResolution);

        Vector3 iPhoneParticlesRight = new Vector3(31.0f, -146.0f, -20.0f);
        Vector3 iPadParticlesRight = new Vector3(31.0f, -182.0f, -20.0f);
        Vector3 iPhoneXParticlesRight = new Vector3(31.0f, -105.0f, -20.0f);
        Vector3 S8ParticlesRight = new Vector3(31.0f, -128.0f, -20.0f);
        Vector3 OnePlus5ParticlesRight = new Vector3(31.0f, -116.0f, -20.0f);
        Vector3 GalaxyA510ParticlesRight = new Vector3(31.0f, -121.0f, -20.0f);

        Debug.Log("Screen resolition: " + getScreenResolution);

        switch(getScreenResolution)
        {
            case 150: 
                ChangeParticlePosition(iPhoneParticlesRight); 
                break; 
            case 133: 
                ChangeParticlePosition(iPadParticlesRight);
                break; 
            case 177: 
                ChangeParticlePosition(iPhoneXParticlesRight);
                break; 
            case 160: 
                ChangeParticlePosition(S8ParticlesRight);
                break; 
            case 170: 
                ChangeParticlePosition(OnePlus5ParticlesRight);
                break; 
            case 166: 
                ChangeParticlePosition(GalaxyA510ParticlesRight);
                break;
        }
    }

    private void ChangeParticlePosition(Vector3 newParticlePosition)
    {
        Debug.Log(newParticlePosition);
        // Sets the world position, not the local one, so a parent's placement does not offset it.
        thisTransform.position = newParticlePosition; 
    }
}
