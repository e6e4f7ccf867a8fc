using System.Collections.Generic;
using UnityEngine;

// This cript is related to performance optimization.
// Instead of creating/destroying objects (which means a certain overhead), it
// is best to predefine a fixed number of objects. If we need one, we take 
// something from the pool, and return it when it's not needed anymore

[System.Serializable]
public class ObjectPool : MonoBehaviour
{
    // Attach to an empty game object
    public GameObject objectToPool;
    public int amountToPool;
    public bool shouldExpand;
    public List<GameObject> pooledObjects;

    // Awake is called when the script instance is being loaded
    void Awake()
    {
        // Filled in Awake, so the pool is ready before other scripts' Start asks for objects.
        pooledObjects = new List<GameObject>();
        // Pre-instantiate objects! Extra objects will be instantiated if
        // and only if shouldExpand is set to true.
        for (int i=0; i < amountToPool; ++i)
        {
            GameObject obj = Instantiate(objectToPool);
            obj.SetActive(false);
            pooledObjects.Add(obj);
        }
    }

    // Gets an object from pool. 
    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; ++i)
        {
            // Inactive means free. A caller must activate the object it takes, or the next call
            // returns the same one. Deactivating it puts it back.
            if (!pooledObjects[i].activeInHierarchy)
            {
                // If inactive, return object
                return pooledObjects[i];
            }
            
        }
        // The pool grows by one object at a time, only when every object is active.
        if (shouldExpand == true)
        {
            // Create new instance to make the pool grow
            GameObject obj = Instantiate(objectToPool);
            obj.SetActive(false);
            pooledObjects.Add(obj);
            return obj;
        }

        // Return null, call won't continue, and object will not be spawned
        return null;
    }

}
