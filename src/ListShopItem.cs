/*
 * Sets item shop icons. Items with a count above zero use the list art, and others use the shop
 * art. Every cost label is written from listItemInfor.
 */
using UnityEngine;

public class ListShopItem : MonoBehaviour
{
	public SpriteRenderer[] listSpriteRenderer;
	public EvmeTo.LabelGui[] listCostLabel;
	void Start ()
	{		
		MenuController.intance.updateUnlockItem ();
	}

	public void setIcon ()
	{
		for (int i = 0; i < listSpriteRenderer.Length; i++) {
			if (StaticLOLDefends.listItemCount[i] > 0) {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Item/List/" + i);
			} else {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/Shop/Item/" + i);
			}
			listCostLabel[i].setText(StaticLOLDefends.listItemInfor[i].cost.ToString());
			listCostLabel[i].Build();
		}
	}
}
