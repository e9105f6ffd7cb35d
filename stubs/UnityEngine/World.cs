// Stand-in for the engine's player loop: the one static world of scene objects, the scripts' messages found by
// name (private too, cached per type), Awake/Start/Update/OnGUI/OnDestroy as Unity calls them, coroutines,
// Instantiate's deep copy, Destroy at the end of the frame and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pending = new List<Object>();
        static readonly List<(Object obj, float at)> delayed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour>();
        internal static int deferAwake, frame;
        internal static string pendingScene;

        internal static void Clear()
        {
            foreach (var root in Roots().ToList()) DestroyNow(root); // as on quit: every OnDestroy runs
            objects.Clear(); coroutines.Clear(); pending.Clear(); delayed.Clear(); awakeQueue.Clear();
            deferAwake = 0; frame = 0; pendingScene = null;
        }

        internal static void Register(GameObject go) => objects.Add(go);
        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();
        internal static IEnumerable<GameObject> Roots() => Live().Where(g => g.transform.parent == null);
        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        // ---- messages
        static MethodInfo Method(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
            return methods[(type, name, argc)] = m;
        }

        /// <summary>Calls a message by name; an exception is logged, as Unity does, and the caller goes on.</summary>
        internal static bool Call(MonoBehaviour b, string name, object[] args = null)
        {
            var m = Method(b.GetType(), name, args?.Length ?? 0) ?? (args != null ? Method(b.GetType(), name, 0) : null);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
                if (r is IEnumerator e) StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { Debug.LogError(ex.InnerException); }
            catch (ArgumentException ex) { Debug.LogError(ex); }
            return true;
        }

        internal static void Awake(Component c)
        {
            if (c is not MonoBehaviour b || b.awoken) return;
            if (deferAwake > 0) { if (!awakeQueue.Contains(b)) awakeQueue.Add(b); return; }
            b.awoken = true;
            Call(b, "Awake");
        }
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (var c in go.components.ToList()) Awake(c);
            foreach (var child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }
        internal static void EndDeferAwake()
        {
            if (--deferAwake > 0) return;
            var queue = awakeQueue.ToList();
            awakeQueue.Clear();
            foreach (var b in queue) if (!b.destroyed && b.gameObject.activeInHierarchy) Awake(b);
        }

        // ---- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner) { foreach (var co in coroutines.Where(c => c.owner == owner)) co.done = true; }

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogError(ex); co.done = true; return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = y;
                co.resumeAt = y is WaitForSeconds w ? Time.time + w.seconds : frame;
                return;
            }
        }

        static bool Ready(Coroutine co) => co.waitingOn switch
        {
            WaitForSeconds _ => Time.time >= co.resumeAt - 1e-4f,
            WWW www => www.isDone,
            Coroutine other => other.done,
            _ => frame > co.resumeAt,
        };

        static void StepCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (!co.done && Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- the frame
        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;

        /// <summary>Start for every behaviour not yet started, those that a Start creates included.</summary>
        static void StartAll()
        {
            for (bool more = true; more;)
            {
                more = false;
                foreach (var b in Behaviours()) if (Runs(b) && !b.started) { b.started = more = true; Call(b, "Start"); }
            }
        }

        internal static void Frame()
        {
            frame++;
            Time.deltaTime = Host.FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            StartAll();
            // Each active body moves by velocity times deltaTime once per frame, before Update,
            // with no collision handling. Unity moves bodies in fixed-timestep physics steps.
            foreach (var rb in Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null))
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
            // Only Update runs here. FixedUpdate and LateUpdate, which Unity also calls each
            // frame, are never sent.
            foreach (var b in Behaviours()) if (Runs(b) && b.started) Call(b, "Update");
            StepCoroutines();
            GUI.labels.Clear();
            // OnGUI is called once per frame, whereas Unity calls it once per GUI event, usually
            // several times a frame.
            foreach (var b in Behaviours()) if (Runs(b) && b.started) Call(b, "OnGUI");
            EndOfFrame();
        }

        internal static void EndOfFrame()
        {
            foreach (var d in delayed.Where(d => Time.time >= d.at - 1e-4f).ToList()) { delayed.Remove(d); pending.Add(d.obj); }
            while (pending.Count > 0)
            {
                var o = pending[0];
                pending.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (var root in Roots().Where(r => !r.keepOnLoad).ToList()) DestroyNow(root);
                SceneManager.activeScene = name;
                deferAwake++;
                try { SceneManager.RaiseLoaded(name); }
                finally { EndDeferAwake(); }
                StartAll(); // the new scene starts before anything else can reach it, as in Unity's next frame
            }
        }

        // ---- destroy
        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (obj is GameObject g && g.isAsset || obj is Component c && c.gameObject.isAsset)
            {
                Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                return;
            }
            if (t > 0) delayed.Add((obj, Time.time + t));
            else if (!pending.Contains(obj)) pending.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                // Here, and for whole objects below, only OnDestroy is sent, and only to
                // behaviours that got Awake. Unity first sends OnDisable to enabled behaviours.
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            var tree = Tree(go).ToList();
            foreach (var g in tree)
                foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Call(b, "OnDestroy");
            go.transform.SetParentRaw(null);
            foreach (var g in tree)
            {
                g.destroyed = true;
                foreach (var comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static void KeepOnLoad(Object target)
        {
            var t = (target as GameObject)?.transform ?? (target as Component)?.transform;
            if (t?.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            else if (t != null) t.gameObject.keepOnLoad = true;
        }

        // ---- instantiate
        internal static T Instantiate<T>(T original, Transform parent, (Vector3 pos, Quaternion rot)? at) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject
                      ?? throw new NotSupportedException("Instantiate of " + original.GetType().Name);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = CloneTree(src, map);
            clone.name = src.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && p.Key is not Transform).ToList())
                CopyFields((Component)pair.Key, (Component)pair.Value, map);
            var t = clone.transform;
            // With a usable parent the clone keeps its copied local values, and any position and
            // rotation passed in are ignored. Unity's Instantiate with position, rotation and
            // parent applies them as world values.
            if (parent != null && !parent.gameObject.isAsset) t.SetParentRaw(parent);
            else if (parent == null || at != null)
            {
                t.localPosition = at?.pos ?? src.transform.position;
                t.rotation = at?.rot ?? src.transform.rotation;
                t.localScale = src.transform.lossyScale;
            }
            foreach (var g in Tree(clone)) { g.isAsset = false; Register(g); }
            if (clone.activeInHierarchy) AwakeTree(clone);
            return original is GameObject ? (T)(Object)clone : (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, activeSelf = src.activeSelf };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.localAngle = src.transform.localAngle;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)src.transform).sizeDelta;
            foreach (var c in src.components.Where(c => c is not Transform && !c.destroyed))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.Attach(go);
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (var child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParentRaw(go.transform);
            return go;
        }

        /// <summary>Copies what Unity serializes: public and [SerializeField] fields, references into the copy.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
                        f.SetValue(dst, Remap(f.GetValue(src), map));
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
        }

        /// <summary>
        /// Only arrays of Object elements get a fresh copy with remapped references. Any other
        /// reference value, such as an int array, a List or a serializable class, is assigned as is
        /// and shared with the original, whereas Unity's Instantiate gives the clone its own copy
        /// of such serialized data.
        /// </summary>
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return v;
        }
    }
}
