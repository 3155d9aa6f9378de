/*
 * Holds the mountain and volcano prefabs set in the inspector. When one is missing, its getter
 * looks it up by tag and keeps the result for later reads.
 */
using UnityEngine;

[System.Serializable]
sealed class MountainObjects
{
    [SerializeField] GameObject mountain;
    [SerializeField] GameObject volcano;

    public GameObject Mountain
    {
        get
        {
            if (mountain == null)
            {
                mountain = GameObject.FindGameObjectWithTag(GameConstants.mountain);
            }

            return mountain;
        }
    }

    public GameObject Volcano
    {
        get
        {
            if (volcano == null)
            {
                volcano = GameObject.FindGameObjectWithTag(GameConstants.volcano);
            }

            return volcano;
        }
    }
}
