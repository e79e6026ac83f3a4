/*
 * Fills the hero shop grid. Start writes each hero name from listHeroInfor and asks MenuController
 * to refresh unlock state. setIcon shows each hero's unlocked or locked art, hiding or showing its
 * buy button and cost.
 */
using UnityEngine;

public class ListShopHero : MonoBehaviour
{
	public SpriteRenderer[] listSpriteRenderer;
	public GameObject[] listButtonBuyHerro;
	public EvmeTo.LabelGui[] listCost;
	public GameObject[] listCostLabel;
	public EvmeTo.LabelGui[] listName;
	void Start ()
	{
		MenuController.intance.updateUnlockHero ();
		for (int i = 0; i < listName.Length; i++) {
			listName[i].setText(StaticLOLDefends.listHeroInfor[i].name);
			listName[i].Build();
		}
	}

	public void setIcon ()
	{
		// All arrays are indexed in parallel with listSpriteRenderer, so they must be at least as
		// long.
		for (int i = 0; i < listSpriteRenderer.Length; i++) {
			if (StaticLOLDefends.listHeroUnlock.Contains (i)) {
				// Each hero owns two images: unlocked at i*2 and locked at i*2+1. Hero 3 uses "6"
				// or "7".
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/Shop/Hero/" + i * 2);
				listButtonBuyHerro[i].SetActive(false);
				listCostLabel[i].gameObject.SetActive(false);
			} else {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/Shop/Hero/" + (i * 2 + 1));
				listButtonBuyHerro[i].SetActive(true);
				listCost[i].setText(StaticLOLDefends.listHeroInfor[i].cost.ToString());
				listCost[i].Build();
				listCostLabel[i].gameObject.SetActive(true);
			}
		}
	}
}
