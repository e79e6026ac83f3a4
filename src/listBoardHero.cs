/*
 * Draws the hero board with one icon per sprite renderer, enabling child i's ButtonSelectHerro
 * when hero i is in listHeroUnlock.
 */
using UnityEngine;

public class listBoardHero : MonoBehaviour
{
	public static listBoardHero intance;
	public SpriteRenderer[] listSpriteRenderer;

	void Awake ()
	{
		intance = this;

	}

	// Use this for initialization
	void Start ()
	{	
	}

	public void setIcon ()
	{
		for (int i =0; i< listSpriteRenderer.Length; i++) {
			if (StaticLOLDefends.listHeroUnlock.Contains (i)) {
				// Unlocked hero 2 uses sprite "4", locked uses "5"; child i must line up with
				// renderer i.
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Hero/Board/" + i * 2);
				this.transform.GetChild (i).GetComponent<ButtonSelectHerro> ().isClick = true;
			} else {
				listSpriteRenderer [i].sprite = Resources.Load<Sprite> ("Images/Menu/SelectMap/Icon/Hero/Board/" + (i * 2 + 1));
				this.transform.GetChild (i).GetComponent<ButtonSelectHerro> ().isClick = false;
			}
		}
	}
}
