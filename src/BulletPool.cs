/*
 * Keeps reusable GameObjects in one list per prefab, matched by prefab name. Start creates two
 * holder objects beside this one: a container for parked instances and a holder for handed-out
 * ones. It also allocates an empty list per prefab, so neither call works before Start.
 * GetObjectForType reuses the oldest parked instance or instantiates a fresh one, and PoolObject
 * deactivates an object and parks it. Because lookup is by name, instances must keep their
 * prefab's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletPool : MonoBehaviour {
	public static BulletPool instance;

	public GameObject[] objectPrefabs;

	private List<GameObject>[] pooledObjects;

	protected GameObject containerObject;

    protected GameObject curentObject;

	void Awake () {
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
        curentObject = new GameObject("BulletPoolCurrent");
        curentObject.transform.parent = transform.parent;

        containerObject = new GameObject ("BulletPoolContainer");
        containerObject.transform.parent = transform.parent;
		
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		
		int indexObject = 0;
		foreach (GameObject objectPrefab in objectPrefabs) {
			pooledObjects [indexObject] = new List<GameObject> ();
			indexObject++;
		}
	}

	/// <summary>
	/// Takes the first prefab whose name matches and returns the front of its list, activated. With
	/// an empty list it instantiates unless onlyPooled is set. It returns null for an unknown name
	/// or an empty list with onlyPooled true. isParent places the result under the holder object.
	/// </summary>
	public GameObject GetObjectForType (string objectType, bool onlyPooled, bool isParent = false) {
		for(int i = 0; i < objectPrefabs.Length; i++) {
			GameObject prefab = objectPrefabs[i];	

			if (prefab.name == objectType) {
				if( pooledObjects[i].Count > 0 ) {
					GameObject pooledObject = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
					pooledObject.transform.parent = null;
					pooledObject.SetActive(true);

                    if (isParent)
                        pooledObject.transform.parent = curentObject.transform;

					return pooledObject;
				} else if( !onlyPooled ) {
					GameObject obj = Instantiate (objectPrefabs [i]) as GameObject;
					// Instantiate would add a suffix to the name; restoring it lets PoolObject
					// match the instance.
					obj.name = objectPrefabs [i].name;

                    if (isParent)
                        obj.transform.parent = curentObject.transform;

					return obj;
				}

				break;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Objects whose name matches no prefab are left untouched.
	/// </summary>
	public void PoolObject (GameObject obj) {
		for(int i = 0; i < objectPrefabs.Length; i++) {
			if( objectPrefabs[i].name == obj.name ) {
				obj.SetActive(false);
				obj.transform.parent = containerObject.transform;
				pooledObjects[i].Add(obj);
				return;
			}
		}
	}
}
