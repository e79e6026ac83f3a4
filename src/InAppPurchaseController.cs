/*
 * Writes the diamond count into coinLabel and rebuilds it, at start and whenever UpdateCoin is
 * called.
 */
using UnityEngine;

public class InAppPurchaseController : MonoBehaviour {

	public EvmeTo.LabelGui coinLabel;
	// Use this for initialization
	void Start () {
		UpdateCoin ();
	}
	public void UpdateCoin(){
		coinLabel.setText (StaticLOLDefends.diamon.ToString ());
		coinLabel.Build ();
	}
}
