// Stand-in for the Unity engine: only the members this game calls, plus Engine, the scene and frame
// loop that Unity runs itself. No rendering, physics or sound; the example plays the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the object and its children out of the scene.
        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            Engine.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Calls nothing on the new component, whereas Unity runs Awake and OnEnable at once on
            // an active object.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // The first active object of that name.
        public static GameObject Find(string name)
        {
            foreach (GameObject o in Engine.objects)
                if (o.name == name && o.activeInHierarchy) return o;
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is silently skipped here, whereas Unity's SendMessage
            // logs an error by default.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    // A child's position is its parent's plus its localPosition; rotation and scale stay its own.
    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Only adds the parent's position; Unity also applies the parent's rotation and scale.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // Keeps the world position, as in Unity.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 forward
        {
            get
            {
                double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Console.WriteLine(message); }

        // Runs the routine up to its first yield now, the rest in later frames.
        public void StartCoroutine(IEnumerator routine) { Engine.Step(this, routine); }

        // Calls the method of that name, private ones too, with the value where it takes one.
        internal void Call(string methodName, object value)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
                    return;
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity, angularVelocity;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Color color;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane;
    }

    public class AudioListener : Behaviour { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    // Kept in memory; a missing key gives 0, 0 or "".
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T missing)
        {
            object value;
            return prefs.TryGetValue(key, out value) && value is T ? (T)value : missing;
        }

        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static int loadedLevel;
        // The host's scenes in build order, and what builds the one loaded.
        public static string[] levels;
        public static Action<string> build;

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = Array.IndexOf(levels, name);
            Engine.objects.Clear();
            build(name);
        }

        public static void LoadLevel(int index) { LoadLevel(levels[index]); }

        // No browser here.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // The keys the host pressed for this frame.
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Social
    {
        public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("ReportProgress " + achievementID + " " + progress);
            callback(localUser.authenticated);
        }
    }

    // The engine's own part: the scene's objects, the coroutines and the frame the host plays.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        internal static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children)
                Remove(child.gameObject);
        }

        // Runs the routine to its next yield; a WaitForSeconds holds it for that much game time.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
            }
        }

        public static void Frame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            Each("Start");
            Each("Update");
            Each("LateUpdate");
            Time.time += Time.deltaTime;
            // Routines resume only here, after LateUpdate and after the clock has moved on. So one
            // that yields anything but WaitForSeconds during this frame resumes before Frame
            // returns, whereas Unity resumes it in the next frame between Update and LateUpdate. A
            // routine whose object has left the scene is dropped when due, but one whose object is
            // only inactive keeps running, unlike Unity.
            foreach (var r in routines.ToArray())
                if (Time.time >= r.due && routines.Remove(r) && objects.Contains(r.owner.gameObject))
                    Step(r.owner, r.routine);
            Input.keys.Clear();
        }

        // Calls the method on each enabled MonoBehaviour of an active object in the scene: Start on
        // those not started yet, the others on those started.
        static void Each(string method)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null || !b.enabled || !o.activeInHierarchy || !objects.Contains(o) || b.started == (method == "Start"))
                        continue;
                    b.started = true;
                    b.Call(method, null);
                }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // False until the host signs the player in.
    public class LocalUser
    {
        public bool authenticated;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }

    public class Text : Component
    {
        /// <summary>
        /// Text is a plain Component here, with no enabled flag, unlike Unity's Text, which is a
        /// Behaviour.
        /// </summary>
        public string text = "";
    }
}
