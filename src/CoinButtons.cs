/*
 * Handles coin-screen buttons: one requests a rewarded ad, the other spends coins to reveal a tip.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CoinButtons : MonoBehaviour
{
    private AdHandler ad = new AdHandler();

    public GameObject tip1;
    public GameObject tip2;
    public GameObject notEnoughCoinsText;

    public void getCoinsFromWatchingAd()
    {
        ad.playAd();
        
    }


    public void getTip(int tipCost)
    {
        // Integer division makes this true once coins cover the cost. For example, 50/40 = 1
        // passes and 30/40 = 0 fails.
        if (GameData.coins / tipCost >= 1)
        {
            GameData.coins -= tipCost;
            // Only costs of 40 and 80 map to a tip. Any other cost is still deducted, but no tip
            // is shown.
            if (tipCost == 40)
            {
                tip1.SetActive(true);
                notEnoughCoinsText.SetActive(false);
            }
            else if (tipCost == 80)
            {
                tip2.SetActive(true);
                notEnoughCoinsText.SetActive(false);
            }

        }
        else
        {
            notEnoughCoinsText.SetActive(true);
        }

    }
    
}
