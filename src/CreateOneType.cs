/*
 * For each child, loads Prefabs/Maps/ plus namePrefabs and places a clone under objectCreated,
 * shifted 0.32 (type 1) or 0.64 (type 2) right and down from the child.
 */
using UnityEngine;

public class CreateOneType : MonoBehaviour {
	public Transform objectCreated;

	public void CreateChild (string namePrefabs, int type) {
		foreach(Transform children in this.transform) {
			GameObject gameObjectPrefabs = Resources.Load("Prefabs/Maps/" + namePrefabs, typeof(GameObject)) as GameObject;

			// Any other type leaves this offset position at the origin.
			Vector2 tempPost = new Vector2();
			if(type == 1) tempPost = new Vector2(children.localPosition.x + 0.32f, children.localPosition.y - 0.32f);
			else if(type == 2) tempPost = new Vector2(children.localPosition.x + 0.64f, children.localPosition.y - 0.64f);

			GameObject clone = Instantiate(gameObjectPrefabs) as GameObject;
			clone.transform.parent = objectCreated;
			// Tower clones get local z 2; the others get z 0 from the Vector2.
			if(namePrefabs.Equals("Tower")){
				clone.transform.localPosition = new Vector3(tempPost.x, tempPost.y, 2);
			}
			else clone.transform.localPosition = tempPost;
			clone.name = gameObjectPrefabs.name;
		}
	}
}
