// Stand-in for the Unity engine, written for these scripts: the host's side. It runs the scripts'
// lifecycle on simulated time, one frame a fixed step of 0.02 s: Start, FixedUpdate, the bodies'
// motion, Update, coroutines and Invokes, OnGUI with the host's tap, then destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Player
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public double wake; public long frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Queue<Vector2> taps = new Queue<Vector2>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        internal static string levelToLoad;
        static long frame;
        static double now { get { return frame * 0.02; } }

        /// <summary>Runs whole frames for this many simulated seconds.</summary>
        public static void Run(float seconds)
        {
            for (long n = (long)Math.Round(seconds / 0.02); n > 0; n--) Frame();
        }

        /// <summary>Queues a tap, in GUI coordinates, for the next frame's OnGUI.</summary>
        public static void Click(float x, float y) { taps.Enqueue(new Vector2(x, y)); }

        /// <summary>Destroys every object, kept ones too, and sets the clock back to zero.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            routines.Clear(); invokes.Clear(); doomed.Clear(); taps.Clear();
            levelToLoad = null;
            frame = 0;
            Time.time = 0;
            GUI.skin = null;
            Application.loadedLevelName = null;
        }

        static void Frame()
        {
            frame++;
            Time.time = (float)now;
            // One list a frame: what is created during the frame starts on the next one.
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live) if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "FixedUpdate");
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (go.alive && go.activeInHierarchy && body != null && !body.isKinematic)
                    go.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "Update");
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && now + 1e-6 >= r.wake) Step(r);
            foreach (Routine r in invokes.ToArray())
                if (now + 1e-6 >= r.wake) { invokes.Remove(r); if (r.owner.alive) Call(r.owner, r.method, null, false); }
            GUI.tap = taps.Count > 0 ? taps.Dequeue() : (Vector2?)null;
            foreach (MonoBehaviour mb in live) if (mb.started && Runs(mb)) Call(mb, "OnGUI");
            GUI.tap = null;
            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            if (levelToLoad != null)
            {
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.kept) Kill(go);
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Runs(MonoBehaviour mb) { return mb.alive && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && mb.alive && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void Enable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour) Wake((MonoBehaviour)c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Enable(child.gameObject);
        }

        internal static void Disable(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null) continue;
                routines.RemoveAll(r => ReferenceEquals(r.owner, mb));
                if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Disable(child.gameObject);
        }

        /// <summary>Calls the named method, of any access, with the value when it takes one.</summary>
        internal static void Call(MonoBehaviour mb, string name, object value = null, bool hasValue = false)
        {
            Type type = mb.GetType();
            MethodInfo[] found;
            if (!methods.TryGetValue(type.FullName + "." + name, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
                methods[type.FullName + "." + name] = found = list.ToArray();
            }
            if (found.Length == 0) return;
            MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (hasValue ? 1 : 0)) ?? found[0];
            try
            {
                // Unity runs an IEnumerator Start as a coroutine, but here it is only called: its
                // iterator is dropped and its body never runs.
                method.Invoke(mb, method.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception from a script and goes on with the frame. Here the
                // exception leaves Run with its original stack and stops the host.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
            return new Coroutine();
        }

        // Runs to the next yield: WaitForSeconds resumes on the clock, anything else next frame.
        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.owner.alive || !r.body.MoveNext()) return;
            // A yielded Coroutine, as in yield return StartCoroutine(...), resumes on the next
            // frame here, not when the inner routine ends as it does in Unity.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wake = wait != null ? now + wait.seconds : 0;
            r.frame = frame;
            routines.Add(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new Routine { owner = owner, method = method, wake = now + time });
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !doomed.Contains(obj)) doomed.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, nothing destroyed here gets an OnDisable or OnDestroy call.
        /// </summary>
        static void Kill(Object obj)
        {
            GameObject go = obj as GameObject;
            if ((object)go == null) { obj.destroyed = true; ((Component)obj).gameObject.components.Remove((Component)obj); return; }
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            if ((object)go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == (object)go);
            invokes.RemoveAll(r => r.owner.gameObject == (object)go);
        }

        // Copies the object with its components and children; references inside the copy point
        // at the copies. The copy is active and is named as Unity names it.
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Clone(source, map, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (object c in map.Values)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                    foreach (FieldInfo f in mb.Serialized()) f.SetValue(mb, Remap(f.GetValue(mb), map));
            }
            Enable(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map, Transform parent)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            // Unity's clone of an inactive object is inactive. Here the root copy is always
            // active, and only children keep their own state.
            go.active = (object)parent == null || source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            if ((object)parent != null) go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) { Component k = c.Copy(); go.Attach(k); map[c] = k; }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, map, go.transform);
            return go;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            Array array = value as Array;
            // Only arrays of Objects are remapped. A List of them still points at the originals,
            // where Unity would point it at the copies.
            if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                return array;
            }
            object mapped;
            return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
        }
    }
}
