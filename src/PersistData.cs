/*
 * Saves and loads coins and level as JSON in a file named persist under
 * Application.persistentDataPath. DataLoadScript loads the file at its Start, copying the stored
 * values into GameData. SaveGame snapshots GameData into a GameDataPersistence and writes it out.
 */
using System.IO;
using UnityEngine;

public class DataLoadScript : MonoBehaviour
{
    void Start()
    {

        PersistData.LoadData();

    }
}



[System.Serializable]
public class GameDataPersistence
{
    public int coins;
    public int level;

    public bool firstTimePlaying;

    public GameDataPersistence()
    {
        coins = GameData.coins;
        level = GameData.level;

    }

}





public static class PersistData
{
    public static void SaveGame()
    {
        string path = Application.persistentDataPath + "/persist";

        Debug.Log("File created in: " + path);

        GameDataPersistence dataToPersist = new GameDataPersistence();
        dataToPersist.coins = GameData.coins;
        dataToPersist.level = GameData.level;


        // WriteAllText replaces any earlier save in full.
        File.WriteAllText(path, JsonUtility.ToJson(dataToPersist));

    }

    public static GameDataPersistence LoadData()
    {
        string path = Application.persistentDataPath + "/persist";

        // A missing or unparseable file returns null and leaves GameData unchanged.
        if (File.Exists(path))
        {
            GameDataPersistence data = null;
            // JsonUtility.FromJson throws ArgumentException on malformed JSON, which becomes a
            // null result here.
            try
            {
                data = JsonUtility.FromJson<GameDataPersistence>(File.ReadAllText(path));
            }
            catch (System.ArgumentException)
            {
                data = null;
            }

            if (data == null)
            {
                return null;
            }

            GameData.coins = data.coins;
            GameData.level = data.level;
            
            Debug.Log("File loaded from: " + path);
            Debug.Log("coins: " + data.coins);
            Debug.Log("level: " + data.level);



            return data;
        }
        else
        {
            return null;
        }
    }


}
