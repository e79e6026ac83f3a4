/*
 * Plays a click sound on every press; only while StaticLOLDefends.isHelped is set does it grow on
 * press, then reset its scale and call MenuController.ViewInApp on release.
 */
using UnityEngine;

public class AddCoinButon : MonoBehaviour {
	void OnMouseDown(){
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if(StaticLOLDefends.isHelped){
			this.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		}
	}

	void OnMouseUp(){
		if(StaticLOLDefends.isHelped){
			this.transform.localScale = new Vector3 (1f, 1f, 1f);
			MenuController.intance.ViewInApp ();
		}
	}
}
