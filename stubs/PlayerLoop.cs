// Stand-in for the Unity engine's player loop: runs the frames of the one loaded scene (Awake, Start,
// Update, coroutines, invokes, OnGUI), loads levels through the host's scene builders and carries
// every printed line to the host. A plain stand-in, not a rebuild.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames of one loaded scene by reflection: each Frame wakes and starts new
    /// behaviours, calls Update, steps due coroutines and invokes, then OnGUI, advances the clock,
    /// clears pressed keys and performs any load requested during the frame, while Load rebuilds
    /// the object list through the host's builder.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float resumeAt;
        }

        /// <summary>Where every printed line goes.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>The host's builder for a scene name; null when the scene is not in the build.</summary>
        public static Func<string, Action> SceneBuilder = name => null;
        /// <summary>Scene names by build index.</summary>
        public static string[] BuildScenes = new string[0];
        public static bool HasQuit { get; internal set; }
        /// <summary>How many scenes have been loaded.</summary>
        public static int LoadCount { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Routine> invokes = new List<Routine>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static string levelToLoad;
        private static long frameCount;

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        /// <summary>Every object in hierarchy order, roots in the order they were made.</summary>
        private static List<GameObject> All()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in objects.Where(o => o.transform.parent == null))
            {
                AddTree(root.transform, list);
            }
            return list;
        }

        private static void AddTree(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform child in t.Children())
            {
                AddTree(child, list);
            }
        }

        public static List<GameObject> Active()
        {
            return All().FindAll(o => o.activeInHierarchy);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        public static void Frame()
        {
            // Awake runs at the start of the first frame that finds the active object, not when
            // the object is made as in Unity.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                CallByName(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                CallByName(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    CallByName(b, "Update");
                }
            }
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            foreach (Routine r in routines.ToArray())
            {
                if (Due(r) && routines.Contains(r))
                {
                    Step(r);
                }
            }
            foreach (Routine r in invokes.ToArray())
            {
                if (Due(r))
                {
                    invokes.Remove(r);
                    CallByName(r.owner, r.name);
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
            {
                // OnGUI is called once per frame here, unlike Unity, which calls it at least twice
                // per frame (for layout and repaint) and once more for each input event.
                CallByName(b, "OnGUI");
            }
            frameCount++;
            // Time follows a fixed 30 frames a second whatever the real time: after 45 frames it
            // reads 1.5, unlike Unity, where it follows the frame's real duration.
            Time.time = (float)(frameCount / 30.0);
            keysDown.Clear();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                Load(name);
            }
        }

        /// <summary>Destroys every object and runs the host's builder for that scene.</summary>
        public static void Load(string name)
        {
            Action build = SceneBuilder(name);
            if (build == null)
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // Objects are simply dropped: no OnDisable or OnDestroy is called, unlike a scene load
            // in Unity.
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            build();
            LoadCount++;
            Output("== scene " + name);
        }

        internal static void LoadAtFrameEnd(string name)
        {
            levelToLoad = name;
        }

        /// <summary>Calls that method, when it has one, on every behaviour of every active object.</summary>
        public static void Broadcast(string methodName, object value)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                MethodInfo method = FindMethod(b, methodName);
                if (method != null)
                {
                    Call(b, method, value);
                }
            }
        }

        private static bool Due(Routine r)
        {
            return Time.time >= r.resumeAt - 0.001f;
        }

        internal static MethodInfo FindMethod(object target, string methodName)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        private static void CallByName(MonoBehaviour b, string methodName)
        {
            MethodInfo method = FindMethod(b, methodName);
            if (method != null)
            {
                Call(b, method, null);
            }
        }

        /// <summary>A script call: an exception is printed and the frame goes on, as in the engine.</summary>
        internal static object Call(object target, MethodInfo method, object value)
        {
            object result = null;
            Guard(() => result = method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null));
            return result;
        }

        /// <summary>Runs a script call; an exception is printed and the caller goes on.</summary>
        public static void Guard(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        private static void Report(Exception e)
        {
            Output("exception: " + e.GetType().Name + ": " + e.Message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName, object value)
        {
            MethodInfo method = FindMethod(owner, methodName);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return;
            }
            if (Call(owner, method, value) is IEnumerator steps)
            {
                Routine r = new Routine { owner = owner, name = methodName, steps = steps };
                routines.Add(r);
                Step(r);
            }
        }

        /// <summary>Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds its time.</summary>
        private static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds resumes one frame later, unlike Unity,
            // where WaitForEndOfFrame, for one, resumes within the same frame.
            r.resumeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
        }
    }
}
