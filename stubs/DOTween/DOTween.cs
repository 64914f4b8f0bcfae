// Stand-in for DOTween (DG.Tweening): tweens that interpolate their target's value over time, with
// ease, delay, loops, relative ends and unscaled time, advanced by UnityEngine.Host.Frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
    public enum Ease { OutQuad, InQuad }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, LocalAxisAdd }

    public class Tween {
        internal static readonly List<Tween> active = new List<Tween>();
        internal float delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool relative, unscaled, killed;
        internal Action onComplete;
        private readonly Func<Vector3> getter;
        private readonly Action<Vector3> setter;
        private readonly Vector3 endValue;
        private readonly float duration;
        private Vector3 from, to;
        private bool begun;

        internal Tween(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) {
            this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration;
            active.Add(this);
        }

        /// <summary>
        /// The complete argument is ignored here, so the tween just stops where it is. In DOTween,
        /// Kill(true) first jumps the tween to its end and fires OnComplete.
        /// </summary>
        public virtual void Kill(bool complete = false) { killed = true; }

        /// <summary>Advances the tween; false once it has ended or was killed.</summary>
        internal virtual bool Advance(float deltaTime) {
            if (killed) return false;
            elapsed += deltaTime;
            if (elapsed < delay) return true;
            if (!begun) {
                begun = true;
                from = getter();
                to = relative ? from + endValue : endValue;
            }
            float t = elapsed - delay;
            int loop = duration > 0 ? (int)(t / duration) : loops;
            bool done = loops >= 0 && loop >= loops;
            if (done) loop = loops - 1;
            float p = done ? 1 : (t - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1 - p;
            p = ease == Ease.InQuad ? p * p : 1 - (1 - p) * (1 - p);
            setter(Vector3.Lerp(from, to, p));
            if (done) onComplete?.Invoke();
            return !done;
        }

        internal static void UpdateAll(float deltaTime, float unscaledDeltaTime) {
            foreach (var t in active.ToArray()) {
                if (!t.Advance(t.unscaled ? unscaledDeltaTime : deltaTime)) active.Remove(t);
            }
        }
    }

    /// <summary>Plays its tweens one after the other.</summary>
    public class Sequence : Tween {
        private readonly Queue<Tween> tweens = new Queue<Tween>();

        internal Sequence() : base(() => Vector3.zero, v => { }, Vector3.zero, 0) { }

        public Sequence Append(Tween t) {
            active.Remove(t);
            tweens.Enqueue(t);
            return this;
        }

        public override void Kill(bool complete = false) {
            base.Kill(complete);
            foreach (var t in tweens) t.Kill(complete);
        }

        internal override bool Advance(float deltaTime) {
            if (killed) return false;
            if (tweens.Count > 0 && !tweens.Peek().Advance(deltaTime)) tweens.Dequeue();
            if (tweens.Count > 0) return true;
            onComplete?.Invoke();
            return false;
        }
    }

    public static class DOTween {
        public static Sequence Sequence() => new Sequence();
    }

    public static class TweenSettingsExtensions {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween { t.relative = isRelative; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween => t;

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween {
            t.loops = loops; t.loopType = loopType; return t;
        }
    }

    public static class ShortcutExtensions {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tween(() => new Vector3(target.alpha, 0, 0), v => target.alpha = v.x, new Vector3(endValue, 0, 0), duration);

        public static Tween DOFade(this AudioSource target, float endValue, float duration) =>
            new Tween(() => new Vector3(target.volume, 0, 0), v => target.volume = v.x, new Vector3(endValue, 0, 0), duration);

        /// <summary>
        /// The snapping argument is ignored here, unlike DOTween, which rounds to whole values when
        /// snapping is true.
        /// </summary>
        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            new Tween(() => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z),
                new Vector3(endValue, 0, 0), duration);

        /// <summary>LocalAxisAdd adds the given angles to the current ones.</summary>
        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new Tween(() => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration) { relative = mode == RotateMode.LocalAxisAdd };
    }
}
