/*
 * Tab on the pick board: id 0 shows the hero board and fills the slots from characterSelected, any
 * other id shows the item board and fills them from itemSelectted. With isHelped false only id 1
 * at countIdHelp 8 works, advancing the counter to 9.
 */
using UnityEngine;

public class TabButton : MonoBehaviour {
	public int id;
	// Use this for initialization
	void Start ()
	{
	}

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if(StaticLOLDefends.isHelped){
			MenuController.intance.SetMemberBoardPick (id);
			if(id == 0){
				listBoardHero.intance.setIcon();
				// resetView must come first, because setIcon rewrites only the slots for selected
				// ids and the other tab's icons would stay in the rest.
				ItemListBoard.intance.resetView();
				ItemListBoard.intance.setIcon(0,StaticLOLDefends.characterSelected);
			}else{
				ListBoardItem.intance.setIcon();
				ItemListBoard.intance.resetView();
				ItemListBoard.intance.setIcon(1,StaticLOLDefends.itemSelectted);
			}
		}else{
			if(StaticLOLDefends.countIdHelp==8 && id==1){
				MenuController.intance.SetMemberBoardPick (id);
				ListBoardItem.intance.setIcon();
				ItemListBoard.intance.resetView();
				ItemListBoard.intance.setIcon(1,StaticLOLDefends.itemSelectted);
				StaticLOLDefends.countIdHelp=9;
			}
		}

	}
}
