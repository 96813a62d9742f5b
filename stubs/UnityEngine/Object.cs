// Stand-in for Unity's UnityEngine.Object, not the real engine: only the members this project calls.
namespace UnityEngine
{
    public class Object
    {
        public string name;
        private bool mDestroyed;

        internal virtual bool IsDestroyed => mDestroyed;

        /// <summary>
        /// Immediate here; Unity destroys at the frame's end.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.mDestroyed = true;
            if (obj is GameObject gameObject)
            {
                gameObject.SetActive(false);
            }
        }

        public static void DontDestroyOnLoad(Object target) { }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(false);
            copy.transform.position = original.transform.position;
            foreach (Component component in original.Components)
            {
                if (!(component is Transform))
                {
                    // Components are added fresh with default fields, unlike Unity, which copies
                    // their values.
                    copy.AddComponent(component.GetType());
                }
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        private static bool IsNull(Object obj) => ReferenceEquals(obj, null) || obj.IsDestroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object obj) => !IsNull(obj);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }
}
