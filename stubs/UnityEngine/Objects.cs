// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain C#, only what the game's scripts call and what the stand-in's
// frame loop in Engine.cs needs. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary> A component of that type or a subtype on an active object of the scene.
        /// </summary>
        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary> Copies the original's object and its components (fields shallow-copied) into the
        /// scene at that place and returns the copy of what was passed.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            Object result = copy;
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = component.CopyTo(copy);
                if (component == original) result = clone;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken(copy);
            return result;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary> Removes the object, or the component from its object, after that much game time.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.After(t, () =>
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.Remove();
                    Engine.objects.Remove(gameObject);
                }
                else
                {
                    ((Component)obj).gameObject.components.Remove((Component)obj);
                }
            });
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        /// <summary> Sends OnDestroy to the behaviours that woke, then marks the object destroyed.
        /// </summary>
        internal void Remove()
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray()) behaviour.Send("OnDestroy");
            destroyed = true;
        }

        /// <summary> Sends a message to every behaviour of the object, enabled or not, as the engine
        /// does for trigger and collision messages.
        /// </summary>
        internal void Message(string message, object arg)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Send(message, arg);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Renderer renderer => gameObject.renderer;
        public Animation animation => GetComponent<Animation>();

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject target)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            if (copy is Behaviour behaviour) behaviour.awoken = behaviour.started = false;
            target.components.Add(copy);
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, () => Send(methodName));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            void Repeat()
            {
                Send(methodName);
                Engine.After(repeatRate, Repeat);
            }
            Engine.After(time, Repeat);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary> Calls the method of that name, private ones too, unless the object was destroyed;
        /// an exception is printed and the caller goes on.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            if (!methods.TryGetValue((GetType(), message), out MethodInfo method))
            {
                method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(GetType(), message)] = method;
            }
            if (method == null || gameObject.destroyed) return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + " in " + GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }
}
