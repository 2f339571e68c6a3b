using System;

/// <summary>
/// Text forms of values shown on screen.
/// </summary>
public static class Format
{
    /// <summary>
    /// Seconds as minutes:seconds, e.g. 75.4 gives "01:15"; a negative time shows "00:00".
    /// </summary>
    public static string AudioTime(float sec)
    {
        int total = (int)Math.Round(Math.Max(0f, sec));
        return string.Format("{0:00}:{1:00}", total / 60, total % 60);
    }
} // Format
