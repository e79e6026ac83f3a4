using UnityEngine;

/// <summary>
/// A land plot of the map. It registers what comes to stand on it (a hero, a map tower or an
/// obstacle); tapping it opens the buy board when free, or the range with the upgrade and sell
/// panel of the hero or tower on it.
/// </summary>
public class SelectLandBuyTower : MonoBehaviour
{
	public GameObject objectIn;

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag.Equals ("SelectCharacter")) {
			GameObject owner = other.transform.parent.gameObject;
			if (owner.tag.Equals ("Character")) {
				objectIn = owner;
				owner.GetComponent<CharacterController> ().landContain = gameObject;
			} else if (owner.tag.Equals ("Tower")) {
				objectIn = owner;
				TowerController tower = owner.GetComponent<TowerController> ();
				if (!tower.listLandContain.Contains (gameObject)) {
					tower.listLandContain.Add (gameObject);
				}
			}
		} else if (other.tag.Equals ("Tree")) {
			objectIn = other.gameObject;
			TreeController tree = other.GetComponent<TreeController> ();
			if (!tree.listLandContain.Contains (gameObject)) {
				tree.listLandContain.Add (gameObject);
			}
		}
	}

	void OnMouseDown ()
	{
		if (StaticLOLDefends.isSound) {
			SoundPool.instance.GetObjectForType ("Click", false, true);
		}
		if (StaticLOLDefends.isHelped) {
			if (BuyButton.instance.isView) {
				BuyButton.instance.Hide ();
			} else if (Range.instance.isView) {
				Range.instance.Hide ();
			} else if (!objectIn) {
				ViewBuyTower ();
			} else if (!objectIn.tag.Equals ("Tree")) {
				ViewRange ();
			}
		} else {
			// Tutorial: step 11 builds on a free plot, step 13 opens the panel of the hero built.
			if (StaticLOLDefends.countIdHelp == 11 && !objectIn) {
				ViewBuyTower ();
				StaticLOLDefends.countIdHelp = 12;
			} else if (StaticLOLDefends.countIdHelp == 13 && objectIn && objectIn.tag.Equals ("Character")) {
				ViewRange ();
				StaticLOLDefends.countIdHelp = 14;
			}
		}
	}

	void ViewBuyTower ()
	{
		BuyButton.instance.SetPosition (transform.position);
		SelectLandView.instance.View (transform.position);
	}

	void ViewRange ()
	{
		Range.instance.View (objectIn.transform, objectIn.GetComponent<CircleCollider2D> ().radius);
	}
}
