/*
 * On start, reads a tree index from this object's own name, loads the matching Tree_ prefab once,
 * and places one clone per child under objectCreated, with an offset chosen by that index.
 */
using UnityEngine;

public class CreateTreeController : MonoBehaviour {
	public Transform objectCreated;

	void Start () {
		CreateChild();
	}

	void CreateChild () {
		// The name past its first four characters must parse as an integer; e.g. a name Tree3
		// gives index 3 and loads Tree_3.
		int index = System.Convert.ToInt32(transform.name.Substring(4));
		GameObject treePrefab = Resources.Load("Prefabs/Trees/Tree_" + index, typeof(GameObject)) as GameObject;

		foreach(Transform children in this.transform) {
			GameObject tree = Instantiate(treePrefab) as GameObject;
			tree.transform.parent = objectCreated;

			Vector2 tempPost = new Vector2();
			
			// Indexes outside 1 to 8 leave the offset at the origin.
			switch(index){
				case 1:
				case 2:
				case 4:
				case 5:
					tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.32f);
					break;
				case 3:
					tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.64f);
					break;
				case 6:
					tempPost = new Vector2(children.localPosition.x + 0.64f, children.localPosition.y - 0.32f);
					break;
				case 7:
				case 8:
					tempPost = new Vector2(children.localPosition.x + 0.64f, children.localPosition.y - 0.64f);
					break;
			}
			tree.transform.localPosition = tempPost;
			tree.name = treePrefab.name;
		}
	}
}
