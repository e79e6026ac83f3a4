/*
 * Picks one mob name at random per call, then places a pooled mob of that name under objectCreated
 * at each child's local position, shifted 0.64 right and down.
 */
using UnityEngine;

public class CreateRandomController : MonoBehaviour {
	string[] arrayName = {"Purple_Animal", "Nature_Mob", "Stone_Mob"};
	public Transform objectCreated;

	public void CreateChild () {
		string name = arrayName[Random.Range(0,200)%3];
		foreach(Transform children in this.transform) {
			Vector2 tempPost = new Vector2(children.localPosition.x + 0.64f, children.localPosition.y - 0.64f);

			GameObject mob = RandomPool.instance.GetObjectForType(name, false, false);
			mob.transform.parent = objectCreated;
			mob.transform.localPosition = tempPost;
		}
	}
}
