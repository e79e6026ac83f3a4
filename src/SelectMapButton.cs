/*
 * Region button on the map selector. Start marks a region open when its index is at most mapUnlock
 * / 10 and shows the locked sprite otherwise; Update then toggles a highlight sprite every half
 * second on the region holding mapUnlock. Pressing an open region below 2 shows page 2 with that
 * region's maps.
 */
using UnityEngine;

public class SelectMapButton : MonoBehaviour
{
	public int idButton;
	SpriteRenderer spriteRenderer;
	bool isView;
	float timeCount;
	Sprite sprite;
	bool isClick;
	// Use this for initialization
	void Start ()
	{
		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		sprite = Resources.Load<Sprite> ("Images/Menu/SelectRegion/" + idButton * 2);

		// Integer division: mapUnlock 15 gives 1, so regions 0 and 1 are open.
		if (idButton <= StaticLOLDefends.mapUnlock / 10 ) {
			spriteRenderer.sprite = null;
			isClick = true;
		} else {
			spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/SelectRegion/" + (idButton * 2 + 1));
			isClick = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (timeCount < 0.5f) {
			timeCount += Time.deltaTime;
		} else {
			VisibleGold ();
			timeCount = 0;
		}
	}

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			if (isClick) {
				if (idButton < 2) {
					MenuController.intance.SetInvisibleMember (2);
					MenuController.intance.SetViewMapSmall(idButton);
				}else{
					MenuController.intance.ViewDialog(10);
				}
			}else{
				MenuController.intance.ViewDialog(3);
			}
		} else {
			// Guided step 5 accepts only region 0, moving countIdHelp to 6.
			if(StaticLOLDefends.countIdHelp==5 && idButton==0){
				MenuController.intance.SetInvisibleMember (2);
				MenuController.intance.SetViewMapSmall(idButton);
				StaticLOLDefends.countIdHelp = 6;
			}
		}
	}

	void VisibleGold ()
	{
		// Region n covers maps n*10 to n*10+9; with mapUnlock 15 only region 1 blinks. A locked
		// region never matches, so its locked sprite is never replaced.
		if (idButton * 10 <= StaticLOLDefends.mapUnlock && StaticLOLDefends.mapUnlock <= idButton * 10 + 9) {
			if (!isView) {
				spriteRenderer.sprite = sprite;
				isView = true;
			} else {
				spriteRenderer.sprite = null;
				isView = false;
			}
		}
	}
}
