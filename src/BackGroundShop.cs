/*
 * Shows the shop's tab highlight and diamond count: updateViewButtonTab swaps the hero and item
 * tab sprites, and UpdateCoin writes StaticLOLDefends.diamon into the coin label.
 */
using UnityEngine;
using EvmeTo;

public class BackGroundShop : MonoBehaviour
{
	public SpriteRenderer heroTabSpriteRenderer;
	public SpriteRenderer itemTabSpriteRenderer;
	public LabelGui coinLabel;


	void Awake ()
	{
	}

	public void updateViewButtonTab (int id)
	{
		// Id 0 gives the hero tab Heroes_1 and the item tab Item_0, id 1 the reverse pair; any
		// other id leaves both sprites unchanged.
		if (id == 0) {
			heroTabSpriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/Shop/BackGround/Heroes_1");
			itemTabSpriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/Shop/BackGround/Item_0");
		} else if (id == 1) {
			heroTabSpriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/Shop/BackGround/Heroes_0");
			itemTabSpriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/Shop/BackGround/Item_1");
		}
	}

	public void UpdateCoin ()
	{
		coinLabel.setText (StaticLOLDefends.diamon + "");
		coinLabel.Build ();
	}
}
