// Stand-in for the Unity engine: textures in memory, and the camera stand-in (pictures in a folder).
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    /// <summary>RGBA pixels in memory, row 0 at the bottom as in Unity.</summary>
    public sealed class Texture2D : Texture
    {
        byte[] pixels;

        public Texture2D(int width, int height)
        {
            Resize(width, height);
        }

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            pixels = new byte[w * h * 4];
        }

        public Color GetPixel(int x, int y)
        {
            // Unlike Unity, coordinates are not clamped or wrapped: an x past the edge reads the
            // next row and a point past the end throws.
            int i = (y * width + x) * 4;
            return new Color(pixels[i] / 255f, pixels[i + 1] / 255f, pixels[i + 2] / 255f, pixels[i + 3] / 255f);
        }

        public void SetPixel(int x, int y, Color color)
        {
            int i = (y * width + x) * 4;
            pixels[i] = ToByte(color.r);
            pixels[i + 1] = ToByte(color.g);
            pixels[i + 2] = ToByte(color.b);
            pixels[i + 3] = ToByte(color.a);
        }

        static byte ToByte(float v)
        {
            return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f);
        }

        /// <summary>
        /// Empty because SetPixel already changes the pixels that GetPixel and the encoders read;
        /// in Unity, Apply is what uploads the pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>Decodes a JPG or PNG and takes its size; false when the bytes are not an image.</summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            Resize(image.Width, image.Height);
            int row = width * 4;
            for (int y = 0; y < height; y++)
                Array.Copy(image.Data, (height - 1 - y) * row, pixels, y * row, row);
            return true;
        }

        byte[] TopDown()
        {
            int row = width * 4;
            byte[] data = new byte[pixels.Length];
            for (int y = 0; y < height; y++)
                Array.Copy(pixels, (height - 1 - y) * row, data, y * row, row);
            return data;
        }

        public byte[] EncodeToJPG(int quality)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WriteJpg(TopDown(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
                return ms.ToArray();
            }
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new ImageWriter().WritePng(TopDown(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
    }

    public struct WebCamDevice
    {
        internal string path;

        public string name { get { return Path.GetFileName(path); } }

        public bool isFrontFacing { get { return name.Contains("front"); } }
    }

    /// <summary>The camera stand-in: one device per picture in the device folder's camera/ folder; a
    /// playing device's frame is its picture, from the frame after Play on.</summary>
    public sealed class WebCamTexture : Texture
    {
        readonly string deviceName;
        Texture2D frame;
        int playFrame = -1;

        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            // The requested size and rate are ignored: a frame has its picture's own size.
            this.deviceName = deviceName;
        }

        public static WebCamDevice[] devices
        {
            get
            {
                List<WebCamDevice> list = new List<WebCamDevice>();
                string dir = Engine.deviceFolder == null ? null : Path.Combine(Engine.deviceFolder, "camera");
                if (dir != null && Directory.Exists(dir))
                {
                    string[] files = Directory.GetFiles(dir);
                    Array.Sort(files, StringComparer.Ordinal);
                    foreach (string file in files)
                        list.Add(new WebCamDevice { path = file });
                }
                return list.ToArray();
            }
        }

        bool HasFrame { get { return frame != null && Engine.frameCount > playFrame; } }

        public override int width { get { return HasFrame ? frame.width : 16; } }
        public override int height { get { return HasFrame ? frame.height : 16; } }

        public void Play()
        {
            if (frame != null)
                return;
            foreach (WebCamDevice device in devices)
            {
                if (device.name != deviceName)
                    continue;
                Texture2D picture = new Texture2D(1, 1);
                if (picture.LoadImage(File.ReadAllBytes(device.path)))
                {
                    frame = picture;
                    playFrame = Engine.frameCount;
                }
            }
        }

        public void Pause()
        {
        }

        public void Stop()
        {
            frame = null;
        }

        public Color GetPixel(int x, int y)
        {
            return HasFrame ? frame.GetPixel(x, y) : new Color(0f, 0f, 0f);
        }
    }
}
