// Stand-in for the Unity engine, not the engine itself: the objects, components and frame loop that the
// scripts in src/ call, written from those calls, plus the few members that a host (example/ and the
// tests) needs to build scenes and drive frames. What a player would see or hear is printed instead of
// drawn or played, one line each with the game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>Takes the object out at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroying.Add((GameObject)obj);
        /// <summary>
        /// Only a GameObject can be passed here, since a component fails the cast, unlike Unity,
        /// which then keeps the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, where setting a tag not defined in
        /// the project throws.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Finds active objects only.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Calls the method once that much game time has passed, unless the object is destroyed first.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, gameObject, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        private Vector3 localPosition;
        /// <summary>Set by the host; children keep their place relative to it.</summary>
        public Transform parent;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Nothing rotates, so Self and World move alike.
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += translation;
    }

    /// <summary>The frame loop that a host calls once a frame.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<GameObject> destroying = new();
        internal static readonly List<(MonoBehaviour only, GameObject target, string method, float due)> invokes = new();
        internal static int? sceneToLoad;
        private static HashSet<(Collider2D, Collider2D)> touching = new();

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour s in scripts.Where(s => !s.awoken && Live(s))) { s.awoken = true; Call(s, "Awake"); }
            foreach (MonoBehaviour s in scripts.Where(s => !s.started && Live(s))) { s.started = true; Call(s, "Start"); }
            foreach (MonoBehaviour s in scripts.Where(Live)) Call(s, "Update");

            List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new();
            // Every overlapping pair of circles gets trigger messages, after all Update calls,
            // unlike Unity, which sends them only when a collider is a trigger and a Rigidbody2D
            // is involved, and from its physics step before Update.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (Vector2.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                        now.Add((colliders[i], colliders[j]));
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (!touching.Contains((a, b))) Touch(a, b, "OnTriggerEnter2D");
                Touch(a, b, "OnTriggerStay2D");
            }
            foreach ((Collider2D a, Collider2D b) in touching.Except(now)) Touch(a, b, "OnTriggerExit2D");
            touching = now;

            foreach (var due in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.target.destroyed) continue;
                if (due.only is null) Message(due.target, due.method);
                else Call(due.only, due.method);
            }

            destroying.ForEach(Remove);
            destroying.Clear();
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                objects.Where(o => !Root(o.transform).gameObject.kept).ToList().ForEach(Remove);
                SceneManager.builders[index]();
                SceneManager.loaded = index;
            }
            Input.Clear();
        }

        /// <summary>Destroys every object, kept ones too, and starts the game time again: a fresh engine.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            invokes.Clear();
            touching.Clear();
            Time.time = 0f;
        }

        internal static void Print(string text) => Console.WriteLine($"{Time.time,7:0.00}  {text}");

        private static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        private static void Touch(Collider2D a, Collider2D b, string message)
        {
            if (Live(a)) Message(a.gameObject, message, b);
            if (Live(b)) Message(b.gameObject, message, a);
        }

        private static void Message(GameObject target, string method, params object[] args) =>
            target.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, method, args));

        private static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        private static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

        private static void Remove(GameObject gone)
        {
            foreach (GameObject o in objects.Where(o => Below(o.transform, gone.transform)).ToList())
            {
                objects.Remove(o);
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        }

        private static bool Below(Transform t, Transform root) => t == root || (t.parent != null && Below(t.parent, root));
    }
}
