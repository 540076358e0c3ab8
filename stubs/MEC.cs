// Stand-in for MEC (More Effective Coroutines): float-timestamp coroutines resumed once a frame.
using System.Collections.Generic;
using UnityEngine;

namespace MEC {
    public static class Timing {
        // Each one's Current is the LocalTime at which it resumes.
        static List<IEnumerator<float>> routines = new List<IEnumerator<float>>();
        static GameObject host;

        public static float LocalTime {
            get { return Time.time; }
        }

        // Runs at once up to the first yield, then from the hidden "[MEC]" object each frame.
        public static void RunCoroutine(IEnumerator<float> coroutine) {
            if (host == null || host.destroyed) {
                host = new GameObject("[MEC]");
                Object.DontDestroyOnLoad(host);
                host.AddComponent<TimingRunner>();
            }
            if (coroutine.MoveNext()) {
                routines.Add(coroutine);
            }
        }

        public static float WaitForSeconds(float waitTime) {
            return LocalTime + waitTime;
        }

        public static void KillCoroutines() {
            routines.Clear();
        }

        // Coroutines started or killed during a resume do not disturb the pass.
        internal static void Step() {
            foreach (IEnumerator<float> co in routines.ToArray()) {
                if (routines.Contains(co) && LocalTime >= co.Current && !co.MoveNext()) {
                    routines.Remove(co);
                }
            }
        }
    }

    internal class TimingRunner : MonoBehaviour {
        void Update() {
            Timing.Step();
        }
    }
}
