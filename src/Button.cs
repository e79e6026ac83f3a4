/*
 * Grows to 1.1 when pressed; on release it plays the click sound, resets to scale 1 and passes id
 * to SetInvisibleMember.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	public int id;
	// Use this for initialization
	void Start () {
		
	}
	void OnMouseUp(){
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		transform.localScale = new Vector3 (1, 1, 1);
		MenuController.intance.SetInvisibleMember (id);
	}
	void OnMouseDown(){
		transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
	}
}
