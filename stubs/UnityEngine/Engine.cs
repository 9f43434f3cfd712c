// Stand-in for the Unity engine's player loop: the loaded scene, game time and the order of one step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the game one step at a time, 0.02 s of game time and one frame, calling the scripts in
    /// the order of Unity's player loop. The host registers a builder for each scene by name.
    /// </summary>
    public static class Engine
    {
        public const double StepSeconds = 0.02;
        /// <summary>The scene builders by name, as the build settings list the scenes.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>The keys the player holds down, as Input.GetKey names them.</summary>
        public static readonly HashSet<string> KeysHeld = new HashSet<string>();
        /// <summary>Work that an outside service finishes later, run at the start of the next step.</summary>
        public static readonly List<Action> NextStep = new List<Action>();
        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string SceneName { get; private set; }
        public static double Time { get; private set; }

        internal static string requested;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Step()
        {
            Time += StepSeconds;
            // Taken before loading, so that work queued while the scene loads waits a step.
            Action[] due = NextStep.ToArray();
            NextStep.Clear();
            if (requested != null)
            {
                Load();
            }
            foreach (Action action in due)
            {
                action();
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.enabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Call("FixedUpdate");
            Physics();
            Call("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (routines.Contains(routine) && Time >= routine.wake - 1e-9 && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }

        /// <summary>
        /// Replaces the scene: OnDestroy on the old one's scripts, then the new one is built and its
        /// shown objects' scripts get Awake.
        /// </summary>
        static void Load()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "OnDestroy");
            }
            Objects.Clear();
            routines.Clear();
            touching.Clear();
            SceneName = requested;
            requested = null;
            Scenes[SceneName]();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Awake");
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Components<MonoBehaviour>();
        }

        static List<T> Components<T>() where T : Component
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        static void Call(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message);
                }
            }
        }

        /// <summary>
        /// Calls a script's message method, private or public, found by name. An error in it is
        /// logged and the loop goes on, as in Unity.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, Members);
            try
            {
                method?.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException error)
            {
                Console.Error.WriteLine(error.InnerException);
            }
        }

        /// <summary>
        /// Rigidbodies move by their velocity; colliders are boxes around their position, and each
        /// touching pair hears of it: on entering, every step of the overlap, and on parting.
        /// </summary>
        static void Physics()
        {
            foreach (Rigidbody body in Components<Rigidbody>())
            {
                body.transform.position += body.velocity * (float)StepSeconds;
            }
            List<Collider> colliders = Components<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                if (!touching.Contains(pair))
                {
                    Trigger(pair, "OnTriggerEnter");
                }
                Trigger(pair, "OnTriggerStay");
            }
            foreach ((Collider, Collider) pair in touching.Where(pair => !now.Contains(pair)).ToList())
            {
                Trigger(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
                && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        /// <summary>Each object of the pair hears of the other's collider.</summary>
        static void Trigger((Collider, Collider) pair, string message)
        {
            Tell(pair.Item1, message, pair.Item2);
            Tell(pair.Item2, message, pair.Item1);
        }

        static void Tell(Collider told, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in told.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, other);
            }
        }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        /// <summary>Stops the coroutines of scripts whose object is no longer shown.</summary>
        internal static void StopHidden()
        {
            routines.RemoveAll(routine => !routine.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Runs a coroutine up to its next yield and sets when it wakes: WaitForSeconds by game
        /// time, anything else on the next frame. False once it has ended.
        /// </summary>
        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception error)
            {
                Console.Error.WriteLine(error);
                return false;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wake = Time + (wait != null ? wait.seconds : StepSeconds / 2);
            return true;
        }
    }
}
