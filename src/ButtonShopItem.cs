/*
 * Shop button that plays the buy sound when clicked and, once StaticLOLDefends.isHelped is set,
 * tells MenuController to show and highlight the item.
 */
using UnityEngine;

public class ButtonShopItem : MonoBehaviour {

	private int id;
	// Use this for initialization
	void Start () {
		// The object's name must be an integer; otherwise int.Parse throws and id stays 0.
		id= int.Parse(this.gameObject.name);
	}
	
	void OnMouseDown(){
		EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_BUY);
		if(StaticLOLDefends.isHelped)
		{
			MenuController.intance.updateViewItemShop(id);
			MenuController.intance.updateHighLightItem(this.transform.localPosition);
		}
	}
}
