// Stand-in for the Unity engine (UnityEngine): only the members that the project's scripts call, and
// the host's part that Unity plays (Scene: the loaded objects, the lifecycle calls, frames and
// coroutines). Positions are kept in world space; a parent does not move its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// These attributes drop their arguments; Unity's keep them (header, min and max, tooltip,
    /// height) for the Inspector.
    /// </summary>
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = original.Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.SetParent(parent);
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Scene.objects.Where(o => o.live).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class ScriptableObject : Object { }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live = true;
        bool active = true;
        /// <summary>
        /// Any tag string is accepted here, while Unity throws when a tag not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Scene.objects.Add(this);
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (live && component is Behaviour behaviour) behaviour.Wake();
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        // Runs OnEnable or OnDisable wherever the state in the hierarchy changed since last time.
        internal void Refresh()
        {
            if (activeInHierarchy != live)
            {
                live = activeInHierarchy;
                if (!live) Scene.coroutines.FindAll(c => c.owner.gameObject == this).ForEach(c => c.stopped = true);
                foreach (var behaviour in components.OfType<Behaviour>().ToArray())
                {
                    if (live) behaviour.Wake();
                    else if (behaviour.enabled) Scene.Call(behaviour, "OnDisable");
                }
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.Refresh();
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, active = active, live = false };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            foreach (var component in components.Skip(1)) copy.components.Add(component.CopyTo(copy));
            // Children are copied under names ending "(Clone)" too, while Unity adds that suffix
            // to the copied root only.
            foreach (var child in transform.children) child.gameObject.Copy().transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            // MemberwiseClone copies every field, private and unserialized ones included, and
            // references into the original's hierarchy still point at the original. Unity copies
            // serialized fields only and redirects such references to the copy.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (gameObject.live) Scene.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        internal void Wake()
        {
            if (!awake) { awake = true; Scene.Call(this, "Awake"); }
            if (enabled) Scene.Call(this, "OnEnable");
        }

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (Behaviour)base.CopyTo(owner);
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // A coroutine starts here even on an inactive object, while Unity refuses with an
            // error.
            var coroutine = new Coroutine { owner = this, routine = routine };
            Scene.coroutines.Add(coroutine);
            Scene.Step(coroutine);
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double time;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            Attach(parent);
            gameObject.Refresh();
        }

        internal void Attach(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
    }

    public enum Space { World, Self }

    /// <summary>The host's part: the loaded scene, its frames, coroutines and unload.</summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frameCount;
        static double time;

        static Behaviour[] Running() => objects.Where(o => o.live).SelectMany(o => o.components).OfType<Behaviour>().ToArray();

        /// <summary>One frame: Start once, FixedUpdate, Update, the coroutines whose wait is over; then the clock moves on.</summary>
        public static void Frame()
        {
            var behaviours = Running();
            foreach (var b in behaviours.Where(b => !b.started && b.enabled && b.gameObject.live)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs once per frame here and no LateUpdate is called; Unity runs
            // FixedUpdate on its own fixed step, zero or more times a frame.
            foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.live)) Call(b, "FixedUpdate");
            foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.live)) Call(b, "Update");
            foreach (var c in coroutines.ToArray().Where(c => !c.stopped && frameCount >= c.frame && time + 1e-6 >= c.time)) Step(c);
            coroutines.RemoveAll(c => c.stopped);
            frameCount++;
            time += Time.deltaTime;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Runs OnDisable for every enabled behaviour and empties the scene.</summary>
        public static void Unload()
        {
            // No OnDestroy follows, and unloaded objects still compare non-null; Unity calls
            // OnDestroy and treats destroyed objects as equal to null.
            foreach (var b in Running().Where(b => b.enabled)) Call(b, "OnDisable");
            objects.ForEach(o => o.live = false);
            objects.Clear();
            coroutines.Clear();
        }

        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) c.stopped = true;
            c.frame = frameCount + 1;
            // Anything yielded other than WaitForSeconds, a nested coroutine included, waits one
            // frame here, while Unity waits for a yielded coroutine to finish.
            c.time = time + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // Unity finds the lifecycle methods by name, private ones included.
        internal static void Call(Behaviour behaviour, string method)
        {
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                // A Start that returns IEnumerator is invoked, but its iterator is dropped, so its
                // body never runs, and an exception stops the whole frame. Unity runs such a Start
                // as a coroutine and logs exceptions while other scripts go on.
                if (found != null) { found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null); return; }
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float half = angle * MathF.PI / 360f, s = MathF.Sin(half) / length;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is left out; min when both are equal.</summary>
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        /// <summary>The frame's step; the host may set another.</summary>
        public static float deltaTime { get; set; } = 1f / 60f;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out var value) && value is float f ? f : 0f;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Input
    {
        /// <summary>The axes' values for the frame, as the host sets them.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>
        /// An axis that was never set reads 0 here, while Unity throws for an axis name not set up
        /// in its Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
}
