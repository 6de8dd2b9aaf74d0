// A plain stand-in for the Unity engine, not Unity's code: only the members that the game's scripts
// call, the few that the host (example/) needs to build and run a scene, and what the engine itself
// does with scripts (their messages, scene loads, frame time).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object leaves the scene at once
        public static void Destroy(Object obj) => GameObject.live.Remove((GameObject)obj);

        // The object survives scene loads
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // The shown objects of type T, and the components of shown objects
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public static GameObject Find(string name) => live.Find(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => live.Find(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(g => g.activeInHierarchy && g.tag == tag).ToArray();

        // Calls the method of that name on each script of the object, private ones too, as the engine
        // does with its messages
        internal void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;

        // Nothing is rotated here, so the local axes are the world's
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        // t is clamped to 0..1
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // The frame's seconds times timeScale
        public static float deltaTime;
    }

    public static class Input
    {
        // The value held for each axis, set by the host
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();
        static string file;

        // Set by the host: the prefs are read from this file now and written to it on every change
        public static void UseFile(string path)
        {
            file = path;
            prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        // 0 when absent
        public static int GetInt(string key) => int.TryParse(prefs.GetValueOrDefault(key), out int value) ? value : 0;
        public static float GetFloat(string key) => float.TryParse(prefs.GetValueOrDefault(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => prefs.ContainsKey(key);

        public static void DeleteAll()
        {
            prefs.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            prefs[key] = value;
            Save();
        }

        static void Save()
        {
            if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    // Art is a blank placeholder: a material is only its name
    public class Material : Object
    {
        public Material(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    // The engine's loop, which the host drives
    public static class Engine
    {
        // One frame: Update on the scripts of every shown object, then LateUpdate, then the scene load
        // asked for during it
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<GameObject> shown = GameObject.live.FindAll(g => g.activeInHierarchy);
            shown.ForEach(g => g.Send("Update"));
            shown.ForEach(g => g.Send("LateUpdate"));
            SceneManager.LoadPending();
        }

        public static void Collide(GameObject a, GameObject b)
        {
            a.Send("OnCollisionEnter", new Collision { gameObject = b });
            b.Send("OnCollisionEnter", new Collision { gameObject = a });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        // Set by the host: the scenes in build order, each with the code that builds it
        public static List<(string name, Action build)> scenesInBuild = new List<(string name, Action build)>();
        static Scene activeScene;
        static int? pending;

        public static Scene GetActiveScene() => activeScene;

        // The load takes effect after the current frame or click
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = scenesInBuild.FindIndex(s => s.name == sceneName);

        // The old scene's objects go, those kept by DontDestroyOnLoad aside; the new scene is built,
        // then the scripts of its shown objects get Awake, then Start
        public static void LoadPending()
        {
            if (pending == null) return;
            int index = pending.Value;
            pending = null;
            GameObject.live.RemoveAll(g => !g.kept);
            activeScene = new Scene { buildIndex = index, name = scenesInBuild[index].name };
            int first = GameObject.live.Count;
            scenesInBuild[index].build();
            List<GameObject> shown = GameObject.live.Skip(first).Where(g => g.activeInHierarchy).ToList();
            shown.ForEach(g => g.Send("Awake"));
            shown.FindAll(GameObject.live.Contains).ForEach(g => g.Send("Start"));
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        ToggleGroup toggleGroup;
        bool on;

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup = value;
                value.toggles.Add(this);
            }
        }

        // Switching one on switches the others of its group off
        public bool isOn
        {
            get => on;
            set
            {
                on = value;
                if (on && group != null) group.toggles.ForEach(other => other.on = other == this);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal List<Toggle> toggles = new List<Toggle>();
        public IEnumerable<Toggle> ActiveToggles() => toggles.Where(t => t.isOn);
    }

    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
