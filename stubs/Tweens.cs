// Stand-ins for HOTween (Holoville.HOTween) and DOTween (DG.Tweening): a tween really moves a public
// float or Vector3 property of its target over its duration in scaled time (linear), with delay,
// loops and a callback at the end. Both run every frame from one hidden object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TweenRunner : MonoBehaviour
{
    static TweenRunner runner;
    List<TweenCore> tweens = new List<TweenCore>();

    internal static void Add(TweenCore tween)
    {
        if (!runner)
        {
            GameObject go = new GameObject("[Tweens]");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<TweenRunner>();
        }
        runner.tweens.Add(tween);
    }

    void Update()
    {
        foreach (TweenCore t in tweens.ToArray())
            if (t.Tick(Time.deltaTime)) tweens.Remove(t);
    }
}

public class TweenCore
{
    internal object target;
    internal Func<object> get;
    internal Action<object> set;
    internal object from, to;
    internal float duration, delay, elapsed;
    internal int loops = 1;
    internal bool yoyo, begun;
    internal Action onComplete;

    internal TweenCore(object target, float duration, object to, Func<object> get, Action<object> set)
    {
        this.target = target; this.duration = duration; this.to = to; this.get = get; this.set = set;
        TweenRunner.Add(this);
    }

    // one frame; true when the tween is over (or its target destroyed)
    internal bool Tick(float dt)
    {
        if (target is UnityEngine.Object && !(UnityEngine.Object)target) return true;
        if (delay > 0) { delay -= dt; return false; }
        if (!begun) { begun = true; from = get(); }
        elapsed += dt;
        float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
        set(Lerp(from, to, k));
        if (k < 1) return false;
        if (loops < 0 || --loops > 0)
        {
            elapsed = 0;
            if (yoyo) { object f = from; from = to; to = f; } else set(from);
            return false;
        }
        if (onComplete != null) onComplete();
        return true;
    }

    static object Lerp(object a, object b, float k)
    {
        if (b is Vector3) { Vector3 u = (Vector3)a, v = (Vector3)b; return u + (v - u) * k; }
        return (float)a + ((float)b - (float)a) * k;
    }
}

namespace Holoville.HOTween
{
    public enum EaseType { Linear, EaseInOutQuad }
    public enum LoopType { Restart, Yoyo }

    public class TweenParms
    {
        internal string prop;
        internal object value;
        internal int loops = 1;
        internal bool yoyo;
        internal Action onComplete;
        public TweenParms Prop(string property, object endValue) { prop = property; value = endValue; return this; }
        /// <summary>
        /// The ease type is ignored here, unlike HOTween, which shapes the motion by it.
        /// </summary>
        public TweenParms Ease(EaseType easeType) { return this; }
        public TweenParms Loops(int count, LoopType type) { loops = count; yoyo = type == LoopType.Yoyo; return this; }
        public TweenParms OnComplete(Action callback) { onComplete = callback; return this; }
    }

    public class Tweener { }

    public static class HOTween
    {
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            System.Reflection.PropertyInfo p = target.GetType().GetProperty(parms.prop);
            new TweenCore(target, duration, parms.value, () => p.GetValue(target), v => p.SetValue(target, v))
            { loops = parms.loops, yoyo = parms.yoyo, onComplete = parms.onComplete };
            // The returned Tweener is empty and controls nothing, unlike HOTween's, through which
            // a tween can be paused or killed.
            return new Tweener();
        }
    }
}

namespace DG.Tweening
{
    public enum Ease { Linear }

    public class Tweener
    {
        internal TweenCore core;
        public Tweener SetDelay(float delay) { core.delay = delay; return this; }
        /// <summary>
        /// The ease is ignored here, unlike DOTween, which applies it.
        /// </summary>
        public Tweener SetEase(Ease ease) { return this; }
        public Tweener OnComplete(Action action) { core.onComplete = action; return this; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return new Tweener
            {
                core = new TweenCore(target, duration, endValue, () => target.localPosition.y,
                    v => target.localPosition = new Vector3(target.localPosition.x, (float)v, target.localPosition.z))
            };
        }
    }
}
