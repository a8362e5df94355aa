// Engine stand-in (not Unity): the host side and the player loop. The example and the tests
// lay scenes out with AddScene, load them with Load and run frames with Frame or Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Pending { public MonoBehaviour owner; public string method; public double due, rate; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly HashSet<Transform> kept = new HashSet<Transform>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time, realtime;
        internal static int frame;
        internal static string levelToLoad;
        static bool holdAwake;

        /// <summary>Everything Debug and print logged, oldest first; the host reads and clears it.</summary>
        public static readonly List<string> Log = new List<string>();

        public static void AddScene(string name, Action layout) => scenes[name] = layout;

        public static void Load(string name)
        {
            foreach (GameObject g in objects.ToList())
                if (g.transform.parent == null && !kept.Contains(g.transform)) Remove(g);
            Application.loadedLevelName = name;
            holdAwake = true;
            try { if (scenes.TryGetValue(name, out Action layout)) layout(); }
            finally { holdAwake = false; }
            foreach (GameObject g in objects.ToList()) if (g.transform.parent == null) AwakeTree(g);
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            realtime += 1 / 60.0;
            Input.NextFrame();
            var live = objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live)
                if (!b.IsDead && b.enabled && b.awoken && !b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            // This loop calls no LateUpdate or FixedUpdate, which Unity runs each frame.
            foreach (MonoBehaviour b in live)
                if (!b.IsDead && b.enabled && b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Pending i in invokes.ToList())
            {
                if (!invokes.Contains(i) || i.due > time + 1e-9 || i.frame >= frame) continue;
                if (i.owner.IsDead) { invokes.Remove(i); continue; }
                if (i.rate < 0) invokes.Remove(i); else i.due += i.rate;
                Call(i.owner, i.method);
            }
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.wake <= time + 1e-9 && c.frame < frame)
                {
                    if (c.owner.IsDead || !c.owner.gameObject.activeInHierarchy) c.done = true;
                    else Step(c);
                }
            coroutines.RemoveAll(c => c.done);
            // Physics steps after Update and the coroutines here, while Unity steps it, with
            // FixedUpdate, before Update.
            Physics.Step();
            foreach (var d in destroys.ToList())
                if (d.due <= time + 1e-9) { destroys.Remove(d); Remove(d.obj); }
            if (levelToLoad != null) { string name = levelToLoad; levelToLoad = null; Load(name); }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Frame();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Find<MonoBehaviour>()) Call(b, "OnApplicationQuit");
        }

        /// <summary>Empties the world: objects, scenes, invokes, input and clock. PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); kept.Clear(); scenes.Clear(); Log.Clear();
            Physics.Clear();
            Input.Clear();
            time = realtime = 0;
            frame = 0;
            levelToLoad = null;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.loadedLevelName = "";
            Application.platform = RuntimePlatform.LinuxPlayer;
        }

        /// <summary>The live components of type T on active objects, in the order they were made.</summary>
        public static List<T> Find<T>() where T : Component =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToList();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a message or a named method whatever its visibility; a number argument is
        /// converted to the parameter's type. False when the component has no such method.</summary>
        internal static bool Call(Component target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] values = new object[ps.Length];
            for (int i = 0; i < ps.Length && i < args.Length; i++)
                values[i] = args[i] is IConvertible && ps[i].ParameterType == typeof(int) ? (int)Convert.ToDouble(args[i])
                    : args[i] is IConvertible && ps[i].ParameterType.IsPrimitive ? Convert.ChangeType(args[i], ps[i].ParameterType) : args[i];
            try { m.Invoke(target, values); }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.InnerException.Message
                    + e.InnerException.StackTrace?.Split('\n').FirstOrDefault());
            }
            return true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Pending { owner = owner, method = method, due = time + delay, rate = rate, frame = frame });

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + " in coroutine " + c.name + ": " + e.Message); more = false; }
            if (!more) { c.done = true; return; }
            c.frame = frame;
            // Any yield other than WaitForSeconds waits one frame here, where Unity would, for
            // example, wait for a yielded Coroutine to finish or for the end of the frame.
            c.wake = c.routine.Current is WaitForSeconds w ? time + w.seconds : time;
        }

        internal static void AwakeIfLive(Component c)
        {
            if (holdAwake || c.awoken || !c.gameObject.activeInHierarchy) return;
            c.awoken = true;
            if (c is MonoBehaviour) Call(c, "Awake");
        }

        internal static void AwakeTree(GameObject g)
        {
            if (holdAwake || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToList()) AwakeIfLive(c);
            foreach (Transform child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            bool hold = holdAwake;
            holdAwake = true;
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            holdAwake = hold;
            AwakeTree(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            if (original.transform is RectTransform rect) copy.AddComponent<RectTransform>().sizeDelta = rect.sizeDelta;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copy.SetActive(original.activeSelf);
            // Each component is copied field by field by MemberwiseClone, so lists and other
            // reference fields stay shared with the original, and references to the original's own
            // objects still point at the original rather than the copy, unlike Unity's
            // Instantiate.
            foreach (Component c in original.components.Skip(1)) if (!c.destroyed) copy.components.Add(c.CopyFor(copy));
            foreach (Transform child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform);
            return copy;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add((obj, time + t));
        }

        /// <summary>
        /// Removing a component or object calls no OnDestroy here, unlike Unity, which calls it on
        /// a destroyed behaviour that has woken.
        /// </summary>
        static void Remove(Object obj)
        {
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                invokes.RemoveAll(i => i.owner == c);
                return;
            }
            var g = obj as GameObject;
            if (g == null || g.destroyed) return;
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.destroyed = true;
            foreach (Component comp in g.components) comp.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
            kept.Remove(g.transform);
            invokes.RemoveAll(i => i.owner.gameObject == g);
        }

        internal static void Keep(Transform root) => kept.Add(root);
    }
}
