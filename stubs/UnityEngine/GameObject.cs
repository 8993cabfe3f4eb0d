// Stand-in for Unity's GameObject, Component, Behaviour and MonoBehaviour with the engine's lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private Transform tr;
        private bool active = true;
        internal bool inScene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Transform()) { Register(); }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            tr = transform;
            tr.Attach(this);
            components.Add(tr);
        }

        public Transform transform => tr;
        public int layer { get; set; }
        /// <summary>
        /// Any string can be set here; Unity throws when the tag is not defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => inScene && !destroyed && ActiveChain;
        internal bool ActiveChain => active && (tr.parent == null || tr.parent.gameObject.ActiveChain);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            RefreshTree();
        }

        /// <summary>
        /// Only an exact name matches in this stub; Unity's Find also takes a path with '/' that
        /// walks the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Frames.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponentOf(req.type) == null) AddComponent(req.type);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(tr)) tr = tr.MoveTo((Transform)Activator.CreateInstance(type, true));
                return tr;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            // As Unity's serializer does, null fields of [Serializable] classes get a default instance.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (f.GetValue(c) == null && f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour mb) mb.Refresh();
            return c;
        }

        internal void ReplaceTransform(Transform old, Transform now) => components[components.IndexOf(old)] = now;

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        internal Component GetComponentOf(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponentInChildren<T>(bool includeInactive = false) => InChildren<T>(includeInactive).FirstOrDefault();

        internal IEnumerable<T> InChildren<T>(bool includeInactive = false)
        {
            if (!active && !includeInactive) yield break;
            foreach (Component c in components.ToArray()) if (c is T t) yield return t;
            foreach (Transform child in tr.children.ToArray())
                foreach (T t in child.gameObject.InChildren<T>(includeInactive)) yield return t;
        }

        internal void Register()
        {
            inScene = true;
            Frames.objects.Add(this);
            foreach (Transform child in tr.children) child.gameObject.Register();
        }

        /// <summary>Runs Awake/OnEnable/OnDisable for the whole tree after activity changed.</summary>
        internal void RefreshTree()
        {
            foreach (Component c in components.ToArray()) if (c is MonoBehaviour mb) mb.Refresh();
            foreach (Transform child in tr.children.ToArray()) child.gameObject.RefreshTree();
        }
    }

    public class Component : Object
    {
        private GameObject owner;

        internal void Attach(GameObject go) => owner = go;

        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => owner.InChildren<T>().ToArray();

        /// <summary>
        /// Inactive game objects are searched too in this stub, unlike Unity, whose default
        /// GetComponentInParent skips components on inactive game objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                (this as MonoBehaviour)?.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private bool awoken, started, isOn;

        internal bool Running => isOn && started && !destroyed;

        public Coroutine StartCoroutine(IEnumerator routine) => Frames.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Frames.StopCoroutines(this);

        internal void Refresh()
        {
            if (destroyed || gameObject == null) return;
            if (!gameObject.activeInHierarchy)
            {
                if (isOn) { isOn = false; Frames.Send(this, "OnDisable"); }
                StopAllCoroutines();
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Frames.Send(this, "Awake");
                if (destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !isOn) { isOn = true; Frames.Send(this, "OnEnable"); }
            else if (!enabled && isOn) { isOn = false; Frames.Send(this, "OnDisable"); }
        }

        internal bool NeedsStart => isOn && !started && !destroyed;

        internal void RunStart()
        {
            started = true;
            Frames.Send(this, "Start");
        }

        internal void Teardown()
        {
            if (isOn) { isOn = false; Frames.Send(this, "OnDisable"); }
            if (awoken) Frames.Send(this, "OnDestroy");
            StopAllCoroutines();
        }
    }
}
