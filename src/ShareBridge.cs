/*
 * Passes a share request to the native shareMsgC function and keeps one completion callback, which
 * onShareEnd runs once and clears; a new share replaces any callback still pending.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public static class ShareBridge
{
    [DllImport("__Internal")] //方法名需要跟插件xxx.mm文件里的方法名一致
    private static extern void shareMsgC(string title, string url);

    private static Action mShareEndCallBack = null;

    public static void share(string title, string url, Action endCallBack = null)
    {
        mShareEndCallBack = endCallBack;

        shareMsgC(title, url);
    }

    // 报服务器端告诉跳转了，因为没有办法知道有没有真正发送成功
    public static void onShareEnd()
    {
        if (mShareEndCallBack != null)
        {
            mShareEndCallBack();
        }
        mShareEndCallBack = null;
    }
}
