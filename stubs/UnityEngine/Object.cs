// Stand-in for the Unity engine (Unity can't be had here): objects, components and the transform
// hierarchy, written from this project's callers. The player loop lives in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal readonly int id = ++nextId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aDead = (object)a == null || a.destroyed, bDead = (object)b == null || b.destroyed;
            if (aDead || bDead) return aDead && bDead;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and a component passed in fails the cast;
            // Unity also clones a component's whole object and returns the matching component of
            // the copy.
            return Host.Clone((GameObject)original, position, rotation);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Any object gets the flag, but only root objects are checked when a level loads, so a
            // kept child still goes with its root; Unity applies this only to root objects and
            // warns otherwise.
            go.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        /// <summary>
        /// Only components are searched, so a GameObject or other non-component type finds nothing;
        /// Unity's search covers those types too.
        /// </summary>
        public static Object FindObjectOfType(Type type) { return Host.Live(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = Host.Live(type).ToList();
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keepOnLoad, isPrefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            Host.scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy
        {
            get { return active && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
        }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> tree = Host.Tree(this);
            List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy || tree[i].isPrefab) continue;
                foreach (MonoBehaviour mb in tree[i].components.OfType<MonoBehaviour>().ToList())
                {
                    if (value) Host.Awake(mb);
                    else Host.Disabled(mb);
                }
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(c => need.type.IsInstanceOfType(c))) AddComponent(need.type);
            Component added = Host.Attach(this, type);
            added.OnAdded();
            if (added is MonoBehaviour mb && activeInHierarchy && !isPrefab) Host.Awake(mb);
            return added;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            // A message that no script answers is dropped silently, where Unity's default logs an
            // error that it has no receiver.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList()) Host.Call(mb, methodName, value);
        }

        /// <summary>
        /// The name must match exactly; Unity also accepts a path such as a parent's name, a slash
        /// and a child's name.
        /// </summary>
        public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }

        // The old shortcuts of Unity 4.
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        internal virtual void OnAdded() { }
        // Copies the engine's own state of a component into a copy made by Instantiate.
        internal virtual void CopyFrom(Component source) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                if (!value && this is MonoBehaviour mb && go.activeInHierarchy) Host.Disabled(mb);
                isEnabled = value;
            }
        }
        internal override void CopyFrom(Component source) { isEnabled = ((Behaviour)source).isEnabled; }
    }

    public sealed class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Host.AddTimer(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddTimer(this, methodName, time, repeatRate); }
        public Coroutine StartCoroutine(IEnumerator routine) { Host.AddRoutine(this, routine); return new Coroutine(); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Host.Call(this, methodName, null)); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos;
        Vector3 localScl = Vector3.one;
        Quaternion localRot = Quaternion.identity;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        internal Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
            set { localPos = parentT == null ? value : Divide(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale); }
        }

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 worldPos = position, worldScale = lossyScale;
                Quaternion worldRot = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                localScl = value == null ? worldScale : Divide(worldScale, value.lossyScale);
                rotation = worldRot;
                position = worldPos;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }
    }
}
