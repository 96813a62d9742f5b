// Stand-in for Unity's GameObject, not the real engine: Awake on activation and SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        private static readonly List<GameObject> sAll = new List<GameObject>();
        private readonly List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sAll.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => mActive;

        internal Component[] Components => mComponents.ToArray();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            sAll.Where(obj => obj.mActive && obj.tag == tag).ToArray();

        /// <summary>
        /// Activation calls only Awake, once per component; Unity also runs OnEnable and later
        /// Start, which the host must send here.
        /// </summary>
        public void SetActive(bool value)
        {
            mActive = value;
            if (value)
            {
                foreach (Component component in Components)
                {
                    Wake(component);
                }
            }
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            mComponents.Add(component);
            if (mActive)
            {
                Wake(component);
            }
            return component;
        }

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A component without the method is skipped silently, unlike Unity's default SendMessage,
        /// which logs an error when no receiver exists.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in Components.OfType<MonoBehaviour>())
            {
                Call(behaviour, methodName, value);
            }
        }

        private static void Wake(Component component)
        {
            if (!component.awoken && component is MonoBehaviour)
            {
                component.awoken = true;
                Call(component, "Awake", null);
            }
        }

        private static void Call(Component component, string methodName, object value)
        {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }
}
