/*
 * Runs one tower that picks targets inside its circle trigger and shoots pooled bullets at them on
 * a cooldown. The trigger callbacks fill listTarget with monsters and listTree with trees. Each
 * unpaused frame runs SelectTarget, CheckTarget and SetAction in that order, so stale entries are
 * pruned before Fire reads target. Fire locks target into targetSelect when the cooldown ends.
 * EventEndAnimation then spawns the bullet, aims it and registers it with that object so the hit
 * counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TowerController : MonoBehaviour {
	List<MonsterController> listTarget;
	/// <summary>
	/// Trees that entered the trigger; they leave this list only once inactive, because
	/// OnTriggerExit2D handles enemies only.
	/// </summary>
	List<TreeController> listTree;
	public Transform target;
	/// <summary>
	/// Target locked when an attack starts and used when its bullet spawns, so a change of target
	/// mid-animation does not redirect that shot.
	/// </summary>
	public Transform targetSelect;

	public MonsterController targetTemp;
	Animator animator;
	float animatorNeoSpeed;
	bool isEndAnimation;
	float tempTimeDelayFire;
	/// <summary>
	/// Counts up in scaled time toward tempTimeDelayFire and goes back to 0 at each shot.
	/// </summary>
	float countTimeDelayFire;
	bool isFire;
	int idLayer;
	public List<GameObject> listLandContain;
	public int allMoney;

	Transform tf;

	// Use this for initialization
	void Start () {
		tf = transform;
		ChangeSortLayer ();
		animator = gameObject.GetComponent<Animator>();
		animatorNeoSpeed = animator.speed;
		listTarget = new List<MonsterController>();
		listTree = new List<TreeController> ();
		allMoney = StaticLOLDefends.listCharacterData [8].costArray [0];
		gameObject.GetComponent<CircleCollider2D>().radius = StaticLOLDefends.listCharacterData[8].rangeArray[0];
		tempTimeDelayFire = StaticLOLDefends.listCharacterData[8].speedFireArray[0];
		// Because the counter starts full, the first Fire call pushes it past the delay, so a new
		// target is shot almost at once.
		countTimeDelayFire = tempTimeDelayFire;
		isEndAnimation = true;
	}
	bool isTreeSelect;
	// Update is called once per frame
	void Update () {
		// Logic runs only at status 0 while unpaused; otherwise the animator is frozen with speed
		// 0.
		if (StaticLOLDefends.statusCurent == 0)
		{
			if (!StaticLOLDefends.isPause)
			{	
				SelectTarget();//chọn mục tiêu gần nhất
				CheckTarget();// kiểm tra mục tiêu còn hoạt động hay không
				SetAction();// đặt các trạng thái hoạt động
				animator.speed = animatorNeoSpeed * StaticLOLDefends.gameSpeed;//set tốc độ chuyển động trong animattion
			}
			else
			{
				animator.speed = 0;
			}
		}
		else
		{
			animator.speed = 0;
		}

	}

	//Thay đổi sortlayer
	void ChangeSortLayer(){
		// Each 0.64 step right adds 1 and each 0.64 step down adds 8; for example x 1.28 and y
		// -1.92 give 2 + 16 = 18.
		idLayer = (int)(tf.localPosition.x / 0.64f) + (int)((tf.localPosition.y + 0.64f) / (-0.64f) * 8);
		SpriteRenderer[] childrenSprite = gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer item in childrenSprite) {
			item.sortingLayerID = idLayer;
		}
	}
	//chọn đối tượng
	void SelectTarget()
	{
		// An active selected tree outranks every monster, and the first one found wins.
		if (listTree.Count != 0) {
			for (int i = 0; i < listTree.Count; i++) {
				TreeController tree = listTree [i];
				if (tree.gameObject.activeInHierarchy) {
					if (tree.isSelect) {
						target = tree.transform;
						isTreeSelect = true;
						break;
					} else {
						isTreeSelect = false;
						if (target == tree.transform) {
							target = null;
						}
					}
				} else {
					if (target == tree.transform) {
						target = null;
					}
					listTree.Remove (tree);
					// Steps back after a removal so the element that shifted into slot i is not
					// skipped.
					i--;
				}
			}
		} else {
			isTreeSelect = false;
		}
		if (!isTreeSelect) {
			if (listTarget.Count != 0) {
				if (!target) {
					target = listTarget [0].transform;
					targetTemp = listTarget [0];
				}

				if (target.gameObject.activeInHierarchy) {
					for (int i = 0; i < listTarget.Count; i++) {
						if (listTarget [i].gameObject.activeInHierarchy) {
							// The highest countStep wins and ties go to the larger
							// distanceWithPreTarget. For example, steps 3 and 5 pick 5, and two
							// monsters at 5 with distances 0.2 and 0.7 pick 0.7.
							if (targetTemp.countStep < listTarget [i].countStep) {
								targetTemp = listTarget [i];
								target = targetTemp.transform;
							} else if (targetTemp.countStep == listTarget [i].countStep) {

								if (targetTemp.distanceWithPreTarget < listTarget [i].distanceWithPreTarget) {
									targetTemp = listTarget [i];
									target = targetTemp.transform;
								}
							}
						} else {
							listTarget.Remove (listTarget [i]);
							i--;
						}
					}
				} else {
					// An inactive current target is dropped, and the next frame chooses again.
					listTarget.Remove (targetTemp);
					target = null;
				}
			} else {
				target = null;
			}
		}
	}
	//kiểm tra nếu mục tiêu null,hết hạn hoạt động thì loại bỏ mục tiêu ra khỏi danh sách
	void CheckTarget()
	{
		if (listTarget.Count != 0) {
			for (int i = 0; i < listTarget.Count; i++) {
				if (!listTarget [i].gameObject.activeInHierarchy) {
					// Both references are cleared so that Fire and EventEndAnimation stop using a
					// vanished monster.
					if (targetSelect == listTarget [i].transform) {
						targetSelect = null;
					}
					if (target == listTarget [i].transform) {
						target = null;
					}
					listTarget.RemoveAt (i);
					i--;
				}
			}
		}
	}
	//thêm đối tượng vào danh sách khi vaò trong vùng tấn công
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag.Equals ("Enemy")) {
			MonsterController mc = other.GetComponent<MonsterController> ();
			// The Contains check keeps each object listed once even if entry fires again.
			if (!listTarget.Contains (mc)) {
				listTarget.Add (mc);
			}
		}
		if (other.tag.Equals ("Tree")) {
			TreeController tree = other.GetComponent<TreeController> ();
			if (!listTree.Contains (tree)) {
				listTree.Add (tree);
			}
		}
	}
	//loại bỏ ra khỏi danh sách khi ra khỏi vùng tấn công
	void OnTriggerExit2D(Collider2D other){
		if (other.tag.Equals ("Enemy")) {
			MonsterController mc = other.GetComponent<MonsterController> ();
			if (listTarget.Contains (mc)) {
				listTarget.Remove (mc);
			}
			// Only target is cleared; an attack already locked on targetSelect still completes.
			if (target == mc.transform) {
				target = null;
			}
		}
	}
	//thực hiện animation
	void Fire()
	{
		// Idle phase: for example, a delay of 1 at gameSpeed 2 passes in about 0.5 s of real time.
		if (countTimeDelayFire <= tempTimeDelayFire)
		{
			isFire = false;
			animator.Play("TowerNomal");
			countTimeDelayFire += Time.deltaTime * StaticLOLDefends.gameSpeed;
		}
		else if (countTimeDelayFire > tempTimeDelayFire && !isFire)
		{
			// Keeps an earlier locked target that is still active; otherwise it locks the current
			// one.
			if (!targetSelect || !targetSelect.gameObject.activeInHierarchy)
			{
				targetSelect = target;
			}
			isFire = true;
			// isFire keeps this branch from restarting the attack animation every frame until
			// EventEndAnimation resets the counter.
			animator.Play("NewAnimation");
		}
	}
	//gọi animation kết thúc
	void EventEndAnimation()
	{
		isEndAnimation = true;
		if (isFire)
		{
			if (StaticLOLDefends.isSound)
				SoundPool.instance.GetObjectForType ("TowerBullet", false, true);
			// The cooldown restarts from 0 only when a shot is actually made.
			countTimeDelayFire = 0;
			GameObject cloneBullet = BulletPool.instance.GetObjectForType("TowerBullet", false, true);
			cloneBullet.GetComponent<ProfileBullet>().setData(1, 0, false);
			// The bullet starts 0.7 units above the tower.
			cloneBullet.transform.localPosition = new Vector2(tf.localPosition.x, tf.localPosition.y+0.7f);
			TypeOneFly fly = cloneBullet.GetComponent<TypeOneFly>();
			fly.target = targetSelect;
			// This must run before targetSelect is cleared; TreeController counts a TowerBullet
			// hit only if the bullet is in its listBullet.
			AddBullet(cloneBullet);
			targetSelect = null;
		}
	}
	//đặt hành động
	void SetAction()
	{
		// With no target of any kind, the tower idles with the counter full, ready to fire at the
		// next arrival.
		if (targetSelect || target || listTarget.Count != 0)
		{
			Fire();
		}
		else if (listTarget.Count == 0)
		{
			isEndAnimation = true;
			countTimeDelayFire = tempTimeDelayFire;
			animator.Play("TowerNomal");
			isFire = false;
			countTimeDelayFire = tempTimeDelayFire;
			targetSelect = null;
		}
	}
	//thêm viên đạn vào danh sách của quái
	void AddBullet(GameObject bullet)
	{
		if (targetSelect && targetSelect.gameObject.activeInHierarchy)
		{
			if (targetSelect.tag.Equals("Enemy"))
			{
				targetSelect.GetComponent<MonsterController>().listBullet.Add(bullet);
			}
			if (targetSelect.tag.Equals("Tree"))
			{
				targetSelect.GetComponent<TreeController>().listBullet.Add(bullet);

			}
		}
	}
	//bán tháp
	public void Sell()
	{
		for (int i = 0; i < listLandContain.Count; i++) {
			// Frees each land slot the tower occupied so another tower can be placed there.
			listLandContain [i].GetComponent<SelectLandBuyTower> ().objectIn = null;
		}
		if (StaticLOLDefends.isSound)
			SoundPool.instance.GetObjectForType ("Sell", false, true);
		gameObject.SetActive (false);
	}
}
