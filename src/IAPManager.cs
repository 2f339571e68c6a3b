/*
 * Connects to Unity IAP for in-app purchases and applies the unlock when one completes. Products
 * come from the IAP_ITEM enum, each registered under ITEM_NAME_PREFIX plus its numeric value, with
 * the product type at the same index of IAP_ITEM_TYPE. checkInit, run from OnEnable and again when
 * a purchase or restore finds the store not ready, starts initialization only when the internet is
 * reachable; Unity IAP then calls OnInitialized or OnInitializeFailed. StartPurchase shows the
 * native HUD, and ProcessPurchase or OnPurchaseFailed hide it.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// 挂在Figture上， 初始化各种IAP相关。每种商品唯一标识会跟平台绑定相关。
/// </summary>
public class IAPManager : MonoBehaviour,IStoreListener 
{
    public static IAPManager _Instance = null;

    /// <summary>
    /// 消耗型道具
    /// </summary>
    public enum IAP_ITEM
    {
        /// <summary>
        /// Each value indexes IAP_ITEM_TYPE, so adding an item needs a matching product type there.
        /// </summary>
        unlock ,                // 解锁
    };

    private IStoreController mController;
    private IExtensionProvider extensions;

    /// <summary>
    /// Set true only by OnInitialized; checkInit and RestorePurchases read it to decide whether to
    /// initialize again.
    /// </summary>
    private bool mInitialized = false;
    private bool mPurchaseAvailable = true;
    private ProductType[] IAP_ITEM_TYPE = { ProductType.NonConsumable };
    public string ITEM_NAME_PREFIX = "item_";

    CrossPlatformValidator validator;
    public static IAPManager inst
    {
        get { return _Instance; }
        private set { }
    }

    void Start()
    {
    }

    void Awake()
    {
        _Instance = this;
        // Awake runs before OnEnable, so this native call happens before the first checkInit.
        UtilityBridge.initNetWorkPermission();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitUnityPurchase()
    {
        var module = StandardPurchasingModule.Instance();
        // Create the Unity Purchasing configuration.  
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);
        // Add a product to sell / restore by way of its identifier, associating the general identifier with its store-specific identifiers.
        foreach (IAP_ITEM item in System.Enum.GetValues(typeof(IAP_ITEM)))
        {
            // With prefix item_, unlock (value 0) is registered as item_0.
            string itemName = getProductName(item);
            builder.AddProduct(itemName, IAP_ITEM_TYPE[(int)item]);
            System.Console.WriteLine("itemName:" + itemName);
        }

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration   
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.  
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// 初始化账户成功
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        mController = controller;
        this.extensions = extensions;

        // Logs each product's localized store metadata.
        foreach (var product in controller.products.all)
        {
            System.Console.WriteLine(product.metadata.localizedTitle);
            System.Console.WriteLine(product.metadata.localizedDescription);
            System.Console.WriteLine(product.metadata.localizedPriceString);
        }
        mInitialized = true;
    }

    /// <summary>
    /// 初始化账户失败
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        mInitialized = false;
        if (error == InitializationFailureReason.PurchasingUnavailable)
        {
            print("你手机设置了禁止APP内购");
        }
        System.Console.WriteLine("UnityPurchasing initialize Failed!!!!");
    }

    /// <summary>
    /// 开始支付
    /// </summary>
    public void StartPurchase(IAP_ITEM index)
    {
        UtilityBridge.showHUD();
        // mController is set only after successful initialization; without it no purchase starts
        // and checkInit retries initialization.
        if (mController != null)
        {
            Product product = mController.products.WithID(getProductName(index));
            // A product missing from the store or not purchasable is only logged.
            if (product != null && product.availableToPurchase)
            {
                mController.InitiatePurchase(product);
            }
            else
            {
                System.Console.WriteLine("StartPurchase no available product!!!!");
            }
        }
        else
        {
            checkInit();
            System.Console.WriteLine("StartPurchase mController is null!!!!");
        }
    }

    // 恢复购买
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!mInitialized)
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            System.Console.WriteLine("RestorePurchases FAIL. Not initialized.");
            checkInit();
            return;
        }

        // When initialized, restoring does nothing beyond logging the platform.
        System.Console.WriteLine("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
    }

    public string getProductName(IAP_ITEM index)
    {
        string itemName = ITEM_NAME_PREFIX + (int)index;
        return itemName;
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        UtilityBridge.hideHUD();
        Product product = e.purchasedProduct;

        System.Console.WriteLine("Purchase Success!!!! " + product.metadata.localizedTitle);
        System.Console.WriteLine("Purchase Success!!!! " + product.metadata.localizedDescription);
        System.Console.WriteLine("Purchase Success!!!! " + product.metadata.localizedPriceString);
        System.Console.WriteLine("Purchase Success!!!! product.definition.id :" + product.definition.id);

        // Ordinal comparison against item_0 for unlock; any other product id is completed with no
        // effect.
        if (string.Equals(product.definition.id, getProductName(IAP_ITEM.unlock), System.StringComparison.Ordinal))
        {
            // flag records whether the unlock was already stored before this purchase, so the
            // confirmation shows only the first time while the lists are still refreshed.
            var flag = CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1;
            CryptoPrefs.SetInt(Config.PREFS_KEY_UNLOCK, 1);
            if (SysAddShelfControl.inst.isShowing())
            {
                SysAddShelfControl.inst.refreshSysList();
            }
            if (BookShelfControl.inst.isShowing())
            {
                BookShelfControl.inst.RefreshSysCtrlPay();
            }
            if (!flag)
            {
                ModelConfirmControl.inst.Show(Texts.inst.GetText("unlock book limit"));
            }
        }

        // Complete tells Unity IAP the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// 支付失败
    /// </summary>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        UtilityBridge.hideHUD();
        System.Console.WriteLine("Purchase Failed!!!! reason:" + p.ToString());
    }

    // 启用时检查并初始化
    void OnEnable()
    {
        checkInit();
    }

    private void checkInit()
    {
        // 检查互联网是否可用
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // With no connection nothing is initialized; the next checkInit call tries again.
            mPurchaseAvailable = false;

        }
        else
        {
            mPurchaseAvailable = true;
            // 如果互联网可用，尝试项unity服务器进行初始化
            if (!mInitialized)
            {
                InitUnityPurchase();
            }
        }
    }

    void OnDeferred(Product item)
    {
        // 网速太慢的时候，提示玩家"网速太慢"
        System.Console.WriteLine("网速慢！");
    }
}
