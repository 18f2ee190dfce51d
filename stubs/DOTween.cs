// Small working replacement for DOTween (the tween engine, not served by NuGet): only the members
// that src/ calls. Tweens advance in the engine stand-in's frame, after the Updates.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, InBack, OutBack }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }

    public class Tween
    {
        internal readonly UnityEngine.Object target;
        internal bool killed;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        float delay, elapsed;
        int loops = 1, loopsDone;
        LoopType loopType;
        Ease ease;
        Action onComplete;

        // begin runs when the delay is over: it takes the start value and gives the setter of a
        // progress from 0 (start) to 1 (end).
        internal Tween(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            DOTween.tweens.Add(this);
        }

        public Tween SetEase(Ease value) { ease = value; return this; }
        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        public Tween SetLoops(int count, LoopType type) { loops = count; loopType = type; return this; }
        public Tween OnComplete(Action callback) { onComplete = callback; return this; }

        // False once the tween is over, killed or its target destroyed.
        internal bool Step(float dt)
        {
            if (killed || target is object && target.destroyed) return false;
            if ((delay -= dt) > 0) return true;
            dt = -delay;
            delay = 0;
            apply ??= begin();
            elapsed += dt;
            while (elapsed >= duration && (loops < 0 || loopsDone < loops - 1))
            {
                elapsed -= duration;
                loopsDone++;
            }
            bool done = elapsed >= duration;
            float t = done ? 1 : elapsed / duration;
            apply(Eval(loopType == LoopType.Yoyo && loopsDone % 2 == 1 ? 1 - t : t));
            if (done) onComplete?.Invoke();
            return !done;
        }

        float Eval(float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                default: return t * (2 - t);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration) => To(null, getter, setter, endValue, duration);

        internal static Tween To(UnityEngine.Object target, Func<float> getter, Action<float> setter, float endValue, float duration) =>
            new Tween(target, duration, () => { float from = getter(); return p => setter(from + (endValue - from) * p); });

        internal static Tween To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            new Tween(target, duration, () => { Vector3 from = getter(); return p => setter(from + (endValue - from) * p); });

        internal static void Step(float dt)
        {
            foreach (Tween tween in tweens.ToArray())
                if (!tween.Step(dt)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping) =>
            DOTween.To(target, () => target.anchoredPosition.x,
                x => target.anchoredPosition = new Vector2(snapping ? (float)Math.Round(x) : x, target.anchoredPosition.y), endValue, duration);

        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            DOTween.To(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);

        public static Tween DOScaleY(this Transform target, float endValue, float duration) =>
            DOTween.To(target, () => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);

        /// <summary>
        /// This stub tweens the single eulerAngles field straight from start to end and ignores
        /// mode; DOTween's DOLocalRotate tweens local rotation, and with RotateMode.Fast it takes
        /// the shortest way round.
        /// </summary>
        public static Tween DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
            DOTween.To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);

        // Wobbles the scale vibrato times by up to strength and settles back where it started; the
        // wobble is regular, so randomness is not used.
        public static Tween DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut) =>
            new Tween(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return p => target.localScale = from + Vector3.one * (strength * (fadeOut ? 1 - p : 1) * (float)Math.Sin(p * vibrato * Math.PI));
            });

        public static void DOKill(this Component target)
        {
            foreach (Tween tween in DOTween.tweens)
                if (ReferenceEquals(tween.target, target)) tween.killed = true;
            DOTween.tweens.RemoveAll(t => t.killed);
        }
    }
}
