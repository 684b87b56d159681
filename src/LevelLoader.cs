using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public void loadLevel(int levelToLoad)
    {
        // For example, button 1 loads build index 3.
        levelToLoad = levelToLoad + 2; //because the level is saved in memory at 1 number less than
        //the index + 1 but the scene load inexes from 0 therefore +2

        SceneManager.LoadScene(levelToLoad);
    }

    public void playNextLevel()
    {
        // This saves before leaving, so the level stored by KeyPad is written.
        PersistData.SaveGame();

        Debug.Log("Playing next level " + (SceneManager.GetActiveScene().buildIndex + 1));
        // Both conditions must hold; otherwise NoMoreLevels is loaded.
        if (SceneManager.GetActiveScene().buildIndex + 1 <= SceneManager.sceneCountInBuildSettings && SceneManager.sceneCountInBuildSettings > GameData.level)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
        else
        {
            SceneManager.LoadScene("NoMoreLevels");
        }


    }


    public void loadLatestLevel()
    {
        
        Debug.Log(GameData.level);
        Debug.Log(SceneManager.sceneCountInBuildSettings);

        // Levels below 3, including 0 for a new player, go to scene 3. A level at or beyond the
        // scene count goes to NoMoreLevels.
        if (GameData.level >= 3 && SceneManager.sceneCountInBuildSettings > GameData.level)
        {
            Debug.Log("Loading latest level");
            SceneManager.LoadScene(GameData.level);//Level loads at index 1 less than actual build index
        }
        else if (SceneManager.sceneCountInBuildSettings <= GameData.level)
        {
            Debug.Log("Ran out of levels. Redirecting to NoMoreLevels Scene");
            SceneManager.LoadScene("NoMoreLevels");
        }
        else
        {
            SceneManager.LoadScene(3);
        }

    }
}
