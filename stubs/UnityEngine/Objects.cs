// A plain stand-in for the Unity engine, written from the scripts' calls: objects, components,
// animation, sound, screen and scenes, with only the members that the scripts, example/ and tests/ use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        private bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public override string ToString()
        {
            return this.name + " (" + this.GetType().FullName + ")";
        }

        // Unity destroys at the end of the frame; here the object is gone at once.
        public static void Destroy(Object o)
        {
            // A destroyed component stays in its object's list, so GetComponent keeps returning it
            // in this stub. Unity removes it.
            o.destroyed = true;
            if (o is GameObject gameObject)
            {
                gameObject.components.ForEach(c => c.destroyed = true);
            }
        }

        // A copy of a GameObject at position, whose fields that pointed into the original point into the copy.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            // The copy keeps the original's name and is always active in this stub. Unity adds
            // "(Clone)" to the name, copies the active state and calls Awake on an active clone.
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { [source] = copy, [source.transform] = copy.transform };
            foreach (Component component in source.components.Skip(1))
            {
                Component twin = (Component)Activator.CreateInstance(component.GetType());
                twin.gameObject = copy;
                copy.components.Add(twin);
                map[component] = twin;
            }
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component))
            {
                // As in Unity, only serialized fields are copied: public ones and those marked SerializeField.
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                    }
                }
            }
            copy.transform.position = position;
            return copy as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(g => g && g.activeSelf).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();

        internal List<Component> components = new List<Component>();

        public string tag = "Untagged";

        public int layer;

        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            // Unity sends OnEnable or OnDisable here, but this stub sends neither.
            this.activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake on a component added to an active object, but this stub calls
            // nothing.
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g && g.activeSelf && g.tag == tag);
        }

        // Calls the method, private ones too, on each MonoBehaviour of a living object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            // Here only destruction stops the message. Unity also sends nothing to an inactive
            // object and, by default, logs an error when no script has the method.
            if (!this)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        public new string name
        {
            get { return this.gameObject.name; }
        }

        public string tag
        {
            get { return this.gameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return this.gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        // The stand-in has no rotation, so right and up are the world's x and y.
        public Vector3 right
        {
            get { return new Vector3(1f, 0f, 0f); }
        }

        public Vector3 up
        {
            get { return new Vector3(0f, 1f, 0f); }
        }

        public void Translate(Vector3 translation)
        {
            this.position = this.position + translation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
    }

    public class AudioClip : Object
    {
    }

    // There is no sound, so Play writes a line naming the object and the clip.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine(this.name + " plays " + this.clip.name);
        }
    }

    // There is no art, so every clip lasts one second and nothing blends.
    public class Animator : Behaviour
    {
        private string state;

        private float time;

        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void Play(string stateName)
        {
            this.state = stateName;
            this.time = 0f;
        }

        public void Update(float deltaTime)
        {
            this.time += deltaTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { name = this.state, normalizedTime = this.time };
        }

        public bool IsInTransition(int layerIndex)
        {
            return false;
        }

        public void SetBool(string name, bool value)
        {
            this.parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            // A parameter that was never set gives false here, or 0 from GetFloat. Unity also logs
            // a warning that the parameter does not exist.
            return this.parameters.TryGetValue(name, out object value) && (bool)value;
        }

        public void SetFloat(string name, float value)
        {
            this.parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return this.parameters.TryGetValue(name, out object value) ? (float)value : 0f;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name;

        public float normalizedTime;

        public bool IsName(string name)
        {
            return this.name == name;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Screen
    {
        public static int width = 1024;

        public static int height = 768;

        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // This stub applies the change at once. Unity applies it when the frame ends.
            Screen.width = width;
            Screen.height = height;
            Screen.fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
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

    // There are no scene files, so a load changes only the active scene.
    public static class SceneManager
    {
        // The build's list of scenes, set by the host.
        public static string[] scenesInBuild = new string[0];

        private static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Length)
            {
                Debug.Log("Error: scene " + sceneBuildIndex + " is not in the build's list of scenes");
                return;
            }
            // The active scene changes at once in this stub. Unity finishes a load in the next
            // frame.
            active = new Scene { buildIndex = sceneBuildIndex, name = scenesInBuild[sceneBuildIndex] };
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(System.Array.IndexOf(scenesInBuild, sceneName));
        }
    }
}

namespace UnityEngine.UI
{
    public class Dropdown : MonoBehaviour
    {
        public int value;
    }
}

namespace Unity.VisualScripting
{
    public class DoNotSerialize : System.Attribute
    {
    }
}
