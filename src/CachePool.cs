/*
 * Keeps a ring of CacheSize prefab copies that Initialize creates inactive, and Initialize must
 * run before GetNextObjectInPool. The getter searches from a rotating index for an inactive copy
 * and returns it.
 */
using UnityEngine;

public class CachePool : MonoBehaviour {
	public GameObject prefab;
	public GameObject[] Pool;
	private int index;
	public int CacheSize = 20;

	public  void Initialize()
	{
	   Pool = new GameObject[CacheSize];
	   for( int i = 0; i <CacheSize; i++)
	   {
	       Pool[i] = Instantiate(prefab) as GameObject;
	       Pool[i].SetActiveRecursively(false);
	       Pool[i].name += i;
	   }
	}
	 
	public  GameObject GetNextObjectInPool()
	{
	   GameObject go = null;
	   for( int i = 0; i < CacheSize; i++)
	   {
	       go = Pool[index];
	       if(!go.active)
	       {
	           break;
	       }
	       index = ++index%CacheSize;
	   }
	   // After a full lap without a free copy, index is back where the search began, and that slot
	   // is recycled through Spawner.Destroy.
	   if(go.active)
	   {
	       go = Pool[index];
	       Spawner.Destroy(go);
	   }
	   index = ++index%CacheSize;
	     
	   return go;
	}
}
