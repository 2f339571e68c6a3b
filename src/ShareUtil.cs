using System;

public static class ShareUtil
{
    /// <summary>
    /// Opens the share sheet; when it ends, onCompleted runs and then onExit (either may be null).
    /// </summary>
    public static void ShareURL(string url, Action onExit, Action onCompleted, string title = "")
    {
        ShareBridge.share(title, url, delegate
        {
            if (onCompleted != null)
                onCompleted();
            if (onExit != null)
                onExit();
        });
    }
} // ShareUtil
