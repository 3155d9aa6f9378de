/// <summary>
/// Holds one plane's name and locked flag. The name is fixed at construction, and the flag can be
/// read and changed. Serializable marks the type, including its private fields, for serialization.
/// </summary>
[System.Serializable]
internal sealed class UnlockablesData 
{
    private string planeName; 
    private bool isPlaneLocked; 

    /// <summary>
    /// Leaves the name null and the flag false.
    /// </summary>
    public UnlockablesData() {}

    public UnlockablesData(string _planeName, bool _isPlaneLocked)
    {
        planeName = _planeName; 
        isPlaneLocked = _isPlaneLocked; 
    }

    public string PlaneName
    {
        get
        {
            return planeName; 
        }
    }

    /// <summary>
    /// Settable so an unlock can change the flag in place.
    /// </summary>
    public bool IsPlaneLocked
    {
        set
        {
            isPlaneLocked = value; 
        }
        get
        {
            return isPlaneLocked; 
        }
    }
}
