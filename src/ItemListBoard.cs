/*
 * Shows the selected heroes or items in the pick board's slots. Awake collects the slot buttons
 * and publishes the instance; setIcon fills slot i with the i-th selected id and ticks that id on
 * the hero or item board; resetView returns every slot to the empty sprite.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemListBoard : MonoBehaviour
{
	public static ItemListBoard intance;
	public SpriteRenderer[] listSpriteRenderer;
	ButtonItemListBoard[] listButtonItemListBoard;
	void Awake ()
	{
		listButtonItemListBoard = GetComponentsInChildren<ButtonItemListBoard> ();
		intance = this;
	}
	public void setIcon (int id, List<int> listSelect)
	{
		// Every slot starts unclickable so that only the slots filled below end up clickable.
		for (int i=0; i<listButtonItemListBoard.Length; i++) {
			listButtonItemListBoard [i].isClick = false;
		}

		if (id == 0) {
			// listSelect may not hold more ids than there are slots and sprite renderers, since
			// index i addresses both arrays.
			for (int i=0; i<listSelect.Count; i++) {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Hero/List/" + listSelect [i]);
				listBoardHero.intance.listSpriteRenderer [listSelect [i]].GetComponent<ButtonSelectHerro> ().tick.SetActive (true);

				listButtonItemListBoard [i].idTab = 0;
				listButtonItemListBoard [i].idCarry = listSelect [i];
				listButtonItemListBoard [i].isClick = true;
			}
		} else if (id == 1) {
			for (int i=0; i<listSelect.Count; i++) {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Item/List/" + listSelect [i]);
				ListBoardItem.intance.listSpriteRenderer [listSelect [i]].GetComponent <ButtonSelectItem>().tick.SetActive(true);

				listButtonItemListBoard [i].idTab = 1;
				listButtonItemListBoard [i].idCarry = listSelect [i];
				listButtonItemListBoard [i].isClick = true;
			}
		}
	} 


	public void resetView ()
	{
		for (int i=0; i<listButtonItemListBoard.Length; i++) {
			listButtonItemListBoard [i].isClick = false;
		}

		// Re-enables every slot that has a sprite renderer, so the first loop only keeps buttons
		// beyond that count disabled.
		for (int i=0; i<listSpriteRenderer.Length; i++) {
			listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Item_Slot");
			listButtonItemListBoard [i].isClick = true;
		}
	}


}
