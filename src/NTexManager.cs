using UnityEngine;
using FairyGUI;

/// <summary>
/// Makes UI textures from image bytes.
/// </summary>
public class NTexManager : MonoBehaviour
{
    public static NTexManager _Instance = null;
    public static NTexManager inst
    {
        get { return _Instance; }
        private set { }
    }

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// Null for no bytes (a page without a picture).
    /// </summary>
    public NTexture CreateNTexture(byte[] imgBytes)
    {
        if (imgBytes == null || imgBytes.Length == 0)
            return null;
        Texture2D tex = new Texture2D(1, 1);
        tex.LoadImage(imgBytes);
        return new NTexture(tex);
    }
} // NTexManager
