/*
 * Builds the map's generated content on start. It resets the shared path list, creates an
 * objectCreated holder under this object, then walks the direct children by name, moving each
 * matched child to z 3 (blocked ones to -0.5) and attaching a spawner component that fills the
 * holder. Tree children are only collected during that walk and get their CreateTreeController in
 * a second pass, whose own Start builds the trees later.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapController : MonoBehaviour {
	List<Transform> listTree;
	GameObject objectCreated;

	void Start () {
		listTree = new List<Transform>();
		// Replaced with an empty list on every start, so entries from an earlier start are dropped
		// before any WayPointsController is added.
		StaticLOLDefends.listPatch = new List <List<Vector2>>();
		objectCreated = new GameObject("objectCreated");
		// Holder at z -1; every spawner parents its clones here, so their local positions are
		// measured from this holder.
		objectCreated.transform.position = new Vector3(0, 0, -1);
		objectCreated.transform.parent = this.transform;
		FindChildObject();
		CreateObjectInMap();
	}

	void FindChildObject(){
		// Names are tested in this order, so a name holding two keys takes the first match; e.g. a
		// child named Tree_random is handled only as a tree. Only the path test ignores case, so
		// tower must be lowercase.
		for(int i = 0; i < this.transform.childCount; i++){
			if(this.transform.GetChild(i).name.Contains("Tree")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				listTree.Add(this.transform.GetChild(i));
			}
			else if(this.transform.GetChild(i).name.Contains("Cotco")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				createOneType.CreateChild("Flag", 1);
			}
			else if(this.transform.GetChild(i).name.Contains("Lua")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				createOneType.CreateChild("Torch", 1);
			}
			else if(this.transform.GetChild(i).name.Contains("Boom")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				createOneType.CreateChild("BomB", 1);
			}else if(this.transform.GetChild(i).name.Contains("tower")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				// Passing Tower makes CreateOneType give these clones a local z of 2.
				createOneType.CreateChild("Tower", 2);
			}
			else if(this.transform.GetChild(i).name.Contains("Gieng1")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				// Gieng1 children spawn Well_2, while Gieng2 children spawn Well_1.
				createOneType.CreateChild("Well_2", 2);
			}
			else if(this.transform.GetChild(i).name.Contains("Gieng2")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateOneType createOneType = this.transform.GetChild(i).gameObject.AddComponent<CreateOneType>();
				createOneType.objectCreated = objectCreated.transform;
				createOneType.CreateChild("Well_1", 2);
			}
			else if(this.transform.GetChild(i).name.Contains("random")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				CreateRandomController createRandomController = this.transform.GetChild(i).gameObject.AddComponent<CreateRandomController>();
				createRandomController.objectCreated = objectCreated.transform;
				createRandomController.CreateChild();
			}
			else if(this.transform.GetChild(i).name.ToLower().Contains("path")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 3);
				// Path children only get a WayPointsController; nothing is spawned for them here.
				this.transform.GetChild(i).gameObject.AddComponent<WayPointsController>();
			}
			else if(this.transform.GetChild(i).name.Contains("blocked")){
				this.transform.GetChild(i).position = new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, -0.5f);
				// No CreateChild call: CreateBlocked spawns from its own Start, which runs after
				// objectCreated is assigned on the next line.
				CreateBlocked createBlocked = this.transform.GetChild(i).gameObject.AddComponent<CreateBlocked>();
				createBlocked.objectCreated = objectCreated.transform;
			}
		}
	}

	/// <summary>
	/// Second pass: adding the component defers tree spawning to its Start, by which time
	/// objectCreated has been assigned below.
	/// </summary>
	void CreateObjectInMap(){
		foreach(Transform childTree in listTree){
			CreateTreeController createMap = childTree.gameObject.AddComponent<CreateTreeController>();
			createMap.objectCreated = objectCreated.transform;
		}
	}
}
