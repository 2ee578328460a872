// Stand-in for the Unity engine (UnityEngine): objects, game objects, components and transforms.
// Headless: a hierarchy in memory, driven by EngineLoop. Only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a scene as an in-memory tree. Each GameObject holds its components in a list led by
    /// its transform, and parent and child links on Transform form the hierarchy. Changes of
    /// activity, enabling and creation are reported to EngineLoop. Instantiate hands a hierarchy to
    /// GameObjectCloner, which copies it, points references inside the copy at the copied objects,
    /// then registers it and reports activation if it lands in the scene.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        internal virtual Object CloneInternal() { return (Object)MemberwiseClone(); }
        public int GetInstanceID() { return GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        /// <summary>
        /// The rotation argument is ignored here and in the next overload; Unity applies it to the
        /// copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T t = Instantiate(original, null, false);
            TransformOf(t).position = position;
            return t;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T t = Instantiate(original, parent, false);
            TransformOf(t).position = position;
            return t;
        }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Sprites and textures come back as the same object here, while Unity makes a copy.
            // Any other original that is neither a GameObject nor a Component, such as a
            // ScriptableObject, fails the cast below, where Unity clones it.
            if (original is Sprite || original is Texture2D) return original;
            GameObject src = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            // worldPositionStays is not passed on, so the copy keeps its local position under the
            // new parent, as Unity does only when it is false.
            GameObject copy = GameObjectCloner.Clone(src, parent);
            if (original is GameObject) return (T)(Object)copy;
            int index = src.components.IndexOf((Component)(Object)original);
            return (T)(Object)copy.components[index];
        }
        static Transform TransformOf(Object o) { return o is GameObject g ? g.transform : ((Component)o).transform; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target is GameObject go ? go : (target as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject g in EngineLoop.SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                if (type.IsAssignableFrom(typeof(GameObject))) { list.Add(g); continue; }
                foreach (Component c in g.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isAsset;          // a prefab: lives outside the scene until instantiated
        internal bool isPlaceholder;    // a blank stand-in for an inspector reference the scene would fill
        internal bool dontDestroy;
        /// <summary>
        /// Any string is accepted here. Unity throws when a tag not defined in the project is
        /// assigned, and reports an error when CompareTag is given one.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Unity gives a new GameObject a plain Transform. Here every object built this way
            // gets a RectTransform, so RectTransform checks succeed on all of them.
            this.components.Add(new RectTransform { gameObjectField = this });
            EngineLoop.Register(this);
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool bare)
        {
            this.name = name;
            EngineLoop.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfField) return false;
                return true;
            }
        }
        public bool InScene { get { return !destroyed && !transform.root.gameObject.isAsset; } }
        public bool IsPlaceholder { get { return isPlaceholder; } }

        public void SetActive(bool value)
        {
            if (destroyed || activeSelfField == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfField = value;
            bool nowActive = activeInHierarchy;
            if (wasActive != nowActive && InScene) EngineLoop.ActiveChanged(this, nowActive);
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;     // its one transform, also once destroyed
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            c.name = name;
            components.Add(c);
            foreach (var req in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type r in req.types) if (r != null && GetComponent(r) == null) AddComponent(r);
            c.OnAddedInternal();
            if (InScene && activeInHierarchy && c is MonoBehaviour mb) EngineLoop.Awaken(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // Unlike Unity, a placeholder object creates a missing component of a type
            // Placeholders allows instead of returning null.
            if (isPlaceholder && Placeholders.CanMake(type)) return AddComponent(type);
            return null;
        }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }

        public void SendMessage(string methodName) { foreach (var c in components.ToArray()) if (c is MonoBehaviour m) EngineLoop.Message(m, methodName); }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in EngineLoop.SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                // A leading '/' is dropped and any active object whose path ends with the rest
                // matches. Unlike Unity, a leading '/' does not limit the search to root objects.
                if (name.Contains("/")) { if (g.transform.Path().EndsWith(name.TrimStart('/'))) return g; }
                else if (g.name == name) return g;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineLoop.SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.SceneObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField?.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObjectField != null ? gameObjectField.name : base.name; } set { if (gameObjectField != null) gameObjectField.name = value; else base.name = value; } }
        internal virtual void OnAddedInternal() { }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return gameObject.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (this is MonoBehaviour mb && gameObject != null && gameObject.InScene && gameObject.activeInHierarchy)
                    EngineLoop.EnabledChanged(mb, value);
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }
        public Transform root { get { Transform t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public int GetSiblingIndex() { return parentField == null ? 0 : parentField.children.IndexOf(this); }
        public void SetAsLastSibling() { if (parentField != null) { parentField.children.Remove(this); parentField.children.Add(this); } }
        public void SetAsFirstSibling() { if (parentField != null) { parentField.children.Remove(this); parentField.children.Insert(0, this); } }
        public void SetSiblingIndex(int index) { if (parentField != null) { parentField.children.Remove(this); parentField.children.Insert(Math.Min(index, parentField.children.Count), this); } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentField) return;
            bool wasActive = gameObject.activeInHierarchy, wasInScene = gameObject.InScene;
            Vector3 world = position;
            if (parentField != null) parentField.children.Remove(this);
            parentField = p;
            if (p != null) p.children.Add(this);
            // Only the world position is kept; Unity also keeps world rotation and scale.
            if (worldPositionStays) position = world;
            bool nowActive = gameObject.activeInHierarchy, nowInScene = gameObject.InScene;
            if (nowInScene && (!wasInScene || wasActive != nowActive)) EngineLoop.ActiveChanged(gameObject, nowActive, !wasInScene);
            else if (wasInScene && wasActive && !nowActive) EngineLoop.ActiveChanged(gameObject, false);
        }

        public Vector3 position
        {
            // Parent rotation is not applied here; Unity's world position also rotates the local
            // offset by the parents' rotations.
            get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
            set
            {
                if (parentField == null) { localPosition = value; return; }
                Vector3 s = parentField.lossyScale, d = value - parentField.position;
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Vector3 lossyScale { get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); } }
        /// <summary>
        /// rotation and eulerAngles are the local rotation here; in Unity they are world values
        /// that include parent rotations.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Translate adds to the local position without the object's rotation or parent scale.
        /// Rotate adds Euler angles instead of composing rotations as Unity does.
        /// </summary>
        public void Translate(Vector3 v) { localPosition += v; }
        public void Rotate(Vector3 e) { localRotation = Quaternion.Euler(localRotation.eulerAngles + e); }

        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = cur.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
                if (next == null)
                {
                    if (!cur.gameObject.isPlaceholder) return null;
                    next = Placeholders.Child(cur, part);
                }
                cur = next;
            }
            return cur;
        }
        public Transform FindChild(string n) { return Find(n); }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentField) if (t == p) return true; return false; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        internal string Path() { return parentField == null ? gameObject.name : parentField.Path() + "/" + gameObject.name; }

        internal IEnumerable<Transform> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !gameObject.activeSelfField) yield break;
            yield return this;
            foreach (Transform c in children.ToList())
                foreach (Transform d in c.SelfAndDescendants(includeInactive)) yield return d;
        }
        public new T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (Transform t in SelfAndDescendants(includeInactive))
                foreach (Component c in t.gameObject.components) if (c is T x && !c.destroyed) return x;
            if (gameObject.isPlaceholder && Placeholders.CanMake(typeof(T))) return (T)(object)gameObject.AddComponent(typeof(T));
            return default(T);
        }
        public new T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return SelfAndDescendants(includeInactive).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
        }
        public new T GetComponentInParent<T>()
        {
            for (Transform t = this; t != null; t = t.parentField)
                foreach (Component c in t.gameObject.components) if (c is T x) return x;
            return default(T);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// anchoredPosition is just localPosition, and rect is built from sizeDelta and pivot
        /// alone. Unity works both out from the anchors, which nothing here reads.
        /// </summary>
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            if (axis == Axis.Horizontal) sizeDelta = new Vector2(size, sizeDelta.y); else sizeDelta = new Vector2(sizeDelta.x, size);
        }
        public enum Axis { Horizontal, Vertical }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type[] types;
        public RequireComponent(Type a) { types = new[] { a }; }
        public RequireComponent(Type a, Type b) { types = new[] { a, b }; }
    }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    [AttributeUsage(AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string item) { } }
    [AttributeUsage(AttributeTargets.Class)] public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }
    [AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity's CreateInstance also calls Awake and OnEnable; this only runs the constructor.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }

    /// <summary>Copies a hierarchy with its components, remapping references inside it, as Instantiate does.</summary>
    static class GameObjectCloner
    {
        public static GameObject Clone(GameObject src, Transform parent)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.isAsset = false;
            copy.dontDestroy = false;
            foreach (Object o in map.Values) if (o is Component c) Remap(c, map);
            copy.transform.parentField = null;
            bool active = copy.activeSelfField;
            copy.activeSelfField = false;
            if (parent != null) { copy.transform.parentField = parent; parent.children.Add(copy.transform); }
            EngineLoop.Register(copy, true);
            if (copy.InScene)
            {
                copy.activeSelfField = active;
                if (copy.activeInHierarchy) EngineLoop.ActiveChanged(copy, true, true);
            }
            else copy.activeSelfField = active;
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, isPlaceholder = src.isPlaceholder, activeSelfField = src.activeSelfField };
            map[src] = g;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component k = (Component)c.CloneInternal();
                k.gameObjectField = g;
                if (k is Transform kt) { kt.children = new List<Transform>(); kt.parentField = null; }
                g.components.Add(k);
                map[c] = k;
                if (k is MonoBehaviour mb) mb.ResetLifecycle();
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentField = g.transform;
                g.transform.children.Add(cc.transform);
            }
            return g;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "gameObjectField" || f.Name == "parentField" || f.Name == "children") continue;
                    // Reference fields not handled below, such as a serialized instance of a plain
                    // [Serializable] class, stay shared between original and copy after
                    // MemberwiseClone, whereas Unity gives the copy its own instance.
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        Array na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
                        f.SetValue(c, na);
                    }
                    else if (v is ICloneWithOwner cw) f.SetValue(c, cw.CloneFor(c, map));
                    else if (v is IList list && v.GetType().IsGenericType && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        IList nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                        f.SetValue(c, nl);
                    }
                }
        }
    }

    internal interface ICloneWithOwner { object CloneFor(Component owner, Dictionary<Object, Object> map); }
}
