// Stand-in for the game engine's player loop (not the engine itself): the host drives it frame by
// frame. It wakes, starts and updates behaviours, runs coroutines and invokes, moves rigidbodies,
// tells renderers when they enter or leave the main camera's view, destroys objects and loads
// scenes through the builder the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, repeat;
        }

        public static float FixedStep = 0.02f;
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;
        public static string LoadedScene;
        public static int Frame;
        internal static bool Loading;
        internal static string pendingScene;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<float, Object>> sDestroys = new List<KeyValuePair<float, Object>>();
        static Dictionary<(Type, string), MethodInfo> sMethods = new Dictionary<(Type, string), MethodInfo>();

        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.IsGone); } }
        public static IEnumerable<T> FindAll<T>() { return components.Where(c => !c.IsGone).OfType<T>(); }

        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in objects.ToList())
                if (!g.IsGone && g.transform.parent is null && !g.dontDestroy) DestroyNow(g);
            Prune();
            int first = objects.Count;
            Loading = true;
            try { SceneBuilder(sceneName); }
            finally { Loading = false; }
            LoadedScene = sceneName;
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.transform.parent is null && g.activeInHierarchy) Wake(g);
        }

        public static void Step()
        {
            Frame++;
            // Every frame advances by exactly FixedStep, where Unity's deltaTime follows real
            // frame time.
            Time.time = Frame * FixedStep;
            Time.deltaTime = FixedStep;
            // Each rigidbody moves exactly once per frame, while Unity's fixed-timestep physics
            // may run several steps or none in a frame.
            foreach (Rigidbody body in FindAll<Rigidbody>().ToList())
                if (body.gameObject.activeInHierarchy) body.Move(FixedStep);

            Component[] all = components.ToArray();
            foreach (Component c in all)
                if (c is MonoBehaviour b && b.awoken && !b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (Component c in all)
                if (c is MonoBehaviour b && b.started && Live(b)) Send(b, "Update");

            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.owner.IsGone || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (Frame >= c.resumeFrame && Time.time >= c.resumeTime - 1e-4f) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.ToList())
            {
                if (i.owner.IsGone) { invokes.Remove(i); continue; }
                if (Time.time < i.due - 1e-4f) continue;
                if (i.repeat < 0) invokes.Remove(i); else i.due += i.repeat;
                Send(i.owner, i.method);
            }
            foreach (Component c in all)
                if (c is MonoBehaviour b && b.started && Live(b)) Send(b, "LateUpdate");

            CheckVisibility();
            foreach (KeyValuePair<float, Object> d in sDestroys.ToList())
                if (Time.time >= d.Key - 1e-4f) { sDestroys.Remove(d); DestroyNow(d.Value); }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
            Prune();
            Input.EndFrame();
        }

        static bool Live(Behaviour b) { return b.enabled && !b.IsGone && b.gameObject.activeInHierarchy; }

        static void Prune()
        {
            objects.RemoveAll(g => g.IsGone);
            components.RemoveAll(c => c.IsGone);
        }

        static void CheckVisibility()
        {
            Camera cam = Camera.main;
            foreach (Renderer r in FindAll<Renderer>().ToList())
            {
                if (!r.gameObject.activeInHierarchy) continue;
                bool visible = false;
                if (cam != null && r.enabled)
                {
                    Vector3 d = r.transform.position - cam.transform.position;
                    // Visibility is a box around the main camera's view widened by 2 units on each
                    // side, not Unity's culling by every camera, so a renderer just off screen
                    // still counts as seen.
                    visible = Math.Abs(d.x) <= cam.orthographicSize * cam.aspect + 2 && Math.Abs(d.y) <= cam.orthographicSize + 2;
                }
                if (visible == r.isVisible) continue;
                r.isVisible = visible;
                SendToObject(r.gameObject, visible ? "OnBecameVisible" : "OnBecameInvisible", null);
            }
        }

        internal static void Wake(GameObject g)
        {
            if (Loading) return;
            foreach (Component c in g.components.ToList())
                if (!c.awoken) Awake(c);
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf) Wake(child.gameObject);
        }

        internal static void Awake(Component c)
        {
            c.awoken = true;
            if (c is MonoBehaviour b) Send(b, "Awake");
        }

        // Messages are looked up by name on the most derived type that declares them.
        static MethodInfo Find(Type type, string message)
        {
            var key = (type, message);
            if (sMethods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
            sMethods[key] = found;
            return found;
        }

        public static void Send(MonoBehaviour target, string message, object argument = null)
        {
            MethodInfo m = Find(target.GetType(), message);
            if (m == null) return;
            try
            {
                object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument });
                if (result is IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { LogException(target.GetType().Name + "." + message, e.InnerException); }
        }

        public static void SendToObject(GameObject g, string message, object argument)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (!b.IsGone) Send(b, message, argument);
        }

        static void LogException(string where, Exception e)
        {
            string at = (e.StackTrace ?? string.Empty).Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine("[exception] " + where + ": " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        internal static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e)
            {
                c.done = true;
                LogException(c.owner.GetType().Name + " coroutine", e);
                return;
            }
            c.resumeFrame = Frame + 1;
            c.resumeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static GameObject RootOf(Object obj)
        {
            Transform t = obj is GameObject g ? g.transform : ((Component)obj).transform;
            while (!(t.parent is null)) t = t.parent;
            return t.gameObject;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!(obj is null)) sDestroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        static void DestroyNow(Object obj)
        {
            // A Transform passed here destroys its whole object, whereas Unity refuses to destroy
            // a Transform component on its own.
            if (obj is Component c && !(obj is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = obj is GameObject go ? go : ((Component)obj).gameObject;
            if (g.destroyed) return;
            g.transform.SetParentRaw(null);
            MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Transform child in g.transform) MarkDestroyed(child.gameObject);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            bool wasLoading = Loading;
            Loading = true;
            GameObject clone = CloneTree(source, null, map);
            Loading = wasLoading;
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            if (clone.activeInHierarchy) Wake(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) g.SetActive(false);
            g.transform.SetParentRaw(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
            foreach (Transform child in source.transform) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        // Scripts keep their public and [SerializeField] fields; the engine's own components keep
        // all their state.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    // Public fields of types Unity would not serialize, such as dictionaries, are
                    // copied too, where Unity leaves them as the clone's own constructor set them.
                    if (t.Assembly != typeof(Engine).Assembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    // Values other than Unity objects, arrays and generic lists are assigned as
                    // they are, so an instance of a plain serializable class ends up shared by
                    // original and clone, where Unity's serialization gives the clone its own
                    // copy.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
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
