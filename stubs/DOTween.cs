// Stand-in for DOTween (DG.Tweening): the tweens that the game calls, linear over their duration and
// run by the engine stand-in's frames, with From, SetDelay, OnComplete and DOKill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal readonly Component target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly bool relative;
        readonly float duration;
        Vector3 from, to;
        float delay, elapsed, done;
        bool started;
        TweenCallback onComplete;

        internal Tweener(Component target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration, bool relative = false)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.to = to;
            this.duration = duration;
            this.relative = relative;
            DOTween.tweens.Add(this);
        }

        /// <summary>
        /// Jumps to the given end value at once and tweens back to the current one.
        /// </summary>
        public Tweener From()
        {
            from = to;
            to = get();
            set(from);
            started = true;
            return this;
        }
        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }
        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal bool Step(float dt)
        {
            elapsed += dt;
            if (elapsed < delay)
            {
                return false;
            }
            if (!started)
            {
                from = get();
                started = true;
            }
            return Apply(duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1);
        }
        internal bool Apply(float t)
        {
            set(relative ? get() + to * (t - done) : Vector3.Lerp(from, to, t));
            done = t;
            if (t >= 1)
            {
                onComplete?.Invoke();
            }
            return t >= 1;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToList())
            {
                if (!t.target || t.Step(dt))
                {
                    tweens.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(0, target.localPosition.y, 0),
                v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z), new Vector3(0, endValue, 0), duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);

        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration) =>
            new Tweener(target, () => target.position, v => target.position = v, byValue, duration, true);

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new Tweener(target, () => new Vector3(target.color.a, 0, 0),
                v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector3(endValue, 0, 0), duration);

        /// <summary>
        /// Stops the target's tweens; with complete, each first jumps to its end.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            var killed = DOTween.tweens.Where(t => t.target == target).ToList();
            foreach (var t in killed)
            {
                DOTween.tweens.Remove(t);
                if (complete)
                {
                    t.Apply(1);
                }
            }
            return killed.Count;
        }
    }
}
