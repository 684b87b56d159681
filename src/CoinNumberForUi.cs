/*
 * Mirrors GameData.coins into a UI text label at start and every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinNumberForUi : MonoBehaviour
{

    public Text coins;

    

    public void Start()
    {
        coins.text = GameData.coins.ToString();     
    }

    private void Update()
    {
        coins.text = GameData.coins.ToString();
    }

}
