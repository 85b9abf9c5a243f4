// Stand-in for the Unity engine (UnityEngine): application values, input, immediate GUI, assets,
// layers, logging, PlayerPrefs kept in a file, WWW as a real HTTP GET, and the Android bridge types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        internal static readonly List<string> openedURLs = new List<string>();

        public static string bundleIdentifier { get; internal set; } = string.Empty;
        public static string version { get; internal set; } = string.Empty;
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }

    public enum KeyCode { Mouse0 = 323 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
    }

    public static class GUI
    {
        internal static readonly HashSet<string> clicked = new HashSet<string>();

        public static bool Button(Rect position, string text) { return clicked.Remove(text); }
    }

    public static class LayerMask
    {
        public static int NameToLayer(string layerName) { return Host.layers.TryGetValue(layerName, out int layer) ? layer : -1; }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.resources.TryGetValue(path, out Object asset) ? asset : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }

    /// <summary>Get and Set keep values in memory; Save writes them to a file read back at the next start.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Store store = File.Exists(file) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(file)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) { return store.ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { store.ints[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return store.strings.TryGetValue(key, out string value) ? value : defaultValue; }
        public static void SetString(string key, string value) { store.strings[key] = value; }
        public static void Save() { File.WriteAllText(file, JsonConvert.SerializeObject(store)); }

        internal static void Clear()
        {
            store = new Store();
            File.Delete(file);
        }
    }

    /// <summary>
    /// A real HTTP GET. The WWW_HOST setting (for example http://127.0.0.1:5000) replaces the scheme
    /// and host of every URL.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        volatile bool done;

        public WWW(string url)
        {
            string host = Environment.GetEnvironmentVariable("WWW_HOST");
            if (!string.IsNullOrEmpty(host))
            {
                url = host.TrimEnd('/') + new Uri(url).PathAndQuery;
            }
            Task.Run(() => Get(url));
        }

        async Task Get(string url)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            done = true;
        }

        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1 : 0; } }
        public string error { get; private set; }
        public string text { get; private set; } = string.Empty;

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }

    public class AndroidJavaObject { }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }
}
