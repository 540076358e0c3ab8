// Stand-in for DOTween: linear localPosition tweens, advanced once a frame by a hidden object.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {
    public delegate void TweenCallback();

    public class Tweener {
        internal Transform target;
        internal Vector3 from, to;
        internal bool onlyY, begun;
        internal float duration, elapsed;
        internal TweenCallback onComplete;

        internal Tweener() {
        }

        public Tweener OnComplete(TweenCallback action) {
            onComplete = action;
            return this;
        }
    }

    public static class DOTweenShortcuts {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) {
            return TweenRunner.Add(target, endValue, false, duration);
        }

        // Changes y only.
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) {
            return TweenRunner.Add(target, new Vector3(0f, endValue, 0f), true, duration);
        }
    }

    // Lives on the hidden "[DOTween]" object, kept across scene loads, made again after Player.Reset.
    internal class TweenRunner : MonoBehaviour {
        internal static List<Tweener> tweens = new List<Tweener>();
        static GameObject host;

        internal static Tweener Add(Transform target, Vector3 to, bool onlyY, float duration) {
            if (host == null || host.destroyed) {
                host = new GameObject("[DOTween]");
                DontDestroyOnLoad(host);
                host.AddComponent<TweenRunner>();
            }
            Tweener t = new Tweener();
            t.target = target;
            t.to = to;
            t.onlyY = onlyY;
            t.duration = duration;
            tweens.Add(t);
            return t;
        }

        void Update() {
            foreach (Tweener t in tweens.ToArray()) {
                if (!tweens.Contains(t)) {
                    continue;
                }
                // A tween whose target was destroyed is dropped without its callback.
                if (t.target.destroyed) {
                    tweens.Remove(t);
                    continue;
                }
                // The start value is taken at the tween's first update.
                if (!t.begun) {
                    t.begun = true;
                    t.from = t.target.localPosition;
                }
                t.elapsed += Time.deltaTime;
                bool end = t.elapsed + 1e-4f >= t.duration;
                // This stub moves linearly by elapsed / duration, but DOTween's default ease is
                // OutQuad, so positions partway through a tween differ from the library's.
                float k = end ? 1f : t.elapsed / t.duration;
                Vector3 v = end ? t.to : new Vector3(t.from.x + (t.to.x - t.from.x) * k,
                    t.from.y + (t.to.y - t.from.y) * k, t.from.z + (t.to.z - t.from.z) * k);
                if (t.onlyY) {
                    t.target.localPosition.y = v.y;
                } else {
                    t.target.localPosition = v;
                }
                if (end) {
                    tweens.Remove(t);
                    if (t.onComplete != null) {
                        t.onComplete();
                    }
                }
            }
        }
    }
}
