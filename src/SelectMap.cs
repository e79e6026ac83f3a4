/*
 * Switches the select-map screen's pages and forwards calls to the page components cached in
 * Awake, so member[0] must carry ChoseMapController and member[1] BoardController.
 */
using UnityEngine;

public class SelectMap : MonoBehaviour {
	public GameObject[] member;
	ChoseMapController choseMapController;
	BoardController boardController;
	void Awake ()
	{
		choseMapController = member [0].GetComponent<ChoseMapController> ();
		boardController = member [1].GetComponent<BoardController>();
	}

	public void SetInvisibleMember (int id)
	{
		foreach (GameObject a in member) {
			a.SetActive (false);
		}
		// id must be a valid index; out of range, every page is already hidden when the access
		// throws.
		member [id].SetActive (true);
	}

	public void SelectHeroItem(){
		// Shows the board page without hiding the others.
		member[1].SetActive (true);

	}

	public void SelectMapSmall(int id){
		choseMapController.SetInvisibleMember (id);
	}

	public void SetPosEffectUnlockMap(Vector3 pos){
		
		choseMapController.SetPosEffectUnlockMap (pos);
	}
	
	public void InVisibleEffectUnlockMap(){
		
		choseMapController.InVisibleEffectUnlockMap ();
	}

	public void SetMemberBoardPick(int id){
		boardController.SetInvisibleMember (id);
	}

}
