using UnityEngine;

public class Password : MonoBehaviour
{

    public void setActive(GameObject something)
    {
        PersistData.SaveGame();
        something.SetActive(true);
    }

    public void setInActive(GameObject something)
    {
        PersistData.SaveGame();
        something.SetActive(false);
    }

}
