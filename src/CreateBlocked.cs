/*
 * Scans its children by name on start: a Teemo or Finish child gets a loaded prefab clone under
 * objectCreated at an offset from its local position, and a traitim child (any case) only hands
 * its offset position to MenuGamePlay.intance.
 */
using UnityEngine;

public class CreateBlocked : MonoBehaviour {
	public Transform objectCreated;
	GameObject gameObjectPrefabs;
	Vector2 tempPost;

	void Start () {
		CreateChild();
	}

	public void CreateChild () {
		foreach(Transform children in this.transform) {
			if(children.name.Equals("Teemo")){
				gameObjectPrefabs = Resources.Load("Prefabs/Maps/Timo", typeof(GameObject)) as GameObject;
				// The offset is added to the child's local position, e.g. (1.28, -2.56) becomes
				// (1.60, -3.20), which then serves as the clone's local position under
				// objectCreated.
				tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.64f);
				CreateObject(gameObjectPrefabs, tempPost);
			}
			else if(children.name.Equals("Finish")){
				gameObjectPrefabs = Resources.Load("Prefabs/Maps/Sphere", typeof(GameObject)) as GameObject;
				tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.32f);
				CreateObject(gameObjectPrefabs, tempPost);
			}else if(children.name.ToLower().Equals("traitim")){
				tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.32f);
				MenuGamePlay.intance.SetHeartPos(tempPost);
			}
		}
	}

	void CreateObject(GameObject prefabs, Vector2 pos){
		GameObject clone = Instantiate(prefabs) as GameObject;
		clone.transform.parent = objectCreated;
		clone.transform.localPosition = pos;
		clone.name = prefabs.name;
	}
}
