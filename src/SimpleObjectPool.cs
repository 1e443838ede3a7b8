/*
 * Reuses instances of one prefab. GetObject pops an inactive instance, or instantiates one tagged
 * with a PooledObject that points back to this pool. ReturnObject deactivates the instance and
 * keeps it under the pool. Objects from another pool, or without that tag, are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class SimpleObjectPool : MonoBehaviour
{
    public GameObject prefab;

    private Stack<GameObject> inactiveInstances = new Stack<GameObject> ();

    public GameObject GetObject()
    {
        GameObject spawnedGameObject;

        if (inactiveInstances.Count > 0)
        {
            spawnedGameObject = inactiveInstances.Pop();
        } 
        else
        {
            spawnedGameObject = GameObject.Instantiate(prefab);
            PooledObject pooledObject = spawnedGameObject.AddComponent<PooledObject>();
            pooledObject.pool = this;
        }            

        // Detaches the object from the pool's transform, which ReturnObject set as its parent.
        spawnedGameObject.transform.SetParent(null);
        spawnedGameObject.SetActive (true);

        return spawnedGameObject;
    }

    public void ReturnObject(GameObject toReturn)
    {
        PooledObject pooledObject = toReturn.GetComponent<PooledObject> ();

        if(pooledObject != null && pooledObject.pool == this)
        {
            toReturn.transform.SetParent(transform);
            toReturn.SetActive(false);

            inactiveInstances.Push(toReturn);
        }
        else
        {
            Debug.LogWarning(toReturn.name + " was returned to a pool it wasn't spawned from! Destroying.");
            Destroy(toReturn);
        }
    }
}

public class PooledObject : MonoBehaviour
{
    /// <summary>
    /// Set by GetObject; ReturnObject compares it with itself to reject objects from other pools.
    /// </summary>
    public SimpleObjectPool pool;
}
