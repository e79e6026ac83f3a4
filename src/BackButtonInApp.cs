/*
 * Enlarges the button while pressed; on release it plays the click sound, restores its size and
 * hides the in-app panel.
 */
using UnityEngine;

public class BackButtonInApp : MonoBehaviour {

	void OnMouseDown(){
		transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
	}
	void OnMouseUp(){
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
		MenuController.intance.HideInApp ();
	}
}
