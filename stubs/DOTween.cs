// Stand-in for DOTween (DG.Tweening), not the real package: DOMove and DOScale tweens on a
// Transform, advanced frame by frame by a hidden runner object, with OnComplete.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal Transform target;
        internal float duration, elapsed;
        internal System.Action<float> apply;
        internal TweenCallback onComplete;
    }

    public class Tweener : Tween { }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // The start position is read when DOMove is called, and DOScale reads its start scale
            // the same way. DOTween reads the start value when the tween starts, on its first
            // update. So a change made in between is kept by DOTween but overwritten here.
            Vector3 start = target.position;
            return TweenRunner.Add(target, duration, f => target.position = Vector3.Lerp(start, endValue, f));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localScale;
            return TweenRunner.Add(target, duration, f => target.localScale = Vector3.Lerp(start, endValue, f));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    /// <summary>
    /// Advances every tween each frame with an out-quad ease; a tween whose target is destroyed
    /// is dropped.
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Transform target, float duration, System.Action<float> apply)
        {
            if (!instance)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            Tweener t = new Tweener { target = target, duration = duration, apply = apply };
            instance.tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.target)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                float f = t.duration <= 0 ? 1 : Mathf.Clamp01(t.elapsed / t.duration);
                t.apply(1 - (1 - f) * (1 - f));
                if (f >= 1)
                {
                    tweens.Remove(t);
                    if (t.onComplete != null) t.onComplete();
                }
            }
        }
    }
}
