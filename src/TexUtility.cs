using System;
using UnityEngine;

public static class TexUtility
{
    /// <summary>
    /// The centre square of the picture, as the camera view crops it, scaled down to at most
    /// Config.BookImageMaxSize on a side.
    /// </summary>
    public static Texture2D ClipBookImage(Texture2D tex)
    {
        int side = Math.Min(tex.width, tex.height);
        int offsetX = (tex.width - side) / 2;
        int offsetY = (tex.height - side) / 2;
        int size = Math.Min(side, Config.BookImageMaxSize);

        Texture2D clip = new Texture2D(size, size);
        for (int y = 0; y < size; y++)
        {
            for (int x = 0; x < size; x++)
            {
                clip.SetPixel(x, y, tex.GetPixel(offsetX + x * side / size, offsetY + y * side / size));
            }
        }
        clip.Apply();
        return clip;
    }
} // TexUtility
