/*
 * Menu button that on release opens the shop at tab id for ids 0 and 1, and shows dialog 8 for any
 * other id. With isHelped false only id 0 responds, at countIdHelp 0, which it advances to 1.
 */
using UnityEngine;

public class ButtonFuntion : MonoBehaviour {
	public int id;

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if(StaticLOLDefends.isHelped){
			this.transform.localScale += new Vector3(0.1f,0.1f,0.1f);
		}else{
			if(StaticLOLDefends.countIdHelp == 0 && id==0){
				this.transform.localScale += new Vector3(0.1f,0.1f,0.1f);
			}
		}
	}

	void OnMouseUp(){
		if(StaticLOLDefends.isHelped){
			this.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);			
			if(id == 0 || id == 1){
				MenuController.intance.ViewShop ();
				MenuController.intance.updateTabShop (id,false,0);					
			}else{
				MenuController.intance.ViewDialog(8);
			}
		}else{
			if(StaticLOLDefends.countIdHelp == 0 && id==0){
				this.transform.localScale -= new Vector3(0.1f,0.1f,0.1f);
				MenuController.intance.ViewShop ();
				MenuController.intance.updateTabShop (id,false,0);
				StaticLOLDefends.countIdHelp = 1;
			}
		}
	}
}
