/*
 * Stores a locked flag per plane name in one BinaryFormatter-serialized List<UnlockablesData>
 * under the app's persistent data path. CreateInitialFile writes six planes, all locked, only when
 * no file exists. GetIsPlaneLocked reads the list and answers for one name. SetPlaneToUnlocked
 * reads the list, clears the flag on matching entries and writes the list back. Every read goes
 * through UnlockablesBinder and deserializes the whole file, and nothing is cached between calls.
 */
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class UnlockablesControl
{
    private static readonly string FILE_NAME = Application.persistentDataPath + "/u0001.dat";



    /// <summary>
    /// Leaves an existing file untouched, so saved unlocks survive repeated calls.
    /// </summary>
    public void CreateInitialFile()
    {
        if (File.Exists(FILE_NAME))
        {
            return;
        }

        InitializeFileWithPlanes();
    }



    private void InitializeFileWithPlanes()
    {
        Debug.Log(Application.persistentDataPath);

        BinaryFormatter write = new BinaryFormatter();
        FileStream wFile = File.Create(FILE_NAME);
        List<UnlockablesData> _currentList = new List<UnlockablesData>();

        bool isLocked = true;
        UnlockablesData paperPlane = new UnlockablesData(GameConstants.PAPERPLANE, isLocked);
        UnlockablesData birdPlane = new UnlockablesData(GameConstants.BIRDPLANE, isLocked);
        UnlockablesData ogPlane = new UnlockablesData(GameConstants.OGPLANE, isLocked);
        UnlockablesData tBird = new UnlockablesData(GameConstants.PLANE_TPlane, isLocked);
        UnlockablesData hoogePlane = new UnlockablesData(GameConstants.HOOGEPLANE, isLocked);
        UnlockablesData carPlane = new UnlockablesData(GameConstants.CARPLANE, isLocked);
        _currentList.Add(paperPlane);
        _currentList.Add(birdPlane);
        _currentList.Add(ogPlane);
        _currentList.Add(tBird);
        _currentList.Add(hoogePlane);
        _currentList.Add(carPlane);


        write.Serialize(wFile, _currentList);
        wFile.Close();
    }



    /// <summary>
    /// Returns true (locked) in both fallback cases: a missing file, which is created on the spot,
    /// and a name that matches no entry exactly. Example: a name that differs only in letter case
    /// finds no match and reads as locked.
    /// </summary>
    public bool GetIsPlaneLocked(string _planeName)
    {
        if (File.Exists(FILE_NAME))
        {
            bool isPlaneLocked_Local = true;
            BinaryFormatter read = new BinaryFormatter();
            // With the binder set, a file holding any other type makes Deserialize throw
            // SerializationException, which is not caught here.
            read.Binder = new UnlockablesBinder();
            using FileStream rFile = File.OpenRead(FILE_NAME);
            List<UnlockablesData> thisList = (List<UnlockablesData>)read.Deserialize(rFile);

            int numList = thisList.Count;
            for (int i = 0; i < numList; i++)
            {
                if (thisList[i].PlaneName == _planeName)
                {
                    isPlaneLocked_Local = thisList[i].IsPlaneLocked;
                    rFile.Close();

                    return isPlaneLocked_Local;
                }
            }

            rFile.Close();

            return true;
        }
        else
        {
            CreateInitialFile();
            bool noFile = true;
            return noFile;
        }
    }



    private void PlaneDoesNotExistInFileSoAddItIntoList()
    {
    }



    /// <summary>
    /// Does nothing when the file is missing, so the file must already exist for the unlock to be
    /// recorded. The whole list is read, changed in memory, then written back.
    /// </summary>
    public void SetPlaneToUnlocked(string _planeName)
    {
        if (File.Exists(FILE_NAME))
        {
            List<UnlockablesData> _currentList = new List<UnlockablesData>();
            FillListWithContents(ref _currentList);
            LookThroughListAndChangeTargetedPlaneToUnlocked(ref _currentList, ref _planeName);
            SaveListToFile(ref _currentList);
        }
    }



    /// <summary>
    /// Appends copies of the non-null stored entries to the caller's list, so null slots are
    /// dropped before the list is saved.
    /// </summary>
    private void FillListWithContents(ref List<UnlockablesData> _currentList)
    {
        BinaryFormatter read = new BinaryFormatter();
        read.Binder = new UnlockablesBinder();
        using FileStream rFile = File.OpenRead(FILE_NAME);
        List<UnlockablesData> tempCurrentList = (List<UnlockablesData>)read.Deserialize(rFile);

        int numList = tempCurrentList.Count;
        for (int i = 0; i < numList; i++)
        {
            if (tempCurrentList[i] != null)
            {
                UnlockablesData data = new UnlockablesData(tempCurrentList[i].PlaneName, tempCurrentList[i].IsPlaneLocked);
                _currentList.Add(data);
            }
        }

        rFile.Close();
    }



    /// <summary>
    /// Unlocks every entry with a matching name, so duplicates are all cleared. With no match, the
    /// list is saved unchanged.
    /// </summary>
    private void LookThroughListAndChangeTargetedPlaneToUnlocked(ref List<UnlockablesData> _currentList, ref string _planeName)
    {
        bool plane_isNotLocked = false;
        int numList = _currentList.Count;
        for (int i = 0; i < numList; i++)
        {
            if (_currentList[i].PlaneName == _planeName)
            {
                _currentList[i].IsPlaneLocked = plane_isNotLocked;
            }
        }
    }



    private void SaveListToFile(ref List<UnlockablesData> _currentList)
    {
        BinaryFormatter write = new BinaryFormatter();
        FileStream wFile = File.OpenWrite(FILE_NAME);
        write.Serialize(wFile, _currentList);
        wFile.Close();
    }



    /// <summary>
    /// Allows only UnlockablesData, its array, and a generic List whose first type argument is
    /// UnlockablesData; anything else throws. The comma after the name in the List check keeps a
    /// longer type name that shares the same prefix from matching.
    /// </summary>
    private sealed class UnlockablesBinder : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            string dataTypeName = typeof(UnlockablesData).FullName;

            if (typeName == dataTypeName)
            {
                return typeof(UnlockablesData);
            }

            if (typeName == dataTypeName + "[]")
            {
                return typeof(UnlockablesData[]);
            }

            if (typeName.StartsWith("System.Collections.Generic.List`1[[" + dataTypeName + ","))
            {
                return typeof(List<UnlockablesData>);
            }

            throw new SerializationException("Unexpected type in unlockables file: " + typeName);
        }
    }
}
