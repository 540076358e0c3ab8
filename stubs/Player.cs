// Stand-in for the engine's player loop: scene registry and loading, Awake/Start/Update, time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Player {
        public static bool bQuit;
        public static string curScene;
        // Live objects in creation order (the player's `show` lists them).
        public static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static bool building;
        static double clock;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(string name, Action build) {
            scenes[name] = build;
        }

        // One frame of Time.deltaTime: pending scene load, Start, Update.
        public static void Frame() {
            clock += Time.deltaTime;
            Time.time = (float)clock;
            if (pending != null) {
                Load();
            }
            foreach (GameObject go in objects.ToArray()) {
                foreach (Component c in go.components.ToArray()) {
                    if (!go.activeInHierarchy) {
                        break;
                    }
                    if (c.awoken && !c.started && !c.destroyed) {
                        c.started = true;
                        Call(c, "Start");
                    }
                }
            }
            foreach (GameObject go in objects.ToArray()) {
                foreach (Component c in go.components.ToArray()) {
                    if (!go.activeInHierarchy) {
                        break;
                    }
                    if (c.started && !c.destroyed) {
                        Call(c, "Update");
                    }
                }
            }
        }

        public static void Run(float seconds) {
            // The margin keeps float noise (0.1f * 30 = 3.0000001) from adding a frame.
            int n = (int)Math.Ceiling(seconds * 30.0 - 1e-3);
            for (int i = 0; i < n && !bQuit; i++) {
                Frame();
            }
        }

        // Destroys every object (kept ones too) and clears scenes, time, tweens and coroutines.
        public static void Reset() {
            foreach (GameObject go in objects.ToArray()) {
                Object.Destroy(go);
            }
            objects.Clear();
            scenes.Clear();
            pending = null;
            curScene = null;
            clock = 0;
            Time.time = 0f;
            bQuit = false;
            DG.Tweening.TweenRunner.tweens.Clear();
            MEC.Timing.KillCoroutines();
        }

        static void Load() {
            string name = pending;
            pending = null;
            foreach (GameObject go in objects.ToArray()) {
                if (!go.destroyed && !go.Root().kept) {
                    Object.Destroy(go);
                }
            }
            curScene = name;
            building = true;
            try {
                scenes[name]();
            } finally {
                building = false;
            }
            // The built objects wake as a loaded scene does: creation order, components in add order.
            foreach (GameObject go in objects.ToArray()) {
                foreach (Component c in go.components.ToArray()) {
                    if (!go.activeInHierarchy) {
                        break;
                    }
                    Awaken(c);
                }
            }
        }

        // Awakes the not yet awake components of go and its children, if go is active (not during a build).
        internal static void Wake(GameObject go) {
            if (building || !go.activeInHierarchy) {
                return;
            }
            foreach (Component c in go.components.ToArray()) {
                if (!go.activeInHierarchy) {
                    return;
                }
                Awaken(c);
            }
            foreach (Transform child in go.transform.children.ToArray()) {
                Wake(child.gameObject);
            }
        }

        internal static void Awaken(Component c) {
            if (c.awoken || c.destroyed) {
                return;
            }
            c.awoken = true;
            Call(c, "Awake");
        }

        // Exceptions from the scripts are not wrapped, so they surface as thrown.
        static void Call(Component c, string method) {
            Type type = c.GetType();
            MethodInfo m;
            if (!methods.TryGetValue((type, method), out m)) {
                for (Type t = type; t != null && m == null; t = t.BaseType) {
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic
                        | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, method)] = m;
            }
            if (m != null) {
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // Performed at the start of the next Player.Frame.
        public static void LoadScene(string sceneName) {
            if (!Player.scenes.ContainsKey(sceneName)) {
                Console.WriteLine("[scene] unknown: " + sceneName);
                return;
            }
            Player.pending = sceneName;
        }
    }
}
