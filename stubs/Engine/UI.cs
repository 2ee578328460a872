// Stand-in for the Unity engine's UI (UnityEngine.UI), events (UnityEngine.Events) and event system
// (UnityEngine.EventSystems). Nothing is drawn: a Text holds its string for the host's screen, a Button's
// onClick runs when the host clicks it, a Toggle flips, an InputField takes typed text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>Listeners added by code, and persistent ones (a target object, a method, an argument) as a
    /// scene sets them in the inspector; Instantiate copies the persistent ones onto the clone's objects.</summary>
    public abstract class UnityEventBase : ICloneWithOwner
    {
        internal List<Delegate> runtime = new List<Delegate>();
        internal List<(Object target, MethodInfo method, object arg)> persistent = new List<(Object, MethodInfo, object)>();

        public void AddPersistentListener(Object target, string methodName, object arg = null)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public)
                .Where(x => x.Name == methodName && x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault()
                ?? throw new MissingMethodException(target.GetType().Name, methodName);
            persistent.Add((target, m, arg));
        }
        public int GetPersistentEventCount() { return persistent.Count; }
        public void RemoveAllListeners() { runtime.Clear(); }

        protected void InvokeAll(object[] args)
        {
            foreach (var p in persistent.ToList())
            {
                if (p.target is Object o && o == null) continue;
                object[] a = p.method.GetParameters().Length == 0 ? null : new[] { p.arg != null ? Convert.ChangeType(p.arg, p.method.GetParameters()[0].ParameterType) : args?.FirstOrDefault() };
                try { p.method.Invoke(p.method.IsStatic ? null : p.target, a); }
                catch (TargetInvocationException ex) { throw ex.InnerException ?? ex; }
            }
            foreach (Delegate d in runtime.ToList()) d.DynamicInvoke(args);
        }

        object ICloneWithOwner.CloneFor(Component owner, Dictionary<Object, Object> map)
        {
            var c = (UnityEventBase)MemberwiseClone();
            c.runtime = new List<Delegate>();
            c.persistent = persistent.Select(p => (p.target != null && map.TryGetValue(p.target, out Object m) ? m : p.target, p.method, p.arg)).ToList();
            return c;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { runtime.Add(call); }
        public void RemoveListener(UnityAction call) { runtime.Remove(call); }
        public void Invoke() { InvokeAll(new object[0]); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { runtime.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { runtime.Remove(call); }
        public void Invoke(T0 arg0) { InvokeAll(new object[] { arg0 }); }
    }
}

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public class Font : Object { }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour { public static EventSystem current; }
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { public Vector2 position; }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Empty, and Image adds no override, so SetNativeSize resizes nothing here; Unity's Image
        /// sizes itself to its sprite.
        /// </summary>
        public virtual void SetNativeSize() { }
        /// <summary>
        /// Sets color.a at once and ignores duration, unlike Unity, which leaves color alone and
        /// fades the canvas renderer's alpha over the duration.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
    }
    public class MaskableGraphic : Graphic { public bool maskable = true; }


    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public FontStyle fontStyle;
        public Font font;
        public TextAnchor alignment;
        public bool supportRichText = true, resizeTextForBestFit;
        public float lineSpacing = 1;
        /// <summary>
        /// A rough width of characters times fontSize; Unity measures the laid-out text with its
        /// font.
        /// </summary>
        public float preferredWidth { get { return (text ?? "").Length * fontSize; } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Sprite overrideSprite { get { return overrideField ?? sprite; } set { overrideField = value; } }
        Sprite overrideField;
        public Type type;
        public float fillAmount = 1f;
        public bool preserveAspect;
    }

    public class RawImage : MaskableGraphic { public Texture texture; }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        /// <summary>
        /// Ignores CanvasGroup.interactable on parent objects, which Unity also checks.
        /// </summary>
        public bool IsInteractable() { return interactable && enabled; }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>A tap: runs onClick when the button is active and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Ignores which pointer button clicked; Unity's Button reacts only to the left one.
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool isOnField = true;
        public bool isOn
        {
            get { return isOnField; }
            set { if (isOnField == value) return; isOnField = value; onValueChanged.Invoke(value); }
        }
        public void OnPointerClick(PointerEventData eventData) { if (isActiveAndEnabled && interactable) isOn = !isOn; }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public int characterLimit;
        public Graphic placeholder;
        public Text textComponent;
        string textField = "";
        public string text
        {
            get { return textField; }
            // Fires onValueChanged even when the text is unchanged and does not cut it to
            // characterLimit, unlike Unity.
            set { textField = value ?? ""; onValueChanged.Invoke(textField); }
        }
        /// <summary>Typing into the field: the text, then the end of editing.</summary>
        public void Type(string value) { text = value; onEndEdit.Invoke(textField); }
    }
}
