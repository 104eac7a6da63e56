// Stand-in for the DG.Tweening tween library: tweens and sequences that advance each frame on
// the engine stand-in's scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutQuad }

    public abstract class Tween
    {
        internal object id;
        /// <summary>
        /// A tween left without SetEase runs linear in this stub, while DOTween's default ease is
        /// OutQuad.
        /// </summary>
        internal Ease ease;
        internal Action onUpdate, onComplete;

        /// <summary>Moves the tween on by dt; true once it has reached its end.</summary>
        internal abstract bool Advance(float dt);

        internal void Finish()
        {
            while (!Advance(float.MaxValue)) { }
        }
    }

    public class Tweener : Tween
    {
        Func<float> from;
        Action<float> setter;
        float start, end, duration, elapsed = -1;

        internal Tweener(Func<float> from, Action<float> setter, float end, float duration)
        {
            this.from = from;
            this.setter = setter;
            this.end = end;
            this.duration = duration;
        }

        internal override bool Advance(float dt)
        {
            if (elapsed < 0)
            {
                start = from();
                elapsed = 0;
            }
            elapsed = Math.Min(duration, elapsed + dt);
            float t = duration > 0 ? elapsed / duration : 1;
            if (ease == Ease.InOutQuad) t = t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
            setter(start + (end - start) * t);
            onUpdate?.Invoke();
            if (elapsed < duration) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public class Sequence : Tween
    {
        internal List<Tween> steps = new List<Tween>();

        internal override bool Advance(float dt)
        {
            while (steps.Count > 0 && steps[0].Advance(dt))
            {
                steps.RemoveAt(0);
                // Time left over when a step ends is dropped here, while a DOTween sequence
                // carries it into the next step.
                dt = 0;
            }
            if (steps.Count > 0) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> tweens = new List<Tween>();

        public static Tweener To(Action<float> setter, float startValue, float endValue, float duration)
        {
            return Add(new Tweener(() => startValue, setter, endValue, duration));
        }

        public static Sequence Sequence() { return Add(new Sequence()); }

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        public static void Complete(object id)
        {
            foreach (Tween t in tweens.ToArray())
                if (Equals(t.id, id) && tweens.Remove(t)) t.Finish();
        }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
                if (tweens.Contains(t) && t.Advance(dt)) tweens.Remove(t);
        }
    }

    public static class TweenExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }

        public static T OnUpdate<T>(this T t, Action action) where T : Tween { t.onUpdate = action; return t; }

        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.tweens.Remove(t);
            s.steps.Add(t);
            return s;
        }

        public static T Play<T>(this T t) where T : Tween { return t; }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(new Tweener(() => { from = target.localScale; return 0; },
                k => target.localScale = from + (endValue - from) * k, 1, duration));
        }
    }
}
