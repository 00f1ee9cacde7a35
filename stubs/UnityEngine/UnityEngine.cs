// Stand-in for Unity's engine, not Unity itself: only the members that the scripts and the start call, run frame by frame on a virtual clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(1000001) / 1000000f;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Left as the all-zero default here, unlike Unity, whose identity is (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Copy();
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            Engine.Awake(Engine.Tree(clone));
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Casts to GameObject, so destroying a component throws here, whereas Unity removes
            // just that component.
            Engine.destroyed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T[] FindObjectsOfType<T>()
        {
            return Engine.Active().SelectMany(o => o.GetComponents<T>()).ToArray();
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal bool activeSelf = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only stores the flag; Unity would also send OnEnable or OnDisable and, on first
        /// activation, Awake.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// No Awake is sent for the new component here, unlike Unity; in this stub Awake comes only
        /// from a scene load or Instantiate.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(o => o.tag == tag).ToArray();
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            foreach (Component component in components)
            {
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class ParticleSystem : Component
    {
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            Engine.Coroutine coroutine = new Engine.Coroutine { owner = this, name = methodName, routine = (IEnumerator)method.Invoke(this, null) };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
        }
    }

    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public double wake;
        }

        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static string next;
        internal static double time;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
            started.Clear();
            scene = next = null;
            time = 0;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        public static void Prefab(GameObject prefab)
        {
            objects.RemoveAll(Tree(prefab).Contains);
        }

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds * 60); frame++)
            {
                Step();
            }
        }

        public static void Step()
        {
            time += 1.0 / 60;
            foreach (MonoBehaviour behaviour in Active().SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                if (started.Add(behaviour))
                {
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutines.Contains(coroutine) && time + 1e-4 >= coroutine.wake)
                {
                    Resume(coroutine);
                }
            }
            foreach (GameObject gone in destroyed)
            {
                Remove(gone);
            }
            destroyed.Clear();
            if (next != null)
            {
                foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                {
                    Remove(root);
                }
                int survivors = objects.Count;
                scene = next;
                next = null;
                scenes[scene]();
                // Awake reaches every object the scene builder created, inactive ones included,
                // whereas Unity holds Awake back from an inactive object until it is activated.
                Awake(objects.Skip(survivors).ToList());
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(o => o.activeInHierarchy).ToList();
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject> { root };
            foreach (Transform child in root.transform.children)
            {
                tree.AddRange(Tree(child.gameObject));
            }
            return tree;
        }

        internal static void Awake(List<GameObject> awoken)
        {
            foreach (MonoBehaviour behaviour in awoken.SelectMany(o => o.GetComponents<MonoBehaviour>()))
            {
                Send(behaviour, "Awake");
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
            {
                coroutine.wake = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            else
            {
                coroutines.Remove(coroutine);
            }
        }

        static void Remove(GameObject gone)
        {
            List<GameObject> tree = Tree(gone);
            objects.RemoveAll(tree.Contains);
            coroutines.RemoveAll(c => tree.Contains(c.owner.gameObject));
            gone.transform.SetParent(null);
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Derives from Component, not from MonoBehaviour as Unity's Image does, so it is never sent
    /// Start or Update and Click never searches it.
    /// </summary>
    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}
