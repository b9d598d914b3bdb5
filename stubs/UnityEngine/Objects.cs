// Stand-in for the Unity engine (UnityEngine): objects, components and the scene hierarchy.
// Only what the project calls, with the Unity rules its scripts rely on (see README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        internal virtual bool alive => !destroyed;

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Only a GameObject can be cloned here, since any other Object fails the cast with an
        /// InvalidCastException; Unity's Instantiate clones any Object, components included.
        /// </summary>
        public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public Component GetComponent(string type) =>
            components.FirstOrDefault(c => { for (var t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return true; return false; });

        public Component AddComponent(string type) => AddComponent(typeof(Engine).Assembly.GetTypes().First(t => t.Name == type));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        public void SendMessage(string method, object value = null) => Engine.Send(new[] { this }, method, value);
        public void SendMessageUpwards(string method, object value = null) => Engine.Send(Ancestors(), method, value);
        public void BroadcastMessage(string method, object value = null) => Engine.Send(Engine.Tree(this), method, value);

        IEnumerable<GameObject> Ancestors()
        {
            for (var t = transform; t != null; t = t.parent) yield return t.gameObject;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool alive => !destroyed && gameObject.alive;

        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
        public void SendMessageUpwards(string method, object value = null) => gameObject.SendMessageUpwards(method, value);
        public void BroadcastMessage(string method, object value = null) => gameObject.BroadcastMessage(method, value);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get => _parent;
            set
            {
                if (_parent != null) _parent.children.Remove(this); else Engine.roots.Remove(gameObject);
                // Only list membership changes and localPosition is kept, so the world position
                // moves with the new parent; Unity's parent setter keeps the world position and
                // adjusts the local one instead.
                _parent = value;
                if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
            }
        }

        // The parent's position plus localPosition; scale and rotation are only stored.
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children are matched, by exact name; Unity's Transform.Find also takes a
        /// slash-separated path to reach deeper descendants.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public Transform FindChild(string name) => Find(name);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Method(this, methodName, null).Invoke(this, null));
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
        internal int frame;
    }
}
