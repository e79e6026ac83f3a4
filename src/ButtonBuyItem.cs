/*
 * Buys one more of the item currently shown in the shop, whose index is MenuController.idItem. A
 * purchase needs the owned count below the item's max and enough diamonds; it then raises the
 * count, refreshes the item view, saves all counts and the reduced balance, and updates the coin
 * label. With isHelped false only item 0 at countIdHelp 3 can be bought, advancing the counter to
 * 4.
 */
using UnityEngine;

public class ButtonBuyItem : MonoBehaviour {
	void OnMouseDown(){
		EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_BUY);
		if (StaticLOLDefends.isHelped) {
			// Grows by 10 per axis, which assumes a large base scale. OnMouseUp takes the same 10
			// off after a press that grew it.
			this.transform.localScale += new Vector3(10,10,10);
		}else{
			if(StaticLOLDefends.countIdHelp==3){
				this.transform.localScale += new Vector3(10,10,10);
			}
		}
	}

	void OnMouseUp(){
		int id = MenuController.intance.idItem;
		// Taken before the branches because a guided purchase sets countIdHelp to 4, after which
		// the same test would skip the shrink that matches the growth in OnMouseDown.
		bool isGrown = StaticLOLDefends.isHelped || StaticLOLDefends.countIdHelp == 3;
		if(StaticLOLDefends.isHelped){
			// At the max count nothing happens and no dialog is shown.
			if ((StaticLOLDefends.listItemCount [id] < StaticLOLDefends.listItemInfor [id].max)) {
				if (StaticLOLDefends.listItemInfor [id].cost <= StaticLOLDefends.diamon) {
					StaticLOLDefends.listItemCount [id]++;
					
					MenuController.intance.updateViewItemShop(id);
					SaveBuyItem ();
					StaticLOLDefends.diamon -= StaticLOLDefends.listItemInfor [id].cost;
					MenuController.intance.SaveDiamon ();
					MenuController.intance.updateCoin ();
				}else{
					MenuController.intance.ViewDialog((int)StaticLOLDefends.IdDialog.NOTENOUGHDIAMON);
				}
			}
		}else{
			if (StaticLOLDefends.countIdHelp == 3 && (id == 0)) {
				if ((StaticLOLDefends.listItemCount [id] < StaticLOLDefends.listItemInfor [id].max)) {
					if (StaticLOLDefends.listItemInfor [id].cost <= StaticLOLDefends.diamon) {
						StaticLOLDefends.listItemCount [id]++;
						
						MenuController.intance.updateViewItemShop(id);
						SaveBuyItem ();
						StaticLOLDefends.diamon -= StaticLOLDefends.listItemInfor [id].cost;
						MenuController.intance.SaveDiamon ();
						MenuController.intance.updateCoin ();
						StaticLOLDefends.countIdHelp = 4;
					}
				}
			}
		}
		
		// Runs on every release, whether or not anything was bought.
		MenuController.intance.updateUnlockItem ();
		if (isGrown)
			this.transform.localScale -= new Vector3(10,10,10);
	}
	

	void SaveBuyItem ()
	{
		// Serializes every count in order, so counts 1, 0, 3 become "1;0;3;".
		string str = string.Empty;
		foreach (int item in StaticLOLDefends.listItemCount) {
			str += item+";";
		}
		MenuController.intance.SaveItemCount (str);
	}
}
