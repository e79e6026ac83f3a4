/*
 * Keeps ready-made instances of each prefab, keyed by prefab name, and fills every list up front
 * in Start. GetObjectForType reactivates the oldest stored instance or, unless onlyPooled is set,
 * makes a new one. PoolObject deactivates an object and files it under the container. Unlike the
 * other pools, its container and holder stay at the scene root. Start must run before any fetch or
 * return.
 */
using UnityEngine;

//
// Pooling object for general effect
//
public class ObjectPool : MonoBehaviour {

	//instance
	public static ObjectPool instance;

	//
	// prefabs types
	//
	public GameObject[] objectPrefabs;

	//
	// pooled objects
	//
	public System.Collections.Generic.List<GameObject>[] pooledObjects;

	//
	// the amout of objects we want to make sure are going to be
	// buffered by each type 
	//
	public int[] amountToBuffer;
	public int defaultBufferAmount;

	protected GameObject containerObject;

	protected GameObject curentObject;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		curentObject = new GameObject ("ObjectPoolCurrent");


		containerObject = new GameObject ("ObjectPoolContainer");

		pooledObjects = new System.Collections.Generic.List<GameObject>[objectPrefabs.Length];
		
		int i = 0;
		foreach ( GameObject objectPrefab in objectPrefabs )
		{
			pooledObjects[i] = new System.Collections.Generic.List<GameObject>();

			int bufferAmount;
			
			// amountToBuffer is matched by index: with three prefabs and amountToBuffer {5, 2},
			// the lists get 5, 2 and defaultBufferAmount instances.
			if ( i < amountToBuffer.Length )
				bufferAmount = amountToBuffer[i];
			else 
				bufferAmount = defaultBufferAmount;
			
			for ( int n = 0 ; n < bufferAmount ; n++ )
			{
				GameObject inst = Instantiate( objectPrefab ) as GameObject;
				inst.name = objectPrefab.name;
				// Prewarming goes through PoolObject, which works here because list i was created
				// just above; a prefab sharing an earlier prefab's name sends its instances to
				// that earlier list.
				PoolObject(inst);
			}
			
			i++;
		}
	}
	
	public GameObject GetObjectForType( string objectType , bool onlyPooled , bool isParent= false)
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
