/*
 * Connects the game's shop to Unity Purchasing. InitializePurchasing registers six products, five
 * consumable coin packs and one non-consumable ad removal, each with per-store ids made by adding
 * a store suffix, and passes this object to UnityPurchasing as the listener. The store then calls
 * back OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed, and each outcome
 * goes to the slider panel that matches ClassShopScroll.ShopScroll.nameOpenMode. The controller
 * and extension provider live in static fields, so getIsInitialized and RestorePurchases succeed
 * only after OnInitialized has run. buyProductByID instead hands a numeric pay id to
 * ClassAdMobeReward.pay, and GetPayId, GetProductId, GetPrice and OnPurchaseSuccess translate
 * between product ids, pay ids, prices and coin amounts.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Start and OnInitialized set this to true, and OnInitializeFailed sets it to false. It is
    /// separate from getIsInitialized, which checks the stored store objects instead.
    /// </summary>
    public static bool IsInitialized = false;  // 外界 就使用 这个标记
    /// <summary>
    /// Only OnInitializeFailed sets this flag, and nothing in this class clears it.
    /// </summary>
    public static bool IsInitializedFailed = false;

    /// <summary>
    /// These stay null until OnInitialized stores them, and getIsInitialized checks exactly that.
    /// Because they are static, every instance shares them.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// Holds the instance that most recently ran Start or OnInitialized.
    /// </summary>
    public static Purchaser ObjectPurchaser;

    /// <summary>
    /// These base ids are the keys for GetPayId, GetPrice and GetProductId, and with a store suffix
    /// added they become the per-store ids.
    /// </summary>
    public static string _20000_coints = "com.renvivan.dws2.20000coins";         // 20000金币
    public static string _75000_coints = "com.renvivan.dws2.75000coins";        // 75000金币
    public static string _200000_coints = "com.renvivan.dws2.200000coins";        // 200000金币
    public static string _450000_coints = "com.renvivan.dws2.450000coins";        // 450000金币
    public static string _1000000_coints = "com.renvivan.dws2.1000000coins";        // 1000000金币
    public static string remove_ads = "com.renvivan.dws2.remove_ads";        // 移除广告

    /// <summary>
    /// Each suffix is added to a base id, so a Google Play id is the base id followed by "_google".
    /// </summary>
    private static string prefGoogle = "_google";
    private static string prefIOS = "_ios";
    private static string prefMac = "_mac";

    public Text debugText;
    /// <summary>
    /// getCostProductById shows a price only when this is true, and nothing in this class sets it
    /// to true.
    /// </summary>
    public static bool isPayAvail = false;

    /// <summary>
    /// Runs when the component starts. It registers this instance, sets IsInitialized, and calls
    /// purchaserHasConnected on the slider for the shop's open mode, the same notification that
    /// OnInitialized sends.
    /// </summary>
    void Start()
    {
        ObjectPurchaser = this;

        // 成功
        IsInitialized = true;

        if (ClassShopScroll.ShopScroll != null)
        {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
            {
                // 滑动表 回调
                if (ClassSliderCoints.SliderCoints != null)
                    ClassSliderCoints.SliderCoints.purchaserHasConnected();
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
            {
                // 滑动表 回调
                if (ClassSliderRemoveAds.SliderRemoveAds != null)
                    ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected();
            }
        }
    }

    /// <summary>
    /// Returns early once the store objects are stored, so a second call does not build and
    /// register the catalogue again.
    /// </summary>
    private void InitializePurchasing()
    {
        if (getIsInitialized())
        {
            return;
        }

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(
            StandardPurchasingModule.Instance());
        IMicrosoftConfiguration microsoftConfiguration =
            builder.Configure<IMicrosoftConfiguration>();

        // 这样 运行在 mock 系统中
        microsoftConfiguration.useMockBillingSystem = true;

        builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

        // Define our products.
        // Each product has a separate identifier on Google Play, the Mac App Store and the Apple App Store.

        builder.AddProduct(_20000_coints, ProductType.Consumable, new IDs
        {
            // google
            { _20000_coints + prefGoogle, GooglePlay.Name },
            // mac
            { _20000_coints + prefMac, MacAppStore.Name },
            // apple
            { _20000_coints + prefIOS, AppleAppStore.Name }
        });

        builder.AddProduct(_75000_coints, ProductType.Consumable, new IDs
        {
            // google
            { _75000_coints + prefGoogle, GooglePlay.Name },
            // mac
            { _75000_coints + prefMac, MacAppStore.Name },
            // apple
            { _75000_coints + prefIOS, AppleAppStore.Name }
        });

        builder.AddProduct(_200000_coints, ProductType.Consumable, new IDs
        {
            // google
            { _200000_coints + prefGoogle, GooglePlay.Name },
            // mac
            { _200000_coints + prefMac, MacAppStore.Name },
            // apple
            { _200000_coints + prefIOS, AppleAppStore.Name }
        });

        builder.AddProduct(_450000_coints, ProductType.Consumable, new IDs
        {
            // google
            { _450000_coints + prefGoogle, GooglePlay.Name },
            // mac
            { _450000_coints + prefMac, MacAppStore.Name },
            // apple
            { _450000_coints + prefIOS, AppleAppStore.Name }
        });

        builder.AddProduct(_1000000_coints, ProductType.Consumable, new IDs
        {
            // google
            { _1000000_coints + prefGoogle, GooglePlay.Name },
            // mac
            { _1000000_coints + prefMac, MacAppStore.Name },
            // apple
            { _1000000_coints + prefIOS, AppleAppStore.Name }
        });

        // Ad removal is NonConsumable, so the store keeps it as owned and it can be returned
        // through restore. The coin packs above can be bought again and again.
        builder.AddProduct(remove_ads, ProductType.NonConsumable, new IDs
        {
            // google
            { remove_ads + prefGoogle, GooglePlay.Name },
            // mac
            { remove_ads + prefMac, MacAppStore.Name },
            // apple
            { remove_ads + prefIOS, AppleAppStore.Name }
        });

        // Initialization is asynchronous, and the result arrives later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);

    }


    // 结束
    public bool getIsInitialized()
    {
        // Both references come only from OnInitialized, so this can be false while the static
        // IsInitialized flag is true.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// If payment is not available, it returns fixed text. Otherwise it adds the currency suffix to
    /// GetPrice, so _75000_coints gives "16元" and an id it does not know gives "-1元".
    /// </summary>
    public string getCostProductById(string productId)
    {
        if (!isPayAvail)
            return "未开放";

        return GetPrice(productId) + "元";
    }


    // 按id 购买 并且开始购买
    public void buyProductByID(string productId)
    {

        // remove_ads and any id it does not know map to -1, and that -1 is passed to pay
        // unchanged.
        ClassAdMobeReward.mLog("productId=" + productId);

        ClassAdMobeReward.pay(Purchaser.GetPayId(productId));
    }

    /// <summary>
    /// Restoring is only tried on iPhone or macOS players. When the store is not initialized, or on
    /// any other platform, the open panel gets purchaserBuyFailed.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...

        // 总开
        if (!getIsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            if (debugText != null)
                debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not initialized.";

            // 向外发送失败
            sendBuyFailed();
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            if (debugText != null)
                debugText.text += "\n--- Purchasing: RestorePurchases started ...";

            // Fetch the Apple store-specific subsystem.
            m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions(
            (result) =>
            {
                // This callback only writes to the debug text. Products that are restored arrive
                // separately through ProcessPurchase.
                if (debugText != null)
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases are available to be restored.
                    debugText.text += "\n--- Purchasing: RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.";

            });
        }
        // Otherwise ...
        else
        {
            if (debugText != null)
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                debugText.text += "\n--- Purchasing: RestorePurchases FAIL. Not supported on this platform." + "Current=" + Application.platform;
            }
            // On platforms other than Apple, the restore request is reported to the panel as a
            // failed purchase.
            sendBuyFailed();
        }
    }

    /// <summary>
    /// Sends a failure to the slider that matches the open mode. No slider is notified when the
    /// shop scroll is null or the mode is neither COINTS nor REMOVEADS.
    /// </summary>
    private void sendBuyFailed()
    {
        if (ClassShopScroll.ShopScroll != null)
        {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
            {
                ClassSliderCoints.SliderCoints.purchaserBuyFailed();
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserBuyFailed();
            }
        }
    }

    //  Called when Unity IAP is ready to make purchases.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
      
        if (debugText != null)
            debugText.text += "\n--- Purchasing: OnInitialized: PASS";

        // Storing the controller and the extension provider here is what makes getIsInitialized
        // return true, and RestorePurchases needs that.
        m_StoreController = controller;

        m_StoreExtensionProvider = extensions;

        IsInitialized = true;
        ObjectPurchaser = this;

        if (ClassShopScroll.ShopScroll != null)
        {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
            {
                // 滑动表 回调
                if (ClassSliderCoints.SliderCoints != null)
                    ClassSliderCoints.SliderCoints.purchaserHasConnected();
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
            {
                // 滑动表 回调
                if (ClassSliderRemoveAds.SliderRemoveAds != null)
                    ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected();
            }
        }
    }

    /// <summary>
    /// Sets both static flags to show the failure, then calls purchaserInitializeFailed on the
    /// slider for the current mode.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        if (debugText != null)
            debugText.text += "\n--- OnInitializeFailed InitializationFailureReason:" + error;

        // 关闭失败
        IsInitializedFailed = true;
        IsInitialized = false;

        if (ClassShopScroll.ShopScroll != null)
        {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
            {
                ClassSliderCoints.SliderCoints.purchaserInitializeFailed();
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserInitializeFailed();
            }
        }
    }

    // 当付款成功时
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (debugText != null)
            debugText.text += String.Format("\n--- ProcessPurchase: OK! Product: '{0}'", args.purchasedProduct.definition.id);

        // The slider for the current mode receives the base product id, not the store-specific id.
        if (ClassShopScroll.ShopScroll != null)
        {
            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
            {
                ClassSliderCoints.SliderCoints.purchaserBuySuxses(args.purchasedProduct.definition.id);
            }

            if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
            {
                ClassSliderRemoveAds.SliderRemoveAds.purchaserBuySuxses(args.purchasedProduct.definition.id);
            }
        }

        // This static call runs for every processed product, whatever the shop mode is and even
        // when no shop scroll exists.
        ClassSliderRemoveAds.PurchaserBuySuxsesStatic(args.purchasedProduct.definition.id);

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 

        // 完成
        return PurchaseProcessingResult.Complete;
    }

    // 付款失败
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        //向外抛出
        if (debugText != null)
            debugText.text += String.Format("\n--- OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);

        // The debug text logs the store-specific id, but the panel only gets a general failure
        // with no product or reason.
        sendBuyFailed();
    }

    /// <summary>
    /// Each check runs in turn and the ids are all different, so at most one matches. For example,
    /// _200000_coints gives 2, and remove_ads gives -1. A null productId throws, because Equals is
    /// called on it.
    /// </summary>
    public static int GetPayId(string productId)
    {
        int rt = -1;
        if (productId.Equals(Purchaser._20000_coints))
            rt = 0;
        if (productId.Equals(Purchaser._75000_coints))
            rt = 1;
        if (productId.Equals(Purchaser._200000_coints))
            rt = 2;
        if (productId.Equals(Purchaser._450000_coints))
            rt = 3;
        if (productId.Equals(Purchaser._1000000_coints))
            rt = 4;
        return rt;
    }

    /// <summary>
    /// The price is a whole-number amount that getCostProductById shows with its currency suffix.
    /// For example, _450000_coints gives 60, and remove_ads or an id it does not know gives -1.
    /// </summary>
    public static int GetPrice(string productId)
    {
        int rt = -1;
        if (productId.Equals(Purchaser._20000_coints))
            rt = 5;
        if (productId.Equals(Purchaser._75000_coints))
            rt = 16;
        if (productId.Equals(Purchaser._200000_coints))
            rt = 40;
        if (productId.Equals(Purchaser._450000_coints))
            rt = 60;
        if (productId.Equals(Purchaser._1000000_coints))
            rt = 100;
        return rt;
    }

    /// <summary>
    /// Does the reverse of GetPayId for pay ids 0 to 4. Any other value, including -1, returns an
    /// empty string.
    /// </summary>
    public static string GetProductId(int payId)
    {
        string productId = "";

        if (payId == 0)
            productId = Purchaser._20000_coints;
        if (payId == 1)
            productId = Purchaser._75000_coints;
        if (payId == 2)
            productId = Purchaser._200000_coints;
        if (payId == 3)
            productId = Purchaser._450000_coints;
        if (payId == 4)
            productId = Purchaser._1000000_coints;

        return productId;
    }

    /// <summary>
    /// Turns a pay id into a coin amount using the same 0 to 4 order as GetPayId, so pay id 3 adds
    /// 450000 coins.
    /// </summary>
    public void OnPurchaseSuccess(int payId)
    {
        int getCount = 0;
        if (payId == 0)
            getCount = 20000;
        if (payId == 1)
            getCount = 75000;
        if (payId == 2)
            getCount = 200000;
        if (payId == 3)
            getCount = 450000;
        if (payId == 4)
            getCount = 1000000;

        // A pay id outside 0 to 4 leaves the count at 0, so no coins are added.
        if (getCount > 0)
            ClassCoins.Instance.addCoins(getCount);
    }
}
