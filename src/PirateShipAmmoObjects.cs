/*
 * Wraps one pooled cannon shell and hands it out a single time: the first read of Obj marks it
 * used and returns it, and later reads return null. The constructor switches the shell off.
 */
using UnityEngine;

public class PirateShipAmmoObjects
{
    GameObject obj;
    bool isBeingUsed;

    public PirateShipAmmoObjects(GameObject _obj)
    {
        obj = _obj;
        obj.SetActive(false);
        isBeingUsed = false;
    }

    public GameObject Obj
    {
        get 
        {
            if (!isBeingUsed)
            {
                isBeingUsed = true;
                return obj;
            }
            else
            {
                return null;
            }
        }
    }

    public bool IsBeingUsed
    {
        get { return isBeingUsed; }
    }
}
