// Stand-in for DOTween (not the real library): tweens that advance with the frame loop and call their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// Only Unset, Linear and InQuart exist in this stub, while DOTween defines many more eases;
    /// Unset is applied here as linear.
    /// </summary>
    public enum Ease { Unset, Linear, InQuart }

    /// <summary>
    /// Plays from creation; each frame moves it on by the frame's time. When it ends it sets its end value,
    /// calls onComplete and is killed. A tween whose target object was destroyed is killed without a word.
    /// </summary>
    public class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onStepComplete;
        internal float duration;
        internal int loops = 1;
        /// <summary>
        /// New tweens default to Linear here, whereas DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal UnityEngine.Object target;
        internal Action start;
        internal Action<float> apply;
        bool active = true, playing = true, started;
        float elapsed;
        int completedLoops;

        internal Tween() { DOTween.Add(this); }

        public void Play() { if (active) playing = true; }
        public void Pause() { playing = false; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) Complete();
            active = false;
        }

        public CustomYieldInstruction WaitForCompletion() { return new WaitWhile(() => active); }

        internal bool IsActive() { return active; }

        internal void Update(float deltaTime)
        {
            if (!active || !playing) return;
            if (!ReferenceEquals(target, null) && target == null) { active = false; return; }
            if (!started) { started = true; start?.Invoke(); }
            elapsed += deltaTime;
            if (elapsed < duration) { Apply(elapsed / duration); return; }
            if (loops < 0 || completedLoops + 1 < loops)
            {
                completedLoops++;
                onStepComplete?.Invoke();
                elapsed = duration > 0f ? elapsed % duration : 0f;
                Apply(elapsed / Math.Max(duration, float.Epsilon));
                return;
            }
            Complete();
        }

        void Complete()
        {
            if (!started) { started = true; start?.Invoke(); }
            active = false;
            Apply(1f);
            onStepComplete?.Invoke();
            onComplete?.Invoke();
        }

        void Apply(float t) { apply(ease == Ease.InQuart ? t * t * t * t : t); }
    }

    public class Tweener : Tween { internal Tweener() { } }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Player.BeforeLateUpdate += Update;
            Player.Resetting += () => { foreach (var t in tweens) t.Kill(); tweens.Clear(); };
        }

        internal static void Add(Tween tween) { tweens.Add(tween); }

        static void Update(float deltaTime)
        {
            foreach (var tween in tweens.ToArray())
            {
                try { tween.Update(Time.deltaTime); }
                catch (Exception e) { Console.Error.WriteLine(e); tween.Kill(); }
            }
            tweens.RemoveAll(t => !t.IsActive());
        }

        /// <summary>A tween with no target that feeds the setter from startValue to endValue.</summary>
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return Make(null, duration, null, t => setter(startValue + (endValue - startValue) * t));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0f;
            return Make(null, duration, () => from = getter(), t => setter(from + (endValue - from) * t));
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color from = default;
            return Make(null, duration, () => from = getter(), t => setter(new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * t)));
        }

        internal static Tweener Make(UnityEngine.Object target, float duration, Action start, Action<float> apply)
        {
            return new Tweener { target = target, duration = duration, start = start, apply = apply };
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        /// <summary>-1 loops for ever; each loop restarts from the start value.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>Called each time a loop ends, the last one included.</summary>
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = default;
            return DOTween.Make(target, duration, () => from = target.localScale, t => target.localScale = from + (endValue - from) * t);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Kills the running tweens of this target (completing them first if asked); gives how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            var running = DOTween.tweens.FindAll(t => t.IsActive() && ReferenceEquals(t.target, target));
            running.ForEach(t => t.Kill(complete));
            return running.Count;
        }
    }
}
