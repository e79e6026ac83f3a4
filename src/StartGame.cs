/*
 * Start button of the hero and item pick. Update greys it out and disables it while no hero is
 * selected. On release it persists the selected heroes and items as ";"-joined strings, rebuilds
 * the stat bonus from the selected items and switches to page 4. With isHelped false it works only
 * at countIdHelp 10, skipping the selection check, and advances the counter to 11.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
	public SpriteRenderer spriteRenderer;
	public Sprite[] sprites;
	bool isClick;
	// Update is called once per frame
	void Update ()
	{
		// Re-evaluated each frame, so the sprite and isClick follow changes to characterSelected
		// without other calls.
		if (StaticLOLDefends.characterSelected.Count == 0) {
			spriteRenderer.sprite = sprites [1];
			isClick = false;
		} else {
			spriteRenderer.sprite = sprites [0];
			isClick = true;
		}

	}

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
		} else {
			if(StaticLOLDefends.countIdHelp==10) {
				this.transform.localScale += new Vector3 (0.1f, 0.1f, 0.1f);
			}
		}
	}

	void OnMouseUp ()
	{
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
			if (isClick) {
				SaveSelectHero ();
				SaveSelectItem ();
				SetItemInforAddProfile ();
				if(StaticLOLDefends.characterSelected.Count != 0){
					MenuController.intance.SetInvisibleMember (4);
				}
			}else{
				MenuController.intance.ViewDialog(7);
			}
		} else if (StaticLOLDefends.countIdHelp == 10) {
			this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
			SaveSelectHero ();
			SaveSelectItem ();
			SetItemInforAddProfile ();	
			// The guided path does not check isClick, so this test alone keeps an empty selection
			// on the pick screen; the counter still advances.
			if(StaticLOLDefends.characterSelected.Count != 0){
				MenuController.intance.SetInvisibleMember (4);
			}
			StaticLOLDefends.countIdHelp = 11;
		}
	}

	void SaveSelectHero ()
	{
		string str = string.Empty;
		// Selected heroes 1 and 4 become "1;4;".
		foreach (int a in StaticLOLDefends.characterSelected) {
			str += a + ";";
		}
		MenuController.intance.SaveSelectHero (str);
	}

	void SaveSelectItem ()
	{
		string str = string.Empty;
		foreach (int a in StaticLOLDefends.itemSelectted) {
			str += a + ";";
		}
		MenuController.intance.SaveSelectItem (str);
	}

	/// <summary>
	/// Rebuilt from zero on every start. Only item ids below 10 count, and their values add up.
	/// </summary>
	void SetItemInforAddProfile ()
	{

		StaticLOLDefends.itemInforAddProfile = new ItemInfor (string.Empty, 0, 0, 0, 0f, 0, 0, 0, 0, 0, 0, string.Empty);
		foreach (int itemid in StaticLOLDefends.itemSelectted) {
			// With items 2 and 12 selected, only item 2's values are added; an id listed twice
			// adds its values twice.
			if (itemid < 10) {
				StaticLOLDefends.itemInforAddProfile.dame += StaticLOLDefends.listItemInfor [itemid].dame;
				StaticLOLDefends.itemInforAddProfile.speed += StaticLOLDefends.listItemInfor [itemid].speed;
				StaticLOLDefends.itemInforAddProfile.crit += StaticLOLDefends.listItemInfor [itemid].crit;
				StaticLOLDefends.itemInforAddProfile.blood += StaticLOLDefends.listItemInfor [itemid].blood;
				StaticLOLDefends.itemInforAddProfile.startGood += StaticLOLDefends.listItemInfor [itemid].startGood;
				StaticLOLDefends.itemInforAddProfile.extirpateGood += StaticLOLDefends.listItemInfor [itemid].extirpateGood;
				StaticLOLDefends.itemInforAddProfile.secondsGood += StaticLOLDefends.listItemInfor [itemid].secondsGood;
				StaticLOLDefends.itemInforAddProfile.percentDame += StaticLOLDefends.listItemInfor [itemid].percentDame;
			}
		}
	}
}
