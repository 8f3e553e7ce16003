// Stand-in for the Unity engine, which can't run here: only the members that the game and Program.cs call.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Resources/NAME.txt holds a child a line: "Path/Of/Object: Full.Type.Name", the type optional.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var made = new Dictionary<string, GameObject> { [""] = new GameObject(original.name) };
            made[""].transform.position = position;
            foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", original.name + ".txt")))
            {
                var parts = line.Split(": ");
                var cut = parts[0].LastIndexOf('/');
                var child = made[parts[0]] = new GameObject(parts[0][(cut + 1)..]) { parent = made[parts[0][..Math.Max(cut, 0)]] };
                if (parts.Length > 1)
                {
                    child.AddComponent(Type.GetType(parts[1]));
                }
            }
            return made[""];
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Unity loads a Resources asset and gives null for a missing path; this stub always
        /// returns a bare Object named by the path.
        /// </summary>
        public static Object Load(string path) => new Object { name = path };
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new();
        public GameObject parent;
        public bool activeSelf = true;
        public Transform transform = new();
        internal List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T[] GetComponentsInChildren<T>() => scene.Where(o => o.Under(this)).SelectMany(o => o.components.OfType<T>()).ToArray();

        // A name with '/' is a path of names down to the object sought.
        public static GameObject Find(string name) => scene.Find(o => o.Is(name.Split('/')));

        bool Under(GameObject root) => this == root || parent != null && parent.Under(root);
        bool Is(string[] path) => name == path[^1] && (path.Length == 1 || parent != null && parent.Is(path[..^1]));
    }

    public class Component : Object { public GameObject gameObject; }
    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool started;
        List<(IEnumerator routine, int due)> routines = new();
        List<(string method, int due, float rate)> invokes = new();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Time.After(routine.Current is WaitForSeconds wait ? wait.seconds : 0.01f)));
            }
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.After(time), repeatRate));
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);

        /// <summary>
        /// Unity also calls Update every frame; this stub runs only Start, due coroutines and due
        /// invokes.
        /// </summary>
        internal void RunFrame()
        {
            if (!started)
            {
                started = true;
                if (GetType().GetMethod("Start", Any)?.Invoke(this, null) is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
            foreach (var due in routines.FindAll(r => r.due <= Time.frame))
            {
                routines.Remove(due);
                StartCoroutine(due.routine);
            }
            foreach (var due in invokes.FindAll(i => i.due <= Time.frame))
            {
                // Rescheduled before the call, so that a CancelInvoke in it holds.
                if (invokes.Remove(due))
                {
                    invokes.Add((due.method, Time.After(due.rate), due.rate));
                    GetType().GetMethod(due.method, Any).Invoke(this, null);
                }
            }
        }
    }

    public static class Time
    {
        internal static int frame;
        /// <summary>
        /// Unlike Unity's real clock, time here runs at a fixed hundred frames a second:
        /// After(1.5f) on frame 10 gives frame 160.
        /// </summary>
        internal static int After(float seconds) => frame + (int)MathF.Round(seconds * 100);

        public static void Frame()
        {
            // Unity skips behaviours on inactive objects; this stub checks only enabled, so
            // SetActive(false) stops nothing.
            foreach (var behaviour in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
            {
                behaviour.RunFrame();
            }
            frame++;
        }
    }

    public static class Application
    {
        public static string loadedLevelName;

        /// <summary>
        /// Unity finishes the load on the next frame and builds the new scene; this stub empties
        /// the scene list at once and builds nothing.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            GameObject.scene.Clear();
            Debug.Log("LoadLevel " + name);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("PlayClipAtPoint " + clip.name);
    }

    public class Transform { public Vector3 position; }
    public class MeshRenderer : Component { public Material material = new(); }
    public class Material { public Color color = new(1, 1, 1, 1); }
    public class TextMesh : Component { public string text; }
    public class AudioClip : Object { }
    public record WaitForSeconds(float seconds);
    public record struct Color(float r, float g, float b, float a);
    public record struct Vector3(float x, float y, float z);
    public struct Quaternion { public static Quaternion identity; }
    public static class Mathf { public static int RoundToInt(float f) => (int)MathF.Round(f); }
}
