// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): the component tree and the life cycle the game scripts
// rely on, run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        internal string name_;
        public string name
        {
            get { return this is Component c && c.go != null ? c.go.name : name_; }
            set { if (this is Component c && c.go != null) c.go.name = value; else name_ = value; }
        }

        internal virtual bool IsAlive { get { return !destroyed; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || !o.IsAlive; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other)
        {
            if (other == null) return IsNull(this);
            return other is Object o && this == o;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj) { Host.Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Host.FindAll<T>().ToArray(); }
        public static Object Instantiate(Object original) { return Host.Instantiate(original, null); }
        /// <summary>
        /// The rotation argument is ignored in this stub, so the copy only takes the position;
        /// Unity also applies the given rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate(original, position); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instantiate(original, null); }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        // as the engine: a destroyed component's object can no longer be reached
        public GameObject gameObject { get { if (destroyed) throw new MissingReferenceException(GetType().Name + " has been destroyed"); return go; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        internal override bool IsAlive { get { return !destroyed && go != null && !go.destroyed; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false).ToArray(); }
        // 複製のあと、部品ごとの内部状態を作り直す
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && go.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && go != null && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        internal bool inScene = true;
        internal bool persistent;
        internal int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeSelf_; } }
        internal bool activeInHierarchy
        {
            get { return inScene && !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object", true) { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            // Every GameObject here, even one outside a UI, gets a RectTransform, unlike Unity,
            // which gives a plain Transform to objects that are not UI.
            transform = (Transform)Attach(new RectTransform(), false);
            if (inScene) Host.Register(this);
        }

        internal Component Attach(Component c, bool wake)
        {
            c.go = this;
            components.Add(c);
            if (wake && activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)Attach(Host.Deserialized((Component)Activator.CreateInstance(typeof(T), true)), true); }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        internal IEnumerable<T> GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            foreach (var c in components) if (c is T t && !c.destroyed) yield return t;
            foreach (Transform child in transform)
                foreach (var t in child.gameObject.GetComponentsInChildren<T>(includeInactive)) yield return t;
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            bool before = activeInHierarchy;
            activeSelf_ = value;
            bool after = activeInHierarchy;
            if (!before && after) Host.WakeTree(this);
            else if (before && !after) Host.SleepTree(this);
        }

        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb) Host.Send(mb, methodName);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (var go in Host.Objects())
            {
                if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = path.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.name == path[i];
                }
                if (ok) return go;
            }
            return null;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        internal float angle; // z軸まわりの回転（度）

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent_ == null ? new Vector3(1, 1, 1) : parent_.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
        /// <summary>
        /// Only parent positions and scales are applied in this stub, so a parent's rotation never
        /// moves its children; Unity also rotates the child's offset by the parent's rotation.
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parent_ == null) return localPosition;
                Vector3 s = parent_.lossyScale, p = localPosition;
                return parent_.position + new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
            }
            set
            {
                if (parent_ == null) { localPosition = value; return; }
                Vector3 s = parent_.lossyScale, d = value - parent_.position;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        float WorldAngle { get { return angle + (parent_ == null ? 0 : parent_.WorldAngle); } }
        public Vector3 right { get { float r = WorldAngle * Mathf.Deg2Rad; return new Vector3(Mathf.Cos(r), Mathf.Sin(r), 0); } }
        public Vector3 up { get { float r = WorldAngle * Mathf.Deg2Rad; return new Vector3(-Mathf.Sin(r), Mathf.Cos(r), 0); } }
        /// <summary>
        /// Only the z part of the axis counts, scaled by its length, so an axis of (0, 0, 2) with
        /// 45 gives 90 degrees; Unity rotates about the full axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle) { this.angle += axis.z * angle; }

        public Transform parent { get { return parent_; } set { SetParent(value, true); } }
        internal Transform root { get { return parent_ == null ? this : parent_.root; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool before = go.activeInHierarchy;
            Vector3 world = position;
            if (parent_ != null) parent_.children.Remove(this);
            parent_ = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) position = world;
            bool after = go.activeInHierarchy;
            if (!before && after) Host.WakeTree(go);
            else if (before && !after) Host.SleepTree(go);
        }
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part && !c.go.destroyed);
                if (t == null) return null;
            }
            return t;
        }
        public Transform GetChild(int index) { return children[index]; }
        public void SetSiblingIndex(int index)
        {
            if (parent_ == null) return;
            parent_.children.Remove(this);
            parent_.children.Insert(Math.Max(0, Math.Min(index, parent_.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        /// <summary>
        /// The pivot is fixed at the centre and anchors do not exist, so a 200 by 100 size gives
        /// (-100, -50, 200, 100); Unity works the rect out from pivot and anchors.
        /// </summary>
        public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
    }
}
