/*
 * Recycles sound-player objects by prefab name; AudioSourceController hands its object back here
 * through PoolObject once its clip has had time to finish. GetObjectForType reactivates the oldest
 * parked instance or, when onlyPooled is false, builds a new one. Start creates both the holder
 * and the container beside this pool, so fetching must wait until Start has run.
 */
using UnityEngine;

//
// Pooling object for sounds
//
public class SoundPool : MonoBehaviour {

	//instance
	public static SoundPool instance;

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

		curentObject = new GameObject ("SoundPoolCurrent");
		// With isParent, handed-out sounds sit under this holder, which shares the pool's parent.
		curentObject.transform.parent = transform.parent;
		containerObject = new GameObject ("SoundPoolContainer");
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
					// The name must equal the prefab's exactly, because PoolObject finds the list
					// by name; an instance that kept "(Clone)" would never be stored.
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
		// Objects whose name matches no prefab fall through the loop and stay active.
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
