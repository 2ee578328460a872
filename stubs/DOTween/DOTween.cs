// Stand-in for DOTween (DG.Tweening), the tween library the scripts use for their little animations.
// It is a stand-in, not the library: only the members the scripts call are here (DOLocalMove, DOScale,
// OnComplete, DOTween.Sequence with AppendInterval/AppendCallback). Tweens run on the engine stand-in's
// clock: every frame (UnityEngine.EngineLoop.OnFrame) they advance by Time.deltaTime, set the target's
// value and call OnComplete when done. A tween whose target was destroyed stops silently.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>A running animation; advanced once a frame by DOTween until it completes or is killed.</summary>
    public abstract class Tween
    {
        internal TweenCallback onComplete;
        internal float elapsed;
        internal bool started;

        /// <summary>Advances by dt seconds; true when the tween is over (completed or killed).</summary>
        internal abstract bool Advance(float dt);

        internal void Complete()
        {
            if (onComplete != null) onComplete();
        }
    }

    /// <summary>A tween that moves one value of one target from its value at start-up to an end value.</summary>
    public class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 endValue;
        private readonly bool snapping;
        private Vector3 startValue;

        internal Tweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, bool snapping)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.snapping = snapping;
        }

        internal override bool Advance(float dt)
        {
            if (target == null) return true; // target destroyed: stop silently
            if (!started)
            {
                // The start value is read on the tween's first frame, so values set right after creating it count.
                started = true;
                startValue = getter();
                if (duration > 0) return false;
            }
            elapsed += dt;
            float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
            float e = t * (2f - t); // DOTween's default ease, OutQuad
            Vector3 v = new Vector3(
                startValue.x + (endValue.x - startValue.x) * e,
                startValue.y + (endValue.y - startValue.y) * e,
                startValue.z + (endValue.z - startValue.z) * e);
            if (snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
            setter(v);
            if (t < 1f) return false;
            Complete();
            return true;
        }
    }

    /// <summary>A timeline of intervals and callbacks, played from its first frame.</summary>
    public sealed class Sequence : Tween
    {
        private float duration;
        private readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        private int nextCallback;

        internal Sequence() { }

        internal void AddInterval(float interval) { duration += interval; }

        internal void AddCallback(TweenCallback callback) { callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback)); }

        internal override bool Advance(float dt)
        {
            if (!started) started = true;
            else elapsed += dt;
            while (nextCallback < callbacks.Count && callbacks[nextCallback].Key <= elapsed)
            {
                TweenCallback cb = callbacks[nextCallback++].Value;
                if (cb != null) cb();
            }
            if (elapsed < duration || nextCallback < callbacks.Count) return false;
            Complete();
            return true;
        }
    }

    /// <summary>The tween manager: holds the running tweens and advances them each frame.</summary>
    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static readonly List<Tween> added = new List<Tween>();
        private static bool hooked;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        internal static void Add(Tween t)
        {
            lock (added)
            {
                added.Add(t);
                if (!hooked)
                {
                    hooked = true;
                    EngineLoop.OnFrame += Update;
                }
            }
        }

        private static void Update()
        {
            lock (added)
            {
                running.AddRange(added);
                added.Clear();
            }
            float dt = Time.deltaTime;
            for (int i = 0; i < running.Count; i++)
            {
                Tween t = running[i];
                bool over;
                try
                {
                    over = t.Advance(dt);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    over = true;
                }
                if (over)
                {
                    running.RemoveAt(i);
                    i--;
                }
            }
        }
    }

    /// <summary>The DO* shortcuts on engine objects that the scripts call.</summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Tweener t = new Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
            DOTween.Add(t);
            return t;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Tweener t = new Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
            DOTween.Add(t);
            return t;
        }
    }

    /// <summary>The chained settings the scripts call on tweens and sequences.</summary>
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.AddCallback(callback);
            return s;
        }
    }
}
