// Stand-in for the Unity engine: a plain replacement with only the members the scripts call, and a
// player loop that the host drives. It is not Unity; it lets the scripts run outside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Integer range: the upper bound is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => PlayerLoop.Print("log " + message);
    }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
    }

    // Input state, set by the host: one finger at most, the mouse button's down frame, Escape.
    public static class Input
    {
        public static Touch? touch;
        public static bool mouseDown, escape;
        public static Vector3 mousePosition;

        public static int touchCount => touch == null ? 0 : 1;
        public static Touch GetTouch(int index) => touch.Value;
        public static bool GetMouseButtonDown(int button) => mouseDown;
        public static bool GetKey(KeyCode key) => escape;
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        internal virtual bool Dead => destroyed;
        public static bool operator ==(Object a, Object b) => a is null || a.Dead ? b is null || b.Dead : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        // A copy of the object with copies of its components, made in the scene.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.started = false;
                copy.components.Add(clone);
            }
            PlayerLoop.Print("made " + copy.name);
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object target)
        {
            PlayerLoop.doomed.Add((GameObject)target);
            PlayerLoop.Print("destroyed " + target.name);
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            PlayerLoop.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        internal override bool Dead => destroyed || gameObject.Dead;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // Positions add up along the parents; rotation and the parents' scale are left out.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parent;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            parent = newParent;
            if (worldPositionStays)
            {
                position = world;
            }
        }
    }

    // Every object here has a RectTransform, so UI and scene objects are placed alike.
    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));

        internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
        public string state = "Idle";

        public void Play(string stateName)
        {
            state = stateName;
            PlayerLoop.Print("animation " + gameObject.name + " " + stateName);
        }
    }

    public class AudioSource : Component
    {
        public bool mute;

        public void Play() => PlayerLoop.Print("sound " + gameObject.name);
    }

    // An orthographic camera whose view is orthographicSize * 2 world units high.
    public class Camera : Component
    {
        public float orthographicSize = 540;

        public static Camera[] allCameras => PlayerLoop.Live().Select(o => o.GetComponent<Camera>()).Where(c => c != null).ToArray();

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unitsPerPixel = orthographicSize * 2 / Screen.height;
            return transform.position + new Vector3(point.x - Screen.width / 2f, point.y - Screen.height / 2f, 0) * unitsPerPixel;
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size;
    }

    public struct RaycastHit2D
    {
        public Transform transform;

        public static implicit operator bool(RaycastHit2D hit) => hit.transform != null;
    }

    public static class Physics2D
    {
        // The scripts cast zero-length rays, so this finds the first box that holds the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (var box in PlayerLoop.Live().Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null))
            {
                var center = box.transform.position;
                var scale = box.transform.localScale;
                if (Math.Abs(origin.x - center.x) <= box.size.x * scale.x / 2 && Math.Abs(origin.y - center.y) <= box.size.y * scale.y / 2)
                {
                    return new RaycastHit2D { transform = box.transform };
                }
            }
            return default;
        }
    }

    // The host's side: the scene's objects and the frames it runs.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();

        internal static void Print(string line) => Console.WriteLine($"[{Time.time:0.00}] {line}");

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeSelf).ToList();

        // Runs the routine up to its next wait, then keeps it until that wait is over.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float seconds = routine.Current is WaitForSeconds wait ? wait.seconds : 0;
                waiting.Add((owner, routine, Time.time + seconds));
            }
        }

        // One frame: Start for behaviours new to it, Update for all, then coroutines whose wait is
        // over, then the objects destroyed in it leave.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            var behaviours = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
            foreach (var entry in waiting.Where(w => Time.time >= w.until - 0.0001f).ToList())
            {
                waiting.Remove(entry);
                if (entry.owner != null)
                {
                    Resume(entry.owner, entry.routine);
                }
            }
            foreach (var gone in doomed)
            {
                gone.destroyed = true;
                objects.Remove(gone);
            }
            doomed.Clear();
        }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds - 0.0001f; Time.time < end;)
            {
                Frame();
            }
        }

        // A new, empty scene: the old objects count as destroyed.
        public static void Reset()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            waiting.Clear();
            Time.time = 0;
            Input.touch = null;
            Input.mouseDown = Input.escape = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are not part of the stand-in: loading one is only written out.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => PlayerLoop.Print("load scene " + sceneName);
    }
}
