/*
 * Fills the end-of-game screen. Status 1 plays music 3 and shows member[0], and status 2 plays
 * music 2 and shows member[1]; any other status leaves both as they are. The four labels receive
 * the elapsed time as mm:ss, moneyResult, minionResult and bossResult.
 */
using UnityEngine;

public class WinLoseController : MonoBehaviour {
	public GameObject[] member;
	public EvmeTo.LabelGui[] memberGui;
	// Use this for initialization
	void Start () {
		if (StaticLOLDefends.statusCurent == 1) {
			GamePlayController.intance.SetMusic (3);
			member [0].SetActive (true);
			member [1].SetActive (false);
		} else if (StaticLOLDefends.statusCurent == 2) {
			GamePlayController.intance.SetMusic (2);
			member [0].SetActive (false);
			member [1].SetActive (true);
		}
		memberGui [0].setText (ChangeTime ());
		memberGui [0].Build ();
		memberGui [1].setText (StaticLOLDefends.moneyResult.ToString ());
		memberGui [1].Build ();
		memberGui [2].setText (StaticLOLDefends.minionResult.ToString ());
		memberGui [2].Build ();
		memberGui [3].setText (StaticLOLDefends.bossResult.ToString ());
		memberGui [3].Build ();
	}
	string ChangeTime(){
		// Splits seconds into whole minutes and whole seconds; for example 125.7 gives 2 and 5,
		// shown as "02:05".
		int minus = (int)(StaticLOLDefends.timeResut / 60);
		int second = (int)(StaticLOLDefends.timeResut % 60);
		string minusS = "";
		// Only values under 10 get a leading zero, so 100 minutes or more shows three digits.
		if (minus < 10) {
			minusS = "0" + minus.ToString ();
		} else {
			minusS = minus.ToString ();
		}
		string secS = "";
		if (second < 10) {
			secS = "0" + second.ToString ();
		} else {
			secS = second.ToString ();
		}
		return minusS + ":" + secS;
	}
}
