/*
 * Button handlers for the plane selection screen. Each handler stops the music abruptly, plays the
 * accept sound and fades out any propeller sound. It then writes its plane's index to
 * ChoosePlayerPlane.PlaneIndex. The indices come from the private Planes enum, numbered 0 to 6.
 */
using UnityEngine;

public class Unlockables : MonoBehaviour
{
    [SerializeField]
    private ChoosePlayerPlane choosePlaneToStartWith; 

    /// <summary>
    /// Byte values sent as PlaneIndex; renumbering an entry changes what its button sends.
    /// </summary>
    private enum Planes : byte
    {
        defaultPlane = 0, 
        ogPlane = 1, 
        paperPlane = 2,
        birdPlane = 3, 
        plane_TPlane = 4,
        hoogePlane = 5,
        carPlane = 6,
    }

    private void Awake() 
    {
        // Falls back to the first ChoosePlayerPlane in the scene when none is assigned.
        if(choosePlaneToStartWith == null)
            choosePlaneToStartWith = FindObjectOfType<ChoosePlayerPlane>(); 
    }

    public void ChooseDefaultPlane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.defaultPlane; 
    }

    public void ChooseOGPlane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.ogPlane; 
    }

    public void ChoosePaperAirplane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.paperPlane; 
    }

    public void ChooseBirdPlane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.birdPlane;
    }

    public void ChoosePlaneTPlane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.plane_TPlane;
    }

    public void ChooseHoogePlane()
    {
        HandleSoundTransitionToExit();
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.hoogePlane;
    }

    public void ChooseCarPlane()
    {
        HandleSoundTransitionToExit(); 
        choosePlaneToStartWith.PlaneIndex = (byte)Planes.carPlane;
    }

    /// <summary>
    /// Runs before every index write. The propeller fade is skipped when no PlanePropellerSound
    /// exists.
    /// </summary>
    private void HandleSoundTransitionToExit()
    {
        GameMusic.gm.OverrideAndStopMusicAbruptly();
        ButtonSounds.bs.PlayAcceptButtonSound();
        PlanePropellerSound planeAudio = FindObjectOfType<PlanePropellerSound>();
        if(planeAudio != null)
            planeAudio.EndOfLevelFadeOutPropeller();
    }
}
