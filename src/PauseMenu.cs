/*
 * Pauses by showing a panel and setting Time.timeScale to 0. Resuming, or leaving for another
 * scene, sets it back to 1, because the time scale is global and survives scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseMenu : MonoBehaviour
{

    public void pause(GameObject pauseMenuUi)
    {
        PersistData.SaveGame();

        pauseMenuUi.SetActive(true);
        Time.timeScale = 0f;
    }
    public void resume(GameObject pauseMenuUi)
    {
        pauseMenuUi.SetActive(false);
        Time.timeScale = 1f;
    }

    public void mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
        this.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }

    public void levelSelect()
    {
        SceneManager.LoadScene("LevelSelect");
        this.gameObject.SetActive(false);
        Time.timeScale = 1f;
    }

}
