// Stand-in for the Unity player loop. Host is the one place where the program that plays the
// engine's part (the example, a test) resets the world, sets the save folder, the screen and the
// input, registers the scene hook and steps frames. Everything else here is Unity's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static string pendingScene;

        /// <summary>Called with a scene's name once the old scene's objects are gone: create its objects here.</summary>
        public static Action<string> SceneHook;
        /// <summary>Exceptions thrown by messages and coroutines, logged as Unity logs them.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> Log = new List<string>();
        public static bool LogToConsole;
        public static int FrameCount { get; private set; }

        /// <summary>A fresh world: no objects, time 0, no input, PlayerPrefs read again from saveFolder.</summary>
        public static void Reset(string saveFolder = null)
        {
            foreach (var go in objects.Where(g => !g.destroyed && g.transform.parent == null).ToList()) DestroyNow(go);
            objects = new List<GameObject>();
            pendingDestroy.Clear(); coroutines.Clear(); contacts.Clear();
            pendingScene = null; SceneHook = null;
            Exceptions.Clear(); Log.Clear();
            FrameCount = 0;
            Time.Reset();
            Input.Reset();
            Screen.width = 640; Screen.height = 960;
            Application.Reset(saveFolder ?? Path.Combine(Path.GetTempPath(), "catroom-" + Guid.NewGuid().ToString("N")));
            PlayerPrefs.Load();
            Advertisements.Advertisement.Reset();
        }

        /// <summary>Makes an object that is a prefab (an asset): not in the scene, never awake.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void SetLayer(GameObject go, string layerName) { go.layer = LayerMask.NameToLayer(layerName); }

        public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }

        public static void MouseDown(Vector3 screenPos) { Input.mousePosition = screenPos; Input.held = true; }
        public static void MouseUp() { Input.held = false; }
        /// <summary>One finger at screenPos; Began and Moved turn Stationary after the frame, Ended goes.</summary>
        public static void Touch(Vector3 screenPos, TouchPhase phase) { Touches(new Touch { position = screenPos, phase = phase }); }
        public static void Touches(params Touch[] touches)
        {
            Input.touchList.Clear();
            Input.touchList.AddRange(touches);
            // as the engine simulates the mouse with touches: the first finger is mouse button 0
            if (touches.Length == 0) return;
            Input.mousePosition = touches[0].position;
            Input.held = touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled;
        }

        public static void Focus(bool focus) { Broadcast("OnApplicationFocus", focus); }
        public static void Pause(bool pause) { Broadcast("OnApplicationPause", pause); }
        public static void Quit() { Broadcast("OnApplicationQuit"); PlayerPrefs.Save(); }

        public static void Run(int frames, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < frames; i++) Step(deltaTime);
        }
        public static void RunSeconds(float seconds, float deltaTime = 1f / 30f)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Step(deltaTime);
        }

        /// <summary>One frame: physics, Start, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
        public static void Step(float deltaTime = 1f / 30f)
        {
            FrameCount++;
            // Time moves on by exactly the deltaTime passed in, however long the step really
            // takes; Unity measures elapsed real time.
            Time.Advance(deltaTime);
            Input.BeginFrame();
            // Physics runs once per frame with the frame's deltaTime and no FixedUpdate, where
            // Unity steps physics at a fixed rate, possibly several times a frame.
            Physics();
            foreach (var mb in Behaviours())
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Send(mb, "Start") is IEnumerator e) StartCoroutine(mb, e);
                }
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.endOfFrame || co.frame == FrameCount) continue;
                if (co.waitUntil != null && !co.waitUntil()) continue;
                Advance(co);
            }
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Send(mb, "LateUpdate");
            // OnGUI gets one call per frame here; Unity calls it once per GUI event, often several
            // times a frame.
            foreach (var mb in Behaviours()) if (mb.started && mb.isActiveAndEnabled) Send(mb, "OnGUI");
            foreach (var co in coroutines.ToList()) if (co.endOfFrame && !co.done) { co.endOfFrame = false; Advance(co); }
            coroutines.RemoveAll(c => c.done || !c.owner || !c.owner.gameObject.activeInHierarchy);
            Input.EndFrame();
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadSceneNow(scene);
            }
        }

        internal static void LoadScene(string scene) { pendingScene = scene; }
        /// <summary>Opens the first scene: the scene hook creates its objects.</summary>
        public static void Open(string scene) { LoadSceneNow(scene); }

        static void LoadSceneNow(string scene)
        {
            foreach (var go in Objects().Where(g => g.transform.parent == null && !g.persistent).ToList()) DestroyNow(go);
            Application.loadedLevelName = scene;
            SceneHook?.Invoke(scene);
            // Sent with no arguments, so only a parameterless OnLevelWasLoaded is found; Unity
            // passes the level index, and a method taking an int is never called here.
            Broadcast("OnLevelWasLoaded");
        }

        static void Broadcast(string message, params object[] args)
        {
            foreach (var mb in Behaviours()) if (mb.isActiveAndEnabled) Send(mb, message, args);
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
        static List<MonoBehaviour> Behaviours()
        {
            return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed).ToList();
        }
        internal static IEnumerable<T> FindAll<T>()
        {
            foreach (var go in Objects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) { yield return g; continue; }
                foreach (var c in go.components.ToList()) if (c is T t && !c.destroyed) yield return t;
            }
        }

        // ---- messages ----
        internal static object Send(Component target, string message, params object[] args)
        {
            if (!(target is MonoBehaviour)) return null;
            var key = (target.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = key.Item1; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return null;
        }

        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.ToString());
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && c.go.activeInHierarchy) Send(c, "OnEnable");
        }
        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) if (!c.destroyed && go.activeInHierarchy) Wake(c);
            foreach (Transform child in go.transform) WakeTree(child.gameObject);
        }
        internal static void SleepTree(GameObject go)
        {
            foreach (var c in go.components.ToList()) if (c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) SleepTree(child.gameObject);
        }

        /// <summary>As Unity's serializer leaves a script: its serialized strings, arrays and lists never null.</summary>
        internal static Component Deserialized(Component c)
        {
            if (!(c is MonoBehaviour)) return c;
            for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetValue(c) != null) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                    else if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
                }
            return c;
        }

        // ---- destroy ----
        internal static void Destroy(Object obj)
        {
            if (obj && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                DestroyTree(go, active);
                if (go.transform.parent_ != null) go.transform.parent_.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.enabled && c.go.activeInHierarchy) Send(c, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void DestroyTree(GameObject go, bool active)
        {
            active = active && go.activeSelf;
            foreach (var c in go.components.ToList())
            {
                if (active && c is Behaviour b && b.enabled && c.awoken) Send(c, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
            }
            foreach (Transform child in go.transform) DestroyTree(child.gameObject, active);
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Vector3? position)
        {
            if (original is GameObject || original is Component)
            {
                GameObject src = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                GameObject copy = CloneTree(src, null, map);
                copy.name = src.name + "(Clone)";
                foreach (var clone in map.Values.OfType<Component>()) Remap(clone, map);
                if (position.HasValue) copy.transform.position = position.Value;
                EnterScene(copy);
                WakeTree(copy);
                return map[original];
            }
            var plain = original.CloneRaw();
            plain.name = original.name + "(Clone)";
            return plain;
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, activeSelf_ = src.activeSelf_ };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.angle = src.transform.angle;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            if (parent != null) { go.transform.parent_ = parent; parent.children.Add(go.transform); }
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var clone = (Component)c.CloneRaw();
                clone.awoken = false;
                if (clone is MonoBehaviour mb) mb.started = false;
                go.Attach(clone, false);
                clone.OnCloned();
                map[c] = clone;
            }
            foreach (Transform child in src.transform) CloneTree(child.gameObject, go.transform, map);
            return go;
        }
        static void Remap(Component clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(clone);
                    if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(clone, n); }
                    else if (v is Array a)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) copy.SetValue(n, i);
                        f.SetValue(clone, copy);
                    }
                    else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in l) copy.Add(e is Object o2 && map.TryGetValue(o2, out Object n) ? n : e);
                        f.SetValue(clone, copy);
                    }
                }
        }
        static void EnterScene(GameObject go)
        {
            go.inScene = true;
            Register(go);
            foreach (Transform child in go.transform) EnterScene(child.gameObject);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, frame = FrameCount };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            co.frame = FrameCount;
            co.waitUntil = null;
            while (true)
            {
                if (co.stack.Count == 0 || !co.owner) { co.done = true; return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: float until = Time.time + w.seconds; co.waitUntil = () => Time.time >= until - 1e-5f; return;
                    case WaitForEndOfFrame _: co.endOfFrame = true; return;
                    case IEnumerator e: co.stack.Push(e); continue;
                    case Coroutine c: if (c.done) continue; co.waitUntil = () => c.done; return;
                    case WWW w: co.waitUntil = () => w.isDone; return;
                    case AsyncOperation a: co.waitUntil = () => a.isDone; return;
                    default: return;
                }
            }
        }

        // ---- 2D physics ----
        static void Physics()
        {
            // Each Rigidbody2D only moves by velocity times deltaTime; this pass leaves velocity
            // unchanged and applies no gravity, drag or collision response as Unity does.
            foreach (var rb in FindAll<Rigidbody2D>().ToList())
                rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
            // Only enabled BoxCollider2D shapes take part; other Unity collider types, such as
            // circles or polygons, are never tested for overlap.
            var boxes = FindAll<BoxCollider2D>().Where(b => b.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var a = boxes[i]; var b = boxes[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (!a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>()) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            // Only OnTriggerEnter2D and OnTriggerExit2D are ever sent; OnTriggerStay2D and the
            // OnCollision messages that Unity also sends never arrive.
            foreach (var p in now.Where(p => !contacts.Contains(p)).ToList()) Contact(p, "OnTriggerEnter2D");
            foreach (var p in contacts.Where(p => !now.Contains(p)).ToList()) if (p.Item1 && p.Item2) Contact(p, "OnTriggerExit2D");
            contacts.Clear();
            contacts.UnionWith(now);
        }
        static void Contact((BoxCollider2D a, BoxCollider2D b) p, string message)
        {
            foreach (var mb in p.a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (mb.isActiveAndEnabled) Send(mb, message, p.b);
            foreach (var mb in p.b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (mb.isActiveAndEnabled) Send(mb, message, p.a);
        }
    }
}
