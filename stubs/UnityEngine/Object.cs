// Stand-in for the Unity engine, written for these scripts: the object model (Object with Unity's
// fake null, GameObject, Component, Behaviour, MonoBehaviour, Transform). Player runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool alive { get { return !destroyed; } }

        // A destroyed object compares equal to null and is false in an if, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Player.Destroy(obj); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Player.Instantiate(original, position, rotation);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Player.objects.Add(this);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // Activation wakes the hierarchy's scripts (Awake the first time, then OnEnable);
        // deactivation calls OnDisable and stops their coroutines.
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Player.Enable(this);
            if (was && !activeInHierarchy) Player.Disable(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            if (c is MonoBehaviour && activeInHierarchy) Player.Wake((MonoBehaviour)(object)c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T) return (T)c;
            return null;
        }

        public void SendMessage(string methodName) { Send(methodName, null, false); }
        public void SendMessage(string methodName, object value) { Send(methodName, value, true); }
        void Send(string methodName, object value, bool hasValue)
        {
            if (!alive) return;
            // Unlike Unity, this also reaches an inactive object. When no script has the method it
            // passes silently, where Unity's default logs an error.
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Player.Call((MonoBehaviour)c, methodName, value, hasValue);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Host side: every live, active object with the tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Unity throws when the tag is not defined. Here any string works, and an unknown tag
            // gives an empty array, or null from FindGameObjectWithTag.
            return Player.objects.FindAll(go => go.alive && go.activeInHierarchy && go.tag == tag).ToArray();
        }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool alive { get { return !destroyed && gameObject.alive; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        // The copy that Instantiate puts on the new object.
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }

        // As Unity does, a copy is a new script whose serialized (public) fields are copied.
        internal IEnumerable<FieldInfo> Serialized()
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    yield return f;
        }
        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            // Field values are copied as they stand, so a public List or a non-Object array ends
            // up shared by the original and the copy, where Unity's serialization gives the copy
            // its own. Private fields that Unity would serialize stay at their defaults here.
            foreach (FieldInfo f in Serialized()) f.SetValue(copy, f.GetValue(this));
            copy.enabled = enabled;
            return copy;
        }
    }

    // A child keeps its offset from its parent; rotation and scale are its own.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        /// <summary>
        /// Unity also turns a child's offset by its parent's rotation and scale, so positions here
        /// differ from Unity's under a rotated or scaled parent.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if ((object)parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if ((object)value != null) value.children.Add(this);
                position = p;
            }
        }
    }
}
