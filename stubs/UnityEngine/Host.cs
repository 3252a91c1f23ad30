// Stand-in for the Unity engine: Host plays what Unity's player loop and a scene file do, for the
// example and the tests only. It creates and resets the scene, steps frames, moves and presses the
// mouse, presses keys, builds registered scenes on Application.LoadLevel and turns objects into prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, rate;
            public int frame;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
        static GameObject pressed;
        static bool pressPending, releasePending;
        static readonly HashSet<KeyCode> keysPending = new HashSet<KeyCode>();
        static string levelPending;
        static int frame;

        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested;
        public static NetworkReachability? Reachability;

        public static void Reset()
        {
            foreach (GameObject g in scene) MarkDestroyed(g);
            scene.Clear(); timers.Clear(); doomed.Clear(); builders.Clear(); sceneOrder.Clear(); Log.Clear();
            touching.Clear(); keysPending.Clear();
            pressed = null; pressPending = releasePending = QuitRequested = false; levelPending = null; Reachability = null;
            Time.time = Time.deltaTime = 0f; Time.timeScale = 1f;
            Input.mousePosition = Vector3.zero; Input.held = Input.down = false; Input.keys.Clear();
            AudioListener.pause = false; AudioListener.volume = 1f;
            Application.loadedLevelName = "";
        }

        public static void AddScene(string name, Action build) { builders[name] = build; sceneOrder.Add(name); }

        public static void MoveMouse(Vector3 world)
        {
            Camera cam = Camera.main;
            Vector3 d = world - cam.transform.position;
            float h = cam.orthographicSize * 2f;
            Input.mousePosition = new Vector3((d.x / (h * cam.aspect) + 0.5f) * Screen.width, (d.y / h + 0.5f) * Screen.height, 0f);
        }
        public static void MouseDown() { pressPending = true; }
        public static void MouseUp() { releasePending = true; }
        // A press and release at a world point, a frame each.
        public static void Click(Vector3 world)
        {
            MoveMouse(world);
            MouseDown();
            Step();
            MouseUp();
            Step();
        }
        public static void PressKey(KeyCode key) { keysPending.Add(key); }

        // Takes an object out of the scene: it gets no messages and no Find call finds it.
        public static GameObject MakePrefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) { g.isPrefab = true; scene.Remove(g); }
            return go;
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += step) Step(step);
        }

        public static void Step(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = pressPending;
            Input.held = (Input.held || pressPending) && !releasePending;
            Input.keys.Clear(); Input.keys.UnionWith(keysPending); keysPending.Clear();
            bool released = releasePending;
            pressPending = releasePending = false;

            // Only Start, Update, trigger and mouse messages go out here; FixedUpdate, LateUpdate
            // and OnGUI, which Unity also calls each frame, are never called.
            foreach (MonoBehaviour mb in Behaviours().Where(b => !b.started)) { mb.started = true; Call(mb, "Start", null); }
            Physics();
            if (Input.down) { pressed = Pick(); if (pressed != null) pressed.SendMessage("OnMouseDown"); }
            else if (Input.held && pressed != null) pressed.SendMessage("OnMouseDrag");
            // OnMouseUpAsButton, which Unity sends when the release is over the same collider,
            // never goes out.
            if (released && pressed != null) { pressed.SendMessage("OnMouseUp"); pressed = null; }
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started)) Call(mb, "Update", null);
            RunTimers();
            FlushDestroyed();
            if (levelPending != null)
            {
                string level = levelPending;
                levelPending = null;
                // No OnLevelWasLoaded message is sent here, while Unity sends one after a level
                // loads.
                foreach (GameObject g in scene.Where(g => g.transform.parentT == null && !g.keepOnLoad).ToList()) DestroyNow(g);
                Application.loadedLevelName = level;
                Action build;
                if (builders.TryGetValue(level, out build)) build();
            }
            FlushDestroyed();
        }

        internal static void LoadLevel(string name) { levelPending = name; }
        internal static void LoadLevel(int index) { levelPending = sceneOrder[index]; }

        internal static IEnumerable<GameObject> Active() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }
        internal static IEnumerable<Component> Live(Type type) { return Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList(); }
        static List<MonoBehaviour> Behaviours() { return Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(b => b.enabled).ToList(); }

        internal static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> all = new List<GameObject> { root };
            foreach (Transform child in root.transform.children) all.AddRange(Tree(child.gameObject));
            return all;
        }

        // Calls a message by name, private methods included; a missing receiver is ignored.
        internal static object Call(MonoBehaviour target, string name, object arg)
        {
            if (target.destroyed) return null;
            Type type = target.GetType();
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
                return null;
            }
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            // OnEnable, which Unity sends right after Awake and again on each later enable, is
            // never called by this stub.
            Call(mb, "Awake", null);
        }

        internal static void Disabled(MonoBehaviour mb)
        {
            if (!mb.awoken || !mb.enabled) return;
            // Coroutines stop here when the script is disabled as well; Unity stops them only when
            // the object is deactivated or destroyed, and leaves them running when just the
            // script's enabled flag is turned off.
            timers.RemoveAll(t => t.owner == mb && t.routine != null);
            Call(mb, "OnDisable", null);
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.go = go;
            go.components.Add(c);
            return c;
        }

        // 2D triggers: overlapping enabled colliders of active objects.
        static void Physics()
        {
            // Any two overlapping enabled colliders on different objects trigger, once per frame;
            // Unity needs a Rigidbody2D on one of them and isTrigger set on one of them for
            // trigger messages, sends collision messages otherwise, and steps physics on a fixed
            // timestep.
            List<Collider2D> cols = Live(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled).ToList();
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if (cols[i].gameObject != cols[j].gameObject && cols[i].bounds.Overlaps2D(cols[j].bounds))
                        now.Add(Tuple.Create(cols[i], cols[j]));
            foreach (var pair in now)
            {
                string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                pair.Item1.gameObject.SendMessage(message, pair.Item2);
                pair.Item2.gameObject.SendMessage(message, pair.Item1);
            }
            foreach (var pair in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed))
            {
                pair.Item1.gameObject.SendMessage("OnTriggerExit2D", pair.Item2);
                pair.Item2.gameObject.SendMessage("OnTriggerExit2D", pair.Item1);
            }
            touching = now;
        }

        // The topmost enabled collider under the mouse: nearest the camera, then highest sorting order.
        static GameObject Pick()
        {
            Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            return Live(typeof(Collider2D)).Cast<Collider2D>()
                .Where(c => c.enabled && c.bounds.Contains2D(p))
                .OrderBy(c => c.transform.position.z)
                .ThenByDescending(c => c.GetComponent<SpriteRenderer>() == null ? 0 : c.GetComponent<SpriteRenderer>().sortingOrder)
                .ThenByDescending(c => c.id)
                .Select(c => c.gameObject).FirstOrDefault();
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float delay, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + delay, rate = rate, frame = frame });
        }

        internal static void AddRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Timer t = new Timer { owner = owner, routine = routine };
            timers.Add(t);
            Resume(t);
        }

        static void Resume(Timer t)
        {
            if (!t.routine.MoveNext()) { timers.Remove(t); return; }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            // Anything yielded but WaitForSeconds waits one frame, including a nested IEnumerator
            // or the Coroutine from StartCoroutine, where Unity waits until that inner routine has
            // finished.
            t.due = Time.time + (wait == null ? 0f : wait.seconds);
            t.frame = frame;
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToList())
            {
                if (!timers.Contains(t)) continue;
                if (t.owner.destroyed) { timers.Remove(t); continue; }
                if (t.owner.gameObject.isPrefab || t.due > Time.time || t.frame == frame) continue;
                if (t.routine != null) { Resume(t); continue; }
                if (t.rate < 0f) timers.Remove(t); else t.due += t.rate;
                Call(t.owner, t.method, null);
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if ((object)obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void FlushDestroyed()
        {
            for (int i = 0; i < doomed.Count; i++)
            {
                if (doomed[i].Value > Time.time) continue;
                Object obj = doomed[i].Key;
                doomed.RemoveAt(i--);
                DestroyNow(obj);
            }
        }

        // Destroys now, calling OnDisable and OnDestroy as Unity does at the end of the frame.
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            Component part = obj as Component;
            if (go == null && part == null) { obj.destroyed = true; return; }
            // Destroying a Transform takes its whole object down here; Unity refuses that with an
            // error and destroys nothing.
            if (part != null && part is Transform) go = part.gameObject;
            List<GameObject> tree = go != null ? Tree(go) : new List<GameObject>();
            List<Component> parts = go != null ? tree.SelectMany(g => g.components).ToList() : new List<Component> { part };
            foreach (MonoBehaviour mb in parts.OfType<MonoBehaviour>().Where(b => b.awoken))
            {
                if (mb.gameObject.activeInHierarchy) Disabled(mb);
                Call(mb, "OnDestroy", null);
            }
            if (go != null)
            {
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                foreach (GameObject g in tree) { MarkDestroyed(g); scene.Remove(g); }
            }
            else
            {
                part.destroyed = true;
                part.gameObject.components.Remove(part);
            }
            timers.RemoveAll(t => t.owner.destroyed);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        // Instantiate: deep-copies the object, its children and its components' fields, pointing
        // references inside the copied tree at the copies.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList())
            {
                Component from = (Component)pair.Key, to = (Component)pair.Value;
                to.CopyFrom(from);
                // Only public fields of script components are carried over, and objects of plain
                // classes held in them are shared, not copied; Unity's Instantiate also copies
                // fields marked SerializeField and deep-copies serializable class fields.
                if (from is MonoBehaviour)
                    foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                        if (!f.IsInitOnly && f.DeclaringType.Assembly != typeof(Host).Assembly)
                            f.SetValue(to, Remap(f.GetValue(from), map));
            }
            foreach (GameObject g in Tree(copy).Where(g => g.activeInHierarchy))
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) Awake(mb);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parentT = parent;
            if (parent != null) parent.children.Add(copy.transform);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Where(c => !(c is Transform))) map[c] = Attach(copy, c.GetType());
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            Object found;
            if (obj != null) return map.TryGetValue(obj, out found) ? found : obj;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
