// A plain stand-in for DOTween (with its UI module shortcuts), for building and running the terminal's scripts
// without Unity: tweens move their values on the engine's frame clock and call OnComplete at the end.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce
    }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    /// <summary>A tween: after its delay it runs its loops of duration seconds each on the frame clock.</summary>
    public abstract class Tween
    {
        internal object target;
        internal TweenCallback onComplete;
        internal float delay, duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, active = true, playing = true, started, completed, nested;
        internal float elapsed;
        int lastLoop;

        internal abstract void Startup();
        internal abstract void Apply(int loop, float time);
        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        /// <summary>Shows the tween at e seconds since it began playing (delay included).</summary>
        internal void Render(float e)
        {
            if (!active) return;
            if (e < delay && !started) return;
            if (!started) { started = true; Startup(); }
            float t = Math.Max(0, e - delay);
            int loop; float inLoop; bool done = false;
            if (duration <= 0) { loop = Math.Max(0, loops - 1); inLoop = 0; done = loops >= 0; }
            else
            {
                loop = (int)(t / duration); inLoop = t - loop * duration;
                if (loops >= 0 && loop >= loops) { loop = loops - 1; inLoop = duration; done = true; }
            }
            if (loop != lastLoop) { lastLoop = loop; OnNewLoop(); }
            bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
            Apply(loop, back ? duration - inLoop : inLoop);
            if (!active) return;
            if (done && !completed)
            {
                completed = true; playing = false;
                onComplete?.Invoke();
                if (!nested) Kill();
            }
        }
        internal virtual void OnNewLoop() { }
        internal void Advance(float dt) { if (!active || !playing || completed) return; elapsed += dt; Render(elapsed); }
        internal void Kill() { active = false; playing = false; }
        internal void Reset() { elapsed = 0; completed = false; lastLoop = 0; }

        /// <summary>
        /// Only the cases listed get their own curve: Quart, Quint, Expo, Circ, Elastic, InOutBack
        /// and InOutBounce all fall to OutQuad in this stub, while DOTween gives each of them its
        /// own curve.
        /// </summary>
        internal static float Eval(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1) / 2;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) / 2;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                case Ease.InBack: return (s + 1) * t * t * t - s * t * t;
                case Ease.OutBack: return 1 + (s + 1) * (float)Math.Pow(t - 1, 3) + s * (float)Math.Pow(t - 1, 2);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                case Ease.InBounce: return 1 - Eval(Ease.OutBounce, 1 - t);
                default: return 1 - (1 - t) * (1 - t); // OutQuad, DOTween's default, and the rest
            }
        }
    }

    public class Tweener : Tween
    {
        internal Action startup;
        internal Action<int, float> apply;
        internal Action makeFrom;
        internal override void Startup() => startup?.Invoke();
        internal override void Apply(int loop, float time) => apply(loop, time);
    }

    /// <summary>Moves one value from where it is at start (or, with From, to where it was) to the end value.</summary>
    internal static class TweenerFactory
    {
        internal static Tweener Make<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, T> sub)
        {
            var tw = new Tweener { duration = duration };
            T start = default, end = endValue; bool ready = false;
            tw.startup = () =>
            {
                if (ready) return;
                ready = true; start = getter();
                if (tw.relative) end = add(start, endValue);
            };
            tw.makeFrom = () =>
            {
                ready = true; end = getter();
                start = tw.relative ? add(end, endValue) : endValue;
                setter(start);
            };
            tw.apply = (loop, time) =>
            {
                float k = duration <= 0 ? 1 : Tween.Eval(tw.ease, Mathf.Clamp01(time / duration));
                T v = lerp(start, end, k);
                if (tw.loopType == LoopType.Incremental && loop > 0) { var d = sub(end, start); for (int i = 0; i < loop; i++) v = add(v, d); }
                try { setter(v); }
                catch (Exception x) { Debug.LogWarning("DOTween: a tween's target failed and the tween was killed: " + x.Message); tw.Kill(); }
            };
            DOTween.tweens.Add(tw);
            return tw;
        }
        internal static Tweener Float(DOGetter<float> g, DOSetter<float> s, float e, float d) => Make(g, s, e, d, (a, b, k) => a + (b - a) * k, (a, b) => a + b, (a, b) => a - b);
        internal static Tweener Vec2(DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 e, float d) => Make(g, s, e, d, Vector2.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
        internal static Tweener Vec3(DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 e, float d) => Make(g, s, e, d, Vector3.LerpUnclamped, (a, b) => a + b, (a, b) => a - b);
    }

    /// <summary>Tweens placed on one timeline: Append after the end, Join with the last appended, Insert at a time.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastAt;
        internal Sequence() { ease = Ease.Linear; }
        Sequence Add(float at, Tween t)
        {
            if (t == null || t.nested || !t.active) return this;
            t.nested = true; t.playing = false; DOTween.tweens.Remove(t);
            if (t.loops < 0) t.loops = 1;
            duration = Math.Max(duration, at + t.FullDuration);
            items.Add((at, t));
            return this;
        }
        internal Sequence Append(Tween t) { lastAt = duration; return Add(duration, t); }
        internal Sequence Join(Tween t) => Add(lastAt, t);
        internal Sequence Insert(float at, Tween t) { lastAt = at; return Add(at, t); }
        internal override void Startup() { }
        internal override void OnNewLoop() { if (loopType != LoopType.Yoyo) foreach (var i in items) i.tween.Reset(); }
        /// <summary>
        /// The sequence's own ease is never applied to its time here, so SetEase on a sequence has
        /// no effect, unlike DOTween, which eases the whole sequence timeline by it.
        /// </summary>
        internal override void Apply(int loop, float time)
        {
            foreach (var (at, t) in items.ToArray())
            {
                if (!active) return;
                if (time >= at) t.Render(time - at);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>
        /// Does nothing in this stub; DOTween's Init applies the recycling, safe-mode and logging
        /// settings and returns a settings object.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
        public static Sequence Sequence() { var s = new Sequence(); tweens.Add(s); return s; }
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => TweenerFactory.Float(getter, setter, endValue, duration);
        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => TweenerFactory.Vec3(getter, setter, endValue, duration);
        /// <summary>Kills the tweens of that target (the object a shortcut was called on).</summary>
        public static int Kill(object target, bool complete = false)
        {
            var l = tweens.Where(t => t.active && Equals(t.target, target)).ToList();
            foreach (var t in l) t.Kill(complete);
            return l.Count;
        }
        internal static void Clear() => tweens.Clear();

        /// <summary>Called by the frame loop once per frame.</summary>
        internal static void Tick(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.nested) { if (!t.active) tweens.Remove(t); continue; }
                if (t.target is UnityEngine.Object o && o == null) { t.Kill(); tweens.Remove(t); continue; }
                try { t.Advance(deltaTime); }
                catch (Exception x) { Debug.LogException(x); t.Kill(); }
                if (!t.active) tweens.Remove(t);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>Jumps to the end value now and tweens back to where the value was.</summary>
        public static T From<T>(this T t) where T : Tweener { t.makeFrom?.Invoke(); return t; }
        public static Sequence Append(this Sequence s, Tween t) => s.Append(t);
        public static Sequence Join(this Sequence s, Tween t) => s.Join(t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Insert(atPosition, t);
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) { if (t == null || !t.active) return; if (complete) t.Complete(); t.Kill(); }
        internal static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.loops < 0) return;
            if (!t.started) t.Render(t.delay);
            t.elapsed = t.FullDuration; t.Render(t.elapsed);
        }
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.nested) t.playing = true; return t; }
        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? (t.loops < 0 ? float.PositiveInfinity : t.duration * t.loops) : t.duration;
        public static bool IsActive(this Tween t) => t != null && t.active;
    }

    /// <summary>Shortcuts on engine objects; the tween's target is the object, so DOKill and DOTween.Kill find it.</summary>
    public static class ShortcutExtensions
    {
        static Tweener On(Tweener t, object target) { t.target = target; return t; }
        /// <summary>
        /// The snapping argument is ignored by these shortcuts and by DOAnchorPos; in DOTween, true
        /// rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) => On(TweenerFactory.Vec3(() => target.position, v => target.position = v, endValue, duration), target);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false) => On(TweenerFactory.Float(() => target.position.x, v => { var p = target.position; p.x = v; target.position = p; }, endValue, duration), target);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false) => On(TweenerFactory.Float(() => target.position.y, v => { var p = target.position; p.y = v; target.position = p; }, endValue, duration), target);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => On(TweenerFactory.Float(() => target.localPosition.x, v => { var p = target.localPosition; p.x = v; target.localPosition = p; }, endValue, duration), target);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => On(TweenerFactory.Float(() => target.localPosition.y, v => { var p = target.localPosition; p.y = v; target.localPosition = p; }, endValue, duration), target);
        /// <summary>Euler angles tweened as numbers (as FastBeyond360 does), applied as a rotation.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode is ignored, so Fast does not take the shortest way round as it does in
            // DOTween, and the start angles are the ones read here when the shortcut is called,
            // not when the tween starts as in DOTween.
            Vector3 cur = target.eulerAngles;
            return On(TweenerFactory.Vec3(() => cur, v => { cur = v; target.eulerAngles = v; }, endValue, duration), target);
        }
        public static Tweener DOScaleY(this Transform target, float endValue, float duration) => On(TweenerFactory.Float(() => target.localScale.y, v => { var s = target.localScale; s.y = v; target.localScale = s; }, endValue, duration), target);

        // The UI module's shortcuts.
        public static Tweener DOFade(this Graphic target, float endValue, float duration) => On(TweenerFactory.Float(() => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration), target);
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) => On(TweenerFactory.Vec2(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration), target);
    }
}
