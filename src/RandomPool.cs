/*
 * Reuses GameObjects per prefab, matched by name. GetObjectForType pops the oldest idle instance
 * or, if onlyPooled is false, creates one. PoolObject disables an object and parks it under the
 * container. Setup runs from Awake through Contructor rather than Start, so the lists exist as
 * soon as this component has awoken.
 */
using UnityEngine;

//
// Pooling object
//
public class RandomPool : MonoBehaviour {
	
	//instance
	public static RandomPool instance;
	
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
		Contructor ();
	}
	
	void Start()
	{
		
	}
	
	void Contructor()
	{
		
		curentObject = new GameObject ("RandomPoolCurrent");

		containerObject = new GameObject ("RandomPoolContainer");
		// The container is placed beside this pool, under the same parent.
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
					GameObject pooledObject = pooledObjects[i][0];   
					
					pooledObjects[i].RemoveAt(0);
					
					// Unparenting before SetActive(true) takes the object out of the container;
					// with isParent it then goes under the RandomPoolCurrent holder.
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
				
				// A matching name with an empty list and onlyPooled true ends the search and
				// yields null.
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
