// Stand-in for the Unity engine: values, time, application, input, JSON and preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float width { get; set; }
        public float height { get; set; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color cyan { get { return new Color(0f, 1f, 1f); } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        /// <summary>
        /// Uses the same clock as time here, whereas Unity's realtimeSinceStartup runs in real time
        /// regardless of timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return Engine.time; } }
        /// <summary>
        /// Fixed at Unity's default of 0.02 and read-only, whereas Unity lets it be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum RuntimePlatform { LinuxPlayer }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public enum UserAuthorization { WebCam }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Icelandic, Indonesian, Italian, Japanese,
        Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak,
        Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional,
        Unknown
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.persistentDataPath; } }
        public static int targetFrameRate { get; set; } = 60;
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>The host's culture; Unknown when it has none.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.Name == "")
                    return SystemLanguage.Unknown;
                if (culture.TwoLetterISOLanguageName == "zh")
                    return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK")
                        ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                string english = culture.IsNeutralCulture ? culture.EnglishName : culture.Parent.EnglishName;
                return Enum.TryParse(english, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        public static void Quit()
        {
            Engine.quitRequested = true;
        }

        /// <summary>The phone's browser: prints the address it opens.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[browser] open " + url);
        }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            return new AsyncOperation();
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            // Always grants, unlike Unity, which reports whether the user allowed the device.
            return true;
        }
    }

    public static class Screen
    {
        public static int width { get { return Engine.screenWidth; } }
        public static int height { get { return Engine.screenHeight; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && Engine.backDown;
        }
    }

    public class Camera : Behaviour
    {
        internal static Camera mainCamera;

        public static Camera main
        {
            get
            {
                // Creates a camera on first use, unlike Unity, which gives null when no enabled
                // camera is tagged MainCamera.
                if (mainCamera == null)
                    mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
                return mainCamera;
            }
        }
    }

    /// <summary>Unity's JSON: public fields only, by Newtonsoft.Json.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            /// <summary>
            /// Only public instance fields are written, so private fields marked SerializeField,
            /// which Unity's JsonUtility includes, are left out.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                return new List<MemberInfo>(objectType.GetFields(BindingFlags.Instance | BindingFlags.Public));
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }
    }

    /// <summary>Preferences kept in a file in the data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Path.Combine(Engine.persistentDataPath, "playerprefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        internal static void Reload()
        {
            values = null;
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Engine.persistentDataPath);
            // Each set is written to the file at once, whereas Unity keeps changes in memory until
            // Save is called or the application quits.
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string value) && int.TryParse(value, out int i) ? i : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }
}
