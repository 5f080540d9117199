// Stand-in for the Unity engine, so that the game's scripts run outside it: only the members that
// src/ and example/ call, each doing its work in a few lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A field that the inspector fills.</summary>
    public class SerializeField : Attribute { }

    /// <summary>Base of what the engine keeps.</summary>
    public class Object
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public string name;

        /// <summary>Copies the hierarchy; a reference inside it points at the copy.</summary>
        public static Object Instantiate(Object _original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)_original, copies);
            foreach (Object c in copies.Values)
            {
                foreach (FieldInfo f in c.GetType().GetFields(Members))
                {
                    if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object n))
                    {
                        f.SetValue(c, n);
                    }
                }
            }
            return copy;
        }
        private static GameObject Copy(GameObject _original, Dictionary<Object, Object> _copies)
        {
            GameObject g = new GameObject(_original.name);
            _copies[_original] = g;
            _copies[_original.transform] = g.transform;
            foreach (Component c in _original._components.Skip(1))
            {
                Component n = (Component)c.MemberwiseClone();
                n.gameObject = g;
                g._components.Add(n);
                _copies[c] = n;
            }
            foreach (Transform t in _original.transform._children)
            {
                Copy(t.gameObject, _copies).transform.SetParent(g.transform, false);
            }
            return g;
        }
        public static void DestroyImmediate(Object _obj)
        {
            GameObject g = (GameObject)_obj;
            g.transform.SetParent(null, false);
            SceneManager._objects.Remove(g);
            g.transform._children.ToList().ForEach(t => DestroyImmediate(t.gameObject));
        }
        public static void DontDestroyOnLoad(Object _obj) => ((GameObject)_obj)._keep = true;
        public static T FindObjectOfType<T>() => SceneManager._objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
        internal void Call(string _method) => GetType().GetMethod(_method, Members)?.Invoke(this, null);
    }

    /// <summary>An object of the scene: its Transform first, then the rest.</summary>
    public class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal bool _keep;
        public Transform transform;

        public GameObject(string _name)
        {
            name = _name;
            transform = AddComponent<Transform>();
            SceneManager._objects.Add(this);
        }
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            _components.Add(c);
            return c;
        }
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>A script, whose Awake, Start and Update the engine calls.</summary>
    public class MonoBehaviour : Component
    {
        internal bool _awoken;
    }

    /// <summary>Place in the hierarchy, and the angles turned.</summary>
    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> _children = new List<Transform>();
        public Vector3 eulerAngles;

        public int childCount => _children.Count;
        public Transform GetChild(int _index) => _children[_index];
        public void SetParent(Transform _p, bool _worldPositionStays)
        {
            _parent?._children.Remove(this);
            _parent = _p;
            _p?._children.Add(this);
        }
        public void Rotate(float _x, float _y, float _z)
        {
            eulerAngles.x += _x;
            eulerAngles.y += _y;
            eulerAngles.z += _z;
        }
    }

    /// <summary>Three angles.</summary>
    public struct Vector3 { public float x, y, z; }

    /// <summary>An image asset: only its name.</summary>
    public class Sprite : Object { }

    /// <summary>Plays animations: here it remembers the last trigger.</summary>
    public class Animator : Component
    {
        internal string _trigger;
        public void SetTrigger(string _name) => _trigger = _name;
    }

    /// <summary>A sound source: nothing is played.</summary>
    public class AudioSource : Component { }

    /// <summary>A finger on the screen.</summary>
    public struct Touch { }

    /// <summary>The length of the current frame.</summary>
    public static class Time { public static float deltaTime; }

    /// <summary>The keyboard's axes, set by the host.</summary>
    public static class Input
    {
        internal static Dictionary<string, float> _axes = new Dictionary<string, float>();
        public static float GetAxis(string _axisName) => _axes.GetValueOrDefault(_axisName);
    }

    /// <summary>Saves go to the working folder, or where the tests say.</summary>
    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
    }

    /// <summary>JSON of an object's public fields.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object _obj) => JsonSerializer.Serialize(_obj, _obj.GetType(), _options);
        public static T FromJson<T>(string _json) => JsonSerializer.Deserialize<T>(_json, _options);
    }
}

namespace UnityEngine.UI
{
    /// <summary>A label.</summary>
    public class Text : Component { public string text; }

    /// <summary>A field that the player types into.</summary>
    public class InputField : Component { public string text; }

    /// <summary>Shows a sprite.</summary>
    public class Image : Component { public Sprite sprite; }
}

namespace UnityEngine.Video
{
    /// <summary>Plays a clip: here it only holds it.</summary>
    public class VideoPlayer : Component { public VideoClip clip; }

    /// <summary>A video asset: only its name.</summary>
    public class VideoClip : Object { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A loaded scene.</summary>
    public struct Scene { public string name; }

    /// <summary>Keeps the scene's objects, loads scenes through the host, runs frames.</summary>
    public static class SceneManager
    {
        internal static List<GameObject> _objects = new List<GameObject>();
        internal static Action<string> _build;
        private static string _active;

        public static Scene GetActiveScene() => new Scene { name = _active };
        /// <summary>Drops what is not kept, has the host build the scene, then awakes and starts it.</summary>
        public static void LoadScene(string _sceneName)
        {
            _objects.RemoveAll(g => !g._keep);
            _active = _sceneName;
            _build(_sceneName);
            List<MonoBehaviour> fresh = Scripts().Where(b => !b._awoken).ToList();
            fresh.ForEach(b => b._awoken = true);
            fresh.ForEach(b => b.Call("Awake"));
            fresh.ForEach(b => b.Call("Start"));
        }
        internal static void Frame(float _deltaTime)
        {
            Time.deltaTime = _deltaTime;
            Scripts().ToList().ForEach(b => b.Call("Update"));
        }
        private static IEnumerable<MonoBehaviour> Scripts() => _objects.SelectMany(g => g._components.OfType<MonoBehaviour>());
    }
}
