/*
 * Wraps native functions linked through __Internal, as used for statically linked iOS plugins,
 * covering the rating prompt, the loading HUD, timed text messages and the network-permission
 * check and prompt. Each public method forwards its arguments unchanged.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class UtilityBridge
{
    [DllImport("__Internal")] //方法名需要跟插件xxx.mm文件里的方法名一致
    private static extern void showRateC(string appID);

    [DllImport("__Internal")]
    private static extern void showHUDC();

    [DllImport("__Internal")]
    private static extern void hideHUDC();

    [DllImport("__Internal")]
    private static extern void showTextHUDC(string text, float time);

    // check net work permission

    [DllImport("__Internal")]
    private static extern void initNetWorkPermissionC();

    [DllImport("__Internal")]
    private static extern int checkNetWorkPermissionC();

    [DllImport("__Internal")]
    private static extern void showNetWorkPermissionC(string title, string tips, string settingStr, string okStr);


    public static void showRate(string appID)
    {
        showRateC(appID);
    }

    /// <summary>
    /// IAPManager shows the HUD when a purchase starts and hides it in ProcessPurchase and
    /// OnPurchaseFailed.
    /// </summary>
    public static void showHUD()
    {
        showHUDC();
    }

    public static void hideHUD()
    {
        hideHUDC();
    }

    /// <summary>
    /// Show the text messages on all scenes.
    /// </summary>
    /// <param name="text">Text.</param>
    /// <param name="time">Time.</param>
    public static void showTextHUD(string text, float time)
    {
        showTextHUDC(text, time);
    }

    public static void initNetWorkPermission()
    {
        initNetWorkPermissionC();
    }

    public static int checkNetWorkPermission()
    {
        return checkNetWorkPermissionC();
    }

    /// <summary>
    /// Only a native result of 1 means the tips should be shown; any other value gives false.
    /// </summary>
    public static bool isNeedShowNetWorkPermissionTips()
    {
        return checkNetWorkPermission() == 1;
    }

    public static void showNetWorkPermission(string title, string tips, string settingStr, string okStr)
    {
        showNetWorkPermissionC(title, tips, settingStr, okStr);
    }
}
