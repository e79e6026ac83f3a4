/*
 * Closes the shop through MenuController.HideShop on release. When isHelped is false it reacts
 * only at countIdHelp 4, and then moves the counter to 5.
 */
using UnityEngine;

public class ButtonBackShop : MonoBehaviour
{
	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			// Adds here and subtracts the same 0.1 on release, so a full press and release leaves
			// the scale where it started.
			this.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
		} else {
			if (StaticLOLDefends.countIdHelp == 4) {
				this.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
			} 
		}
	}

	void OnMouseUp ()
	{
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
			MenuController.intance.HideShop ();
		} else {
			if (StaticLOLDefends.countIdHelp == 4) {
				this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
				MenuController.intance.HideShop ();
				StaticLOLDefends.countIdHelp = 5;
			}
		}
	}
}
