/*
 * Buy button for one hero, whose index comes from the GameObject's name. On release it checks the
 * price against StaticLOLDefends.diamon, adds the hero to listHeroUnlock, refreshes the menu, then
 * persists the unlock list and the reduced balance and updates the coin label. With isHelped false
 * only hero 0 at countIdHelp 1 can be bought, which moves the counter to 2.
 */
using UnityEngine;

public class ButtonBuyHerro : MonoBehaviour
{
	int id;

	void Start ()
	{
		// The object must be named with a plain integer such as "3", or int.Parse throws.
		id = int.Parse (this.gameObject.name);
	}

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_BUY);
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f) + this.transform.localScale; 
		} else {
			if (StaticLOLDefends.countIdHelp == 1 && (id == 0)) {
				this.transform.localScale = new Vector3 (0.1f, 0.1f, 0.1f) + this.transform.localScale; 
			}
		}
	}

	void OnMouseUp ()
	{
		if (StaticLOLDefends.isHelped) {
			this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
			if ((StaticLOLDefends.listHeroInfor [id].cost <= StaticLOLDefends.diamon)) {
				StaticLOLDefends.listHeroUnlock.Add (id);
				MenuController.intance.updateUnlockHero ();
				MenuController.intance.updateIconViewHeroShop (id);
				saveUnLockHero ();
				StaticLOLDefends.diamon -= StaticLOLDefends.listHeroInfor [id].cost;
				MenuController.intance.SaveDiamon ();
				MenuController.intance.updateCoin ();
			} else {
				MenuController.intance.ViewDialog ((int)StaticLOLDefends.IdDialog.NOTENOUGHDIAMON);
			}
		} else {
			if (StaticLOLDefends.countIdHelp == 1 && (id == 0)) {
				this.transform.localScale -= new Vector3 (0.1f, 0.1f, 0.1f);
				// If hero 0 is unaffordable here, the scale is restored but no dialog opens and
				// the counter stays at 1.
				if ((StaticLOLDefends.listHeroInfor [id].cost <= StaticLOLDefends.diamon)) {
					StaticLOLDefends.listHeroUnlock.Add (id);
					MenuController.intance.updateUnlockHero ();
					MenuController.intance.updateIconViewHeroShop (id);
					saveUnLockHero ();
					StaticLOLDefends.diamon -= StaticLOLDefends.listHeroInfor [id].cost;
					MenuController.intance.SaveDiamon ();
					MenuController.intance.updateCoin ();
					StaticLOLDefends.countIdHelp = 2;
				}
			} 
		}
	}

	void saveUnLockHero ()
	{
		// Writes each unlocked id followed by ';', so the list 0, 2 becomes "0;2;".
		string str = string.Empty;
		foreach (int a in StaticLOLDefends.listHeroUnlock) {
			str += a + ";";
		}
		MenuController.intance.SaveUnLockHero (str);
	}
}
