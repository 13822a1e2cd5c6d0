// Stand-in for the Unity engine's objects, components and player loop: scenes are lists of
// GameObjects that the host builds in code; Engine runs their frames as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity also destroys components and other objects, and does so after the current frame's
        /// updates; here only a GameObject is handled, at once, and any other object is left as it
        /// is.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null) return;
            go.activeSelf = false;
            Engine.Objects.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Components().OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string may be assigned here, whereas Unity throws for a tag not defined in the
        /// project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> scene;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene = Engine.Building ?? Engine.Objects;
            scene.Add(this);
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity, and activating calls OnEnable only
        /// for objects of the loaded scene.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy && scene == Engine.Objects) Engine.Enable(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity calls Awake and, on an active object, OnEnable as soon as a script is added; this
        /// stub calls neither.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
            if (r.Step()) Engine.Routines.Add(r);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Routines.Add(new Engine.Routine { owner = this, method = methodName, at = Engine.Clock + time, frame = Engine.FrameCount });
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's side: builds scenes by name, loads them and runs their frames with the life cycle
    /// of Unity's player loop (OnEnable, Start, Update, coroutines and Invoke, LateUpdate).
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static string SceneName;
        internal static List<GameObject> Building;
        internal static readonly List<Routine> Routines = new List<Routine>();
        internal static double Clock;
        internal static int FrameCount;
        internal static string PendingScene;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double at;
            public int frame;

            public bool Step()
            {
                if (!steps.MoveNext()) return false;
                WaitForSeconds wait = steps.Current as WaitForSeconds;
                at = Clock + (wait == null ? 0 : wait.seconds);
                frame = FrameCount;
                return true;
            }
        }

        /// <summary>Builds the scene registered under this name and starts it now: OnEnable, then Start.</summary>
        public static void Load(string name)
        {
            Console.WriteLine("scene: " + name);
            Building = new List<GameObject>();
            Scenes[name]();
            Routines.Clear();
            Objects = Building;
            Building = null;
            SceneName = name;
            // Scripts never get Awake here, though Unity calls it before OnEnable; they get
            // OnEnable and then Start.
            foreach (GameObject go in Objects.Where(o => o.transform.parent == null && o.activeSelf).ToList()) Enable(go);
            StartNew();
        }

        /// <summary>Calls Start on the active scripts that have not started yet, before anything else reaches them.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static void Enable(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, "OnEnable");
            for (int i = 0; i < go.transform.childCount; i++)
                if (go.transform.GetChild(i).gameObject.activeSelf) Enable(go.transform.GetChild(i).gameObject);
        }

        internal static IEnumerable<Component> Components()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Components().OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Runs one frame of the given real seconds, then loads a scene asked for during it.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Clock += Time.deltaTime;
            FrameCount++;
            Input.NextFrame();
            StartNew();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "Update");
            foreach (Routine r in Routines.ToList())
            {
                if (!Routines.Contains(r) || r.frame >= FrameCount || Clock + 1e-6 < r.at) continue;
                if (r.method != null)
                {
                    Routines.Remove(r);
                    Call(r.owner, r.method);
                }
                else if (!r.owner.gameObject.activeInHierarchy || !r.Step()) Routines.Remove(r);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "LateUpdate");
            if (PendingScene != null)
            {
                string name = PendingScene;
                PendingScene = null;
                Load(name);
            }
        }

        /// <summary>Sends a message such as OnTriggerEnter to every script on the object, as the physics engine does.</summary>
        public static void Send(GameObject target, string method, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) Call(b, method, argument);
        }

        /// <summary>Calls the named method with these arguments, where the object's class has it, as Unity calls its messages.</summary>
        public static bool Call(object target, string method, params object[] arguments)
        {
            MethodInfo info = null;
            for (Type t = target.GetType(); info == null && t != null; t = t.BaseType)
                info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Length);
            if (info == null) return false;
            try
            {
                info.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
