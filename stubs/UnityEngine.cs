// Stand-in for UnityEngine, the Unity engine: a host these machines lack. It holds only the members
// that src/ and the start call, and plays the engine's part for these scripts: a behaviour's Start runs
// once, before its first Update, in the first frame its object is active; Update runs each frame while
// it is; Invoke calls a method by name after a delay of scaled time; LoadLevel ends the scene.
// Application.RunFrame and Application.levelAsked are the start's own calls into it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        // The active GameObjects of the scene, or the components of type T on them.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This searches inactive children as well, unlike Unity, whose default skips components on
        /// inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
            {
                if (found != null)
                {
                    return found;
                }
                found = child.GetComponentInChildren<T>();
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Application.invokes.Add((Application.clock + time, this, methodName));
        }

        public static void print(object message)
        {
            // This writes to standard error, unlike Unity, where print goes to the Debug log.
            Console.Error.WriteLine(message);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// No Awake or OnEnable runs here, unlike Unity, which calls them as the component is added
        /// to an active object. A behaviour first runs code at the next RunFrame's Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag is accepted, and an unmatched one gives null, unlike Unity, which throws for
            // a tag that is not defined.
            return scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Turns the point by this rotation: v + 2w(u x v) + 2u x (u x v), u the vector part.
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 u = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 t = Vector3.Cross(u, point) * 2;
            return point + t * rotation.w + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color blue = new Color { b = 1, a = 1 };

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    // Writes what it is asked to draw to standard output.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Console.WriteLine("line " + from + " " + to + " " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine("wire sphere " + center + " radius " + radius.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + color);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && value is int stored ? stored : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        internal static double clock;
        internal static List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        // The scene that LoadLevel asked for, for the start to read; -1 when none.
        public static int levelAsked = -1;

        public static void LoadLevel(int index)
        {
            levelAsked = index;
            GameObject.scene.Clear();
            invokes.Clear();
        }

        // One frame of the given seconds: the Starts of newly active behaviours, the Invokes that fall
        // due, then Update on every active behaviour. Exceptions are not swallowed.
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start", false);
            }
            foreach (var due in invokes.Where(i => i.due <= clock + 1e-6).OrderBy(i => i.due).ToList())
            {
                if (invokes.Remove(due))
                {
                    Call(due.target, due.method, true);
                }
            }
            foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update", false);
                }
            }
        }

        static void Call(MonoBehaviour target, string method, bool invoked)
        {
            MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
            {
                found.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            else if (invoked)
            {
                MonoBehaviour.print("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
            }
        }
    }

    public class Collision
    {
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
    }

    public class EllipsoidParticleEmitter : Component
    {
        public float minEmission, maxEmission, minSize, maxSize;
    }

    public class ParticleAnimator : Component
    {
        public float sizeGrow;
    }

    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped, unlike Unity's attribute, which keeps it in its tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }
}
