// Stand-in for the Unity engine's scenes (UnityEngine.SceneManagement) and for the inspector:
// no scene files; a scene the code loads by name is built by a builder the host registers, and
// inspector references a scene would fill that are still null get blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>Scene builders by scene name; the host registers them.</summary>
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;
        static AsyncOperation pendingOp;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        /// <summary>Like Unity, the load happens at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!Builders.ContainsKey(sceneName))
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            pending = sceneName;
        }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(Builders.Keys.ElementAt(sceneBuildIndex)); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        internal static void RunPendingLoad()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            EngineLoop.ClearScene();
            active = new Scene { name = name, buildIndex = Builders.Keys.ToList().IndexOf(name) };
            Time.levelLoadTime = Time.timeField;
            Builders[name]();
            if (pendingOp != null) { pendingOp.done = true; pendingOp = null; }
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
        internal static void ResetInternal() { pending = null; pendingOp = null; active = default(Scene); }
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Every object of the type in the loaded scenes, shown or hidden.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return EngineLoop.SceneObjects().SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray()).ToArray();
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0f; } }
        public bool allowSceneActivation = true;
        public event Action<AsyncOperation> completed;
    }

    /// <summary>Blank stand-ins for the references a scene would fill in the inspector.</summary>
    public static class Placeholders
    {
        /// <summary>Engine component types a placeholder makes on demand when code asks for them.</summary>
        internal static bool CanMake(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t.Assembly == typeof(Placeholders).Assembly;
        }

        /// <summary>A blank named child of a placeholder (or its clone), as the prefab's child would be.</summary>
        internal static Transform Child(Transform parent, string name)
        {
            var g = new GameObject(name) { isPlaceholder = true };
            g.transform.SetParent(parent, false);
            return g.transform;
        }

        /// <summary>A blank game object carrying the given component: a scene object, or a prefab asset outside the scene.</summary>
        public static GameObject Make(string name, Type component, bool asset, Transform parent = null)
        {
            var g = new GameObject(name) { isPlaceholder = true, isAsset = asset };
            if (!asset && parent != null) g.transform.SetParent(parent, false);
            if (component != null && component != typeof(GameObject) && !typeof(Transform).IsAssignableFrom(component))
            {
                Component c = g.AddComponent(component);
                if (c is MonoBehaviour mb) Fill(mb, 1);
            }
            return g;
        }

        /// <summary>Inspector fields, by name, that the scene fills with prefabs although their names don't say so.</summary>
        public static readonly HashSet<string> AssetFields = new HashSet<string>();

        static bool IsPrefabName(string field)
        {
            if (AssetFields.Contains(field)) return true;
            string f = field.ToLowerInvariant();
            return f.Contains("perfab") || f.Contains("prefab") || f.StartsWith("pf_");
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsDefined(typeof(NonSerializedAttribute))) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField));
        }

        static Object MakeFor(Type t, string name, bool asset, Transform parent)
        {
            if (t == typeof(Sprite)) return new Sprite { name = name };
            if (t == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
            if (t == typeof(GameObject)) return Make(name, null, asset, parent);
            if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
            {
                GameObject g = Make(name, t, asset, parent);
                return g.GetComponent(t);
            }
            return null;
        }

        /// <summary>Fills every null inspector reference of the behaviour with a blank placeholder.</summary>
        public static void Fill(MonoBehaviour mb, int depth = 0)
        {
            if (depth > 2) return;
            for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!Serialized(f)) continue;
                    bool asset = IsPrefabName(f.Name);
                    Transform parent = mb.transform;
                    object v = f.GetValue(mb);
                    if (typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        if (v == null || (v is Object o && o == null)) f.SetValue(mb, MakeFor(f.FieldType, f.Name, asset, parent));
                    }
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) == null) arr.SetValue(MakeFor(f.FieldType.GetElementType(), f.Name + "_" + i, asset, parent), i);
                    }
                }
        }
    }
}
