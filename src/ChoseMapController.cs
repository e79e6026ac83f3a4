/*
 * Holds the map pages and the unlock effect: SetInvisibleMember leaves only member[id] active, and
 * the effect is moved to a given local position and shown or hidden.
 */
using UnityEngine;

public class ChoseMapController : MonoBehaviour {
	public GameObject[] member;

	public GameObject effectUnlockMap;

	// Use this for initialization
	void Start () {
		
	}

	public void SetInvisibleMember(int id){
	
		foreach (GameObject a in member) {
			a.SetActive(false);
		}
		member [id].SetActive (true);
	}

	public void SetPosEffectUnlockMap(Vector3 pos){

		effectUnlockMap.transform.localPosition = pos;
		effectUnlockMap.SetActive (true);
	}

	public void InVisibleEffectUnlockMap(){
		
		effectUnlockMap.SetActive (false);
	}
}
