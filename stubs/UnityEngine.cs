// Stand-in for Unity's engine (UnityEngine.dll), not the engine itself: only the members that src/ and the
// other stubs call. Nothing renders, nothing moves by physics, no path is found; PlayerLoop plays Unity's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        static Object Alive(Object o) => o ? o : null;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Alive(a), Alive(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        // A copy of the object with its components' field values; Awake and OnEnable run at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone copies fields as they are, so a field pointing at the source
                // object or its components still points there; Unity's Instantiate redirects such
                // references to the copy.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(clone);
            }
            copy.activeSelf = source.activeSelf;
            if (copy.activeSelf) PlayerLoop.Wake(copy);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) { PlayerLoop.delayed.Add((obj, Time.time + t)); return; }
            // Destruction takes effect at once here, and neither OnDisable nor OnDestroy is sent;
            // Unity destroys at the end of the frame and sends both.
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                PlayerLoop.scene.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
                PlayerLoop.routines.ForEach(r => r.done |= ReferenceEquals(r.owner.gameObject, g));
            }
        }

        public static T[] FindObjectsOfType<T>() => PlayerLoop.scene.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<T>()).ToArray();
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Routine r = new PlayerLoop.Routine { owner = this, body = routine };
            PlayerLoop.routines.Add(r);
            PlayerLoop.Step(r);
        }

        public void StopAllCoroutines() => PlayerLoop.routines.ForEach(r => r.done |= ReferenceEquals(r.owner, this));

        internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class GameObject : Object
    {
        public string name;
        internal bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            PlayerLoop.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Parents are not checked here: activeInHierarchy is just activeSelf, whereas Unity also
        /// needs every parent to be active.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // For building the scene: the scene's Awake runs later, in PlayerLoop.Play.
        public T AddComponent<T>() where T : Component, new()
        {
            // Even after Play, no Awake or OnEnable runs for a component added here, unlike Unity,
            // which runs them at once on an active object.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (!PlayerLoop.running || !PlayerLoop.scene.Contains(this)) return;
            if (value) { PlayerLoop.Wake(this); return; }
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                if (b.awoken) b.Send("OnDisable");
                b.StopAllCoroutines();
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// A plain field: setting parent moves nothing, and the child does not follow its parent's
        /// position, unlike Unity's Transform.parent.
        /// </summary>
        public Transform parent;
        const float Deg = MathF.PI / 180f;

        /// <summary>
        /// Angles come back exactly as set, so -90 stays -90, while Unity gives them in the range 0
        /// to 360.
        /// </summary>
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 forward
        {
            get
            {
                float x = eulerAngles.x * Deg, y = eulerAngles.y * Deg;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-MathF.Atan2(d.y, flat) / Deg, MathF.Atan2(d.x, d.z) / Deg, 0f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    // Keeps only the Euler angles, in degrees.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    // Kept in a file in the working folder: read at start, written by Save and when the program quits.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => HasKey(key) ? int.Parse(prefs[key], CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value.ToString(CultureInfo.InvariantCulture);
        public static string GetString(string key) => HasKey(key) ? prefs[key] : "";
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
        public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 0.1 seconds a frame, unlike Unity, where deltaTime is measured each frame.
        /// </summary>
        public const float deltaTime = 0.1f;
        public static float time { get; internal set; }
    }

    public static class Application
    {
        public static bool isEditor => false;
        public static void Quit() => PlayerPrefs.Save();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class Light : Behaviour { public float intensity; }
    /// <summary>
    /// isVisible is a settable field here; in Unity it is read-only and set by the cameras.
    /// </summary>
    public class Renderer : Component { public bool isVisible; }
    public class AudioClip : Object { }
    public class Texture : Object { }

    public class Animator : Behaviour
    {
        public string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play(bool withChildren) => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int oneShots;
        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    // Unity's part: the running scene, its clock, frames and taps. Prefabs are kept out of the running scene.
    public static class PlayerLoop
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public bool done; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(Object obj, float at)> delayed = new List<(Object, float)>();
        static readonly List<GameObject> prefabs = new List<GameObject>();
        internal static bool running;

        // Clears the scene before; the objects made after it belong to the new scene.
        public static void NewScene()
        {
            scene.ToList().ForEach(g => Object.Destroy(g));
            prefabs.Clear();
            routines.Clear();
            delayed.Clear();
            running = false;
        }

        public static GameObject Prefab(GameObject g)
        {
            scene.Remove(g);
            prefabs.Add(g);
            return g;
        }

        // Fills a component's field by name, as Unity's scene loading does for [SerializeField] fields.
        public static void Fill(Component c, string field, object value) => c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);

        public static GameObject Find(string name) => scene.Concat(prefabs).FirstOrDefault(g => g.name == name);

        // Starts the scene: Awake then OnEnable for each active object's components, in the order they were added.
        public static void Play()
        {
            running = true;
            foreach (GameObject g in scene.Where(g => g.activeSelf).ToList())
            {
                if (g.activeSelf) Wake(g);
            }
        }

        internal static void Wake(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
            {
                if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
                b.Send("OnEnable");
            }
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext()) r.done = true;
            else r.wake = Time.time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
        }

        public static void Tap(GameObject g)
        {
            if (g.activeSelf) g.GetComponents<MonoBehaviour>().ToList().ForEach(b => b.Send("OnMouseDown"));
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Frame();
        }

        static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (GameObject g in scene.ToList())
            {
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                {
                    if (!g.activeSelf || g.destroyed || !b.enabled || !b.awoken) continue;
                    // Start runs just before each script's own first Update in the same pass, so
                    // one object's Update can come before another object's Start; Unity runs all
                    // the Start calls due in a frame before any Update.
                    if (!b.started) { b.started = true; b.Send("Start"); }
                    b.Send("Update");
                }
            }
            foreach (Routine r in routines.ToList())
            {
                if (!r.done && r.wake <= Time.time) Step(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (var d in delayed.Where(d => d.at <= Time.time).ToList())
            {
                delayed.Remove(d);
                Object.Destroy(d.obj);
            }
        }
    }
}

namespace UnityEngine.AI
{
    // Keeps its destination; it finds no path and does not move.
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float stoppingDistance;
        public bool isStopped;
        /// <summary>
        /// Straight-line distance to the destination, ignoring paths; Unity measures this distance
        /// along the computed path.
        /// </summary>
        public float remainingDistance => Vector3.Distance(transform.position, destination);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}
