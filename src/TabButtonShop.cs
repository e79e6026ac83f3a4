/*
 * Shop tab button. A press plays the click sound and scales the button to 1.1, and a release
 * restores the scale and switches the shop to tab id. Before help is finished, only tab 1 responds
 * and only at help step 2. Releasing it then advances the step to 3.
 */
using UnityEngine;

public class TabButtonShop : MonoBehaviour {
	public int id;
	void Start(){
	}
	void OnMouseDown ()
	{	
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		} else if (StaticLOLDefends.countIdHelp == 2 && id == 1) {
			this.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		}
	}

	void OnMouseUp ()
	{
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale = new Vector3 (1f, 1f, 1f);
			MenuController.intance.updateTabShop (id, false, 0);
		} else if (StaticLOLDefends.countIdHelp == 2 && id == 1) {
			this.transform.localScale = new Vector3 (1f, 1f, 1f);
			MenuController.intance.updateTabShop (id, false, 0);
			StaticLOLDefends.countIdHelp = 3;
		}
	}
}
