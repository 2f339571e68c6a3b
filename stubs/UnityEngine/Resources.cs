// Stand-in for the Unity engine: assets loaded from the Resources folder.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; private set; }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public static class Resources
    {
        /// <summary>Finds the file under the Resources folder whose path without its extension is path
        /// (so "InnerBook/book/x.pup" finds x.pup.bytes), as the asset its extension makes it.</summary>
        public static Object Load(string path)
        {
            string full = Path.Combine(Engine.resourcesPath, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
                return null;
            // The first file in directory order with a listed extension wins, so Load(path, type)
            // can give null even when a same-named file of that type exists; Unity picks by type.
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full))
                    continue;
                string name = Path.GetFileNameWithoutExtension(file);
                byte[] bytes = File.ReadAllBytes(file);
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".txt":
                    case ".json":
                    case ".xml":
                    case ".bytes":
                        return new TextAsset(bytes) { name = name };
                    case ".wav":
                        AudioClip clip = AudioClip.FromWav(bytes);
                        clip.name = name;
                        return clip;
                    case ".png":
                    case ".jpg":
                        Texture2D tex = new Texture2D(1, 1);
                        tex.LoadImage(bytes);
                        tex.name = name;
                        return tex;
                }
            }
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return asset != null && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }
}
