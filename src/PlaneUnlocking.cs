/*
 * Sets up the plane selection screen when it wakes by asking UnlockablesControl whether each of
 * six planes is locked, then switching that plane's five UI objects to match.
 * PlaneSectionLockingUI groups the objects for one plane. Awake creates one UnlockablesControl and
 * passes it to six per-plane methods in turn. Each method reads one GameConstants key and applies
 * the same two layouts. The locked layout shows the lock screen and locked model and hides the
 * button, unlocked model and title. The unlocked layout is its exact mirror.
 */
using UnityEngine;

/// <summary>
/// Serializable so Unity shows each group's five references as a nested block in the Inspector of
/// PlaneUnlocking.
/// </summary>
[System.Serializable]
public class PlaneSectionLockingUI 
{
    /// <summary>
    /// Active only while the plane is unlocked, together with the unlocked model and the title
    /// block; the lock screen and locked model take its place otherwise.
    /// </summary>
    public GameObject planeButton; 
    public GameObject planeLockScreen; 
    public GameObject planeModelUnlocked; 
    public GameObject planeModelLocked; 
    public GameObject planeTitleAndDescription; 
}

public class PlaneUnlocking : MonoBehaviour
{
    /// <summary>
    /// One group per plane, filled in the Inspector. Each group is read only by the check method
    /// that queries the matching GameConstants key. Every one of its five references is passed to
    /// SetActive without a null check.
    /// </summary>
    public PlaneSectionLockingUI ogPlane; 
    public PlaneSectionLockingUI paperPlane;
    public PlaneSectionLockingUI birdPlane;
    public PlaneSectionLockingUI plane_tPlane; 
    public PlaneSectionLockingUI hoogePlane; 
    public PlaneSectionLockingUI carPlane; 

    private void Awake() 
    {
        // A single status object serves all six checks. The calls are independent because each
        // method touches only its own group, so their order does not change the result.
        UnlockablesControl unlockableStatus = new UnlockablesControl();
        CheckIfOGPlaneIsUnlocked(ref unlockableStatus);
        CheckIfPaperPlaneIsLocked(ref unlockableStatus);
        CheckIfBirdPlaneIsUnlocked(ref unlockableStatus);
        CheckIfPlane_tPlaneIsUnlocked(ref unlockableStatus); 
        CheckIfHoogePlaneIsUnlocked(ref unlockableStatus);
        CheckIfCarPlaneIsUnlocked(ref unlockableStatus); 
    }

    /// <summary>
    /// Despite the different naming, it uses the same mapping as its siblings: true from
    /// GetIsPlaneLocked selects the locked layout.
    /// </summary>
    private void CheckIfPaperPlaneIsLocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.PAPERPLANE);
        // Locked layout: the selection button is hidden, so the player cannot pick this plane.
        if(data == true)
        {
            paperPlane.planeButton.SetActive(false);
            paperPlane.planeLockScreen.SetActive(true); 
            paperPlane.planeModelUnlocked.SetActive(false); 
            paperPlane.planeModelLocked.SetActive(true); 
            paperPlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            // Unlocked layout. Because data is a bool, this branch covers every case the first one
            // does not, so one of the two layouts is always applied.
            paperPlane.planeButton.SetActive(true);
            paperPlane.planeLockScreen.SetActive(false); 
            paperPlane.planeModelUnlocked.SetActive(true); 
            paperPlane.planeModelLocked.SetActive(false); 
            paperPlane.planeTitleAndDescription.SetActive(true); 
        }
    }

    /// <summary>
    /// Same pattern for the OGPLANE key and the ogPlane group.
    /// </summary>
    private void CheckIfOGPlaneIsUnlocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.OGPLANE);
        if(data == true)
        {
            ogPlane.planeButton.SetActive(false);
            ogPlane.planeLockScreen.SetActive(true); 
            ogPlane.planeModelUnlocked.SetActive(false); 
            ogPlane.planeModelLocked.SetActive(true); 
            ogPlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            ogPlane.planeButton.SetActive(true);
            ogPlane.planeLockScreen.SetActive(false); 
            ogPlane.planeModelUnlocked.SetActive(true); 
            ogPlane.planeModelLocked.SetActive(false); 
            ogPlane.planeTitleAndDescription.SetActive(true); 
        }        
    }

    /// <summary>
    /// Same pattern for the BIRDPLANE key and the birdPlane group.
    /// </summary>
    private void CheckIfBirdPlaneIsUnlocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.BIRDPLANE);
        if(data == true)
        {
            birdPlane.planeButton.SetActive(false);
            birdPlane.planeLockScreen.SetActive(true); 
            birdPlane.planeModelUnlocked.SetActive(false); 
            birdPlane.planeModelLocked.SetActive(true); 
            birdPlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            birdPlane.planeButton.SetActive(true);
            birdPlane.planeLockScreen.SetActive(false); 
            birdPlane.planeModelUnlocked.SetActive(true); 
            birdPlane.planeModelLocked.SetActive(false); 
            birdPlane.planeTitleAndDescription.SetActive(true); 
        }  
    }

    /// <summary>
    /// Same pattern for the PLANE_TPlane key and the plane_tPlane group.
    /// </summary>
    private void CheckIfPlane_tPlaneIsUnlocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.PLANE_TPlane);
        if(data == true)
        {
            plane_tPlane.planeButton.SetActive(false);
            plane_tPlane.planeLockScreen.SetActive(true); 
            plane_tPlane.planeModelUnlocked.SetActive(false); 
            plane_tPlane.planeModelLocked.SetActive(true); 
            plane_tPlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            plane_tPlane.planeButton.SetActive(true);
            plane_tPlane.planeLockScreen.SetActive(false); 
            plane_tPlane.planeModelUnlocked.SetActive(true); 
            plane_tPlane.planeModelLocked.SetActive(false); 
            plane_tPlane.planeTitleAndDescription.SetActive(true); 
        }
    }

    /// <summary>
    /// Same pattern for the HOOGEPLANE key and the hoogePlane group.
    /// </summary>
    private void CheckIfHoogePlaneIsUnlocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.HOOGEPLANE);
        if(data == true)
        {
            hoogePlane.planeButton.SetActive(false);
            hoogePlane.planeLockScreen.SetActive(true); 
            hoogePlane.planeModelUnlocked.SetActive(false); 
            hoogePlane.planeModelLocked.SetActive(true); 
            hoogePlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            hoogePlane.planeButton.SetActive(true);
            hoogePlane.planeLockScreen.SetActive(false); 
            hoogePlane.planeModelUnlocked.SetActive(true); 
            hoogePlane.planeModelLocked.SetActive(false); 
            hoogePlane.planeTitleAndDescription.SetActive(true); 
        }
    }

    /// <summary>
    /// Same pattern for the CARPLANE key and the carPlane group.
    /// </summary>
    private void CheckIfCarPlaneIsUnlocked(ref UnlockablesControl _u)
    {
        bool data = _u.GetIsPlaneLocked(GameConstants.CARPLANE);
        if(data == true)
        {
            carPlane.planeButton.SetActive(false);
            carPlane.planeLockScreen.SetActive(true); 
            carPlane.planeModelUnlocked.SetActive(false); 
            carPlane.planeModelLocked.SetActive(true); 
            carPlane.planeTitleAndDescription.SetActive(false); 
        }
        else if(data == false)
        {
            carPlane.planeButton.SetActive(true);
            carPlane.planeLockScreen.SetActive(false); 
            carPlane.planeModelUnlocked.SetActive(true); 
            carPlane.planeModelLocked.SetActive(false); 
            carPlane.planeTitleAndDescription.SetActive(true); 
        }        
    }
}
