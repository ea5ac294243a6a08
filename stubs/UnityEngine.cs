// A plain stand-in for the Unity engine, which can't be had here: only the members that src/ and
// the Gameplay start call, and the host's loop (Host) that Unity itself runs. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // At once, after OnDestroy: a component gets no more calls, a GameObject leaves the scene with
        // its children.
        public static void Destroy(Object obj)
        {
            if (obj is Component component)
            {
                Host.Send(component, "OnDestroy");
                component.gameObject.components.Remove(component);
            }
            else if (obj is GameObject gameObject)
            {
                GameObject.sceneObjects.Remove(gameObject);
                gameObject.components.ForEach(each => Host.Send(each, "OnDestroy"));
                gameObject.transform.children.ForEach(child => Destroy(child.gameObject));
            }
            obj.destroyed = true;
        }

        // Clones a GameObject with its components' field values and its children into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = Clone(original as GameObject, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone as T;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = original.transform.localPosition;
            foreach (Component component in original.components)
            {
                Component copy = component.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            original.transform.children.ForEach(child => Clone(child.gameObject, clone.transform));
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> sceneObjects = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        // A scene object, or with prefab true an asset that only Instantiate brings into the scene.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!prefab)
            {
                sceneObjects.Add(this);
            }
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => sceneObjects.Where(g => g.activeSelf && g.tag == tag).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awake, started;

        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        // A child moves with its parent.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero => new Vector2(0, 0);

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // In memory for the process; a missing key reads 0.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum TouchPhase { Began, Moved, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // The fingers on the screen this frame, set by the host.
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic, size 5, on a 1080x1920 screen: 192 pixels a world unit.
        public Vector3 ScreenToWorldPoint(Vector3 point) => transform.position + new Vector3((point.x - 540) / 192, (point.y - 960) / 192, point.z);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void MovePosition(Vector2 point) => transform.position = new Vector3(point.x, point.y, transform.position.z);
    }

    public class Collider2D : Component { }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // The host's loop: what Unity calls on the scene's scripts, by name as Unity does (OnDestroy in
    // Object.Destroy).
    public static class Host
    {
        // Awake, then Start, once for each component of the active scene objects.
        public static void Wake()
        {
            foreach (Component component in Live().Where(c => !c.awake))
            {
                component.awake = true;
                Send(component, "Awake");
            }
            foreach (Component component in Live().Where(c => !c.started))
            {
                component.started = true;
                Send(component, "Start");
            }
        }

        public static void Frame()
        {
            Wake();
            Live().ForEach(component => Send(component, "Update"));
        }

        // A contact reported by the physics: OnTriggerEnter2D on each script of the object.
        public static void Trigger(GameObject gameObject, Collider2D other) => gameObject.components.ToList().ForEach(component => Send(component, "OnTriggerEnter2D", other));

        // The components of the live, active scene objects.
        public static List<Component> Live() => GameObject.sceneObjects.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();

        internal static void Send(Component component, string method, params object[] args)
        {
            if (!component.destroyed && !component.gameObject.destroyed)
            {
                component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // What the start registered to build each scene.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Drops every scene object, builds the named scene, then runs Awake and Start.
        public static void LoadScene(string sceneName)
        {
            GameObject.sceneObjects.ToList().ForEach(Object.Destroy);
            scenes[sceneName]();
            Host.Wake();
        }
    }
}
