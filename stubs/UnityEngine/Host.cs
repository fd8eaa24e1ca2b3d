// Stand-in of the Unity engine, written for this project; not the engine's code. These are the few calls that
// are not the engine's and that the host (play/) needs: step a frame, begin and end contacts, press and release,
// set an axis, load a scene. A frame is 0.02 s: Start where due, FixedUpdate, the physics step (forces, velocity,
// contact messages), Update, coroutines that are due, LateUpdate, then destroys that are due and a scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        private const double Slack = 1e-6;

        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Contact> contacts = new List<Contact>();
        private static readonly List<KeyValuePair<Contact, bool>> contactChanges = new List<KeyValuePair<Contact, bool>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static long frame;
        private static int? loadAsked;

        /// <summary>Where the engine's messages go (an exception thrown by a script, a coroutine not started).</summary>
        public static Action<string> Log = Console.WriteLine;

        /// <summary>Builds the scene of a build index; called at the end of a frame in which a script asked for it.</summary>
        public static Action<int> LoadScene;

        public static IEnumerable<GameObject> Objects
        {
            get { return scene; }
        }

        internal static double Now
        {
            get { return frame * 0.02; }
        }

        /// <summary>A new game's clock starts at 0 s, as the engine's Time.time counts from the game's start.</summary>
        public static void ResetClock()
        {
            frame = 0;
        }

        /// <summary>Empties the scene, and lets go of the input, for the build index that is loaded next.</summary>
        public static void BeginScene(int index)
        {
            foreach (GameObject o in scene)
            {
                o.destroyed = true;
            }
            scene.Clear();
            destroys.Clear();
            routines.Clear();
            contacts.Clear();
            contactChanges.Clear();
            loadAsked = null;
            Input.held.Clear();
            Input.axes.Clear();
            Application.loadedLevel = index;
        }

        /// <summary>Takes an object, such as a prefab, out of the scene: it gets no messages and is not found.</summary>
        public static void KeepOutOfScene(GameObject gameObject)
        {
            scene.Remove(gameObject);
        }

        public static void Press(string name)
        {
            Input.held.Add(name);
            Input.down.Add(name);
        }

        public static void Release(string name)
        {
            Input.held.Remove(name);
            Input.up.Add(name);
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        /// <summary>A contact that begins in the next physics step; false where either object has no Collider2D.</summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if (ca == null || cb == null)
            {
                return false;
            }
            contactChanges.Add(new KeyValuePair<Contact, bool>(new Contact { A = ca, B = cb }, true));
            return true;
        }

        public static void Leave(GameObject a, GameObject b)
        {
            contactChanges.Add(new KeyValuePair<Contact, bool>(new Contact { A = a.GetComponent<Collider2D>(), B = b.GetComponent<Collider2D>() }, false));
        }

        public static void Step()
        {
            // Each step runs FixedUpdate exactly once and counts as 0.02 s. In Unity, by contrast,
            // FixedUpdate runs zero or more times per frame at its own fixed timestep.
            Broadcast("FixedUpdate");
            Physics();
            Broadcast("Update");
            RunCoroutines();
            Broadcast("LateUpdate");
            foreach (KeyValuePair<Object, double> due in destroys.Where(d => Now >= d.Value - Slack).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due.Key);
            }
            Input.down.Clear();
            Input.up.Clear();
            frame++;
            if (loadAsked.HasValue)
            {
                int index = loadAsked.Value;
                loadAsked = null;
                LoadScene?.Invoke(index);
            }
        }

        /// <summary>Calls a script's method as the engine does, printing what it throws.</summary>
        public static void Invoke(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(script, method.Name, e.InnerException);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            scene.Add(gameObject);
        }

        internal static void RequestLoad(int index)
        {
            loadAsked = index;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Now + t));
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            string key = type.FullName + "." + name + "/" + parameterCount;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
                }
                methods[key] = found;
            }
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { Owner = owner, Body = routine };
            if (r.Advance())
            {
                routines.Add(r);
            }
            return new Coroutine();
        }

        private static bool Live(Component c)
        {
            return !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy;
        }

        private static IEnumerable<MonoBehaviour> Scripts(GameObject o)
        {
            return o.components.OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Start, once, for every enabled script on an active object that has not had it.</summary>
        private static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour s in scene.ToList().SelectMany(Scripts))
                {
                    if (!s.started && s.enabled && Live(s))
                    {
                        s.started = true;
                        any = true;
                        Call(s, "Start");
                    }
                }
            }
        }

        private static void Broadcast(string message)
        {
            RunStarts();
            foreach (MonoBehaviour s in scene.ToList().SelectMany(Scripts))
            {
                if (s.started && s.enabled && Live(s))
                {
                    Call(s, message);
                }
            }
        }

        private static void Send(GameObject o, string message, object arg)
        {
            if (o.destroyed || !o.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour s in Scripts(o))
            {
                if (s.started && !s.destroyed)
                {
                    Call(s, message, arg);
                }
            }
        }

        private static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = FindMethod(script.GetType(), message, args.Length);
            if (method != null)
            {
                Invoke(script, method, args);
            }
        }

        private static void LogException(MonoBehaviour script, string message, Exception e)
        {
            Log("Exception in " + script.GetType().Name + "." + message + ": " + e.GetType().Name + ": " + e.Message);
        }

        private static void Physics()
        {
            foreach (Rigidbody2D body in scene.ToList().SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
            {
                if (Live(body))
                {
                    // Only queued forces change the velocity. gravityScale is ignored, unlike
                    // Unity, where a Rigidbody2D falls under gravity scaled by gravityScale.
                    body.velocity += body.force / body.mass * FrameTime;
                    body.force = Vector2.zero;
                    body.transform.position += (Vector3)(body.velocity * FrameTime);
                }
            }
            RunStarts();
            foreach (Contact c in contacts.Where(c => !c.Live).ToList())
            {
                End(c);
            }
            List<Contact> begun = new List<Contact>();
            foreach (KeyValuePair<Contact, bool> change in contactChanges.ToList())
            {
                Contact held = contacts.FirstOrDefault(c => c.Is(change.Key));
                // A contact begins only when the host asks for one through Touch. No collider
                // shapes are tested, unlike Unity, which detects overlaps itself.
                if (change.Value && held == null && change.Key.Live)
                {
                    Contact c = change.Key;
                    c.Trigger = c.A.isTrigger || c.B.isTrigger;
                    c.Bodies = new[] { c.A.GetComponent<Rigidbody2D>(), c.B.GetComponent<Rigidbody2D>() };
                    contacts.Add(c);
                    begun.Add(c);
                    c.Message("Enter");
                }
                else if (!change.Value && held != null)
                {
                    End(held);
                }
            }
            contactChanges.Clear();
            foreach (Contact c in contacts.Except(begun).ToList())
            {
                if (c.Live)
                {
                    c.Message("Stay");
                }
            }
        }

        private static void End(Contact c)
        {
            contacts.Remove(c);
            c.Message("Exit");
        }

        private static void RunCoroutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (!Live(r.Owner))
                {
                    routines.Remove(r);
                }
                else if (Now >= r.Due - Slack && !r.Advance())
                {
                    routines.Remove(r);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                scene.Remove(gameObject);
                foreach (Component c in gameObject.components)
                {
                    c.destroyed = true;
                }
                foreach (GameObject child in scene.Where(o => o.transform.parent == gameObject.transform).ToList())
                {
                    DestroyNow(child);
                }
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }

        private sealed class Routine
        {
            public MonoBehaviour Owner;
            public IEnumerator Body;
            public double Due;

            /// <summary>Runs to the next yield; false when the routine is over.</summary>
            public bool Advance()
            {
                try
                {
                    if (!Body.MoveNext())
                    {
                        return false;
                    }
                }
                catch (Exception e)
                {
                    LogException(Owner, "coroutine", e);
                    return false;
                }
                WaitForSeconds wait = Body.Current as WaitForSeconds;
                // Any yield other than WaitForSeconds resumes one frame later. This includes a
                // yielded Coroutine, which in Unity would wait until that coroutine finished.
                Due = Now + (wait != null ? wait.seconds : FrameTime);
                return true;
            }
        }

        private sealed class Contact
        {
            public Collider2D A;
            public Collider2D B;
            public bool Trigger;
            public Rigidbody2D[] Bodies = new Rigidbody2D[0];

            /// <summary>Ends, as in the engine, when either side is destroyed, hidden, or loses its collider or
            /// the Rigidbody2D it had, whose removal rebuilds its colliders.</summary>
            public bool Live
            {
                get
                {
                    return A != null && B != null && A.enabled && B.enabled && Host.Live(A) && Host.Live(B)
                        && Bodies.All(b => b == null || !b.destroyed);
                }
            }

            public bool Is(Contact other)
            {
                return (A == other.A && B == other.B) || (A == other.B && B == other.A);
            }

            /// <summary>Trigger messages where either collider is a trigger, else collision messages, to both sides.</summary>
            public void Message(string phase)
            {
                if (Trigger)
                {
                    Send(A.gameObject, "OnTrigger" + phase + "2D", B);
                    Send(B.gameObject, "OnTrigger" + phase + "2D", A);
                }
                else
                {
                    Send(A.gameObject, "OnCollision" + phase + "2D", new Collision2D(B));
                    Send(B.gameObject, "OnCollision" + phase + "2D", new Collision2D(A));
                }
            }
        }
    }
}
