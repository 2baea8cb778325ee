// A plain stand-in for the Unity engine, not Unity: the loop that runs a scene's frames, as Unity does,
// and writes a line with the scene's time for each change that a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static string Scene;
        public static bool Quit;
        internal static string pending;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<(GameObject self, Collider other)> touching = new List<(GameObject, Collider)>();
        private static readonly List<(GameObject self, Collider other, bool on)> touches = new List<(GameObject, Collider, bool)>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static readonly List<(MonoBehaviour script, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        private static int frame;
        private static bool building;

        public static string Clock => (frame * Time.deltaTime).ToString("0.00", CultureInfo.InvariantCulture);

        public static void Log(string what)
        {
            if (!building)
            {
                Console.WriteLine(Clock + " " + what);
            }
        }

        // The old scene's objects, overlaps and coroutines go; the builder given for the name makes the new one.
        public static void Load(string name)
        {
            Log("scene " + name + " loaded");
            objects.Clear();
            touching.Clear();
            touches.Clear();
            started.Clear();
            routines.Clear();
            building = true;
            Scenes[name]();
            building = false;
            Scene = name;
            frame = 0;
        }

        // In place of physics: the start says when an object starts or stops touching another's trigger.
        public static void Touch(GameObject self, Collider other, bool on)
        {
            touches.Add((self, other, on));
        }

        public static void Run(int frames)
        {
            for (var i = 0; i < frames && !Quit; i++)
            {
                Input.before = Input.now;
                Input.now = new HashSet<KeyCode>(Held);
                // Every script starts before its first message, as in Unity.
                var scripts = objects.Where(found => found.activeSelf).SelectMany(found => found.components.OfType<MonoBehaviour>()).ToList();
                foreach (var script in scripts)
                {
                    if (started.Add(script))
                    {
                        Call(script, "Start");
                    }
                }
                touching.RemoveAll(touch => !objects.Contains(touch.other.gameObject));
                foreach (var (self, other, on) in touches)
                {
                    if (on && !touching.Contains((self, other)))
                    {
                        touching.Add((self, other));
                        Send(self, "OnTriggerEnter", other);
                    }
                    else if (!on && touching.Remove((self, other)))
                    {
                        Send(self, "OnTriggerExit", other);
                    }
                }
                touches.Clear();
                foreach (var (self, other) in touching.ToList())
                {
                    Send(self, "OnTriggerStay", other);
                }
                foreach (var script in scripts)
                {
                    Call(script, "FixedUpdate");
                }
                foreach (var script in scripts)
                {
                    Call(script, "Update");
                }
                foreach (var waiting in routines.Where(waiting => waiting.frame <= frame).ToList())
                {
                    routines.Remove(waiting);
                    Resume(waiting.script, waiting.routine);
                }
                if (pending == null)
                {
                    frame++;
                }
                else
                {
                    var name = pending;
                    pending = null;
                    Load(name);
                }
            }
        }

        // Runs a coroutine to its next yield; a WaitForSeconds brings it back on the first frame at or past its time.
        internal static void Resume(MonoBehaviour script, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var frames = routine.Current is WaitForSeconds wait ? (int)MathF.Ceiling(wait.seconds / Time.deltaTime - 0.001f) : 1;
                routines.Add((script, routine, frame + frames));
            }
        }

        private static void Send(GameObject self, string message, Collider other)
        {
            foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, other);
            }
        }

        // Messages reach a script's methods by name, private ones too.
        private static void Call(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
