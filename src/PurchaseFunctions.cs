/*
 * Store buttons request a coin product through Purchaser, then save. Purchaser's store controller
 * is static, so it is shared with whichever instance initialized purchasing.
 */
using UnityEngine;
using CompleteProject;
public class PurchaseFunctions : MonoBehaviour
{

    Purchaser purchaser = new Purchaser();

    public void purchase1000Coins()
    {
        purchaser.BuyProductID(Purchaser.coins1000);
        PersistData.SaveGame();
    }

    public void purchase200Coins()
    {
        purchaser.BuyProductID(Purchaser.coins200);
        PersistData.SaveGame();
    }

    public void supportMe()
    {
        purchaser.BuyProductID(Purchaser.supportMe);
        PersistData.SaveGame();
    }
}
