/*
 * Recycles effect objects using one list of inactive instances per prefab, matched by GameObject
 * name. GetObjectForType hands out the oldest pooled instance or, unless onlyPooled is set, a new
 * one. PoolObject deactivates an object and files it back under a shared container. The lists are
 * built in Start, so pool calls need to come after it.
 */
using UnityEngine;

//
// Pooling object for general effect
//
public class EffectPool : MonoBehaviour {

	//instance
	public static EffectPool instance;

	//
	// prefabs types
	//
	public GameObject[] objectPrefabs;

	//
	// pooled objects
	//
	private System.Collections.Generic.List<UnityEngine.GameObject>[] pooledObjects;

	protected GameObject containerObject;
	/// <summary>
	/// With isParent true, handed-out objects are placed under this holder instead of the scene
	/// root.
	/// </summary>
	protected GameObject curentObject;
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		curentObject = new GameObject ("EffectPoolCurrent");

		containerObject = new GameObject ("EffectPoolContainer");
		containerObject.transform.parent = transform.parent;
		
		pooledObjects = new System.Collections.Generic.List<GameObject>[objectPrefabs.Length];
		
		int i = 0;
		foreach ( GameObject objectPrefab in objectPrefabs )
		{
			pooledObjects[i] = new System.Collections.Generic.List<GameObject>();
			i++;
		}
	}

	public GameObject GetObjectForType( string objectType , bool onlyPooled , bool isParent = false)
	{

		for ( int i = 0 ; i < objectPrefabs.Length; i++ )
		{
			GameObject prefab = objectPrefabs[i];
			
			if ( prefab.name == objectType )
			{

				if ( pooledObjects[i].Count > 0 )
				{
					// Taking index 0 makes each list first-in, first-out.
					GameObject pooledObject = pooledObjects[i][0];   
					
					pooledObjects[i].RemoveAt(0);
					
					pooledObject.transform.parent = null;
					pooledObject.SetActive(true);

					if(isParent)
					{
						pooledObject.transform.parent = curentObject.transform;
					}
					
					return pooledObject;
				}
				
				if ( !onlyPooled )
				{
					GameObject inst = Instantiate( objectPrefabs[i] ) as GameObject;
					// Renaming drops the "(Clone)" suffix that Instantiate adds, so PoolObject can
					// match the instance back to its prefab.
					inst.name = objectPrefabs[i].name;

					if(isParent)
					{
						inst.transform.parent = curentObject.transform;
					}
				
					return inst;
				}
				
				// The prefab was found, but nothing is pooled and onlyPooled is set, so the method
				// returns null.
				break;
			}
		}
		
		return null;
	}
	
	public void PoolObject( GameObject obj )
	{
		for ( int i = 0; i < objectPrefabs.Length ; i++ )
		{
			//check object name
			if ( objectPrefabs[i].name == obj.name )
			{
				obj.SetActive(false);
				obj.transform.parent = containerObject.transform;
		
				pooledObjects[i].Add(obj);
				
				return;
			}
		}
	}
}
