/*
 * Recycles tower objects by prefab name. GetObjectForType reactivates the oldest stored instance
 * of the named prefab or, with onlyPooled false, instantiates a new one. PoolObject deactivates an
 * object and moves it under a container beside this pool. Start creates the container and one list
 * per prefab, so both calls depend on Start having run.
 */
using UnityEngine;

//
// Pooling object for towers
//
public class TowerPool : MonoBehaviour {
	
	//instance
	public static TowerPool instance;
	
	//
	// prefabs types
	//
	public GameObject[] objectPrefabs;
	
	//
	// pooled objects
	//
	private System.Collections.Generic.List<UnityEngine.GameObject>[] pooledObjects;
	
	protected GameObject containerObject;
	protected GameObject curentObject;
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		containerObject = new GameObject ("TowerPoolContainer");
		containerObject.transform.parent = transform.parent;
		
		pooledObjects = new System.Collections.Generic.List<GameObject>[objectPrefabs.Length];
		
		int i = 0;
		foreach ( GameObject objectPrefab in objectPrefabs )
		{
			pooledObjects[i] = new System.Collections.Generic.List<GameObject>();
			i++;
		}
	}
	
	/// <summary>
	/// The search stops at the first prefab whose name equals objectType; no match returns null.
	/// </summary>
	public GameObject GetObjectForType( string objectType , bool onlyPooled , bool isParent = false)
	{
		
		for ( int i = 0 ; i < objectPrefabs.Length; i++ )
		{
			GameObject prefab = objectPrefabs[i];
			
			if ( prefab.name == objectType )
			{
				
				if ( pooledObjects[i].Count > 0 )
				{
					GameObject pooledObject = pooledObjects[i][0];   
					
					// Removing index 0 gives first-in, first-out reuse.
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
					// Copying the prefab name lets PoolObject later find this instance's list.
					inst.name = objectPrefabs[i].name;
					
					if(isParent)
					{
						inst.transform.parent = curentObject.transform;
					}
					
					return inst;
				}
				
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
