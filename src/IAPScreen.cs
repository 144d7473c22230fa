/*
 * Sells cash packs through Unity IAP. Start registers three consumable products and initializes
 * purchasing with this object as the listener, and OnInitialized stores the controller that
 * BuyProduct needs. ProcessPurchase maps the product id to a cash amount, credits it through
 * PurchaseSuccess, shows the success screen and reports the sale to analytics. The rewarded video
 * button credits cash through the same PurchaseSuccess path.
 */
using UnityEngine;
using UnityEngine.Purchasing;

using ZENVOVIK;

public class IAPScreen : MonoBehaviour, IStoreListener
{
    [SerializeField]
    private PurchaseSuccess m_PurchaseSuccess;

    private IStoreController m_StoreController;

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(Constant.CASH_1000, ProductType.Consumable);
        builder.AddProduct(Constant.CASH_4999, ProductType.Consumable);
        builder.AddProduct(Constant.CASH_10000, ProductType.Consumable);
        // Initialization completes asynchronously through OnInitialized. Until then
        // m_StoreController stays null and buy clicks only log.
        UnityPurchasing.Initialize(this, builder);
    }

    public void On1000CashClick()
    {
        BuyProduct(Constant.CASH_1000);
    }

    public void On4999CashClick()
    {
        BuyProduct(Constant.CASH_4999);
    }

    public void On10000CashClick()
    {
        BuyProduct(Constant.CASH_10000);
    }

    void BuyProduct(string productId)
    {
        if (m_StoreController != null)
        {
            m_StoreController.InitiatePurchase(productId);
        }
        else
        {
            Debug.Log("BuyProduct FAIL. Store not initialized.");
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Product product = args.purchasedProduct;
        // Product ids map to amounts: the 1000 product gives 1000, the 4999 product gives 4999,
        // and any other id gives 10000.
        int cash = product.definition.id == Constant.CASH_1000 ? 1000 : product.definition.id == Constant.CASH_4999 ? 4999 : 10000;
        m_PurchaseSuccess.OnPurchaseSuccess(cash);
        UIManager.Instance.ToggleScreen(ScreenType.PurchaseSuccess, true);
        AnalyticsManager.Instance.OnProductPurchase(product.definition.id, product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
        // Complete tells Unity IAP that the consumable has been granted, so the transaction is
        // closed rather than delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
    }

    public void OnWatchVideoClick()
    {
        if (IronSource.Agent.isRewardedVideoAvailable())
        {
            IronSource.Agent.showRewardedVideo();

            // Credits 1000 cash under the CashPurchase type, reusing the purchase success screen.
            OnVideoAdFinished(1000, RewardedVideoType.CashPurchase);
        }
    }

    void OnVideoAdFinished(int cash, RewardedVideoType rewardedVideoType)
    {
        if (rewardedVideoType == RewardedVideoType.CashPurchase)
        {
            m_PurchaseSuccess.OnPurchaseSuccess(cash);
            UIManager.Instance.ToggleScreen(ScreenType.PurchaseSuccess, true);
            // Records a flag under the PlayerPrefs key "ads".
            PlayerPrefs.SetInt("ads", 1);
        }
    }
}
