// Stand-in for the DOTween plug-in (DG.Tweening): a small working replacement with only the
// tweens, settings and callbacks the game's scripts call. Tweens are stepped once a frame by a
// hidden runner object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine, OutSine }

    public enum AxisConstraint { None }

    /// <summary>
    /// One running tween. It waits out its delay, then takes its start value, calls OnStart, moves
    /// its target over the duration and calls OnComplete at the end. A killed tween calls nothing.
    /// </summary>
    public class Tweener
    {
        internal readonly Object target;
        internal bool killed;

        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float delay;
        Ease ease = Ease.Linear;
        TweenCallback onStart;
        TweenCallback onComplete;
        object id;
        float elapsed;
        bool started;

        internal Tweener(Object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenRunner.Add(this);
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnStart(TweenCallback action)
        {
            onStart = action;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetId(object id)
        {
            this.id = id;
            return this;
        }

        /// <summary>Advances the tween; returns true once it has finished.</summary>
        internal bool Step(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay)
                return false;

            if (!started)
            {
                started = true;
                begin();
                if (onStart != null)
                    onStart();
                if (killed)
                    return true;
            }

            float t = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            apply(Evaluate(ease, t));
            if (t < 1f)
                return false;

            if (onComplete != null)
                onComplete();
            return true;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - Mathf.Cos(t * Mathf.PI / 2f);
                case Ease.OutSine:
                    return Mathf.Sin(t * Mathf.PI / 2f);
                default:
                    return t;
            }
        }
    }

    /// <summary>
    /// The hidden object that steps every tween each frame. It is made with the first tween, and
    /// made again if it was destroyed (for example when the scene was cleared).
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Add(Tweener tween)
        {
            if (!runner)
            {
                GameObject holder = new GameObject("[DOTween]");
                DontDestroyOnLoad(holder);
                runner = holder.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        internal static void Kill(Object target)
        {
            foreach (Tweener tween in tweens)
            {
                if (ReferenceEquals(tween.target, target))
                    tween.killed = true;
            }
        }

        void Update()
        {
            // A copy, because callbacks may kill tweens or start new ones.
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.killed)
                    continue;
                if (!tween.target || tween.Step(Time.deltaTime))
                    tween.killed = true;
            }
            tweens.RemoveAll(tween => tween.killed);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration,
                () => start = target.position,
                t => target.position = Vector3.Lerp(start, endValue, t));
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            Quaternion start = Quaternion.identity;
            return new Tweener(target, duration,
                () => start = target.rotation,
                t => target.rotation = Quaternion.Slerp(start, endValue, t));
        }

        /// <summary>Turns the transform to look at a point, as seen from where it is when the tween starts.</summary>
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration,
            AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            Quaternion start = Quaternion.identity;
            Quaternion end = Quaternion.identity;
            return new Tweener(target, duration,
                () =>
                {
                    start = target.rotation;
                    end = Quaternion.LookRotation(towards - target.position, up ?? Vector3.up);
                },
                t => target.rotation = Quaternion.Slerp(start, end, t));
        }

        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            Color start = Color.white;
            return new Tweener(target, duration,
                () => start = target.color,
                t => target.color = Color.Lerp(start, endValue, t));
        }

        /// <summary>
        /// Shakes the local rotation: vibrato random turns (each axis within its strength, smaller
        /// each time) and back to the start rotation, which is set exactly at the end. randomness
        /// is taken but not used.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength,
            int vibrato, float randomness)
        {
            Quaternion start = Quaternion.identity;
            // Offsets in euler angles: zero, the shakes, then zero again.
            Vector3[] points = new Vector3[vibrato + 2];
            return new Tweener(target, duration,
                () =>
                {
                    start = target.localRotation;
                    for (int i = 1; i < points.Length - 1; i++)
                    {
                        float fade = 1f - (i - 1f) / (points.Length - 2);
                        points[i] = new Vector3(
                            Random.Range(-strength.x, strength.x) * fade,
                            Random.Range(-strength.y, strength.y) * fade,
                            Random.Range(-strength.z, strength.z) * fade);
                    }
                },
                t =>
                {
                    if (t >= 1f)
                    {
                        target.localRotation = start;
                        return;
                    }
                    float position = t * (points.Length - 1);
                    int i = (int)position;
                    Vector3 offset = Vector3.Lerp(points[i], points[i + 1], position - i);
                    target.localRotation = start * Quaternion.Euler(offset);
                });
        }

        /// <summary>Kills every tween whose target is this object; they call nothing more.</summary>
        public static void DOKill(this Component target)
        {
            TweenRunner.Kill(target);
        }
    }
}
