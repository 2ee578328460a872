// Stand-in for the Unity engine's platform services: Application, SystemInfo, PlayerPrefs, Debug,
// Screen, JsonUtility, WWW and GUILayout. Settings come from environment variables:
//   GAME_DATA_DIR  the data folder (PlayerPrefs and Application.persistentDataPath), default ./gamedata
//   GAME_VERSION   Application.version, default 1.0
//   GAME_LOG       "quiet" hides Debug.Log lines (errors still show)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public static string DataFolder
        {
            get
            {
                string d = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Directory.GetCurrentDirectory(), "gamedata");
                Directory.CreateDirectory(d);
                return d;
            }
        }
        public static string persistentDataPath { get { return DataFolder; } }
        public static string dataPath { get { return DataFolder; } }
        public static string version
        {
            get { string v = Environment.GetEnvironmentVariable("GAME_VERSION"); return string.IsNullOrEmpty(v) ? "1.0" : v; }
        }
        public static RuntimePlatform platform { get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; } }
        /// <summary>
        /// Always false, while Unity reports true on phones and tablets.
        /// </summary>
        public static bool isMobilePlatform { get { return false; } }
        /// <summary>
        /// Always false, while Unity reports true when running inside the Editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate = -1;
        /// <summary>
        /// Fixed value, whereas Unity checks the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        /// <summary>
        /// Fixed to ChineseSimplified, whereas Unity reads the operating system's language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
        public static bool isQuitting;

        /// <summary>Addresses the game asked to open, in order (no browser here).</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("OpenURL " + url); }
        /// <summary>
        /// Only sets the flag and keeps running, whereas Unity's Quit shuts down the player.
        /// </summary>
        public static void Quit() { isQuitting = true; }
        public static event Action<string, string, LogType> logMessageReceived;
        internal static void RaiseLog(string msg, string stack, LogType t) { logMessageReceived?.Invoke(msg, stack, t); }
    }

    public static class SystemInfo
    {
        /// <summary>Stable for the data folder: made once and kept in it.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string f = Path.Combine(Application.DataFolder, "device-id");
                if (!File.Exists(f)) File.WriteAllText(f, Guid.NewGuid().ToString("N"));
                return File.ReadAllText(f).Trim();
            }
        }
        /// <summary>
        /// Fixed text, whereas Unity gives the device's model name.
        /// </summary>
        public static string deviceModel { get { return "Desktop"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed writable fields here, whereas Unity's width and height are read-only properties
        /// that report the current resolution.
        /// </summary>
        public static int width = 750;
        public static int height = 1334;
    }

    public static class Debug
    {
        /// <summary>Every line logged (errors too), for the host's log and for tests.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        static bool Quiet { get { return Environment.GetEnvironmentVariable("GAME_LOG") == "quiet"; } }
        /// <summary>
        /// Always true, whereas Unity reports true only for development builds and in the Editor.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        static void Write(string s, LogType t)
        {
            lock (Lines) Lines.Add(s);
            if (t == LogType.Error || t == LogType.Exception) lock (Errors) Errors.Add(s);
            if (!Quiet || t == LogType.Error || t == LogType.Exception) Console.Error.WriteLine("[" + t + "] " + s);
            // Listeners always get an empty stack trace, whereas Unity passes the trace of the
            // logging call.
            Application.RaiseLog(s, "", t);
        }
        public static void Log(object message) { Write(message?.ToString() ?? "Null", LogType.Log); }
        /// <summary>
        /// The context object is ignored, whereas Unity uses it to highlight that object in the
        /// Editor console.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Write(message?.ToString() ?? "Null", LogType.Warning); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Write(message?.ToString() ?? "Null", LogType.Error); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception ex) { Write(ex.ToString(), LogType.Exception); }
        public static void Assert(bool condition, string message = null) { if (!condition) LogError("Assertion failed " + message); }
    }

    /// <summary>Key-value prefs kept in a JSON file in the data folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;
        static string loadedFrom;
        static string FilePath { get { return Path.Combine(Application.DataFolder, "playerprefs.json"); } }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return values;
            }
        }
        /// <summary>
        /// Each set writes the whole file at once, whereas Unity keeps changes in memory until Save
        /// is called or the application quits.
        /// </summary>
        static void Set(string key, object v) { Values[key] = JsonSerializer.SerializeToElement(v); Save(); }

        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : defaultValue;
        }
        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save()
        {
            if (values == null) return;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
        /// <summary>Forgets what was read, so the next call reads the data folder again.</summary>
        public static void Reload() { values = null; }
    }

    /// <summary>Unity's JsonUtility: public and [SerializeField] fields of plain classes, no properties.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            if (obj is ISerializationCallbackReceiver r) r.OnBeforeSerialize();
            return ToNode(obj, obj.GetType()).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object o = Activator.CreateInstance(type, true);
            Overwrite(JsonNode.Parse(json) as JsonObject, o);
            return o;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            Overwrite(JsonNode.Parse(json) as JsonObject, objectToOverwrite);
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            return t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly);
        }

        static JsonNode ToNode(object v, Type t)
        {
            if (v == null) return t == typeof(string) ? JsonValue.Create("") : null;
            if (v is string s) return JsonValue.Create(s);
            if (v is bool b) return JsonValue.Create(b);
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt32(v));
            if (v is IConvertible && t.IsPrimitive || v is decimal) return !(v is float || v is double || v is decimal) ? JsonValue.Create(Convert.ToInt64(v)) : JsonValue.Create(Convert.ToDouble(v));
            if (v is IList list)
            {
                var arr = new JsonArray();
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments().FirstOrDefault() ?? typeof(object);
                foreach (object e in list) arr.Add(ToNode(e, et));
                return arr;
            }
            var o = new JsonObject();
            foreach (FieldInfo f in Fields(t)) o[f.Name] = ToNode(f.GetValue(v), f.FieldType);
            return o;
        }

        static void Overwrite(JsonObject json, object target)
        {
            if (json == null) return;
            foreach (FieldInfo f in Fields(target.GetType()))
                if (json.TryGetPropertyValue(f.Name, out JsonNode n) && n != null) f.SetValue(target, FromNode(n, f.FieldType, f.GetValue(target)));
            if (target is ISerializationCallbackReceiver r) r.OnAfterDeserialize();
        }

        static object FromNode(JsonNode n, Type t, object existing)
        {
            if (t == typeof(string)) return n is JsonValue sv && sv.TryGetValue(out string str) ? str : n.ToJsonString();
            if (t == typeof(bool)) return n.GetValue<bool>();
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt32(n.ToString()));
            if (t.IsPrimitive) return Convert.ChangeType(double.Parse(n.ToString(), System.Globalization.CultureInfo.InvariantCulture), t);
            if (t.IsArray)
            {
                var items = ((JsonArray)n).Select(e => FromNode(e, t.GetElementType(), null)).ToArray();
                Array a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
                return a;
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                IList l = (IList)Activator.CreateInstance(t);
                foreach (JsonNode e in (JsonArray)n) l.Add(FromNode(e, t.GetGenericArguments()[0], null));
                return l;
            }
            object o = existing ?? Activator.CreateInstance(t, true);
            Overwrite(n as JsonObject, o);
            return o;
        }
    }

    /// <summary>Unity's old WWW request. There is no network here: every request ends at once with an error.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url;
        public WWW(string url) { this.url = url; }
        public WWW(string url, byte[] postData) { this.url = url; }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) { this.url = url; }
        public WWW(string url, WWWForm form) { this.url = url; }
        public bool isDone { get { return true; } }
        public string error { get { return "no network: " + url; } }
        public string text { get { return ""; } }
        public byte[] bytes { get { return new byte[0]; } }
        public override bool keepWaiting { get { return false; } }
        public void Dispose() { }
    }
    public class WWWForm
    {
        /// <summary>
        /// Nothing is stored, whereas Unity's AddField adds the field to the form body that is
        /// sent.
        /// </summary>
        public void AddField(string field, string value) { }
    }

    /// <summary>Immediate-mode labels: what OnGUI draws this frame, for the host's screen.</summary>
    public static class GUILayout
    {
        public static readonly List<string> Labels = new List<string>();
        public static void Label(string text) { Labels.Add(text); }
    }
}
