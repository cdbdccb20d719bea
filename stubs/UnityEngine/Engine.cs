// Stand-in for the Unity engine's player loop (not the engine): lifecycle calls, coroutines,
// delayed destruction and the frame loop that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();
        internal static List<Action> later = new List<Action>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Set by Application.Quit: the frame loop stops.</summary>
        public static bool quit;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
        }

        /// <summary>Runs frames at a fixed step for seconds of game time.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float end = Time.time + seconds - step / 2; Time.time < end && !quit; )
            {
                Frame(step);
            }
        }

        /// <summary>Unloads the scene: every object is destroyed.</summary>
        public static void Unload()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray())
            {
                Kill(g);
            }
            routines.Clear();
            doomed.Clear();
            later.Clear();
            quit = false;
        }

        /// <summary>
        /// Unlike Unity's loop, this never calls Update, LateUpdate or FixedUpdate, and it calls
        /// OnGUI once per frame where Unity may call it several times.
        /// </summary>
        static void Frame(float step)
        {
            Time.time += step;
            Action[] actions = later.ToArray();
            later.Clear();
            foreach (Action a in actions)
            {
                a();
            }
            foreach (Component c in Live().Where(c => !c.started))
            {
                c.started = true;
                Call(c, "Start");
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && Time.time >= r.until)
                {
                    Step(r);
                }
            }
            foreach (KeyValuePair<float, Object> d in doomed.ToArray())
            {
                if (d.Key <= Time.time)
                {
                    doomed.Remove(d);
                    Kill(d.Value);
                }
            }
            GUI.drawn.Clear();
            foreach (Component c in Live())
            {
                Call(c, "OnGUI");
            }
        }

        static Component[] Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(Enabled).ToArray();
        }

        static bool Enabled(Component c)
        {
            return !(c is Behaviour) || ((Behaviour)c).enabled;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        // Runs the routine to its next yield and works out when it may go on.
        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.until = Time.time;
            // Any other yielded value, an IEnumerator included, only waits for the next frame,
            // whereas Unity runs a yielded IEnumerator as a nested coroutine and waits for it to
            // finish.
            if (r.body.Current is WaitForSeconds)
            {
                r.until += ((WaitForSeconds)r.body.Current).seconds;
            }
            else if (r.body.Current is WWW)
            {
                ((WWW)r.body.Current).Wait();
            }
        }

        internal static void Enter(GameObject g)
        {
            g.inScene = true;
            objects.Add(g);
            foreach (Transform child in g.transform.children)
            {
                Enter(child.gameObject);
            }
            if (g.transform.parent == null && g.activeInHierarchy)
            {
                Activate(g, true);
            }
        }

        // Awake and OnEnable when a component becomes active, OnDisable when it stops being so.
        internal static void Activate(GameObject g, bool on)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (on)
                {
                    Wake(c);
                }
                else
                {
                    Sleep(c);
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        internal static void Wake(Component c)
        {
            if (c.live)
            {
                return;
            }
            c.live = true;
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (Enabled(c))
            {
                Call(c, "OnEnable");
            }
        }

        static void Sleep(Component c)
        {
            if (!c.live)
            {
                return;
            }
            c.live = false;
            if (Enabled(c))
            {
                Call(c, "OnDisable");
            }
            routines.RemoveAll(r => r.owner == c);
        }

        /// <summary>
        /// Only OnDisable runs here; Unity would follow it with OnDestroy.
        /// </summary>
        internal static void Kill(Object o)
        {
            if (o == null)
            {
                return;
            }
            Component component = o as Component;
            if (component != null)
            {
                if (component.gameObject.activeInHierarchy)
                {
                    Sleep(component);
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            GameObject g = (GameObject)o;
            if (g.activeInHierarchy)
            {
                Activate(g, false);
            }
            if (g.transform.parent != null)
            {
                g.transform.parent.children.Remove(g.transform);
            }
            Forget(g);
        }

        static void Forget(GameObject g)
        {
            g.destroyed = true;
            g.transform.destroyed = true;
            objects.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform.children)
            {
                Forget(child.gameObject);
            }
        }

        static void Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m != null && m.GetParameters().Length == 0)
            {
                // A Start written as an IEnumerator is only created here and never runs, whereas
                // Unity starts it as a coroutine.
                m.Invoke(c, null);
            }
        }

        /// <summary>The named instance method of type or its bases, private ones included.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name);
                }
                methods[key] = m;
            }
            return m;
        }
    }
}
