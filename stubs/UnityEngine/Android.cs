// Stand-in for the Unity engine: the Android bridge, answered by the phone's activity stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The activity stand-in: "pay" is the billing stand-in and always answers unpaid;
        /// "TakePhoto" is the photo gallery, which sends up to max pictures of the device folder's
        /// gallery/ folder to GameUpdate and reports the files that are not pictures; without that
        /// folder no picker answers.</summary>
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "pay")
            {
                Engine.UnitySendMessage("GameUpdate", "OnPurchaseFailed", "");
            }
            else if (methodName == "TakePhoto")
            {
                int max = (int)args[0];
                string dir = Engine.deviceFolder == null ? null : Path.Combine(Engine.deviceFolder, "gallery");
                if (dir == null || !Directory.Exists(dir))
                    return;
                string[] files = Directory.GetFiles(dir);
                Array.Sort(files, StringComparer.Ordinal);
                int sent = 0, invalid = 0;
                foreach (string file in files)
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    bool picture;
                    try
                    {
                        picture = ImageInfo.FromStream(new MemoryStream(bytes)) != null;
                    }
                    catch (Exception)
                    {
                        picture = false;
                    }
                    if (!picture)
                        invalid++;
                    else if (sent < max)
                    {
                        sent++;
                        Engine.UnitySendMessage("GameUpdate", "splitImageData", Convert.ToBase64String(bytes));
                    }
                }
                Engine.UnitySendMessage("GameUpdate", "selectPhotosEnd", "");
                if (invalid > 0)
                    Engine.UnitySendMessage("GameUpdate", "selectPhotosError", sent == 0 ? "allInvalid" : "partInvalid");
            }
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
