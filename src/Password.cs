/*
 * Shows or hides a given panel, saving the game before each change.
 */
using UnityEngine;

public class Password : MonoBehaviour
{

    public void setActive(GameObject panel)
    {
        PersistData.SaveGame();
        panel.SetActive(true);
    }

    public void setInActive(GameObject panel)
    {
        PersistData.SaveGame();
        panel.SetActive(false);
    }

}
