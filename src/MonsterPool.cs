/*
 * Recycles monster objects by prefab name. GetObjectForType reuses the oldest inactive instance of
 * the named prefab or, when onlyPooled is false, instantiates one. PoolObject deactivates an
 * object and stores it under a container placed beside this pool. The per-prefab lists are created
 * in Start, so fetches and returns must come after it.
 */
using UnityEngine;

//
// Pooling object for monsters
//
public class MonsterPool : MonoBehaviour {

	//instance
	public static MonsterPool instance;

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
		containerObject = new GameObject ("MonsterPoolContainer");
		// The container shares this pool's parent, keeping stored monsters out of their previous
		// hierarchy.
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
	/// An objectType matching no prefab name returns null, and so does a match with an empty list
	/// while onlyPooled is true.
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
