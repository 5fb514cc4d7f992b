// Stands in for Unity's objects: only what the game's scripts and its start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() => GameObject.loaded.Where(gameObject => gameObject.active).SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();

        public static void DontDestroyOnLoad(GameObject target) => target.keptOnLoad = true;

        /// <summary>
        /// Removes the object at once, where Unity destroys it after the current update.
        /// </summary>
        public static void Destroy(GameObject target) => GameObject.loaded.Remove(target);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> loaded = new();
        internal List<Component> components = new();
        internal bool keptOnLoad, active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            loaded.Add(this);
        }

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.SendMessage("Awake");
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                component.SendMessage(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        /// <summary>
        /// Calls the method on this component only, unlike Unity's Component.SendMessage, which
        /// reaches every script on the object; a missing method is skipped silently.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }
}
