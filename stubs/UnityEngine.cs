// Stand-in for UnityEngine: objects, components, transforms and the small engine services the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        // A GameObject leaves the scene at once with its children; a component leaves its GameObject.
        public static void Destroy(Object obj) {
            if (obj == null || obj.destroyed) {
                return;
            }
            if (obj is GameObject go) {
                if (go.transform.mParent != null) {
                    go.transform.mParent.children.Remove(go.transform);
                }
                go.Kill();
                return;
            }
            if (obj is Component c && c.gameObject != null) {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        // Only blank placeholders are instantiated here, so the copy needs no components.
        public static GameObject Instantiate(GameObject original, Transform parent) {
            GameObject go = new GameObject(original.name + "(Clone)");
            go.transform.localPosition = original.transform.localPosition;
            go.transform.SetParent(parent);
            return go;
        }

        // Marks the root of the object's hierarchy as kept across scene loads.
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null) {
                go.Root().kept = true;
            }
        }
    }

    public class GameObject : Object {
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name) : this(name, true) {
        }

        // inScene is false for Resources placeholders: not found, not updated.
        internal GameObject(string name, bool inScene) {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            transform.name = name;
            components.Add(transform);
            if (inScene) {
                Player.objects.Add(this);
            }
        }

        public bool activeInHierarchy {
            get {
                return !destroyed && activeSelf
                    && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value) {
            activeSelf = value;
            if (value) {
                Player.Wake(this);
            }
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            c.name = name;
            if (c is RectTransform r) {
                // Takes the Transform's place: same parent, children and position.
                Transform old = transform;
                r.localPosition = old.localPosition;
                r.mParent = old.mParent;
                r.children = old.children;
                foreach (Transform child in r.children) {
                    child.mParent = r;
                }
                if (r.mParent != null) {
                    r.mParent.children[r.mParent.children.IndexOf(old)] = r;
                }
                components[components.IndexOf(old)] = r;
                transform = r;
                old.destroyed = true;
                return c;
            }
            components.Add(c);
            if (!Player.building && activeInHierarchy) {
                Player.Awaken(c);
            }
            return c;
        }

        public T GetComponent<T>() {
            foreach (Component c in components) {
                if (c is T t) {
                    return t;
                }
            }
            return default(T);
        }

        // Every component assignable to T, in the order they were added (the player's `tap` uses it).
        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name) {
            foreach (GameObject go in Player.objects) {
                if (go.name == name && go.activeInHierarchy) {
                    return go;
                }
            }
            return null;
        }

        internal GameObject Root() {
            GameObject go = this;
            while (go.transform.mParent != null) {
                go = go.transform.mParent.gameObject;
            }
            return go;
        }

        // Marks this object, its components and its children destroyed and takes them off the scene.
        internal void Kill() {
            destroyed = true;
            Player.objects.Remove(this);
            foreach (Component c in components) {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children) {
                child.gameObject.Kill();
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        internal bool awoken, started;

        // Read through the GameObject, so a RectTransform that replaced the Transform is seen.
        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
    }

    public class MonoBehaviour : Behaviour {
        // There are no engine coroutines here, so there is nothing to stop.
        public void StopAllCoroutines() {
        }
    }

    public class Transform : Component {
        public Vector3 localPosition;
        internal Transform mParent;
        internal List<Transform> children = new List<Transform>();

        // Setting it goes through SetParent, so the children lists stay right.
        public Transform parent {
            get { return mParent; }
            set { SetParent(value); }
        }

        public void SetParent(Transform p) {
            if (mParent != null) {
                mParent.children.Remove(this);
            }
            mParent = p;
            if (p != null) {
                p.children.Add(this);
            }
            Player.Wake(gameObject);
        }

        // A direct child by name, active or not.
        public Transform Find(string name) {
            foreach (Transform child in children) {
                if (child.gameObject.name == name) {
                    return child;
                }
            }
            return null;
        }
    }

    public class RectTransform : Transform {
    }

    public struct Vector3 {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Camera : Behaviour {
    }

    public class Canvas : Behaviour {
        // Nothing is drawn here.
        public static void ForceUpdateCanvases() {
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Application {
        public static void Quit() {
            Player.bQuit = true;
        }

        public static void OpenURL(string url) {
            Console.WriteLine("[url] " + url);
        }
    }

    public static class Random {
        static System.Random rng = new System.Random();

        // max is excluded.
        public static int Range(int min, int max) {
            return max <= min ? min : rng.Next(min, max);
        }
    }

    public static class Time {
        public static float deltaTime = 1f / 30;
        public static float time;
    }

    public class SerializeField : Attribute {
    }

    public class HideInInspector : Attribute {
    }

    // Values kept as strings in memory; Save writes PlayerPrefs.txt (key=value lines) in the working dir.
    public static class PlayerPrefs {
        static Dictionary<string, string> values;

        static string FilePath() {
            return Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt");
        }

        // Read from the file on first use.
        static Dictionary<string, string> Values() {
            if (values == null) {
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath())) {
                    foreach (string line in File.ReadAllLines(FilePath())) {
                        int i = line.IndexOf('=');
                        if (i > 0) {
                            values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0) {
            string s;
            int v;
            if (Values().TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) {
                return v;
            }
            return defaultValue;
        }

        public static void SetInt(string key, int value) {
            Values()[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "") {
            string s;
            return Values().TryGetValue(key, out s) ? s : defaultValue;
        }

        public static void SetString(string key, string value) {
            Values()[key] = value;
        }

        public static bool HasKey(string key) {
            return Values().ContainsKey(key);
        }

        // In memory only; before first use it also means the file is never read.
        public static void DeleteAll() {
            values = new Dictionary<string, string>();
        }

        public static void Save() {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in Values()) {
                lines.Add(kv.Key + "=" + kv.Value);
            }
            File.WriteAllLines(FilePath(), lines);
        }
    }

    public static class Resources {
        // No assets are shipped: a blank T named after the last part of the path.
        public static T Load<T>(string path) where T : Object {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            T asset = typeof(T) == typeof(GameObject)
                ? (T)(Object)new GameObject(name, false)
                : (T)Activator.CreateInstance(typeof(T), true);
            asset.name = name;
            return asset;
        }
    }

    public class AudioClip : Object {
    }

    // Nothing is heard; plays are printed.
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        public void Play() {
            isPlaying = true;
            Console.WriteLine("[bgm] " + (clip == null ? "" : clip.name));
        }

        public void Stop() {
            isPlaying = false;
            Console.WriteLine("[bgm] stop");
        }

        public void PlayOneShot(AudioClip clip) {
            Console.WriteLine("[sfx] " + clip.name);
        }
    }
}
