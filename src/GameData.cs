/// <summary>
/// Serializable holder for a player score and a starting plane index, whose score setter caps large
/// values.
/// </summary>
[System.Serializable]
sealed class GameData 
{
    #region Properties

    float playerScore;

    byte initializePlayerPlaneIndex;

    #endregion
    #region Methods

    public GameData()
    {
    }

    // Methods for setting and getting the properties properties.
    public float PlayerScore
    {
        get
        {
            return playerScore;
        }
        set
        {
            // Values above 1,000,000 are stored as exactly 1,000,000; all other values, negatives
            // included, are stored unchanged.
            if (value > 1000000)
            {
                playerScore = 1000000;
                return;
            }

            playerScore = value;
        }
    }

    public byte InitializePlayerPlaneIndex
    {
        get
        {
            return initializePlayerPlaneIndex;
        }
        set 
        {
            initializePlayerPlaneIndex = value;
        }
    }
}
#endregion
