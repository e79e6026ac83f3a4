/*
 * Shows an item's name, owned count against its max and description, and hides the buy button once
 * the count equals the max.
 */
using UnityEngine;
using EvmeTo;
using UnityEngine.UI;

public class DataItem : MonoBehaviour {
	public Text[] member;
	public GameObject buttonBuyItem;
	public void setData (int id)
	{
		member[0].text = StaticLOLDefends.listItemInfor[id].name;
		// For example 2 owned of max 5 reads "2/5".
		member[1].text = StaticLOLDefends.listItemCount[id]+"/"+StaticLOLDefends.listItemInfor[id].max.ToString();
		member[2].text = StaticLOLDefends.listItemInfor[id].describe;
		if(StaticLOLDefends.listItemCount[id]==StaticLOLDefends.listItemInfor[id].max) {
			buttonBuyItem.SetActive(false);
		}else{
			buttonBuyItem.SetActive(true);
		}
	}
}
