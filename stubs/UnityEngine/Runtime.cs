// Stand-in for the Unity engine: time, input, saved preferences, application, audio, animation,
// web requests and the Android bridge, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>One frame is 1/30 s of game time.</summary>
        public const float FrameLength = 1f / 30f;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        /// <summary>
        /// Unity smooths deltaTime over recent frames, but this gives the same value as deltaTime.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; private set; }

        internal static void Advance()
        {
            // Unity measures each frame's real duration, but here every frame lasts exactly
            // FrameLength times timeScale. For example, at timeScale 0.5 deltaTime is 1/60 s, and
            // time grows by that amount each frame.
            deltaTime = FrameLength * timeScale;
            time += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public enum KeyCode { Space, Escape, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        /// <summary>Set by the host: the device tilt.</summary>
        public static Vector3 acceleration { get; set; }
        public static bool GetKey(KeyCode key) { return Host.keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
    }

    /// <summary>Int, float and string keys, kept in a file the host names (in memory if none), saved on each change.</summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string path;

        /// <summary>Host: keeps the keys in this file, reading what it holds; null keeps them in memory, empty.</summary>
        public static void Open(string file)
        {
            path = file;
            store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) : new Store();
        }

        static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(store));
        }

        static void Set<T>(Dictionary<string, T> keys, string key, T value)
        {
            DeleteKey(key);
            keys[key] = value;
            Save();
        }

        static T Get<T>(Dictionary<string, T> keys, string key, T defaultValue)
        {
            return keys.TryGetValue(key, out T value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(store.ints, key, value); }
        public static void SetFloat(string key, float value) { Set(store.floats, key, value); }
        public static void SetString(string key, string value) { Set(store.strings, key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(store.ints, key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(store.floats, key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(store.strings, key, defaultValue); }
        public static bool HasKey(string key) { return store.ints.ContainsKey(key) || store.floats.ContainsKey(key) || store.strings.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (store.ints.Remove(key) | store.floats.Remove(key) | store.strings.Remove(key)) Save();
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static int loadedLevel { get; internal set; }
        public static int targetFrameRate;
        /// <summary>
        /// This always reports a network, whatever the machine's connection, while Unity reports
        /// the device's real reachability.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void LoadLevel(string name) { Host.RequestLoad(name); }
        public static void OpenURL(string url) { Host.Print("OpenURL: " + url); }

        public static void Quit()
        {
            Host.Print("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed size of 480 by 800, unlike Unity, which gives the real screen or window
        /// size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        static readonly string id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
        public static string deviceUniqueIdentifier { get { return id; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
        public static void LogException(Exception e) { Host.Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        bool on = true;

        public override bool enabled
        {
            get { return on; }
            set
            {
                if (on != value) Host.Print("Music " + name + (value ? " on" : " off"));
                on = value;
            }
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Host.Print("Sound: " + clip); }
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public enum QueueMode { PlayNow }

    public class AnimationState
    {
        public float speed = 1;
        /// <summary>Set by the host; 1 s unless it says otherwise.</summary>
        public float length = 1;
        internal float time;
    }

    /// <summary>Plays one clip at a time; a clip plays until its length has passed at its speed.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string current;

        public AnimationState this[string name]
        {
            get
            {
                // Unity's indexer gives null for a clip the Animation does not have, but here any
                // name creates a state with speed 1 and length 1.
                if (!states.ContainsKey(name)) states[name] = new AnimationState();
                return states[name];
            }
        }

        public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

        public bool Play(string name, PlayMode mode)
        {
            if (IsPlaying(name)) return true;
            current = name;
            this[name].time = 0;
            // This always returns true, even for a name that was never set up, where Unity's Play
            // returns false.
            return true;
        }

        public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode queue)
        {
            // fadeLength is ignored, so the clip switches at once with no blend.
            Play(name);
            return this[name];
        }

        public bool IsPlaying(string name) { return current == name && this[name].time < this[name].length; }

        internal void Tick(float deltaTime)
        {
            if (current != null) this[current].time += deltaTime * this[current].speed;
        }
    }

    /// <summary>A real HTTP GET; HttpClient honours the standard http_proxy setting.</summary>
    public class WWW
    {
        readonly Task request;
        string body = string.Empty, failure;

        public WWW(string url) { request = Fetch(url); }

        async Task Fetch(string url)
        {
            try
            {
                using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
                using HttpResponseMessage response = await client.GetAsync(url);
                body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? body : string.Empty; } }
        public string error { get { return isDone ? failure : null; } }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    /// <summary>Android bridge: each Java call is printed with its arguments and returns the default.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        static string Describe(object arg)
        {
            return arg == null ? "null" : arg is AndroidJavaProxy proxy ? proxy.javaInterface : arg.ToString();
        }

        T Call<T>(string member, object[] args)
        {
            Host.Print("Java: " + className + "." + member + (args == null ? "" : "(" + string.Join(", ", args.Select(Describe)) + ")"));
            return default(T);
        }

        public T GetStatic<T>(string fieldName) { return Call<T>(fieldName, null); }
        public void CallStatic(string methodName, params object[] args) { Call<object>(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Call<T>(methodName, args); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>A C# object that stands for a Java interface; Java calls reach its methods by name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual object Invoke(string methodName, object[] args)
        {
            return GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, args);
        }
    }
}
