// Stand-in for Unity's player loop, which the engine runs itself: scene loading, the lifecycle calls
// (Awake, OnEnable, Start, Update), coroutines and simulated time. The example registers a builder for
// each scene and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public static class Engine
    {
        /// <summary>
        /// The unscaled seconds of one frame.
        /// </summary>
        public const double Step = 0.02;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static string scene;
        internal static string pending;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static bool building;
        static long frame;
        static double realTime;
        static double gameTime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public double until;
        }

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        /// <summary>
        /// Starts anew: every object goes, kept ones too, time restarts at 0 and the scene loads.
        /// </summary>
        public static void Boot(string scene)
        {
            foreach (GameObject root in roots.ToArray())
            {
                Destroy(root);
            }
            routines.Clear();
            frame = 0;
            realTime = gameTime = 0;
            Time.timeScale = 1;
            Load(scene);
        }

        static void Load(string name)
        {
            pending = null;
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.kept)
                {
                    Destroy(root);
                }
            }
            scene = name;
            building = true;
            builders[name]();
            building = false;
            foreach (GameObject root in roots.ToArray())
            {
                Wake(root);
            }
        }

        /// <summary>
        /// One frame: Start for what has not started, Update, the coroutines, then a scene load asked
        /// for during the frame.
        /// </summary>
        public static void Frame()
        {
            frame++;
            // Real time is counted as frames times Step in this stub, not the wall clock, so a
            // WaitForSecondsRealtime passes only as frames are stepped; in Unity it follows real
            // seconds.
            realTime = frame * Step;
            // deltaTime is a fixed 0.02 seconds times timeScale in this stub, while Unity measures
            // the length of each frame.
            Time.deltaTime = (float)Step * Time.timeScale;
            gameTime += Step * Time.timeScale;
            behaviours.RemoveAll(b => b.destroyed);
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && b.update != null && Live(b))
                {
                    Run(b.update);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && Ready(routine))
                {
                    Advance(routine);
                }
            }
            if (pending != null)
            {
                Load(pending);
            }
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static bool Ready(Routine routine)
        {
            object wait = routine.body.Current;
            if (wait is WaitForSeconds)
            {
                return gameTime >= routine.until - 1e-9;
            }
            if (wait is WaitForSecondsRealtime)
            {
                return realTime >= routine.until - 1e-9;
            }
            // Any other yielded value, including a nested coroutine, resumes on the next frame
            // here; Unity waits for a yielded coroutine to finish.
            return true;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            bool more = false;
            Run(() => more = routine.body.MoveNext());
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            if (routine.body.Current is WaitForSeconds scaled)
            {
                routine.until = gameTime + scaled.seconds;
            }
            else if (routine.body.Current is WaitForSecondsRealtime real)
            {
                routine.until = realTime + real.seconds;
            }
        }

        /// <summary>
        /// Live objects active in the hierarchy, parents before their children, in the order made.
        /// </summary>
        internal static IEnumerable<GameObject> Active()
        {
            Stack<GameObject> stack = new Stack<GameObject>(Enumerable.Reverse(roots));
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                if (go.activeSelf)
                {
                    yield return go;
                    for (int i = go.transform.children.Count - 1; i >= 0; i--)
                    {
                        stack.Push(go.transform.children[i].gameObject);
                    }
                }
            }
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = go;
            go.components.Add(component);
            if (component is MonoBehaviour b)
            {
                MethodInfo update = Method(type, "Update");
                b.update = update == null ? null : (Action)update.CreateDelegate(typeof(Action), b);
                behaviours.Add(b);
            }
            return component;
        }

        /// <summary>
        /// Awake once for each component first found active, even a disabled one, and OnEnable for
        /// each enabled one that has just become active, down the hierarchy.
        /// </summary>
        static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy || b.destroyed)
                {
                    continue;
                }
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.live && go.activeInHierarchy)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Wake(child.gameObject);
                }
            }
        }

        static void Sleep(GameObject go)
        {
            // Deactivating only marks scripts as not live in this stub; no OnDisable is called,
            // unlike Unity, which calls it on each enabled script.
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
            {
                b.live = false;
            }
            foreach (Transform child in go.transform.children)
            {
                Sleep(child.gameObject);
            }
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                Sleep(go);
            }
            else if (!building)
            {
                Wake(go);
            }
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (behaviour is MonoBehaviour b)
            {
                // Disabling a script calls no OnDisable in this stub, unlike Unity.
                if (!b.enabled)
                {
                    b.live = false;
                }
                else if (b.awoken && !building && b.gameObject.activeInHierarchy)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            // Destroy takes effect at once here and calls neither OnDisable nor OnDestroy. Unity
            // destroys after the current update loop and calls both.
            if (obj is GameObject go)
            {
                go.transform.parent = null;
                roots.Remove(go);
                Discard(go);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour b)
                {
                    b.destroyed = true;
                }
            }
        }

        static void Discard(GameObject go)
        {
            go.destroyed = true;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
            {
                b.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                Discard(child.gameObject);
            }
        }

        /// <summary>
        /// Copies an object with its children and components. Every reference into the original,
        /// in the fields and a button's listeners, leads into the copy instead.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool was = building;
            building = true;
            GameObject copy = Clone(original, parent, map);
            copy.name += "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is MonoBehaviour from)
                {
                    MonoBehaviour to = (MonoBehaviour)pair.Value;
                    for (Type type = from.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                    {
                        // Every instance field is copied, private ones too, and an array or list
                        // ends up shared with the original. Unity's Instantiate copies only
                        // serialized fields and gives the copy its own collections.
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            field.SetValue(to, Remap(field.GetValue(from), map));
                        }
                    }
                    to.enabled = from.enabled;
                }
            }
            building = was;
            if (!building && copy.activeInHierarchy)
            {
                Wake(copy);
            }
            return copy;
        }

        static GameObject Clone(GameObject from, Transform parent, Dictionary<object, object> map)
        {
            GameObject to = new GameObject(from.name) { tag = from.tag };
            to.SetActive(from.activeSelf);
            to.transform.parent = parent;
            to.transform.position = from.transform.position;
            to.transform.rotation = from.transform.rotation;
            map[from] = to;
            map[from.transform] = to.transform;
            foreach (Component component in from.components.Skip(1))
            {
                map[component] = Attach(to, component.GetType());
            }
            foreach (Transform child in from.transform.children)
            {
                Clone(child.gameObject, to.transform, map);
            }
            return to;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value != null && map.TryGetValue(value, out object mapped))
            {
                return mapped;
            }
            if (value is Events.UnityEvent unityEvent)
            {
                return unityEvent.Copy(target => map.TryGetValue(target, out object to) ? to : target);
            }
            return value;
        }

        static MethodInfo Method(Type type, string name)
        {
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo method = Method(b.GetType(), name);
            if (method != null)
            {
                Run(() => method.Invoke(b, null));
            }
        }

        /// <summary>
        /// As in Unity, a script's exception is logged and the game goes on.
        /// </summary>
        internal static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Console.Error.WriteLine(e);
            }
        }
    }
}
