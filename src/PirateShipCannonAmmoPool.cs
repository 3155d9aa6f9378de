/*
 * Creates 20 shells in Awake, each wrapped in a PirateShipAmmoObjects and parented here, and gives
 * out each shell at most once. GetPooledObject returns the first unclaimed shell, or null when all
 * are taken. At two shells per cannon, this covers ten cannons.
 */
using UnityEngine;

public class PirateShipCannonAmmoPool : MonoBehaviour
{
    [SerializeField] GameObject pooledObject;

    private PirateShipAmmoObjects[] pooledObj;

    void Awake()
    {
        byte totalObj = 20;

        pooledObj = new PirateShipAmmoObjects[totalObj];

        for (byte i = 0; i < totalObj; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.transform.parent = gameObject.transform;
            pooledObj[i] = new PirateShipAmmoObjects(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        int totalObjects = pooledObj.Length;

        for (byte i = 0; i < totalObjects; i++)
        {
            if (!pooledObj[i].IsBeingUsed)
            {
                return pooledObj[i].Obj;
            }
        }

        return null;
    }


}
