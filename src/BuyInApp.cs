/*
 * On press it plays sound 1, adds 1000 diamonds, saves them, refreshes the coin display and stores
 * the first-time flag as true.
 */
using UnityEngine;

public class BuyInApp : MonoBehaviour {

	void OnMouseDown(){
		EffectSoundMenu.instance.PlayMusic (1);
		StaticLOLDefends.diamon+=1000;
		MenuController.intance.SaveDiamon ();	
		MenuController.intance.updateCoin ();
		StaticLOLDefends.isFirstTime = true;
		MenuController.intance.SaveFirstTime (true);
	}
}
