/*
 * Keeps a single record, the best score and the chosen plane index, in a binary file under Unity's
 * persistent data path. Every write serializes a whole GameData object, so each save method first
 * loads the field it is not changing and writes it back with the new value. When the file is
 * missing, the load methods return 0 and create a default file, so a load followed by a save finds
 * the file present.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public sealed class GameControl
{

    /// <summary>
    /// Built once from Application.persistentDataPath, and every method reads and writes this one
    /// path.
    /// </summary>
    static readonly string FILE_NAME = Application.persistentDataPath + "/game.dat";

	/// <summary>
	/// Writes a GameData with score 0 and plane index 0 only when no file exists, so an existing
	/// save is left as it is.
	/// </summary>
	public void CreateInitialFile ()
    {
        // If we already have a game file saved, do not create another one
        if (File.Exists(FILE_NAME) == true)
        {
            return;
        }

        // We need to create the file, because it does not yet exist
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        FileStream fileStream = File.Create(FILE_NAME);
        GameData gameData = new GameData();

        gameData.PlayerScore = 0;
        gameData.InitializePlayerPlaneIndex = (byte)0;

        binaryFormatter.Serialize(fileStream, gameData);
        fileStream.Close();
    }

    /// <summary>
    /// Keeps only the best score. With 12.5 stored, a call with 10 returns without writing, while
    /// 12.5 or 15 rewrites the record. The plane index is read first so it survives the rewrite.
    /// </summary>
    public void SaveScore (float _score)
    {
        // LoadScore creates the file when it is missing, so the existence check below passes on a
        // first run.
        float currentHighScore = LoadScore();
        byte playerPlaneType = LoadPlaneIndex();

        if (_score < currentHighScore)
        {
            return;
        }

        if (File.Exists(FILE_NAME) == true)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            FileStream fileStream = File.OpenWrite(FILE_NAME);
            GameData gameData = new GameData();

            gameData.PlayerScore = _score;
            gameData.InitializePlayerPlaneIndex = playerPlaneType;

            binaryFormatter.Serialize(fileStream, gameData);
            fileStream.Close();
        }
    }

    /// <summary>
    /// Reads the current best score and writes it back with the new index, because the record is
    /// always written whole.
    /// </summary>
    public void SavePlaneIndex (byte _planeIndex)
	{
        float currentHighScore = LoadScore();

        if (File.Exists(FILE_NAME) == true)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            FileStream fileStream = File.OpenWrite(FILE_NAME);
            GameData gameData = new GameData();

            gameData.PlayerScore = currentHighScore;
            gameData.InitializePlayerPlaneIndex = _planeIndex;

            binaryFormatter.Serialize(fileStream, gameData);
            fileStream.Close();
        }
    }

    /// <summary>
    /// Returns 0 and creates the default file when none exists; otherwise returns the stored score.
    /// </summary>
    public float LoadScore ()
    {
        float savedScore;

        if (File.Exists(FILE_NAME) == true)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            using FileStream fileStream = File.OpenRead(FILE_NAME);
            GameData gameData = (GameData)binaryFormatter.Deserialize(fileStream);
            savedScore = gameData.PlayerScore;

            fileStream.Close();
        }
        else
        {
            savedScore = 0f;

            CreateInitialFile();
        }

        return savedScore;
    }

    /// <summary>
    /// Works like LoadScore but for the plane index: it returns 0 and creates a default file when
    /// the file is missing.
    /// </summary>
    public byte LoadPlaneIndex()
    {
        byte playerPlaneIndex;

        if (File.Exists(FILE_NAME) == true)
        {
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            using FileStream fileStream = File.OpenRead(FILE_NAME);
            GameData gameData = (GameData)binaryFormatter.Deserialize(fileStream);
            playerPlaneIndex = gameData.InitializePlayerPlaneIndex;
            fileStream.Close();
        }
        else
        {
            playerPlaneIndex = 0;

            CreateInitialFile();
        }

        return playerPlaneIndex;
    }
}
