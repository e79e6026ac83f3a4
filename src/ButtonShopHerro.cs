/*
 * Plays the hero's own sound on every press; only with isHelped set does it show that hero in the
 * shop and move the highlight onto this button.
 */
using UnityEngine;

public class ButtonShopHerro : MonoBehaviour
{
	int id;
	
	void Start ()
	{
		id = int.Parse (this.gameObject.name);
	}

	void OnMouseDown ()
	{
		SoundSelectCharacter.instance.PlayMusic(id);
		if (StaticLOLDefends.isHelped) {			
			MenuController.intance.updateIconViewHeroShop (id);
			MenuController.intance.updateHighLightHero (this.transform.localPosition);
		} 
	}
}
