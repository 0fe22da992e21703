// Engine stand-in: the scene, the message calls, coroutines, the frame loop and the trigger checks
// that the game scripts rest on. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the live scene as static state: the root objects, a queue of timed destroys, the clock
    /// and the set of touching collider pairs. Host calls Frame once per step. Frame runs Start, a
    /// whole number of fixed physics steps with their coroutines, then Update, OnGUI and the
    /// end-of-frame coroutines. It finishes with the due destroys and any pending level load.
    /// Message methods are found by reflection and cached by type, name and argument count.
    /// </summary>
    internal static class Scene
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static int building, tick;
        internal static double now, fixedTime;
        internal static string pendingLevel;
        static Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static bool Live(GameObject g) { return !g.destroyed && g.activeInHierarchy; }

        // The active objects: each root, then its active children, depth first.
        internal static List<GameObject> Active()
        {
            var list = new List<GameObject>();
            foreach (GameObject r in roots) Collect(r.transform, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            if (t.gameObject.destroyed || !t.gameObject.active) return;
            list.Add(t.gameObject);
            foreach (Transform child in t.children) Collect(child, list);
        }

        internal static GameObject Find(Predicate<GameObject> match)
        {
            foreach (GameObject r in roots)
            {
                GameObject found = Find(r.transform, match);
                if (found != null) return found;
            }
            return null;
        }

        static GameObject Find(Transform t, Predicate<GameObject> match)
        {
            if (t.gameObject.destroyed || !t.gameObject.active) return null;
            if (match(t.gameObject)) return t.gameObject;
            foreach (Transform child in t.children)
            {
                GameObject found = Find(child, match);
                if (found != null) return found;
            }
            return null;
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in Active())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static bool Running(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = Array.Find(t.GetMethods(Declared), m => m.Name == name && m.GetParameters().Length == args);
            return methods[(type, name, args)] = found;
        }

        internal static object Invoke(Behaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return null;
            try { return m.Invoke(b, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(e.InnerException); return null; }
        }

        internal static bool Call(Behaviour b, string name, object arg = null)
        {
            if (Method(b.GetType(), name, arg == null ? 0 : 1) == null) return false;
            if (Invoke(b, name, arg) is IEnumerator routine) Run((MonoBehaviour)b, routine, null);
            return true;
        }

        internal static void Error(Exception e)
        {
            Host.errors.Add(e.ToString());
            Console.Error.WriteLine(e);
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (on) Wake(c);
                else if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled) Call(b, "OnDisable");
                    (b as MonoBehaviour)?.StopAllCoroutines();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) Activate(child.gameObject, on);
        }

        internal static GameObject Instantiate(GameObject original, Action<Transform> place)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            place?.Invoke(copy.transform);
            foreach (object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            if (copy.activeInHierarchy) Activate(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = c.Clone();
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
                Copy(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        // References into the copied tree are pointed at the copy, as the engine does for a prefab.
        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (!fields.TryGetValue(t, out FieldInfo[] list)) fields[t] = list = t.GetFields(Declared);
                // Only fields declared as Object or Object[] are pointed at the copy; the engine
                // also remaps references held in serialized lists and in nested serializable
                // classes.
                foreach (FieldInfo f in list)
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out object n)) f.SetValue(c, n);
                    else if (v is Object[] a)
                    {
                        var b = (Object[])a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b[i] is Object e && map.TryGetValue(e, out object m)) b[i] = (Object)m;
                        f.SetValue(c, b);
                    }
                }
            }
        }

        internal static void Kill(Object o, bool messages)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject, messages);
                foreach (Component c in go.components.ToArray()) KillComponent(c, messages);
                go.destroyed = true;
                go.transform.SetParent(null);
            }
            else KillComponent((Component)o, messages);
        }

        static void KillComponent(Component c, bool messages)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour m) m.StopAllCoroutines();
            if (messages && c is Behaviour b && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { routine = routine, owner = owner, name = name };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return c;
            }
            owner.routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Error(e); more = false; }
            if (c.done) return;
            if (!more)
            {
                End(c, true);
                return;
            }
            c.wait = c.routine.Current;
            c.tick = tick;
            if (c.wait is WaitForSeconds w) c.until = now + w.seconds - 1e-6;
            else if (c.wait is Coroutine sub && !sub.done) sub.waiters.Add(c);
        }

        internal static void End(Coroutine c, bool finished)
        {
            c.done = true;
            c.owner.routines.Remove(c);
            if (finished)
                foreach (Coroutine w in c.waiters.ToArray())
                    if (!w.done && w.wait == c) Step(w);
        }

        // A coroutine resumes in the phase it waits for, and never in the phase that it yielded in.
        static void Resume(Func<Coroutine, bool> ready)
        {
            tick++;
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.routines.ToArray())
                    if (!c.done && c.tick < tick && ready(c) && b.gameObject.activeInHierarchy) Step(c);
        }

        static bool UpdateReady(Coroutine c)
        {
            if (c.wait is WaitForSeconds) return now >= c.until;
            if (c.wait is Coroutine sub) return sub.done;
            return !(c.wait is WaitForFixedUpdate || c.wait is WaitForEndOfFrame);
        }

        internal static void Frame()
        {
            float dt = Host.frameTime * Time.timeScale;
            now += dt;
            fixedTime += dt;
            Start();
            Time.deltaTime = Time.fixedDeltaTime;
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                Physics();
                Resume(c => c.wait is WaitForFixedUpdate);
            }
            Time.deltaTime = dt;
            Start();
            foreach (MonoBehaviour b in Behaviours())
                if (Running(b) && b.started) Call(b, "Update");
            Resume(UpdateReady);
            Host.labels.Clear();
            foreach (MonoBehaviour b in Behaviours())
                if (Running(b) && b.started) Call(b, "OnGUI");
            Resume(c => c.wait is WaitForEndOfFrame);
            var due = destroys.FindAll(d => d.at <= now + 1e-9);
            destroys.RemoveAll(d => d.at <= now + 1e-9);
            foreach (var d in due) Kill(d.obj, true);
            roots.RemoveAll(g => g.destroyed);
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                Load(level);
            }
            Input.EndFrame();
        }

        // A script's Start runs before its first physics step and its first Update.
        static void Start()
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!Running(b) || b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static void Load(string level)
        {
            foreach (GameObject go in roots.ToArray())
                if (!go.keep) Kill(go, true);
            roots.RemoveAll(g => g.destroyed);
            Host.level = level;
            if (Host.levels.TryGetValue(level, out Action build)) build();
            else Debug.Log("no level " + level);
        }

        internal static void Clear()
        {
            foreach (GameObject go in roots.ToArray()) Kill(go, false);
            roots.Clear();
            destroys.Clear();
            touching.Clear();
            now = fixedTime = 0;
            pendingLevel = null;
        }

        static Rigidbody Body(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parentT)
            {
                Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                if (r != null) return r;
            }
            return null;
        }

        static bool Live(Collider c) { return !c.destroyed && c.enabled && Live(c.gameObject); }

        // Moves the bodies, then sends OnTriggerEnter/OnTriggerExit for boxes that begin or stop
        // touching; a pair needs a Rigidbody on one side, as in the engine.
        static void Physics()
        {
            float dt = Time.fixedDeltaTime;
            var boxes = new List<(BoxCollider c, Vector3 min, Vector3 max)>();
            foreach (GameObject g in Active())
                g.GetComponent<Rigidbody>()?.Step(dt);
            foreach (GameObject g in Active())
                foreach (Component c in g.components)
                    if (c is BoxCollider b && b.enabled)
                    {
                        // Each box is axis-aligned around the object's position and spans half its
                        // size each way; the engine also applies the collider's center offset, the
                        // object's scale and its rotation, and this stub ignores all three.
                        Vector3 p = g.transform.position, h = b.size / 2f;
                        boxes.Add((b, p - h, p + h));
                    }
            boxes.Sort((a, b) => a.min.x.CompareTo(b.min.x));
            var next = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && boxes[j].min.x <= boxes[i].max.x; j++)
                {
                    var a = boxes[i];
                    var b = boxes[j];
                    if (a.min.y > b.max.y || b.min.y > a.max.y || a.min.z > b.max.z || b.min.z > a.max.z) continue;
                    if (Body(a.c) == null && Body(b.c) == null) continue;
                    // Every overlapping pair gets trigger messages here, with no isTrigger or
                    // layer check and no OnTriggerStay. The engine sends trigger messages only
                    // when one collider is a trigger and sends collision messages otherwise. It
                    // skips layer pairs that its collision matrix ignores, and it sends
                    // OnTriggerStay on each step the pair keeps touching.
                    next[a.c.id < b.c.id ? (a.c.id, b.c.id) : (b.c.id, a.c.id)] = (a.c, b.c);
                }
            var before = touching;
            touching = next;
            foreach (var pair in next)
                if (!before.ContainsKey(pair.Key)) Touch(pair.Value.Item1, pair.Value.Item2, "OnTriggerEnter");
            foreach (var pair in before)
                if (!next.ContainsKey(pair.Key)) Touch(pair.Value.Item1, pair.Value.Item2, "OnTriggerExit");
        }

        // Both colliders of a pair alive at the step get the message, whichever is sent first.
        static void Touch(Collider a, Collider b, string message)
        {
            if (!Live(a) || !Live(b)) return;
            Send(a, b, message);
            Send(b, a, message);
        }

        static void Send(Collider self, Collider other, string message)
        {
            Message(self.gameObject, message, other);
            Rigidbody body = Body(self);
            if (body != null && body.gameObject != self.gameObject) Message(body.gameObject, message, other);
        }

        static void Message(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Call(b, message, arg);
        }
    }
}
