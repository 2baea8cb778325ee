// A plain stand-in for the Unity engine, not Unity: its objects and components, holding their state.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity's Instantiate copies the original with all its components and applies the
        /// rotation; this stub makes a bare object with only the name plus "(Clone)", the tag, the
        /// active state and the position.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Unity destroys at the end of the frame and also removes components; here only a
        /// GameObject is removed, at once, and anything else is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && Engine.objects.Remove(gameObject))
            {
                Engine.Log(obj.name + " destroyed");
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(found => found.activeSelf && found.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                Engine.Log(name + (value ? " shown" : " hidden"));
            }
            activeSelf = value;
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
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Transform target)
        {
            forward = (target.position + position * -1).normalized;
        }

        // worldUp sets only the roll, which the stand-in does not keep.
        public void LookAt(Transform target, Vector3 worldUp)
        {
            LookAt(target);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 position => transform.position;

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collider : Component
    {
    }

    public class Camera : Behaviour
    {
        public override bool enabled
        {
            get => base.enabled;
            set
            {
                if (value != base.enabled)
                {
                    Engine.Log(name + (value ? " on" : " off"));
                }
                base.enabled = value;
            }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        private void Set(string parameter, object value)
        {
            if (!parameters.TryGetValue(parameter, out var old) || !old.Equals(value))
            {
                Engine.Log(name + " " + parameter + " = " + value);
            }
            parameters[parameter] = value;
        }

        public void SetBool(string parameter, bool value)
        {
            Set(parameter, value);
        }

        public void SetInteger(string parameter, int value)
        {
            Set(parameter, value);
        }

        public int GetInteger(string parameter)
        {
            return parameters.TryGetValue(parameter, out var value) ? (int)value : 0;
        }

        public void SetTrigger(string parameter)
        {
            Engine.Log(name + " " + parameter + " triggered");
        }
    }

    public class TextMesh : Component
    {
        private string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (value != shown)
                {
                    Engine.Log(name + " text \"" + value + "\"");
                }
                shown = value;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Engine.Log(name + " sound plays");
        }
    }
}
