/*
 * Child button of MoreButtonController; with isHelped set, id 0 toggles the panel open or closed,
 * but only while the controller's isClick is true, which Open and Close clear until EndAnmation.
 */
using UnityEngine;

public class MoreButtonChildController : MonoBehaviour {
	public int idButton;
	float timeCount;
	void OnMouseDown(){
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			if(MoreButtonController.instance.isClick){
				switch (idButton) {
				case 0:
					if(!MoreButtonController.instance.isOpen){
						MoreButtonController.instance.Open ();
					}else{
						MoreButtonController.instance.Close ();
					} 
					break;
		
				}
			}
		}
	}
}
