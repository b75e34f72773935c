// Stand-in for the DOTween tweening library: tweens of Vector3 and Color values that move frame
// by frame (the host's frame calls DOTween.Update), land on the end value, then call OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public delegate void TweenCallback();

    public enum Ease
    {
        OutQuad,
        InBack,
        OutBack
    }

    public static class DOTween
    {
        private static readonly List<Tweener> _tweens = new List<Tweener>();

        public static void Init()
        {
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new Tweener(duration, relative =>
            {
                Vector3 from = getter(), to = relative ? from + endValue : endValue;
                return k => setter(k == 1f ? to : from + (to - from) * k);
            }));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new Tweener(duration, relative =>
            {
                Color from = getter(), to = relative ? from + endValue : endValue;
                return k => setter(k == 1f ? to : from + (to - from) * k);
            }));
        }

        private static Tweener Add(Tweener tweener)
        {
            _tweens.Add(tweener);
            return tweener;
        }

        internal static void Update(float deltaTime)
        {
            foreach (var tweener in _tweens.ToList().Where(t => t.Step(deltaTime)))
                _tweens.Remove(tweener);
        }

        internal static void Clear() => _tweens.Clear();
    }

    public class Tweener
    {
        private const float Overshoot = 1.70158f;

        private readonly float _duration;
        private readonly Func<bool, Action<float>> _startup;
        private Action<float> _apply;
        private float _elapsed;
        private bool _relative, _killed;
        private Ease _ease = Ease.OutQuad;
        private TweenCallback _onComplete;

        /// <summary>
        /// The start value is read on the first step; the startup returns the setter for an eased
        /// fraction, 1 being the end value.
        /// </summary>
        internal Tweener(float duration, Func<bool, Action<float>> startup)
        {
            _duration = duration;
            _startup = startup;
        }

        public Tweener SetEase(Ease ease)
        {
            _ease = ease;
            return this;
        }

        /// <summary>
        /// The end becomes the start value plus the given end value.
        /// </summary>
        public Tweener SetRelative()
        {
            _relative = true;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        /// <summary>
        /// Stops the tween where it is; it never completes.
        /// </summary>
        public void Kill()
        {
            _killed = true;
        }

        /// <summary>
        /// Moves the tween by one frame; returns true once it has completed or was killed.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            if (_killed)
                return true;
            _apply ??= _startup(_relative);
            _elapsed += deltaTime;
            var t = _duration <= 0 ? 1f : Math.Min(1f, _elapsed / _duration);
            if (t < 1f)
            {
                _apply(Eased(t));
                return false;
            }
            _apply(1f);
            _onComplete?.Invoke();
            return true;
        }

        private float Eased(float t)
        {
            switch (_ease)
            {
                case Ease.InBack:
                    return (Overshoot + 1) * t * t * t - Overshoot * t * t;
                case Ease.OutBack:
                    return 1 + (Overshoot + 1) * (t - 1) * (t - 1) * (t - 1) + Overshoot * (t - 1) * (t - 1);
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }
}
