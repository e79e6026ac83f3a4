/*
 * Grows while pressed; on release it closes the first-time view, and any id other than 0 also
 * opens the in-app view.
 */
using UnityEngine;

public class ButtonFirstTime : MonoBehaviour {
	public int id;
	void OnMouseDown(){
		transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
	}
	void OnMouseUp(){
		transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
		if (id == 0) {
			MenuController.intance.ViewFirst (false);
		} else {
			MenuController.intance.ViewFirst (false);
			MenuController.intance.ViewInApp ();
		}
	}
}
