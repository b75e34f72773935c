// Stand-in for the Unity engine's static services (time, screen, input, application, log,
// PlayerPrefs, Resources), its assets, the audio device and the attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Holds the input of the current frame only; the host sets it for each frame.
    /// </summary>
    public static class Input
    {
        internal static bool Down, Up, EscapeUp;

        public static bool multiTouchEnabled { get; set; } = true;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && Down;

        public static bool GetMouseButtonUp(int button) => button == 0 && Up;

        public static bool GetKeyUp(KeyCode key) => key == KeyCode.Escape && EscapeUp;
    }

    public static class Application
    {
        private static string _persistentDataPath = Path.Combine(Environment.CurrentDirectory, "PersistentData");

        public static int targetFrameRate { get; set; } = -1;

        public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        /// <summary>
        /// Setting it reads PlayerPrefs back from the file in that folder, as a new start does.
        /// </summary>
        public static string persistentDataPath
        {
            get => _persistentDataPath;
            set
            {
                _persistentDataPath = value;
                PlayerPrefs.Load();
            }
        }

        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();

        /// <summary>
        /// No browser or store is at hand: the address is written to the log.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in memory; Save writes them to a file under persistentDataPath, read back on the next
    /// start.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> _values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, object> Values
        {
            get
            {
                if (_values == null) Load();
                return _values;
            }
        }

        internal static void Load()
        {
            _values = File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath))
                : new Dictionary<string, object>();
        }

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? Convert.ToInt32(v) : defaultValue;

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) ? Convert.ToSingle(v) : defaultValue;

        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? (string) v : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Loads the file &lt;dataPath&gt;/Resources/&lt;path&gt;.*, or returns null when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var file = Path.Combine(Application.dataPath, "Resources", path);
            var folder = Path.GetDirectoryName(file);
            if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, Path.GetFileName(file) + ".*").Any())
                return null;
            return new T { name = Path.GetFileName(file) };
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The audio device: keeps the name of every clip played, for the host to read.
    /// </summary>
    public class AudioSource : Component
    {
        public static readonly List<string> Played = new List<string>();

        public void PlayOneShot(AudioClip clip) => Played.Add(clip.name);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
