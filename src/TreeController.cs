/*
 * Runs one destructible map object that heroes and towers attack. OnTriggerEnter2D records nearby
 * hero objects and subtracts damage from curentBlood. ViewBlood shows a pooled health bar and
 * calls Destroy once health reaches zero, while a repeating CheckViewBlood hides the bar after a
 * quiet interval. Destroy either returns three reusable mob types to RandomPool with full health,
 * or disables the object and turns each recorded hero into a tower; both paths then pay the
 * reward. Clicking toggles isSelect, which TowerController reads to focus fire here.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreeController : MonoBehaviour {
	/// <summary>
	/// Sort value computed from position; it is also passed to the health bar and to the selection
	/// marker.
	/// </summary>
	public int idLayer;
	//Đặc tính quái khi bị đánh
	public bool isSelect;
	float blood;
	float curentBlood;
	GameObject bloodClone;
	/// <summary>
	/// Bullets aimed at this object; some bullet names deal damage only while listed here, and each
	/// such hit removes its entry.
	/// </summary>
	public List<GameObject> listBullet;
	/// <summary>
	/// Set by every damaging hit and cleared by CheckViewBlood; it decides whether the bar stays
	/// visible.
	/// </summary>
	bool isHurt;
	float timeBloodView;

	void OnAwake(){
		listLandContain = new List<GameObject>();
		listHero = new List<GameObject>();
	}
	// Use this for initialization
	void Start () {
		listBullet = new List<GameObject>();
		tf = transform;
		// tf must be assigned before ChangeSortLayer reads its position.
		ChangeSortLayer ();
		// Maximum and current health both start from entry iD of listTreeData.
		blood = curentBlood = StaticLOLDefends.listTreeData [iD].blood;
		reward = StaticLOLDefends.listTreeData [iD].reward;
		timeBloodView = 4;
		// gameSpeed is read only once here, so the interval is fixed at start; for example 4 / 2
		// gives a check every 2 seconds.
		InvokeRepeating ("CheckViewBlood", 0, timeBloodView / StaticLOLDefends.gameSpeed);
	}
	//Kiểm tra va chạm
	void OnTriggerEnter2D(Collider2D other){
		// Hits count only at status 0 and while unpaused.
		if (StaticLOLDefends.statusCurent == 0) {
			if (!StaticLOLDefends.isPause) {
				// Objects whose names contain one of the listed hero names are remembered for
				// CreateHero. Duplicates and objects tagged Character or Bullet are skipped.
				if (other.name.Contains ("Garen") || other.name.Contains ("Ashe")
					|| other.name.Contains ("Missfotune") || other.name.Contains ("Lux")
					|| other.name.Contains ("Annie") || other.name.Contains ("Lulu")
					|| other.name.Contains ("Jinx") || other.name.Contains("Sokana")) {
					if (!listHero.Contains (other.gameObject) 
						&& !other.tag.Equals ("Character") 
						&& !other.tag.Equals ("Bullet")) {
						listHero.Add (other.gameObject);
					}
				}
				// These bullet names deal damage only when registered in listBullet, and only once
				// per registration, because the entry is removed on the hit.
				if (listBullet.Contains (other.gameObject)) {
					if (other.name.Equals ("Garen_Skill")) {
						int dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Ashe_Normal")) {
						int dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("MissFortune_Normal")) {
						int dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Lux_Normal")) {
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Anni_Skill")) {
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Nunu_Normal")) {
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Jinx_Normal")) {
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if (other.name.Equals ("Suolaka_Nomal")) {
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
					if(other.name.Equals("TowerBullet")){
						float dame = other.GetComponent<ProfileBullet> ().dame;
						curentBlood -= dame;
						listBullet.Remove (other.gameObject);
						ViewBlood ();
					}
				}
				// These names deal damage on every trigger entry with no registration, so one such
				// object hits every object it passes through.
				if (other.name.Equals ("Garen_Normal")) {
					float dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
				if (other.name.Equals ("Ashe_Skill")) {
					float dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
					// This hit alone also spawns a hit effect at this object's position.
					CreatEffectHurt ("MonsterBeHitByAsheSkill", transform.position);

				}
				if (other.name.Equals ("MissFortune_Skill")) {
					int dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
				if (other.name.Equals ("Lux_Skill")) {
					float dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
				if (other.name.Equals ("Anni_Normal")) {
					float dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
				if (other.name.Equals ("Nunu_Skill")) {
					float dame = other.GetComponent<ProfileBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
				if (other.name.Equals ("JinxEndEffect")) {
					// This name reads its damage from a different component than the others.
					float dame = other.GetComponent<JinxEndSkillBullet> ().dame;
					curentBlood -= dame;
					ViewBlood ();
				}
			}
		}
	}
	//View blood
	void ViewBlood(){
		// At zero or below, the object is destroyed instead of updating the bar.
		if (curentBlood > 0) {
			if (bloodClone == null) {
				// The bar is taken from EffectPool on the first damage and parented here so it
				// follows the object.
				bloodClone = EffectPool.instance.GetObjectForType ("Blood", false);
				bloodClone.transform.parent = transform;
				Vector3 pos = new Vector3 (0, 0, 0);
				// Height offset per object name; any name not listed keeps the bar at the object's
				// origin.
				switch (transform.name) {
				case "Torch":
					{
						pos = new Vector3 (0, 0.5f, 0);
						break;
					}
				case "Well_1":
					{
						pos = new Vector3 (0, 0.8f, 0);
						break;
					}
				case "Well_2":
					{
						pos = new Vector3 (0, 0.85f, 0);
						break;
					}
				case "Purple_Animal":
					{
						pos = new Vector3 (0, 1.5f, 0);
						break;
					}
				case "Nature_Mob":
					{
						pos = new Vector3 (0, 0.85f, 0);
						break;
					}
				case "Stone_Mob":
					{
						pos = new Vector3 (0, 0.7f, 0);
						break;
					}
				case "Flag":
					{
						pos = new Vector3 (0, 0.6f, 0);
						break;
					}
				case "BomB":
					{
						pos = new Vector3 (0, 0.3f, 0);
						break;
					}
				case "Tree_1":
					{
						pos = new Vector3 (0, 0.45f, 0);
						break;
					}
				case "Tree_2":
					{
						pos = new Vector3 (0, 0.5f, 0);
						break;
					}
				case "Tree_3":
					{
						pos = new Vector3 (0, 0.8f, 0);
						break;
					}
				case "Tree_4":
					{
						pos = new Vector3 (0, 0.5f, 0);
						break;
					}
				case "Tree_5":
					{
						pos = new Vector3 (0, 0.4f, 0);
						break;
					}
				case "Tree_6":
					{
						pos = new Vector3 (0, 0.5f, 0);
						break;
					}
				case "Tree_7":
					{
						pos = new Vector3 (0, 0.8f, 0);
						break;
					}
				case "Tree_8":
					{
						pos = new Vector3 (0, 0.6f, 0);
						break;
					}
				}
				bloodClone.transform.localPosition = pos;
				// The bar receives the health fraction (for example, 30 of 120 gives 0.25) plus
				// idLayer for its own sorting.
				bloodClone.GetComponent<BloodController> ().UpdateBlood (curentBlood / blood, idLayer);
			}
			else {
				bloodClone.GetComponent<BloodController> ().UpdateBlood (curentBlood / blood, idLayer);
			}
			isHurt = true;
		} else {
			Destroy ();
		}
	}
	//HIDE blood
	void HideBlood(){
		if (bloodClone) {
			// The bar is returned to the pool with its scale reset and the reference cleared, so
			// the next ViewBlood fetches a new one.
			EffectPool.instance.PoolObject (bloodClone);
			bloodClone.transform.localScale = new Vector3 (1, 1, 1);
			bloodClone = null;
		}
	}
	/// <summary>
	/// A hit since the last call only clears the flag. With a 4 s interval and a hit at 5 s, the
	/// check at 8 s keeps the bar and the check at 12 s hides it.
	/// </summary>
	void CheckViewBlood(){
		//kiểm tra máu nếu nhận sát thương sau timeBlood(s) thì tha máu ko hiện nếu k nhận sát thương thì xóa
		if (!isHurt) {
			HideBlood ();
		} else {
			isHurt = false;
		}
	}
	//Thay đổi Sortlayer
	void ChangeSortLayer()
	{
		// Same grid formula as TowerController, so towers and objects on one map share a single
		// ordering.
		idLayer = (int)(tf.localPosition.x / 0.64f) + (int)((tf.localPosition.y + 0.64f) / (-0.64f) * 8);
		SpriteRenderer[] childrenSprite = gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		if (childrenSprite.Length > 0) {
			foreach (SpriteRenderer item in childrenSprite) {
				item.sortingLayerID = (idLayer);
			}
		} else {
			SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
			sprite.sortingLayerID = idLayer;
		}
	}
	//khi bị nhấn
	void OnMouseDown(){
		if (StaticLOLDefends.isSound)
			SoundPool.instance.GetObjectForType ("Click", false, true);
		// After the tutorial, a click first closes an open buy button, otherwise an open range
		// view, and only then toggles selection.
		if (StaticLOLDefends.isHelped) {
			if (!BuyButton.instance.isView) {
				if (!Range.instance.isView) {
					if (isSelect) {//nếu đang được chọn thì hủy 
						isSelect = false;
						TargetController.instance.Hide ();
					} else {//ngược lại thì show range và vẽ target
						// The marker gets idLayer + 1 so it sorts just above this object.
						TargetController.instance.View (gameObject, idLayer + 1);
						isSelect = true;
					}
				} else {
					Range.instance.Hide ();
				}
			} else {
				BuyButton.instance.Hide ();
			}
		} else {
			// During the tutorial only step 15 reacts, and only for the object at exactly (0.96,
			// -4.16); selecting it advances the step to 16.
			if (StaticLOLDefends.countIdHelp == 15)
			{
				if (transform.localPosition.x == 0.96f)
				{
					if (transform.localPosition.y == -4.16f)
					{
						TargetController.instance.View (gameObject, idLayer + 1);
						isSelect = true;
						StaticLOLDefends.countIdHelp = 16;
					}
				}
			}
		}
	}
	//destroy: tạo phần thưởng instat card, xóa
	void Destroy(){
		// These three names are reusable mobs: they go back to RandomPool with isSelect cleared
		// and health refilled instead of being disabled.
		if (gameObject.name.Equals ("Stone_Mob") || gameObject.name.Equals ("Nature_Mob") || gameObject.name.Equals ("Purple_Animal")) {
			CreateRandomCount ();
			RandomPool.instance.PoolObject (gameObject);
			gameObject.GetComponent<TreeController> ().isSelect = false;
			curentBlood = blood;
			if (gameObject.name.Equals ("Stone_Mob")) {
				// Two of the three grant buff 1 or 2; the third grants none.
				CreatTower.instance.AddBuff (1);
			} else if (gameObject.name.Equals ("Nature_Mob")) {
				CreatTower.instance.AddBuff (2);
			}
		} else {
			gameObject.SetActive (false);
			// Any other object is disabled, and each recorded hero becomes a tower.
			CreateHero ();
		}
		if (bloodClone) {
			EffectPool.instance.PoolObject (bloodClone);
			bloodClone.transform.localScale = new Vector3 (1, 1, 1);
			bloodClone = null;
		}
		// Only non-mob objects free the land slots they occupied.
		if (!gameObject.name.Equals ("Stone_Mob") && !gameObject.name.Equals ("Nature_Mob") && !gameObject.name.Equals ("Purple_Animal")) {
			for (int i = 0; i < listLandContain.Count; i++) {
				listLandContain [i].GetComponent<SelectLandBuyTower> ().objectIn = null;
			}
		}
		// Pending bullets are dropped, so a reused mob starts with an empty list.
		listBullet.Clear ();
		TargetController.instance.Hide ();
		GameObject effect = EffectPool.instance.GetObjectForType ("TreeDie", false);
		effect.transform.position = tf.position;
		GameObject rewadObject = EffectPool.instance.GetObjectForType ("CoinReward", false);
		rewadObject.transform.position = tf.position;
		rewadObject.GetComponent<CoinRewardController> ().UpdateLabel (reward, true);
		// Every destruction adds reward to the running money and to moneyResult, which the results
		// screen displays.
		StaticLOLDefends.UpdateMoney (reward);
		StaticLOLDefends.moneyResult += reward;
	}
	public int iD;
	public List<GameObject> listLandContain;
	public List<GameObject> listHero;
	int reward;
	Transform tf;
	/// <summary>
	/// Each recorded hero spawns a tower 0.32 right and 0.32 down from its position, and the hero
	/// object itself is pushed 3 units along z. The first matching name in the chain picks the
	/// tower type, and one type gets an extra 0.2 upward.
	/// </summary>
	void CreateHero(){
		foreach (GameObject item in listHero) {
			Vector2 pos = new Vector2 (item.transform.position.x + 0.32f, item.transform.position.y - 0.32f);
			item.transform.position = item.transform.position + new Vector3 (0, 0, 3);
			if (item.name.Contains("Garen")) {
				CreatTower.instance.CreateTower ("Garen", pos);
			} else if (item.name.Contains("Ashe")) {
				CreatTower.instance.CreateTower ("Ashe", pos);
			} else if (item.name.Contains("Missfotune")) {
				CreatTower.instance.CreateTower ("MissFortune", pos);
			} else if (item.name.Contains("Lux")) {
				CreatTower.instance.CreateTower ("Lux", pos);
			} else if (item.name.Contains("Annie")) {
				CreatTower.instance.CreateTower ("Anni", pos);
			} else if (item.name.Contains("Lulu")) {
				CreatTower.instance.CreateTower ("Nunu", pos);
			} else if (item.name.Contains("Jinx")) {
				CreatTower.instance.CreateTower ("Jinx", pos);
			} else if (item.name.Contains("Sokana")) {
				Vector2 pos2 = new Vector2 (pos.x,pos.y+0.2f);
				CreatTower.instance.CreateTower ("Suolaka", pos2);
			}
		}

	}
	void CreateRandomCount(){
		GameObject go = RandomPool.instance.GetObjectForType ("RandomCount",false);
		// Parented to this object's parent so it stays in place after this mob goes back to the
		// pool.
		go.transform.parent = tf.parent;
		go.transform.position = tf.position;
	}
	//hiệu ứng đánh
	void CreatEffectHurt(string nameEffect, Vector2 pos){
		GameObject go = EffectPool.instance.GetObjectForType (nameEffect, false);
		// Parented to this object so the effect moves with it.
		go.transform.parent = tf;
		go.transform.position = pos;
	}
}
