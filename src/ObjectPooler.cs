using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps pools of inactive objects that are handed out instead of being
/// instantiated during play.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
    /// <summary>
    /// A named pool of copies of one prefab.
    /// </summary>
    [System.Serializable]
    public class Pool
    {
        // The name of the pool.
        public string name;

        // The prefab that is copied.
        public GameObject prefab;

        // The number of copies.
        public int size;
    }

    // Singleton instance.
    private static ObjectPooler instance;

    // The pools set in the Unity editor.
    [SerializeField]
    private Pool[] pools;

    // The pooled objects by pool name.
    private Dictionary<string, List<GameObject>> mPooledObjects;

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>The singleton instance.</value>
    public static ObjectPooler Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Initializes the singleton instance and fills the pools.
    /// </summary>
    private void Awake()
    {
        // Initialize the singleton instance
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        mPooledObjects = new Dictionary<string, List<GameObject>>();

        foreach (Pool pool in pools)
        {
            List<GameObject> pooledObjects = new List<GameObject>();

            for (int i = 0; i < pool.size; i++)
            {
                GameObject obj = Instantiate(pool.prefab);
                obj.SetActive(false);
                pooledObjects.Add(obj);
            }

            mPooledObjects[pool.name] = pooledObjects;
        }
    }

    /// <summary>
    /// Gets an inactive object of the pool with the specified name.
    /// </summary>
    /// <returns>The object, or null if the pool is unknown or all of its
    /// objects are in use.</returns>
    /// <param name="poolName">The name of the pool.</param>
    public GameObject GetObjectByPoolName(string poolName)
    {
        List<GameObject> pooledObjects;

        if (mPooledObjects.TryGetValue(poolName, out pooledObjects))
        {
            foreach (GameObject obj in pooledObjects)
            {
                if (!obj.activeSelf)
                {
                    return obj;
                }
            }
        }

        return null;
    }
}
