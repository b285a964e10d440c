// Stand-in for the Unity engine (UnityEngine): a plain host with only the members the game's scripts
// call, behaving for them as Unity does. The host's own side (scenes, frames, input) is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a && !b || (object)a == b && a;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Clone(original, null);
            copy.name = original.name + "(Clone)";
            if (copy.activeInHierarchy) Host.Activate(copy, true);
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            Transform t = original.transform;
            GameObject copy = new GameObject(original.name, t.GetType()) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = t.localPosition;
            copy.transform.localScale = t.localScale;
            copy.transform.localEulerAngles = t.localEulerAngles;
            foreach (Component c in original.components.Skip(1))
            {
                // This is a shallow copy: every field keeps its value, private ones too, and
                // references still point at the original's objects. Unity copies only serialized
                // fields and points references inside the copied hierarchy at the copies.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is Behaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
            }
            foreach (Transform child in t.children.ToList()) Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>
        /// Takes effect at once, as DestroyImmediate does; Unity's Destroy waits until the end of
        /// the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Host.Activate(go, false);
                go.transform.parent = null;
                foreach (GameObject g in Host.Subtree(go, false).ToList()) Host.Discard(g);
                return;
            }
            Component c = (Component)obj;
            if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Host.Call(b, "OnDisable");
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject", params Type[] types)
        {
            this.name = name;
            Type t = types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)Activator.CreateInstance(t);
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Host.Activate(this, value);
        }

        public bool CompareTag(string t) => tag == t;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) Host.Awaken(b);
            return c;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
                received |= Host.Call(b, methodName, value);
            // A missing receiver only goes to Debug.Log here, where Unity reports it as an error.
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A tag that no active object has gives null in this stub, even when the tag is not
        /// defined; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string t) => gameObject.CompareTag(t);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parent_;
            set { parent_?.children.Remove(this); parent_ = value; value?.children.Add(this); }
        }

        // Children follow their parent's position; rotation and scale are not passed on.
        public Vector3 position
        {
            get => parent_ is null ? localPosition : parent_.position + localPosition;
            set => localPosition = parent_ is null ? value : value - parent_.position;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        bool enabled_ = true;

        public bool enabled
        {
            get => enabled_;
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (awoken && gameObject.activeInHierarchy) Host.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public T GetComponentInChildren<T>() =>
            Host.Subtree(gameObject, true).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Host.coroutines.Add(co);
            Host.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            Coroutine co = StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
            co.name = methodName;
            return co;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        // Stops only the coroutines that were started by this name.
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine co in Host.coroutines.Where(c => c.owner == this && c.name == methodName)) co.done = true;
        }

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal string name;
        internal float wakeAt;
        internal int steppedFrame = -1;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public float magnitude => (float)Math.Sqrt(Dot(this, this));
        /// <summary>
        /// A zero vector gives NaN components here, where Unity's normalized returns the zero
        /// vector.
        /// </summary>
        public Vector3 normalized => this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public static class Mathf
    {
        public static float Clamp01(float v) => Math.Max(0, Math.Min(1, v));
        public static float PingPong(float t, float length) => length - Math.Abs(t - (float)Math.Floor(t / (2 * length)) * 2 * length - length);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// The max value itself is never returned here, while Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(new Ray(origin, direction), out hitInfo);

        // The nearest enabled collider of an active object; a ray that starts inside a collider misses it.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                if (c.Cast(ray, out float distance, out Vector3 normal) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance, normal = normal };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public abstract class Collider : Behaviour
    {
        internal abstract bool Cast(Ray ray, out float distance, out Vector3 normal);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
        {
            // The radius is not scaled by the transform, unlike Unity, which multiplies it by the
            // largest scale component.
            Vector3 oc = ray.origin - transform.position;
            float b = Vector3.Dot(oc, ray.direction), disc = b * b - Vector3.Dot(oc, oc) + radius * radius;
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
            normal = (oc + ray.direction * distance) / radius;
            return oc.magnitude > radius && disc >= 0 && distance >= 0;
        }
    }

    // A box of the object's scale around its position.
    public class MeshCollider : Collider
    {
        internal override bool Cast(Ray ray, out float distance, out Vector3 normal)
        {
            float near = float.MinValue, far = float.MaxValue;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                float min = transform.position[i] - transform.localScale[i] / 2, max = min + transform.localScale[i];
                float o = ray.origin[i], d = ray.direction[i];
                if (Math.Abs(d) < 1e-6f) { if (o < min || o > max) near = float.MaxValue; continue; }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); axis = i; }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            float[] n = new float[3];
            n[axis] = -Math.Sign(ray.direction[axis]);
            normal = new Vector3(n[0], n[1], n[2]);
            return near > 0 && near <= far;
        }
    }

    // A camera looking straight down, 100 screen pixels to a world unit.
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, 0, pos.y) / 100, Vector3.down);
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip) { if (!mute) Host.Say("sound: " + clip.name); }
    }

    public class RuntimeAnimatorController : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only button 0 can be down here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
    }

    public static class Application
    {
        /// <summary>
        /// A fixed value in this stub, where Unity gives the app's own bundle identifier.
        /// </summary>
        public static string identifier => "com.bustthatnut.game";
        public static string persistentDataPath => Host.dataPath;
        public static void OpenURL(string url) => Host.Say("url: " + url);
        public static void Quit() { Host.Say("quit"); Host.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Say("log: " + message);
    }

    // Kept in a file under persistentDataPath, so progress and consent outlive a run.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> prefs;
        static string File_ => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(File_)
            ? File.ReadAllLines(File_).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        internal static void Reload() => prefs = null;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;
        /// <summary>
        /// Each SetInt and DeleteAll writes the file at once; Unity writes to disk only on
        /// PlayerPrefs.Save or on quitting.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(File_, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Caching
    {
        internal static string Folder => Path.Combine(Application.persistentDataPath, "cache");

        public static bool ClearCache()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            return true;
        }
    }

    // Reads a file path or file:// URL into the cache; a fetch takes one second of real time.
    public class WWW : IEnumerator
    {
        readonly string source, cached;
        readonly float start = Time.unscaledTime;
        bool inCache;
        public string error { get; }

        WWW(string url, int version)
        {
            source = url.StartsWith("file://") ? new Uri(url).LocalPath : url;
            cached = Path.Combine(Caching.Folder, Path.GetFileName(source) + "." + version);
            inCache = File.Exists(cached);
            if (!inCache && !File.Exists(source)) error = "Cannot connect to destination host";
        }

        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url, version);

        public float progress
        {
            get
            {
                if (error != null) return 0;
                if (!inCache && Time.unscaledTime - start >= 1)
                {
                    Directory.CreateDirectory(Caching.Folder);
                    File.Copy(source, cached, true);
                    inCache = true;
                }
                return inCache ? 1 : Time.unscaledTime - start;
            }
        }

        public bool isDone => error != null || progress >= 1;
        public object Current => null;
        public bool MoveNext() => !isDone;
        public void Reset() { }
    }
}
