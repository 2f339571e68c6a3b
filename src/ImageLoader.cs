using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using FairyGUI;

/// <summary>
/// Loads http images for GLoaders (the store's thumbnails), keeping each in Config.CloudBookThumbPath
/// so it is fetched once.
/// </summary>
public class ImageLoader : MonoBehaviour
{
    public static ImageLoader _Instance = null;
    public static ImageLoader inst
    {
        get { return _Instance; }
        private set { }
    }

    /// <summary>
    /// The loader extension: a GLoader given an address that is not ui:// loads it here.
    /// </summary>
    public class Loader : GLoader
    {
        protected override void LoadExternal()
        {
            ImageLoader.inst.Load(url, this);
        }

        public void OnLoaded(string imageUrl, NTexture tex)
        {
            // The address may have changed while the image was on its way.
            if (imageUrl == url && !isDisposed)
                onExternalLoadSuccess(tex);
        }
    }

    void Awake()
    {
        _Instance = this;
    }

    public void Load(string url, Loader loader)
    {
        string cachePath = Config.CloudBookThumbPath + Path.GetFileName(new Uri(url).LocalPath);
        if (File.Exists(cachePath))
        {
            loader.OnLoaded(url, NTexManager.inst.CreateNTexture(File.ReadAllBytes(cachePath)));
            return;
        }
        StartCoroutine(Download(url, cachePath, loader));
    }

    IEnumerator Download(string url, string cachePath, Loader loader)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (!request.isNetworkError && request.responseCode == 200)
            {
                File.WriteAllBytes(cachePath, request.downloadHandler.data);
                loader.OnLoaded(url, NTexManager.inst.CreateNTexture(request.downloadHandler.data));
            }
        }
    }
} // ImageLoader
