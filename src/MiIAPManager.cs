/*
 * Sends the unlock purchase to the Android activity's pay method and applies the result when
 * OnPurchaseSuccess or OnPurchaseFailed is called. Success stores the unlock flag and refreshes
 * the shelves the same way as IAPManager.ProcessPurchase.
 */
using UnityEngine;

/// <summary>
/// 小米SDK接入！
/// </summary>
public class MiIAPManager : MonoBehaviour 
{
    public static MiIAPManager _Instance = null;

    /// <summary>
    /// 消耗型道具
    /// </summary>
    public enum IAP_ITEM
    {
        unlock ,                // 解锁
    };


    public string ITEM_NAME_PREFIX = "item_";

	public static MiIAPManager inst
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
	}

    /// <summary>
    /// 开始支付
    /// </summary>
    public void StartPurchase(IAP_ITEM index)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");   
        // The product name sent is that of IAP_ITEM.unlock, item_0, whatever index is passed.
        jo.Call("pay", getProductName(IAP_ITEM.unlock));
    }

    private string getProductName(IAP_ITEM index)
    {
        string itemName = ITEM_NAME_PREFIX + (int)index;
        return itemName;
    }

    /// <summary>
    /// 支付成功
    /// </summary>
    public void OnPurchaseSuccess()
    {
        // flag is read before 1 is written, so the unlock message appears only on the first
        // success.
        bool flag = CryptoPrefs.GetInt(Config.PREFS_KEY_UNLOCK, 0) == 1;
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

    /// <summary>
    /// 支付失败
    /// </summary>
    public void OnPurchaseFailed()
    {
        System.Console.WriteLine("Purchase Failed!!!! reason:");
    }
}
