// Stand-in for Unity's Component, MonoBehaviour and WaitForSeconds, not the real engine.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool IsDestroyed => base.IsDestroyed || gameObject.IsDestroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        // No frame clock here: the routine runs to its end at once, and a WaitForSeconds is not waited.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator inner)
                {
                    StartCoroutine(inner);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class Collider2D : Component { }
}
