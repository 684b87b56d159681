/*
 * Starts Unity Purchasing as soon as it is constructed, with one consumable product,
 * "100_gold_coins", that has store-specific identifiers for Google Play. It keeps the controller
 * and extensions once initialization succeeds. Purchases are acknowledged without granting
 * anything, and failures are ignored.
 */
using UnityEngine.Purchasing;

public class IAPManager : IStoreListener
{
    private IStoreController controller;
    private IExtensionProvider extensions;

    public IAPManager()
    {
        var module = StandardPurchasingModule.Instance();
        var builder = ConfigurationBuilder.Instance(module);

        builder.AddProduct("100_gold_coins", ProductType.Consumable, new IDs
        {
            { "coins_200", GooglePlay.Name},
            { "coins_1000", GooglePlay.Name},
            { "support_me", GooglePlay.Name}
        });

        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Complete tells Unity Purchasing the purchase is delivered, so it is not replayed at the
        // next launch.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {

    }

}
