using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The code's strings in the current language, one "key=value" per line in Resources/Texts/{lan}.
/// An unknown key gives the key itself, so server messages without an entry still show.
/// </summary>
public class Texts
{
    private Texts() { }
    public static Texts inst
    {
        get { return _Instance; }
        private set { }
    }
    public static Texts _Instance = new Texts();

    private Dictionary<string, string> mTexts = new Dictionary<string, string>();

    public void SetCurLan(string lan)
    {
        mTexts.Clear();
        TextAsset asset = (TextAsset)Resources.Load("Texts/" + lan);
        if (asset == null)
            return;
        foreach (string line in asset.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
                mTexts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
        }
    }

    public string GetText(string key)
    {
        string text;
        if (key != null && mTexts.TryGetValue(key, out text))
            return text;
        return key;
    }
} // Texts
