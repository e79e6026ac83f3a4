/*
 * Moves a single selection marker onto whatever object View is given, with a per-name height
 * offset, and sends it back to its starting parent and position on Hide. Start records the
 * instance, that parent and position, and the marker's sprite renderers, so View and Hide depend
 * on Start having run. While Range.instance.isView is set, View only hides the range and leaves
 * the marker and selection unchanged.
 */
using UnityEngine;

public class TargetController : MonoBehaviour {
	public static TargetController instance;
	GameObject targetSelected;
	Vector3 neoPosition;
	Transform neoParent;
	SpriteRenderer[] TexttureObjects;

	void Start () {
		TexttureObjects = this.gameObject.GetComponentsInChildren<SpriteRenderer>();
		instance = this;
		neoPosition = transform.position;
		neoParent = transform.parent;
	}

	void ChangeSortLayer (int idLayer) {
		foreach (SpriteRenderer spriteRender in TexttureObjects) {
			spriteRender.sortingLayerID = idLayer;
		}
	}

	public void View (GameObject tree, int idLayer) {
		if(Range.instance.isView){
			Range.instance.Hide();
		}else{
		// Clears isSelect on the previous selection before switching; that object must carry a
		// TreeController.
		if(targetSelected) targetSelected.GetComponent<TreeController>().isSelect = false;
		targetSelected = tree;

		Vector3 pos = new Vector3(0, 0, 0);
		// Names not listed keep a zero offset; e.g. a Tree_3 puts the marker 0.8 above that
		// object's origin in its local space.
		switch(tree.name){
			case "Torch":
				pos = new Vector3(0, 0.5f, 0);
				break;
			case "Well_1":
				pos = new Vector3(0, 0.8f, 0);
				break;
			case "Well_2":
				pos = new Vector3(0, 0.85f, 0);
				break;
			case "Purple_Animal":
				pos = new Vector3(0, 1.5f, 0);
				break;
			case "Nature_Mob":
				pos = new Vector3(0, 0.85f, 0);
				break;
			case "Stone_Mob":
				pos = new Vector3(0, 0.7f, 0);
				break;
			case "Flag":
				pos = new Vector3(0, 0.6f, 0);
				break;
			case "BomB":
				pos = new Vector3(0, 0.3f, 0);
				break;
			case "Tree_1":
				pos = new Vector3(0, 0.45f, 0);
				break;
			case "Tree_2":
				pos = new Vector3(0, 0.5f, 0);
				break;
			case "Tree_3":
				pos = new Vector3(0, 0.8f, 0);
				break;
			case "Tree_4":
				pos = new Vector3(0, 0.5f, 0);
				break;
			case "Tree_5":
				pos = new Vector3(0, 0.4f, 0);
				break;
			case "Tree_6":
				pos = new Vector3(0, 0.5f, 0);
				break;
			case "Tree_7":
				pos = new Vector3(0, 0.8f, 0);
				break;
			case "Tree_8":
				pos = new Vector3(0, 0.6f, 0);
				break;
		}
		this.transform.parent = tree.transform;
		this.transform.localPosition = pos;
			
		ChangeSortLayer(idLayer);
		}
	}

	public void Hide () {
		this.transform.parent = neoParent;
		// This restores the parent and position recorded in Start.
		this.transform.position = neoPosition;
	}
}
