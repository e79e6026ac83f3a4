/*
 * Map-selection button whose map index comes from the GameObject's name. Start finds its
 * character, star and label children by tag, then shows it locked or unlocked by comparing the
 * index with StaticLOLDefends.mapUnlock. The button whose index equals mapUnlock shows the unlock
 * effect and, a second later, switches itself to unlocked. Pressing an open map stores it in
 * levelCurent and opens the hero picker with the board filled from characterSelected.
 */
using UnityEngine;
using EvmeTo;

public class ButtonChoseMap : MonoBehaviour
{
	public int idButtonSelectMap;
	SpriteRenderer spriteRenderer;
	bool isUnLock;
	GameObject character;
	GameObject star;
	GameObject label;
	// Use this for initialization
	void Start ()
	{
		// Overwrites any value set in the Inspector.
		idButtonSelectMap = int.Parse (this.gameObject.name);
		for(int i =0; i<this.transform.childCount; i++){
			// Children are matched by a substring of their tag; a later child with the same kind
			// of tag replaces an earlier one.
			if(this.transform.GetChild(i).tag.Contains("Character")){
				character = this.transform.GetChild(i).gameObject;
			}else if(this.transform.GetChild(i).tag.Contains("Star")){
				star = this.transform.GetChild(i).gameObject;
			}else if(this.transform.GetChild(i).tag.Contains("Label")){
				label = this.transform.GetChild(i).gameObject;
			}
		}

		if (label) {
			LabelGui labelGui = label.GetComponent<LabelGui>();
			// The label shows the one-based number, so map 0 reads "1".
			labelGui.setText((idButtonSelectMap+1)+"");
			labelGui.Build();

		}

		spriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		// With mapUnlock 3, maps 0, 1 and 2 are open here and map 3 is the one that animates open
		// below.
		if (idButtonSelectMap < StaticLOLDefends.mapUnlock) {
			spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/ChoseMap/Item/Unlock");
			if(character){
				character.SetActive(true);
				character.GetComponent<CharacterMapMenu>().SetAction(0);
			}
			// A star count of 0 leaves the star child as it was; otherwise the count picks the
			// sprite file.
			if(StaticLOLDefends.listStar[idButtonSelectMap] != 0 && star){
				star.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Images/Menu/SelectMap/StarRate/" + StaticLOLDefends.listStar[idButtonSelectMap]);
				star.SetActive(true);
			}

			if(label){
				label.SetActive(false);
			}

			isUnLock = true;
		} else {
			spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/ChoseMap/Item/Lock");
			if(character){
				character.SetActive(false);
			}

			if(star){
				star.SetActive(false);
			}

			if(label){
				label.SetActive(true);
			} 

			isUnLock = false;
		}

		// isUnLock stays false until DelayUpdateUnlockMap runs one second later, so a press before
		// then is handled as locked.
		if (idButtonSelectMap == StaticLOLDefends.mapUnlock) {
			MenuController.intance.SetPosEffectUnlockMap (this.transform.localPosition);
			Invoke ("DelayUpdateUnlockMap", 1);
		}
	}

	void OnMouseDown ()
	{
		EffectSoundMenu.instance.PlayMusic ((int)SoundMenu.BUTTON_CLICK);
		if (StaticLOLDefends.isHelped) {
			if (isUnLock) {
				// Maps from 10 onwards also need StaticLOLDefends.isFirstTime; otherwise dialog 9
				// opens.
				if (idButtonSelectMap < 10) {
					MenuController.intance.ViewPickCharacter ();
					StaticLOLDefends.levelCurent = idButtonSelectMap;
					
					listBoardHero.intance.setIcon ();
					ItemListBoard.intance.setIcon (0, StaticLOLDefends.characterSelected);
					MenuController.intance.SetMemberBoardPick (0);
				}else {
					if(StaticLOLDefends.isFirstTime){
						MenuController.intance.ViewPickCharacter ();
						StaticLOLDefends.levelCurent = idButtonSelectMap;
						
						listBoardHero.intance.setIcon ();
						ItemListBoard.intance.setIcon (0, StaticLOLDefends.characterSelected);
						MenuController.intance.SetMemberBoardPick (0);
					}else{
						MenuController.intance.ViewDialog(9);
					}
				}
			}else{
				MenuController.intance.ViewDialog(4);
			}
		} else {
			// Guided step 6 accepts only map 0 and moves countIdHelp to 7.
			if(StaticLOLDefends.countIdHelp==6 && idButtonSelectMap==0){
				MenuController.intance.ViewPickCharacter ();
				StaticLOLDefends.levelCurent = idButtonSelectMap;					
				listBoardHero.intance.setIcon ();
				ItemListBoard.intance.setIcon (0, StaticLOLDefends.characterSelected);
				MenuController.intance.SetMemberBoardPick (0);
				StaticLOLDefends.countIdHelp=7;
			}
		}

	}

	void DelayUpdateUnlockMap ()
	{
		MenuController.intance.InVisibleEffectUnlockMap ();
		spriteRenderer.sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/ChoseMap/Item/Unlock");
		if(character){
			character.SetActive(true);
			// Uses action 1, whereas maps already open at Start use action 0.
			character.GetComponent<CharacterMapMenu>().SetAction(1);
		}
		if(label){
			label.SetActive(false);
		}
		EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
		isUnLock = true;
	}

}
