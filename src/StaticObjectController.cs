/*
 * On start, derives a sorting layer id from its local grid position and assigns it to its sprite
 * renderers.
 */
using UnityEngine;

public class StaticObjectController : MonoBehaviour {
	int idLayer;
	
	void Start () {
		ChangeSortLayer();
	}

	void ChangeSortLayer () {
		// Each 0.64 step right adds 1 and each 0.64 step below y -0.64 adds 8; the casts truncate
		// toward zero.
		idLayer = (int)(this.transform.localPosition.x / 0.64f) + (int)((this.transform.localPosition.y + .64f) / -0.64f * 8);
		SpriteRenderer[] spriteRenderList = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
		// The search includes this object's own renderer, so the else branch runs only when none
		// is found.
		if(spriteRenderList.Length > 0){
			foreach (SpriteRenderer spriteRender in spriteRenderList) {
				spriteRender.sortingLayerID = idLayer;
			}
		}else{
			SpriteRenderer spriteRender = this.gameObject.GetComponent<SpriteRenderer>();
			spriteRender.sortingLayerID = idLayer;
		}
	}
}
