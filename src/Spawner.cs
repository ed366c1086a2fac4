using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour 
{
	// Prefabs to be used for spawning
	public GameObject Prefab_GBall;
	public GameObject Prefab_NGBall;
	public GameObject Prefab_AttractiveNGBall;
	
	/// <summary>
	/// The caches are configured in the Inspector. Awake assigns their prefabs by index, in the
	/// order GBall, NGBall, AttractiveNGBall.
	/// </summary>
	public CachePool[] caches = new CachePool[2];
	
	// HashSet containing active cached objects -- Hashtable is used to avoid list iteration so that overal performance isnt effected with alot of objects
	private Hashtable activeCachedObjects;

	// Singleton instance
	public static Spawner spawner;
	
	// On Awake, iterate through the list of caches and initialize them. Also initialize the activeCachedObjects hashtable.
	void Awake() 
	{
		var hashSize = 0;
		// Set first so that static Spawn and Destroy can reach this instance.
		spawner = this;
        caches[0].prefab = Prefab_GBall;
        caches[1].prefab = Prefab_NGBall;
        caches[2].prefab = Prefab_AttractiveNGBall;
		for (int i = 0; i < caches.Length; i++)
		{
			caches[i].Initialize();
			hashSize += caches[i].CacheSize;
		}

		// Give the hashtable a size of the sum of objects in cache so that the hashtable doesnt need to resize in the future
		activeCachedObjects = new Hashtable(hashSize);

	}
	
	// Spawn an object from cache. If one is not available, one is instantiated
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation, Vector3 Force) 
	{
		CachePool currCache = null;
		if (spawner)
		{
			for (int i = 0; i < spawner.caches.Length; i++)
			{
				// If several caches share a prefab, the last match wins.
				if (spawner.caches[i].prefab == prefab)
					currCache = spawner.caches[i];
			}
		}
		
		if (currCache == null)
		{
			// No cache is set up, simply instantiate the object and return
			return Instantiate(prefab, position, rotation) as GameObject;
		}
		
		// Reused objects keep earlier velocity, which is cleared before the force is applied.
		GameObject clone = currCache.GetNextObjectInPool();
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        clone.SetActiveRecursively(true);
        spawner.activeCachedObjects[clone] = true;
        clone.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // VelocityChange ignores mass, so Force becomes the launch velocity directly.
        clone.GetComponent<Rigidbody>().AddForce(Force, ForceMode.VelocityChange);
		return clone;
	}
	
	// "Destruction" is actually just turning the extraneous gameobject off, so it can be reused
	public static void Destroy(GameObject objectToDestroy) 
	{
        if (spawner && spawner.activeCachedObjects.ContainsKey(objectToDestroy))
        {
            objectToDestroy.SetActiveRecursively(false);
            spawner.activeCachedObjects[objectToDestroy] = false;
        }
        else objectToDestroy.SetActiveRecursively(false);
    }
    public int CurrentPrefabNumber(GameObject Prefab)
    {
        CachePool currCache = null;
        if (spawner)
        {
            for (int i = 0; i < spawner.caches.Length; i++)
            {
                if (spawner.caches[i].prefab == Prefab)
                    currCache = spawner.caches[i];
            }
        }
        if (currCache == null)
        {
            // -1 means the prefab has no cache, which is distinct from 0 active objects.
            return -1;
        }
        int counter = 0;
        for (int i = 0; i < currCache.Pool.Length; i++)
        {
            if (currCache.Pool[i].active)
                counter++;
        }
        return counter;
    }
    void OnDestroy()
    {
        // Cleared so that static calls after teardown fall back to plain Instantiate.
        spawner = null;
    }
}
