// Stand-in for Unity's engine services: Time (advanced by UnityEngine.Host.PlayerLoop), Application,
// Debug (console and Application.logMessageReceived), PlayerPrefs (a JSON file under
// persistentDataPath), Resources (files under 001_Evtedor/Resources; blank placeholders for the
// art and prefabs that are not there), WWW over real HTTP, and the device queries (Screen,
// SystemInfo, Input, QualitySettings) answered for a headless 1280x720 device (its id kept in
// persistentDataPath).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine.Host;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch _clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Returns the frame's plain deltaTime, unlike Unity, which smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float) _clock.Elapsed.TotalSeconds;

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            unscaledTime += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        English = 10
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// These three give fixed answers, unlike Unity, which reports the real editor state,
        /// platform and device language.
        /// </summary>
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static SystemLanguage systemLanguage => SystemLanguage.English;

        /// <summary>From the setting UNITY_PERSISTENT_DATA_PATH, else "persistent" beside the program.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The app was not started from a link.</summary>
        public static string absoluteURL => "";

        /// <summary>"cache" beside persistentDataPath.</summary>
        public static string temporaryCachePath
        {
            get
            {
                var path = Path.Combine(Path.GetDirectoryName(persistentDataPath.TrimEnd(Path.DirectorySeparatorChar)) ?? "", "cache");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>No browser here: the address is logged.</summary>
        public static void OpenURL(string url)
        {
            Console.Error.WriteLine("[OpenURL] " + url);
        }

        public static void Quit()
        {
            PlayerLoop.Broadcast("OnApplicationQuit");
            PlayerPrefs.Save();
            PlayerLoop.QuitRequested = true;
        }

        [ThreadStatic] private static bool _dispatching;

        /// <summary>Writes the message and tells the handlers; a message logged by a handler, or an
        /// exception a handler throws, is written only, as the engine does not hand it back to the caller.</summary>
        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.Error.WriteLine("[" + type + "] " + condition + (type == LogType.Exception ? "\n" + stackTrace : ""));
            if (_dispatching) return;
            _dispatching = true;
            try
            {
                logMessageReceived?.Invoke(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[Exception] " + e);
            }
            finally
            {
                _dispatching = false;
            }
        }
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        /// <summary>
        /// Always true here, unlike Unity, where a release player build gives false.
        /// </summary>
        public static bool isDebugBuild => true;

        public static void Log(object message)
        {
            Application.Log(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Log(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Log(message?.ToString() ?? "Null", Environment.StackTrace, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Log(exception.GetType().Name + ": " + exception.Message, (exception.StackTrace ?? "") + (exception.InnerException != null ? "\n---> " + exception.InnerException : ""), LogType.Exception);
        }
    }

    /// <summary>Kept in PlayerPrefs.json under persistentDataPath; written by Save and on quit.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, JsonElement> _values;
        private static string _valuesPath;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        /// <summary>The values of the file under the current persistentDataPath.</summary>
        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (_values == null || _valuesPath != FilePath)
                {
                    _valuesPath = FilePath;
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return _values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key) => Values.Remove(key);

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        }

        public static void SetInt(string key, int value) => Values[key] = JsonSerializer.SerializeToElement(value);

        public static void SetString(string key, string value) => Values[key] = JsonSerializer.SerializeToElement(value);

        public static void Save()
        {
            if (_values != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] bytes)
        {
            _bytes = bytes;
        }

        public string text => Encoding.UTF8.GetString(_bytes);
        public byte[] bytes => _bytes;
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
        private static string _root;

        /// <summary>The Resources folder: the setting UNITY_RESOURCES_PATH, else the first "Resources"
        /// or "001_Evtedor/Resources" folder found walking up from the program's folder.</summary>
        public static string Root
        {
            get
            {
                if (_root != null) return _root;
                _root = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
                for (var dir = new DirectoryInfo(AppContext.BaseDirectory); _root == null && dir != null; dir = dir.Parent)
                {
                    _root = new[] {Path.Combine(dir.FullName, "Resources"), Path.Combine(dir.FullName, "001_Evtedor", "Resources")}
                        .FirstOrDefault(Directory.Exists);
                }
                return _root ??= Path.Combine(AppContext.BaseDirectory, "Resources");
            }
        }

        /// <summary>The text assets in a folder; no other kind of asset is there.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Root, path);
            if (!typeof(T).IsAssignableFrom(typeof(TextAsset)) || !Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta"))
                .Select(f => (T) Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), typeof(T))).ToArray();
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T) Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>A file at the path (any extension) is a TextAsset; a missing prefab (asked as a
        /// GameObject or any Object; holding the project's component of its name, if any), component
        /// or art asset is a blank placeholder of the asked type, the same one on each load; a missing text
        /// or data asset (ScriptableObject) is null.</summary>
        public static Object Load(string path, Type type)
        {
            // A missing prefab, component or art asset gives a placeholder here, unlike Unity,
            // which returns null for any path it cannot find.
            var key = type.Name + ":" + path;
            if (_loaded.TryGetValue(key, out var asset) && asset) return asset;
            var dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
            var name = Path.GetFileName(path);
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
            {
                asset = new TextAsset(File.ReadAllBytes(file)) {name = name};
            }
            else if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
            {
                var prefab = Placeholders.Make(name, false);
                Placeholders.HoldNamesake(prefab, path);
                asset = type == typeof(GameObject) || type == typeof(Object) ? prefab : prefab.GetComponent(type);
            }
            else if (!typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = Placeholders.Asset(type, name);
            }
            return _loaded[key] = asset;
        }

        /// <summary>
        /// Does nothing here, unlike Unity, which frees the asset's loaded data.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }

        /// <summary>
        /// Frees nothing here, unlike Unity, which unloads every asset no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    /// <summary>A web request over real HTTP, started at once; a coroutine can wait on it.</summary>
    public sealed class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient _client = new HttpClient();
        private readonly Task _task;
        private byte[] _bytes = new byte[0];

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers = null)
        {
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            foreach (var h in headers ?? new Dictionary<string, string>())
            {
                if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
            }
            _task = Run(request);
        }

        private async Task Run(HttpRequestMessage request)
        {
            try
            {
                using (var response = await _client.SendAsync(request))
                {
                    _bytes = await response.Content.ReadAsByteArrayAsync();
                    responseHeaders = response.Headers.Concat(response.Content.Headers)
                        .ToDictionary(h => h.Key.ToUpperInvariant(), h => string.Join(", ", h.Value));
                    if (!response.IsSuccessStatusCode) error = (int) response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.InnerException?.Message ?? e.Message;
            }
        }

        public bool isDone => _task.IsCompleted;
        /// <summary>
        /// Jumps from 0 to 1 on completion, unlike Unity's WWW, which reports the download's
        /// progress in between.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public override bool keepWaiting => !isDone;
        public string error { get; private set; }
        public byte[] bytes => _bytes;

        /// <summary>Header names in upper case.</summary>
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();
        public string text => Encoding.UTF8.GetString(_bytes);

        /// <summary>
        /// Does nothing here, unlike Unity's WWW, which aborts an unfinished request and frees it.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        /// <summary>
        /// Always 160 here, unlike Unity, which reads the display's density.
        /// </summary>
        public static float dpi => 160f;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed name here, unlike Unity, which gives the device's model.
        /// </summary>
        public static string deviceModel => "Headless";
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static int systemMemorySize => (int) (GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>The device's own id: made once and kept in persistentDataPath, as a phone keeps its own.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                var path = Path.Combine(Application.persistentDataPath, "deviceId");
                if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(path);
            }
        }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Always 2 here, unlike Unity, which returns the level set in the quality settings at run
        /// time.
        /// </summary>
        public static int GetQualityLevel() => 2;
    }

    /// <summary>
    /// Quality levels as GetQualityLevel counts them; Fastest is level 0.
    /// </summary>
    public enum QualityLevel
    {
        Fastest = 0,
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, unlike Unity's HeaderAttribute, which keeps it in its
        /// header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// Both bounds are dropped here, unlike Unity's RangeAttribute, which keeps them in its min
        /// and max fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type[] _types;

        public RequireComponent(Type type) => _types = new[] {type};
        public RequireComponent(Type type, Type type2) => _types = new[] {type, type2};
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SelectionBaseAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class UnityException : Exception
    {
        public UnityException()
        {
        }

        public UnityException(string message) : base(message)
        {
        }
    }
}
