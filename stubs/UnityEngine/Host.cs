// Stand-in for the Unity player's own loop (not a Unity member): the start and the tests build
// the scene, then call Frame() for each frame and Reset() to empty the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // What the scripts threw; Unity logs it and goes on with the next script.
        public static readonly List<Exception> Errors = new List<Exception>();

        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public object wait;
            public float since;
            public int frame;
        }

        // A GameObject kept as an asset outside the scene: no messages, not found, not drawn.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(o => o.activeInHierarchy);

        // One frame in Unity's order: Start, physics, Update, coroutines and Invoke, Destroy, clock.
        public static void Frame()
        {
            // Every frame advances by the same 1/60 s times timeScale, while Unity measures the
            // real length of each frame.
            Time.deltaTime = Time.timeScale / 60f;
            foreach (var mb in Behaviours().Where(b => !b.started && Running(b)))
            {
                mb.started = true;
                if (Call(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine);
            }
            // Physics runs exactly once per frame here, before Update, while Unity steps 2D
            // physics on its fixed timestep, which can happen zero or several times in one frame.
            Physics();
            foreach (var mb in Behaviours().Where(b => b.started && Running(b))) Call(mb, "Update", null);
            foreach (var c in coroutines.Where(c => c.wait is not WaitForEndOfFrame).ToList())
                if (c.wait is WaitForSeconds w ? Time.time - c.since >= w.seconds : c.frame < Time.frameCount) Step(c);
            foreach (var c in coroutines.Where(c => c.wait is WaitForEndOfFrame).ToList()) Step(c);
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method, null);
            }
            foreach (var o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            Time.clock += Time.deltaTime;
            Time.frameCount++;
        }

        public static void Frame(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        // Empties the scene and sets the clock back, for the next run.
        public static void Reset()
        {
            foreach (var o in objects.ToList()) DestroyTree(o);
            objects.Clear();
            toDestroy.Clear();
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            Errors.Clear();
            Time.clock = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Social.Active = new SocialPlatforms.Local();
            ETCInput.Reset();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;

        // Velocities move the bodies, then every pair of boxes that starts to overlap is told.
        static void Physics()
        {
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b is not null))
            {
                Vector3 p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
            }
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entering = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = AttachedBody(a), bodyB = AttachedBody(b);
                    if ((bodyA is null && bodyB is null) || ReferenceEquals(bodyA, bodyB) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entering.Add((a, b));
                }
            touching = now;
            // Any overlap counts as a trigger, and only OnTriggerEnter2D is sent. Unity sends
            // trigger messages only when one of the two colliders is marked as a trigger, and it
            // also sends stay, exit and collision messages.
            foreach (var (a, b) in entering)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }

        // Colliders under the same body are one compound shape and never touch each other.
        static Rigidbody2D AttachedBody(Collider2D c)
        {
            for (Transform t = c.transform; t is not null; t = t.parent)
                if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) return body;
            return null;
        }

        /// <summary>
        /// The boxes stay aligned with the world axes, so the object's rotation is ignored, while
        /// Unity turns its colliders with the object.
        /// </summary>
        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) < (a.size.x * Math.Abs(sa.x) + b.size.x * Math.Abs(sb.x)) / 2
                && Math.Abs(pa.y - pb.y) < (a.size.y * Math.Abs(sa.y) + b.size.y * Math.Abs(sb.y)) / 2;
        }

        internal static void Awake(Component c)
        {
            if (c.awake) return;
            c.awake = true;
            if (c is MonoBehaviour mb) Call(mb, "Awake", null);
            else if (c is AudioSource source && source.playOnAwake) source.Play();
        }

        // Awake for what has just become active; deactivating stops the coroutines.
        internal static void ActiveChanged(GameObject go)
        {
            var tree = Tree(go).ToList();
            if (go.activeInHierarchy)
                foreach (var c in tree.SelectMany(o => o.components).ToList()) Awake(c);
            else
                coroutines.RemoveAll(c => tree.Contains(c.owner.gameObject));
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // A field that points inside the copied hierarchy points at the copy.
            foreach (var mb in map.Values.OfType<MonoBehaviour>())
                for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(mb);
                        if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(mb, mapped);
                        else if (value is Object[] array)
                        {
                            var copied = (Object[])array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                                if (copied[i] is not null && map.TryGetValue(copied[i], out Object m)) copied[i] = m;
                            f.SetValue(mb, copied);
                        }
                    }
            if (copy.activeInHierarchy) ActiveChanged(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.local = original.transform.local;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (var c in original.components.Where(c => c is not Transform))
            {
                Component k = c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject go)
            {
                go.transform.parent = null;
                DestroyTree(go);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var o in Tree(go).ToList())
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
                objects.Remove(o);
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) =>
            Step(new Coroutine { owner = owner, routine = routine });

        static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) return;
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            c.wait = c.routine.Current;
            c.since = Time.time;
            c.frame = Time.frameCount;
            coroutines.Add(c);
        }

        // Calls a method by name, private ones and those of base classes too, with the value when
        // it takes one.
        internal static object Call(MonoBehaviour mb, string name, object value)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = mb.GetType(); method is null && t is not null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            // A missing method is skipped silently, while Unity's SendMessage, with its default
            // option, logs an error when no script on the object has that method.
            if (method is null) return null;
            try
            {
                return method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException inner ? inner.InnerException : e);
                return null;
            }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }
}
