// Stand-in for the Unity engine's player loop: the running scene, the build list that a host
// registers, frames stepped by the host, messages called by name, coroutines, trigger contacts,
// delayed destroys and copies of objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 1 / 60f;
        public static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        // Every line printed: scene loads, opened pages, quitting, reports and the log.
        public static readonly List<string> log = new List<string>();
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static readonly List<(int index, bool additive)> pending = new List<(int, bool)>();
        static readonly List<(Object obj, float time)> s_destroys = new List<(Object, float)>();
        static readonly List<Routine> s_routines = new List<Routine>();
        static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        static string s_last;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
        }

        // Prints a line; a line that repeats the one before is kept in the log but not printed again.
        public static void Print(string line)
        {
            log.Add(line);
            if (line != s_last) Console.WriteLine(line);
            s_last = line;
        }

        public static void Reset()
        {
            Load(-1, false);
            pending.Clear();
            log.Clear();
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            PlayerPrefs.DeleteAll();
        }

        // Keeps an object and its children out of the running scene, as a prefab is.
        public static void Asset(GameObject g)
        {
            Remove(g);
            g.transform.parent = null;
        }

        public static void Load(int index, bool additive)
        {
            if (!additive)
            {
                foreach (var g in objects) g.inScene = false;
                objects.Clear();
                s_routines.Clear();
                s_destroys.Clear();
                s_touching.Clear();
            }
            if (index < 0) return;
            Print($"load scene {index} {buildList[index].name}");
            int first = objects.Count;
            loading = true;
            buildList[index].build();
            loading = false;
            foreach (var g in objects.Skip(first).ToList()) Activate(g, g.activeInHierarchy, false);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / step); n > 0 && !quit; n--) Step();
        }

        /// <summary>
        /// Each frame runs Start, then Update on live behaviours, then due coroutines, movement,
        /// trigger messages, due destroys and queued scene loads. Unity instead sends trigger
        /// messages in its physics step before Update. Unity also calls FixedUpdate and LateUpdate
        /// every frame, and this Step never calls them.
        /// </summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = Live<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.started)) if (Running(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.Where(b => b.started)) if (Running(b)) Call(b, "Update");
            foreach (var r in s_routines.ToList()) if (Time.time >= r.until && s_routines.Contains(r)) Resume(r);
            foreach (var body in Live<Rigidbody>()) body.Move();
            foreach (var agent in Live<NavMeshAgent>()) agent.Move();
            Triggers();
            var due = s_destroys.FindAll(d => d.time <= Time.time);
            s_destroys.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) Remove(d.obj);
            var loads = pending.ToList();
            pending.Clear();
            foreach (var (index, additive) in loads) Load(index, additive);
        }

        // The components of the active objects in the running scene.
        internal static List<T> Live<T>() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        static bool Running(MonoBehaviour b) => b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        internal static void Add(GameObject g)
        {
            g.inScene = true;
            objects.Add(g);
        }

        internal static void Activate(GameObject g, bool on, bool children = true)
        {
            if (!g.inScene || loading) return;
            if (!on) s_routines.RemoveAll(r => r.owner.gameObject == g);
            foreach (var c in g.components.ToArray()) c.Activate(on);
            if (children)
                foreach (var t in g.transform.children.ToArray())
                    if (t.gameObject.activeSelf) Activate(t.gameObject, on);
        }

        internal static void Destroy(Object obj, float t) => s_destroys.Add((obj, Time.time + t));

        static void Remove(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                s_routines.RemoveAll(r => r.owner == c);
                return;
            }
            var g = (GameObject)obj;
            foreach (var t in g.transform.children.ToArray()) Remove(t.gameObject);
            g.inScene = false;
            objects.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            s_routines.RemoveAll(r => r.owner.gameObject == g);
        }

        // Calls a method by name, private ones too, as the engine's messages do. An exception is
        // printed and the frame goes on.
        internal static object Call(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!s_methods.TryGetValue(key, out var m))
                s_methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            var p = m.GetParameters();
            // A string argument is converted to the method's single parameter type, so "3" reaches
            // an int parameter as 3. Unity's SendMessage passes its argument unchanged.
            if (p.Length == 1 && arg is string s && p[0].ParameterType != typeof(string))
                arg = Convert.ChangeType(s, p[0].ParameterType, CultureInfo.InvariantCulture);
            try
            {
                return m.Invoke(b, p.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Print($"{e.InnerException.GetType().Name} in {b.GetType().Name}.{name}: {e.InnerException.Message}");
                return null;
            }
        }

        internal static void StartCoroutine(MonoBehaviour b, IEnumerator body)
        {
            if (body != null) Resume(new Routine { owner = b, body = body });
        }

        static void Resume(Routine r)
        {
            s_routines.Remove(r);
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Print($"{e.GetType().Name} in {r.owner.GetType().Name}: {e.Message}");
                return;
            }
            r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            s_routines.Add(r);
        }

        static void Triggers()
        {
            var colliders = Live<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // A pair counts whenever one of its colliders is a trigger. Unity also needs a
                    // Rigidbody on one of the two objects before it sends trigger messages, and
                    // that is not checked here.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var p in now) Touch(p, s_touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in s_touching.Where(p => !now.Contains(p))) Touch(p, "OnTriggerExit");
            s_touching = now;
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            pair.a.gameObject.SendMessage(message, pair.b);
            pair.b.gameObject.SendMessage(message, pair.a);
        }

        // Copies an object with its children and components; references inside the copy point
        // at the copies.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            bool was = loading;
            loading = true;
            var copy = Clone(original, null, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var b in map.Values.OfType<MonoBehaviour>())
                foreach (var f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(b, Remap(f.GetValue(b), map));
            loading = was;
            foreach (var g in map.Values.OfType<GameObject>()) Activate(g, g.activeInHierarchy, false);
            return copy;
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            foreach (var c in g.components.Where(c => c is not Transform))
            {
                var k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var t in g.transform.children) Clone(t.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.GetValueOrDefault(o, o);
            if (value is not Object[] array) return value;
            var copy = (Object[])array.Clone();
            for (int i = 0; i < copy.Length; i++)
                if (copy[i] != null && map.TryGetValue(copy[i], out var c)) copy[i] = c;
            return copy;
        }
    }
}
