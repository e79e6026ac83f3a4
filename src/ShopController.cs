/*
 * Coordinates the shop panels held in member by fixed index. The slots are: 0 hero list, 1 hero
 * icons, 2 skills, 4 hero data, 5 item preview, 6 item list, 7 item data, 8 background, 9 item
 * highlight and 10 hero highlight. setViewTab switches between the hero tab (0) and the item tab
 * (1). It refreshes the chosen entry and shows one tab's panels while hiding the other's.
 * Selecting an entry moves that tab's highlight to the entry's local position. Awake caches
 * components from these slots and refreshes coins, so member must be filled before Awake.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
	public GameObject[] member;
	ListShopIconHero listShopIconHero;
	ListShopSkillHerro listShopSkillHerro;
	ListShopHero listShopHero;
	DataHero dataHero;
	ListShopItem listShopItem;
	SpriteRenderer spriteRendererItemView;
	DataItem dataItem;
	/// <summary>
	/// Both ids default to 0, so the first tab opening shows entry 0.
	/// </summary>
	int curentIdHero;
	int curentIdItem;
	BackGroundShop backGroundShop;
	void Awake(){
		listShopHero = member [0].GetComponent<ListShopHero>();
		listShopIconHero = member [1].GetComponent<ListShopIconHero> ();
		listShopSkillHerro = member [2].GetComponent<ListShopSkillHerro> ();
		dataHero = member [4].GetComponent<DataHero> ();
		listShopItem = member [6].GetComponent<ListShopItem> ();
		spriteRendererItemView = member [5].GetComponent<SpriteRenderer> ();
		dataItem = member [7].GetComponent<DataItem> ();
		backGroundShop = member [8].GetComponent<BackGroundShop> ();
		updateCoin();
	}

	public void updateViewHerro (int id)
	{
		curentIdHero = id;
		listShopIconHero.setHerro (id);
		listShopSkillHerro.setSkill (id);
		dataHero.SetData (id);
		updateHighLightHero (listShopHero.listSpriteRenderer [id].transform.localPosition);
	}

	public void updateUnLockHero ()
	{
		listShopHero.setIcon ();
	}

	public void updateHighLightHero (Vector3 pos)
	{
		member [10].transform.localPosition = pos;
	}

	public void updateViewItem (int id)
	{
		// Also writes the selection into MenuController.idItem, so the menu's chosen item follows
		// this view.
		MenuController.intance.idItem = id;
		curentIdItem = id;
		spriteRendererItemView.sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Item/List/" + id);
		dataItem.setData (id);
		updateHighLightItem (listShopItem.listSpriteRenderer [id].transform.localPosition);
	}

	public void updateUnLockItem ()
	{
		listShopItem.setIcon ();
	}

	public void updateHighLightItem (Vector3 pos)
	{
		member [9].transform.localPosition = pos;
	}

	public void setViewTab (int id, bool isOther, int idOther)
	{
		backGroundShop.updateViewButtonTab (id);
		// Ids other than 0 and 1 only update the tab buttons. The chosen entry is refreshed before
		// panels are toggled, and idOther is used only when isOther is true.
		if (id == 1) {
			if (!isOther) {
				updateViewItem (curentIdItem);
			} else {
				updateViewItem (idOther);
			}
			member [0].SetActive (false);
			member [1].SetActive (false);
			member [2].SetActive (false);
			member [3].SetActive (false);
			member [4].SetActive (false);
			member [5].SetActive (true);
			member [6].SetActive (true);
			member [7].SetActive (true);
			member [9].SetActive (true);
			member[10].SetActive(false);
		} else if (id == 0) {
			if (!isOther) {
				updateViewHerro(curentIdHero);
			} else {
				updateViewHerro(idOther);
			}
			member [0].SetActive (true);
			member [1].SetActive (true);
			member [2].SetActive (true);
			member [3].SetActive (true);
			member [4].SetActive (true);
			member [5].SetActive (false);
			member [6].SetActive (false);
			member [7].SetActive (false);
			member [9].SetActive (false);
			member[10].SetActive(true);
		}
	}

    public void updateCoin()
    {
        backGroundShop.UpdateCoin();
    }
}
