using UnityEngine;

/// <summary>
/// Receives the platform's messages on the GameUpdate object (the share sheet's end).
/// </summary>
public class PlatformMessage : MonoBehaviour
{
    public static PlatformMessage _Instance = null;
    public static PlatformMessage inst
    {
        get { return _Instance; }
        private set { }
    }

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// A completed share grants the share allowance once, and the open unlock panel and the shelf
    /// show the new state.
    /// </summary>
    public void shareCompleted(string msg = "")
    {
        CryptoPrefs.SetInt(Config.PREFS_KEY_SHARE, 1);
        if (SysAddShelfControl.inst.isShowing())
        {
            SysAddShelfControl.inst.refreshSysList();
        }
        if (BookShelfControl.inst.isShowing())
        {
            BookShelfControl.inst.RefreshSysCtrlPay();
        }
    }

    public void onShareEnd(string msg)
    {
        ShareBridge.onShareEnd();
    }
} // PlatformMessage
