// Stand-in for the Unity engine, not the engine: game objects, components, transforms and the frame
// loop, with only the members that src/ and the host's part call. No rendering and no physics.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The copy keeps the original's name, unlike Unity, which adds "(Clone)"; Find and the
        /// tests here rely on the bare name.
        /// </summary>
        public static GameObject Instantiate(GameObject original) => original.Copy(null);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame that is t seconds on; Destroy(null) does nothing.
        /// </summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null)
            {
                Engine.destroys.Add((obj, Engine.time + t));
            }
        }

        public static Object FindObjectOfType(Type type) =>
            Engine.Live().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy =>
            activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();

        /// <summary>
        /// Calls the method of that name, private too, on each of the object's components.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently, unlike Unity, whose SendMessage
            // logs an error when no component receives it and calls only MonoBehaviours.
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.rotation = transform.rotation;
            copy.components.AddRange(components.Skip(1).Select(c => c.Clone(copy)));
            foreach (Transform child in transform)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }

        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        /// <summary>
        /// A plain field that is not combined with the parent's, unlike Unity, where rotation is in
        /// world space.
        /// </summary>
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Adds positions only and ignores the parent's rotation and scale, which Unity
            // applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Turns the object about z so that its x axis points along the value.
        /// </summary>
        public Vector3 right
        {
            set => rotation = Quaternion.Euler(0, 0, (float)(Math.Atan2(value.y, value.x) * 180 / Math.PI));
        }

        /// <summary>
        /// Matches direct children by exact name only, unlike Unity, which also takes a path with
        /// slashes.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
            {
                position = world;
            }
        }

        public void SetAsFirstSibling()
        {
            parent.children.Remove(this);
            parent.children.Insert(0, this);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    /// <summary>
    /// The frame loop that the Unity engine runs; the host calls RunFrame.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static List<(IEnumerator routine, float at)> coroutines = new List<(IEnumerator, float)>();
        internal static float time;

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Behaviours(GameObject o) =>
            o.activeInHierarchy ? o.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToArray() : [];

        /// <summary>
        /// Runs one frame: Start of new components, Update, coroutines, then the destroys that fall
        /// due. Returns whether coroutines or destroys are still waiting.
        /// </summary>
        public static bool RunFrame(float seconds)
        {
            time += seconds;
            Input.NextFrame();
            var waiting = coroutines.ToArray();
            // Only Start and Update are called, unlike Unity, which also calls Awake, OnEnable,
            // FixedUpdate and LateUpdate.
            for (int i = 0; i < objects.Count; i++)
            {
                foreach (MonoBehaviour behaviour in Behaviours(objects[i]).Where(b => !b.started))
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (GameObject o in objects.ToArray())
            {
                foreach (MonoBehaviour behaviour in Behaviours(o).Where(b => b.started))
                {
                    behaviour.Call("Update");
                }
            }
            foreach (var coroutine in waiting.Where(c => c.at <= time))
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.routine);
            }
            foreach (var destroy in destroys.ToArray().Where(d => d.at <= time))
            {
                destroys.Remove(destroy);
                DestroyNow(destroy.obj);
            }
            return coroutines.Count + destroys.Count > 0;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            else if (obj is GameObject o && objects.Remove(o))
            {
                o.transform.SetParent(null, false);
                foreach (Transform child in o.transform)
                {
                    DestroyNow(child.gameObject);
                }
            }
        }
    }
}
