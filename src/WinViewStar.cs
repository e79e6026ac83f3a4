/*
 * Shows the first star entries of three in starArray; for example, star 2 shows entries 0 and 1
 * and hides entry 2.
 */
using UnityEngine;

public class WinViewStar : MonoBehaviour {
	public GameObject[] starArray;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < 3; i++) {
			if (i <= GamePlayController.intance.star - 1) {
				starArray [i].SetActive (true);
			} else {
				starArray [i].SetActive (false);
			}
		}
	}
}
