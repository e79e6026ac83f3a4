/*
 * Draws the item board with one icon per child, enabling the child's ButtonSelectItem when at
 * least one of that item is owned.
 */
using UnityEngine;

public class ListBoardItem : MonoBehaviour {
	public static ListBoardItem intance;
	public SpriteRenderer[] listSpriteRenderer;
	Transform[] listChild;

	void Awake () {
		intance = this;
	}

	// Use this for initialization
	void Start () {	
	}

	public void setIcon ()
	{
		for(int i=0; i<this.transform.childCount; i++){
			if(StaticLOLDefends.listItemCount[i]>0){
				// Each item has two sprites: owned item 3 uses "6", unowned uses "7". The child
				// count must not exceed listItemCount or listSpriteRenderer.
				listSpriteRenderer[i].sprite = Resources.Load<Sprite>("Images/Menu/SelectMap/Icon/Item/Board/"+(i*2));
				this.transform.GetChild(i).GetComponent<ButtonSelectItem>().isClick = true;
			}else{
				listSpriteRenderer[i].sprite = Resources.Load<Sprite>("Images/Menu/SelectMap/Icon/Item/Board/"+(i*2+1));
				this.transform.GetChild(i).GetComponent<ButtonSelectItem>().isClick = false;
			}
		}
	}
}
