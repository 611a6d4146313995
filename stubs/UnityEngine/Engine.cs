// Stand-in for Unity's frame loop, which Unity runs itself and has no public call for:
// the host's part (tests, example) calls Step with a time step. Plain physics: a
// non-kinematic Rigidbody2D moves by its velocity, with no gravity and no contacts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeTime;
        internal int wakeFrame;
        internal bool done;

        internal void Advance()
        {
            if (!routine.MoveNext()) { done = true; return; }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            wakeFrame = Engine.frame + 1;
            wakeTime = Engine.now + (wait == null ? 0 : wait.seconds);
        }
    }

    class Invocation
    {
        internal MonoBehaviour owner;
        internal string method;
        internal double time;
        internal float repeat;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static string levelToLoad;
        internal static double now;
        internal static int frame;
        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        // Forgets the whole world, as a new start of the game would.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            levelToLoad = null;
            now = 0;
            frame = 0;
            Time.deltaTime = 0;
            Input.anyKeyDown = false;
            Input.mouseButtons = new bool[3];
            Application.loadedLevelName = "";
        }

        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (double end = now + seconds - 1e-6; now < end;) Step(deltaTime);
        }

        public static void Step(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            // Here Awake runs at the start of the next Step for each new behaviour on an active
            // object, unlike Unity, which calls it inside AddComponent. So fields set right after
            // AddComponent, as Scenes does, are already in place when Awake runs.
            foreach (MonoBehaviour b in Behaviours(false))
                if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            foreach (MonoBehaviour b in Behaviours(false))
                if (!b.started && b.enabled) { b.started = true; Call(b, "Start", null); }
            // FixedUpdate is called exactly once per Step, whatever deltaTime is, unlike Unity,
            // which calls it at its fixed timestep, zero or more times per frame.
            Send("FixedUpdate");
            foreach (GameObject o in objects.ToArray())
            {
                Rigidbody2D body = o.rigidbody2D;
                if (body == null || body.isKinematic || !o.activeInHierarchy) continue;
                o.transform.position += (Vector3)(body.velocity * deltaTime);
                o.transform.Rotate(new Vector3(0, 0, body.angularVelocity * deltaTime));
            }
            Send("Update");
            foreach (Invocation i in invokes.ToArray())
            {
                if (now < i.time || !invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
                Call(i.owner, i.method, null);
            }
            foreach (Coroutine c in routines.ToArray())
            {
                if (!c.owner.gameObject.activeInHierarchy || c.owner.destroyed) c.done = true;
                else if (frame >= c.wakeFrame && now >= c.wakeTime - 1e-6) c.Advance();
                if (c.done) routines.Remove(c);
            }
            Send("LateUpdate");
            Send("OnGUI");
            Input.anyKeyDown = false;
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (now >= d.Value - 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
            if (levelToLoad != null)
            {
                foreach (GameObject o in objects.ToArray())
                    if (o.transform.parent == null && !o.keep) DestroyNow(o);
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                System.Console.WriteLine("Level loaded: " + Application.loadedLevelName);
            }
        }

        // Checked as each one's turn comes, so that what an earlier one destroys or turns off is passed over.
        static IEnumerable<MonoBehaviour> Behaviours(bool started)
        {
            return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>()
                .Where(b => !b.destroyed && b.gameObject.activeInHierarchy && (!started || b.started && b.enabled));
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Behaviours(true)) Call(b, message, null);
        }

        // Finds the message by name on the class or its base classes, private ones included.
        internal static object Call(MonoBehaviour b, string name, object value)
        {
            (System.Type, string) key = (b.GetType(), name);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (System.Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                methods[key] = m;
            }
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            // With DoNotWrapExceptions, an exception in a script message leaves Step unfinished
            // and reaches the caller, unlike Unity, which logs it and goes on with the other
            // scripts.
            return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            if (obj.destroyed) return;
            if ((object)go == null)
            {
                obj.destroyed = true;
                ((Component)obj).gameObject.components.Remove((Component)obj);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            objects.Remove(go);
        }
    }
}
