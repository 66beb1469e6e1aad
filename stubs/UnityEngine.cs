/*
 * Stand-in for the Unity engine, which can't run here: no rendering and no physics, only what lets
 * the game's scripts run. Objects and their hierarchy, the script lifecycle (Awake, OnEnable, Start,
 * Update, coroutines) driven by Engine.Frame, game time, PlayerPrefs in a text file, scene loading
 * over the scenes that the host builds, and web requests over HttpClient.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> roots = new List<GameObject>();
        public static int scene = -1;
        internal static Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();

        // One frame: game time moves on, new scripts start, coroutines move on once, every active
        // script updates, objects due are destroyed and a scene allowed to activate is loaded.
        public static void Frame()
        {
            Time.time += Time.timeScale / 60f;
            List<MonoBehaviour> scripts = roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
            {
                m.started = true;
                m.Call("Start");
            }
            foreach (MonoBehaviour m in scripts)
            {
                if (!m.gameObject.activeInHierarchy)
                {
                    m.routines.Clear();
                }
                foreach (IEnumerator r in m.routines.ToList())
                {
                    // Any other yielded value, null included, resumes on the next frame. Unity
                    // would instead honour timed waits.
                    if (!(r.Current is AsyncOperation op && !op.isDone) && !r.MoveNext())
                    {
                        m.routines.Remove(r);
                    }
                }
            }
            foreach (MonoBehaviour m in scripts.Where(m => m.gameObject.activeInHierarchy))
            {
                m.Call("Update");
            }
            foreach (GameObject g in destroyAt.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
            {
                destroyAt.Remove(g);
                g.Remove();
            }
            AsyncOperation load = SceneManagement.SceneManager.pending;
            if (load != null && load.allowSceneActivation)
            {
                SceneManagement.SceneManager.LoadScene(load.scene);
                load.progress = 1f;
                load.finished = () => true;
            }
        }

        // Awake once, then OnEnable, for every script that has just become active in the hierarchy.
        internal static void Wake(GameObject g)
        {
            foreach (MonoBehaviour m in g.GetComponentsInChildren<MonoBehaviour>())
            {
                if (!m.awoken)
                {
                    m.awoken = true;
                    m.Call("Awake");
                }
                m.Call("OnEnable");
            }
        }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, Vector3.zero, Quaternion.identity, null);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetParent(parent);
            copy.Copy(original);
            // Position and rotation are set as local values under parent, while Unity's
            // Instantiate takes them in world space.
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            if (copy.activeInHierarchy)
            {
                Engine.Wake(copy);
            }
            return copy;
        }

        /// <summary>
        /// This only schedules removal for the end of a frame; no OnDisable or OnDestroy runs,
        /// unlike Unity. A second call replaces the time set by the first.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.destroyAt[obj] = Time.time + t;
        }

        internal Component Clone(GameObject owner)
        {
            // This is a shallow copy: fields that point into the original's hierarchy keep
            // pointing there. Unity instead points them at the matching objects of the copy.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour m)
            {
                m.routines = new List<IEnumerator>();
                m.awoken = m.started = false;
            }
            return c;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        bool active = true;
        bool removed;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !removed && (parent == null || parent.activeInHierarchy);

        /// <summary>
        /// Turning an object off calls no OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Engine.Wake(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(System.Type type)
        {
            Component c = (Component)System.Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(System.Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        // Like the engine's, only objects active in the hierarchy are searched.
        public T[] GetComponentsInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return new T[0];
            }
            return components.OfType<T>().Concat(children.ToList().SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }

        public IEnumerable<GameObject> Descendants()
        {
            return new[] { this }.Concat(children.SelectMany(c => c.Descendants()));
        }

        internal void SetParent(Transform p)
        {
            (parent == null ? Engine.roots : parent.children).Remove(this);
            parent = p?.gameObject;
            (parent == null ? Engine.roots : parent.children).Add(this);
        }

        internal void Copy(GameObject original)
        {
            active = original.active;
            components = original.components.Select(c => c.Clone(this)).ToList();
            transform = (Transform)components[0];
            foreach (GameObject child in original.children)
            {
                GameObject copy = new GameObject(child.name);
                copy.SetParent(transform);
                copy.Copy(child);
            }
        }

        internal void Remove()
        {
            removed = true;
            (parent == null ? Engine.roots : parent.children).Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return gameObject.parent?.transform; }
            // Reparenting keeps the local position, rotation and scale, whereas Unity's setter
            // keeps the world values.
            set { gameObject.SetParent(value); }
        }

        public void Rotate(Vector3 eulers)
        {
            Vector3 e = localRotation.eulerAngles + eulers;
            // Angles are added per axis and wrapped with %, which keeps the sign, so -10 turned by
            // -360 gives -10. Unity composes rotations instead, so the results differ once more
            // than one axis turns.
            localRotation.eulerAngles = new Vector3(e.x % 360f, e.y % 360f, e.z % 360f);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        internal List<IEnumerator> routines = new List<IEnumerator>();

        // The first step runs at once, as in the engine; the rest once a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add(routine);
            }
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        }

        // Calls a lifecycle method by name when the script has one; what it throws is logged and the
        // frame goes on, as in the engine.
        internal void Call(string method)
        {
            try
            {
                GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class ParticleSystem : Component
    {
        public float gravityModifier;
        public float startSpeed;
    }

    public class AsyncOperation
    {
        public float progress;
        public bool allowSceneActivation = true;
        internal int scene;
        internal System.Func<bool> finished = () => false;
        public bool isDone => finished();
    }

    public static class Time
    {
        /// <summary>
        /// This is a writable field that grows by timeScale/60 in each Engine.Frame, not with real
        /// elapsed time. Unity's Time.time is read-only.
        /// </summary>
        public static float time;
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// NextDouble never reaches 1, so value is below 1 and Range stays below max, whereas Unity
        /// includes both ends.
        /// </summary>
        public static float value => (float)random.NextDouble();

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            System.Console.WriteLine("OpenURL " + url);
        }
    }

    // Saved between runs in PlayerPrefs.txt in the working directory, one KEY=VALUE a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, string>();
                    foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            prefs[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
                return prefs;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            return Prefs.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            // Ints are stored as text, so GetString on a key set by SetInt returns that text.
            // Unity keeps the types apart and returns the default.
            return int.TryParse(GetString(key, null), out int value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            // The whole file is rewritten on each set, whereas Unity writes on Save or on
            // quitting.
            File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.Delete(file);
        }
    }

    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
    }

    // Holds its Euler angles as they are, in degrees.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Filled by the host: scene i is built by scenes[i].
        public static List<System.Action> scenes = new List<System.Action>();
        internal static AsyncOperation pending;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            pending = new AsyncOperation { progress = 0.9f, scene = sceneBuildIndex };
            return pending;
        }

        // The current scene's objects go; the scene at that index is built, then woken.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = null;
            foreach (GameObject g in Engine.roots.ToList())
            {
                g.Remove();
            }
            scenes[sceneBuildIndex]();
            Engine.scene = sceneBuildIndex;
            foreach (GameObject g in Engine.roots.ToList())
            {
                Engine.Wake(g);
            }
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        static HttpClient client = new HttpClient();
        string url;
        public string error;
        public bool isNetworkError;
        public bool isHttpError;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri };
        }

        public AsyncOperation SendWebRequest()
        {
            Task send = Send();
            return new AsyncOperation { finished = () => send.IsCompleted };
        }

        async Task Send()
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    isHttpError = true;
                    error = "HTTP " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (System.Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }

        public void Dispose()
        {
        }
    }

    public class DownloadHandler
    {
        public string text;
    }
}
