/*
 * A tower that gathers enemies and trees entering its circular trigger, picks one to attack, and
 * uses its animation clips to time when pooled bullets are spawned. Each unpaused frame, Update
 * calls CheckTarget to drop inactive enemies, refreshes the upgrade icon, scales the animator by
 * game speed and calls SetAction, which selects a target and runs Fire. Fire waits out the fire
 * delay, rolls skill and crit once per shot, then either spawns the bullet at once or leaves it to
 * EventEndAnimation or to burst counters. Per-level numbers come from StaticLOLDefends' character
 * data for iDTower, indexed by levelTower minus one. Upgrade, AddBuff, the buff timers and Reset
 * all rebuild range, fire delay and percenAddDame from those arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterControllerNew : MonoBehaviour
{
	/// <summary>
	/// Enemies inside the trigger circle. Entries are added on enter, removed on exit, and pruned
	/// in CheckTarget and SelectTarget once they become inactive.
	/// </summary>
	public List<MonsterController> listTarget;
	/// <summary>
	/// Trees inside the trigger. A tree with isSelect set takes priority over every enemy in
	/// SelectTarget; inactive trees are pruned there.
	/// </summary>
	public List<TreeController> listTree;
	/// <summary>
	/// Current aim chosen by SelectTarget each frame: a selected tree, or the enemy farthest along
	/// its path.
	/// </summary>
	public Transform target;
	public Transform treeTarget;
	/// <summary>
	/// MonsterController behind target when an enemy is chosen; SelectTarget compares every other
	/// enemy against it.
	/// </summary>
	public MonsterController targetTemp;
	/// <summary>
	/// Angle in degrees between straight up and the direction to target, set by Rotate. Below 90
	/// means the target is above the tower, which picks the Back_ clips and changes the flip in
	/// SetRotation.
	/// </summary>
	public float ang;
	private Animator myAnimator;
	/// <summary>
	/// Animator speed captured in Start; Update multiplies it by gameSpeed every frame, so clips
	/// and their events speed up with the game.
	/// </summary>
	private float neoSpeedAnimator;
	/// <summary>
	/// Ranges from 1 to 3; every per-level array is read at levelTower - 1.
	/// </summary>
	public int	levelTower;
	public int	idLayer;
	/// <summary>
	/// Per-level costs, where costArray[levelTower] is the price of the next upgrade while
	/// levelTower is below 3.
	/// </summary>
	int[] 		costArray	 = new int[3];
	float[] 	speedFireArray	 = new float[3];
	int[] 		rateSkillArray	 = new int[3];
	int[] 		rateCritArray	 = new int[3];
	float[] 	rangeArray	 = new float[3];
	/// <summary>
	/// Game-speed seconds between shots. countTimeDelayFire climbs towards it in Fire and returns
	/// to 0 in EventEndAnimation when a fire clip ends.
	/// </summary>
	public float tempTimeDelayFire;
	public float countTimeDelayFire;
	/// <summary>
	/// True while the current shot's fire clip runs. It makes the skill and crit roll happen once
	/// per shot and tells EventEndAnimation to spawn bullets.
	/// </summary>
	bool isFire;
	/// <summary>
	/// False while a clip started by SetAnimationFire or SetAnimationDelay is running. Rotate and
	/// SetRotation only re-aim when it is true, so the facing holds until EventEndAnimation sets it
	/// again.
	/// </summary>
	bool isEndAnimation;
	Vector3 neoScale;
	/// <summary>
	/// The starting scale mirrored on X, used to face the other way.
	/// </summary>
	Vector3 changeScale;
	bool isSkill;
	public int iDTower;
	Transform solukaIn;
	/// <summary>
	/// Tower whose percenDameBuff, at its current level, gives the amount Update adds to
	/// percenAddDame and later takes off.
	/// </summary>
	CharacterController characterControllerSoluka;
	public GameObject landContain;
	/// <summary>
	/// Target locked for the current shot. Fire copies target into it when a shot starts, and most
	/// bullet creators clear it once they have used it.
	/// </summary>
	public Transform targetSelect;
	public GameObject iconUpgrade;


	private GameObject blueBuff;
	private GameObject redBuff;
	private GameObject baronBuff;
	public GameObject solukaBuff;

	/// <summary>
	/// Buff durations and elapsed counters, counted in game-speed seconds.
	/// </summary>
	private float timeSolukaBuff;
	private float timeRedBuff;
	private float timeBlueBuff;

	private float countTimeSolukaBuff;
	private float countTimeRedBuff;
	private float countTimeBlueBuff;

	private bool isBlueBuff;
	private bool isRedBuff;
	public bool isSolukaBuff;

	/// <summary>
	/// Extra damage fraction handed to every bullet through setData. A red buff adds 0.1; a buff
	/// from another tower adds percenDameBuff / 100.
	/// </summary>
	public float percenAddDame;

	private bool isCrit;

	private Transform tf;

	private bool isTreeSelect;

	/// <summary>
	/// Total spent on this tower: the base cost plus each upgrade's cost, e.g. costs 100, 150 and
	/// 200 give 450 at level 3.
	/// </summary>
	public int allMoney;

	private CircleCollider2D circleColider;
	/// <summary>
	/// Burst timing for towers 2 and 6: timeAnimationDelay is the wait before tower 2's normal
	/// shot; maxFire shots are spaced by timeDelaySkillTurn.
	/// </summary>
	private float timeAnimationDelayCount;
	private float timeAnimationDelay;
	private bool isMissFire;
	private bool isJinxFire;
	private int countFire;
	private int maxFire;
	private float timeDelaySkillTurnCount;
	private float timeDelaySkillTurn;
	/// <summary>
	/// Extra targets for the multi-bolt normal attacks of towers 1 and 7, cleared when their enemy
	/// leaves or turns inactive.
	/// </summary>
	public Transform target2;
	public Transform target3;

	/// <summary>
	/// Other towers inside this tower's circle, registered only when iDTower is 7; its skill places
	/// an effect on each of them.
	/// </summary>
	public List<Transform> listTowerSuloka;

	/// <summary>
	/// Per-level damage percent this tower lends to others, read from bullet data entry 15 only
	/// when iDTower is 7.
	/// </summary>
	public int[] percenDameBuff;

	// Use this for initialization
	void Start ()
	{
		tf = this.transform;
	
		// All per-level arrays are loaded first, because the collider radius, fire delay and money
		// below read from them.
		costArray 		= StaticLOLDefends.listCharacterData[iDTower].costArray;
		speedFireArray 	= StaticLOLDefends.listCharacterData[iDTower].speedFireArray;
		rateSkillArray 	= StaticLOLDefends.listCharacterData[iDTower].rateSkillArray;
		rateCritArray 	= StaticLOLDefends.listCharacterData[iDTower].rateCritArray;
		rangeArray 		= StaticLOLDefends.listCharacterData[iDTower].rangeArray;

		allMoney = costArray[0];

		circleColider = this.gameObject.GetComponent<CircleCollider2D> ();
		// The level-1 range becomes the trigger radius, so the enemy and tree lists hold only
		// objects within that distance.
		circleColider.radius = rangeArray [0];

		// Fire delay is the base delay reduced by the profile and skill speed percentages, e.g.
		// base 2.0 with speed 25 and no skill gives 1.5.
		tempTimeDelayFire = speedFireArray [0] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [0] - StaticLOLDefends.speedSkill / 100f * speedFireArray [0];

		// Starting the counter at the full delay means the first target is attacked about one
		// frame after it is found, with no wait of a whole delay.
		countTimeDelayFire = tempTimeDelayFire;

		if(iDTower == 7)
		{
			percenDameBuff = StaticLOLDefends.listBulletData [15].dameArray;
		}

		neoScale = tf.localScale;
		// Mirror of the starting scale, swapped in by SetRotation to face left or right.
		changeScale = new Vector3 (-neoScale.x, neoScale.y, neoScale.z);

		myAnimator = this.gameObject.GetComponent<Animator> ();
		neoSpeedAnimator = myAnimator.speed;

		// Lists are created fresh here, so the trigger handlers must not run before Start.
		listTarget = new List<MonsterController> ();
		listTree = new List<TreeController> ();

		listTowerSuloka = new List<Transform> ();

		levelTower = 1;
		// The level-1 idle clip, with isEndAnimation true so Rotate can aim at once.
		myAnimator.Play ("Lv" + levelTower);
		isEndAnimation = true;

		// Only towers 2 and 6 fire in bursts. Tower 2 waits 0.6 s before its normal shot and fires
		// its fan once per skill; tower 6 fires three shots 0.1 s apart. Other towers keep these
		// at 0.
		if(iDTower == 2)
		{
			timeAnimationDelay = 0.6f;
			maxFire = 1;
			timeDelaySkillTurn = 0.1f;
		} else if(iDTower == 6)
		{
			timeAnimationDelay = 0.6f;
			maxFire = 3;
			timeDelaySkillTurn = 0.1f;
		}

	}

	// Update is called once per frame
	void Update ()
	{
		// The tower acts only while statusCurent is 0 and the game is not paused; for 1 it replays
		// the level's Win clip each frame, and for 2 it does nothing.
		if (StaticLOLDefends.statusCurent == 0)
		{
			if (!StaticLOLDefends.isPause)
			{
				CheckTarget ();

				CheckIconUpGrade ();

				myAnimator.speed = neoSpeedAnimator * StaticLOLDefends.gameSpeed;

				SetAction ();

				// The red buff runs for timeRedBuff game-speed seconds, e.g. 15 at gameSpeed 2
				// lasts 7.5 real seconds; it then takes off the 0.1 that AddBuff added.
				if (isRedBuff) {
					if (countTimeRedBuff < timeRedBuff) {
						countTimeRedBuff += Time.deltaTime * StaticLOLDefends.gameSpeed;
					} else {
						isRedBuff = false;
						EffectPool.instance.PoolObject (redBuff);
						redBuff = null;
						countTimeRedBuff = 0;
						percenAddDame -= 0.1f;
					}
				}

				// When the blue buff ends, the fire delay is rebuilt without its extra 10% cut.
				if (isBlueBuff) {
					if (countTimeBlueBuff < timeBlueBuff) {
						countTimeBlueBuff += Time.deltaTime * StaticLOLDefends.gameSpeed;
					} else {
						isBlueBuff = false;
						EffectPool.instance.PoolObject (blueBuff);
						blueBuff = null;
						countTimeBlueBuff = 0;
						tempTimeDelayFire = speedFireArray[levelTower - 1] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray[levelTower - 1] - StaticLOLDefends.speedSkill / 100f * speedFireArray[levelTower - 1];
					}
				}


				// isSolukaBuff makes this edge-triggered: the bonus is added once when the buff
				// object appears and taken off once when it is gone. For example, percenDameBuff
				// 20 at that tower's level adds 0.2.
				if (solukaBuff) {
					if (!isSolukaBuff) {
						percenAddDame += characterControllerSoluka.percenDameBuff [characterControllerSoluka.levelTower - 1] / 100f;
						isSolukaBuff = true;
					}
				} else {
					if (isSolukaBuff) {
						percenAddDame -= characterControllerSoluka.percenDameBuff [characterControllerSoluka.levelTower - 1] / 100f;
						isSolukaBuff = false;
					}
				}
			} else
			{
				// Paused: speed 0 freezes clips, so animation events and their shots wait too.
				myAnimator.speed = 0;
			}
		}else if (StaticLOLDefends.statusCurent == 1) {
			myAnimator.Play ("Win_00"+(levelTower));
		}else if (StaticLOLDefends.statusCurent == 2) {
		}
	}

	/// <summary>
	/// Called only from SetAction. It runs in two phases driven by countTimeDelayFire: an idle
	/// delay while the tower turns to face its target, then the fire phase where the shot is
	/// resolved. The phase ends when EventEndAnimation resets the counter to 0. Example: with a
	/// delay of 1.5, after a fire clip ends the tower idles for 1.5 game-seconds before the next
	/// shot.
	/// </summary>
	void Fire ()
	{
		if (countTimeDelayFire <= tempTimeDelayFire)
		{
			isFire = false;

			Rotate ();
			SetRotation ();
			SetAnimationDelay ();

			countTimeDelayFire += Time.deltaTime * StaticLOLDefends.gameSpeed;
		} else if (countTimeDelayFire > tempTimeDelayFire)
		{
			// isFire is set straight after this block and only cleared in the delay phase, so
			// skill, crit and target are fixed once per shot.
			if (!isFire)
			{
				// The shot keeps the target locked at its start unless that object was cleared or
				// turned inactive.
				if (targetSelect == null || !targetSelect.gameObject.activeInHierarchy)
				{
					targetSelect = target;
				}

				if (iDTower != 7) {
					// Random.Range with ints returns 0 to 99, and the test is <=, so a rate of 20
					// triggers on 21 of 100 values.
					int value = UnityEngine.Random.Range (0, 100);
					if (value <= rateSkillArray [levelTower - 1]) {
						isSkill = true;
					} else {
						isSkill = false;
					}
				} else if (iDTower == 7) {
					// Tower 7 uses its skill only when it has no target and no enemies. With
					// enemies but no target, isSkill keeps its last value.
					if (target) {	// Suoka co target
						isSkill = false;
					} else if (!target && listTarget.Count == 0) {	// Suloka khong co target, skill
						isSkill = true;
					}
				}

				int valueCrit = UnityEngine.Random.Range (0, 100);
				// Crit chance is the level's rate plus the profile's crit, with the same 0 to 99
				// roll.
				if (valueCrit <= rateCritArray [levelTower - 1] + StaticLOLDefends.itemInforAddProfile.crit) {
					isCrit = true;
				} else {
					isCrit = false;
				}

				// Shots spawned here fly at the start of the fire clip; the others are spawned in
				// EventEndAnimation. Towers 2 and 6 only raise flags that the burst blocks below
				// act on over the next frames.
				if (iDTower == 0 && !isSkill) {	// Garen danh thuong
					CreateGarenBulletNomal ();
				} else if (iDTower == 2) {	// Miss danh thuong
					isMissFire = true;
				} else if(iDTower == 4 && !isSkill) {	// Ani nomal
					CreateAniBulletNomal();
				} else if(iDTower == 5 && isSkill) {	// Nunu skill
					CreareNunuBulletSkill();
				} else if(iDTower == 6 && !isSkill) {	// Jinx Normal
					isJinxFire	= true;
				}
			}

			isFire = true;

			Rotate ();
			SetRotation ();
			SetAnimationFire ();
		}

		// Tower 2's normal shot fires one bullet timeAnimationDelay after the shot starts. Its
		// skill fires the five-bullet fan maxFire times, timeDelaySkillTurn apart, then drops the
		// lock.
		if (isMissFire)
		{
			if (!isSkill) {
				if (timeAnimationDelayCount < timeAnimationDelay) {
					timeAnimationDelayCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
				} else {
					CreateMissBulletNomal ();
					isMissFire = false;
					timeAnimationDelayCount = 0;
				}
			} else { // isSkill = true
				if (countFire < maxFire) {
					if (timeDelaySkillTurnCount < timeDelaySkillTurn) {
						timeDelaySkillTurnCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
					} else {
						CreateMissBulletSkill ();
						countFire++;
						timeDelaySkillTurnCount = 0;
					}
				} else {
					targetSelect = null;
					isMissFire = false;
					countFire = 0;
				}

			}
		}

		// Tower 6 fires maxFire bullets timeDelaySkillTurn apart; countFire % 2 alternates the
		// spawn offset as 0, 1, 0 for three shots.
		if (isJinxFire)
		{
			if (countFire < maxFire) {
				if (timeDelaySkillTurnCount < timeDelaySkillTurn) {
					timeDelaySkillTurnCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
				} else {
					CreateJinxBulletNomal (countFire % 2, countFire);
					countFire++;
					timeDelaySkillTurnCount = 0;
				}
			} else {
				isJinxFire = false;
				targetSelect = null;
				countFire = 0;
			}
		}

	}


	/// <summary>
	/// A selected active tree wins outright. Otherwise the enemy farthest along the path is chosen:
	/// the highest countStep, with ties going to the larger distanceWithPreTarget. Example: A with
	/// countStep 3 and distance 0.5 against B with countStep 3 and distance 1.2 gives B.
	/// </summary>
	void SelectTarget ()
	{


		// The first active tree with isSelect stops the scan. Any unselected tree that was the
		// target gives up that role.
		if (listTree.Count != 0) {
			for (int i = 0; i < listTree.Count; i++) {
				TreeController treeBehavior = listTree [i];
				if (treeBehavior.gameObject.activeInHierarchy) {
					if (treeBehavior.isSelect){
						target = treeBehavior.transform;
						isTreeSelect = true;
						break;
					}else{
						isTreeSelect = false;
						if (target == treeBehavior.transform) {
							target = null;
						}
					}
				} else {
					if (target == treeBehavior.transform) {
						target = null;
					}
					listTree.Remove (treeBehavior);
				}
			}
		} else {
			isTreeSelect = false;
		}

		if (!isTreeSelect) {
			if (listTarget.Count != 0) {
				// With no target, or with the previous tree target, the search starts from the
				// first enemy in the list.
				if (target == null || target == treeTarget) {
					treeTarget = null;
					target = listTarget [0].transform;
					targetTemp = listTarget [0];

					// Towers 1 and 7 mark the enemy they aim at with isTarget, and move the flag
					// whenever a better enemy replaces it.
					if (iDTower == 1 || iDTower == 7) {	// Ashe, Suloka
						listTarget [0].isTarget = true;
					}
				}


				if (target.gameObject.activeInHierarchy) {
					for (int i = 0; i < listTarget.Count; i++) {
						if (listTarget [i].gameObject.activeInHierarchy) {
							if (targetTemp.countStep < listTarget [i].countStep) {
								if (iDTower == 1 || iDTower == 7) {	// Ashe, Suloka
									targetTemp.isTarget = false;
									listTarget [i].isTarget = true;
								}
								targetTemp = listTarget [i];
								target = targetTemp.transform;
							} else if (targetTemp.countStep == listTarget [i].countStep) {
								if (targetTemp.distanceWithPreTarget < listTarget [i].distanceWithPreTarget) {
									if (iDTower == 1 || iDTower == 7) {	// Ashe, Suloka
										targetTemp.isTarget = false;
										listTarget [i].isTarget = true;
									}
									targetTemp = listTarget [i];
									target = targetTemp.transform;
								} else {

								}
							} else if (targetTemp.countStep > listTarget [i].countStep) {

							}
						} else {
							listTarget.Remove (listTarget [i]);
						}
					}
				} else {
					// An inactive target is dropped, and a new one is chosen on the next frame.
					listTarget.Remove (targetTemp);
					target = null;
				}
			} else {
				target = null;
			}
		}
	}

	/// <summary>
	/// Before targeting runs, it clears every reference (targetSelect, target, target2, target3) to
	/// enemies that have turned inactive and removes them from the list, so no shot is aimed at
	/// them.
	/// </summary>
	void CheckTarget ()
	{
		if (listTarget.Count != 0) {
			for (int i = 0; i < listTarget.Count; i++) {
				if (!listTarget [i].gameObject.activeInHierarchy) {
					if (targetSelect == listTarget [i].transform) {
						targetSelect = null;
					}
					if (target == listTarget [i].transform) {
						target = null;
					}
					if (target2 == listTarget [i].transform) {
						target2 = null;
					}
					if (target3 == listTarget [i].transform) {
						target3 = null;
					}
					listTarget.RemoveAt (i);
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		// The Contains check keeps each enemy or tree listed once, even if it triggers the enter
		// event again.
		if (other.tag.Equals ("Enemy"))
		{
			MonsterController monsterBehavior = other.GetComponent<MonsterController> ();
			if (!listTarget.Contains (monsterBehavior)) {
				listTarget.Add (monsterBehavior);
			}
		}

		if (other.tag.Equals ("Tree")) {
			TreeController treeBehavior = other.GetComponent<TreeController> ();
			if (!listTree.Contains (treeBehavior)) {
				listTree.Add (treeBehavior);
			}
		}

		if(iDTower == 7)	// Suloka
		{
			// For tower 7, another tower's SelectCharacter collider registers that tower. This
			// tower itself, duplicates and parents tagged Tower are excluded.
			if(other.tag.Equals("SelectCharacter") && other.transform.parent != this.transform && !listTowerSuloka.Contains(other.transform.parent) && !other.transform.parent.tag.Equals("Tower"))
			{
				listTowerSuloka.Add (other.transform.parent);
				CharacterController character = other.transform.parent.GetComponent<CharacterController> ();
			}
		}
	}

	/// <summary>
	/// Only enemies are handled on exit. Any target slot holding the leaving enemy is cleared and
	/// its isTarget flag reset; trees leave the list only when they turn inactive.
	/// </summary>
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag.Equals ("Enemy"))
		{
			MonsterController monsterBehavior = other.GetComponent<MonsterController> ();
			if (listTarget.Contains (monsterBehavior)) {
				listTarget.Remove (monsterBehavior);
			}
			if (target == monsterBehavior.transform) {
				monsterBehavior.isTarget = false;
				target = null;
			}
			if (monsterBehavior.transform == target2) {
				monsterBehavior.isTarget = false;
				target2 = null;
			}
			if (monsterBehavior.transform == target3) {
				monsterBehavior.isTarget = false;
				target3 = null;
			}
		} 
	}

	/// <summary>
	/// Law of cosines on a triangle of the tower, a point 1 unit above it, and the target: a is 1,
	/// b is the distance to the target, c is the distance from the raised point to the target.
	/// Example: a target 1 unit to the right gives b = 1 and c = √2, so cos = (1 + 1 - 2) / 2 = 0
	/// and ang = 90.
	/// </summary>
	void Rotate ()
	{
		if (isEndAnimation && target) {
			Vector2 pointOnLand = new Vector2 (tf.position.x, tf.position.y + 1);
			float a = Vector2.Distance (pointOnLand, tf.position);
			float b = Vector2.Distance (target.transform.position, tf.position);
			float c = Vector2.Distance (pointOnLand, target.position);
			try {
				ang = Mathf.Acos ((a * a + b * b - c * c) / (2 * a * b)) * Mathf.Rad2Deg;
			} catch {
			}
		}
	}

	/// <summary>
	/// The facing follows the target's side and whether it is above or below: a target up and to
	/// the right keeps the starting scale, and a target down and to the right mirrors it.
	/// </summary>
	void SetRotation ()
	{
		if (isEndAnimation && target)
		{
			if (target.position.x > tf.position.x)
			{
				if (ang < 90)
				{
					tf.localScale = neoScale;
				} else
				{
					tf.localScale = changeScale;
				}
			} else
			{
				if (ang < 90)
				{
					tf.localScale = changeScale;
				} else
				{
					tf.localScale = neoScale;
				}
			}
		}
	}

	/// <summary>
	/// Clip names are built from the level, e.g. a level-2 skill aimed upward plays
	/// "Back_Fire_Skill_002". Tower 7 has no back skill clip and plays the front one.
	/// </summary>
	void SetAnimationFire ()
	{
		isEndAnimation = false;
		if (ang < 90)
		{
			if (isSkill) {
				if (iDTower != 7) {
					myAnimator.Play ("Back_Fire_Skill_00" + levelTower);
				} else {
					myAnimator.Play ("Fire_Skill_00" + levelTower);
				}
			} else {
				myAnimator.Play ("Back_Fire_00" + levelTower);
			}
		} else
		{
			if (isSkill) {
				myAnimator.Play ("Fire_Skill_00" + levelTower);
			} else {
				myAnimator.Play ("Fire_00" + levelTower);
			}
		}
	}

	/// <summary>
	/// The delay phase shows the idle clip for the level, with a back-facing variant for upward
	/// targets, except for tower 7.
	/// </summary>
	void SetAnimationDelay ()
	{
		isEndAnimation = false;
		if (ang < 90)
		{
			if (iDTower != 7) {
				myAnimator.Play ("Back_Lv" + levelTower);
			} else {
				myAnimator.Play ("Lv" + levelTower);
			}
		} else
		{
			myAnimator.Play ("Lv" + levelTower);
		}
	}

	public void ChangeSortLayer ()
	{
		// The layer number comes from grid cells 0.64 wide, in rows of 8 counted downward.
		// Example: local position (1.28, -1.92) gives 2 + (int)(-1.28 / -0.64 * 8) = 2 + 16 = 18.
		idLayer = (int)(this.transform.localPosition.x / 0.64f) + (int)((this.transform.localPosition.y + 0.64f) / -0.64f * 8);
		// Inactive children are included, so sprites enabled later also get the layer.
		SpriteRenderer[] allSpriteChange = this.gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer spriteCharacter in allSpriteChange) {
			spriteCharacter.sortingLayerID = idLayer;
		}
	}

	void SetAction ()
	{
		SelectTarget ();

		// Any locked shot, target or listed enemy keeps Fire running, which lets a shot in
		// progress finish even after its target is gone.
		if (targetSelect || target || listTarget.Count != 0) {
			Fire ();
		} else if (listTarget.Count == 0) {
			// With nothing to attack, the tower goes idle with a full delay count, so the next
			// enemy is attacked at once.
			if (iDTower != 7) {
				isFire = false;

				isEndAnimation = true;

				countTimeDelayFire = tempTimeDelayFire;
				targetSelect = null;
				target2 = null;
				target3 = null;
				tf.localScale = neoScale;

				myAnimator.Play ("Lv" + levelTower);
			} else if (iDTower == 7) {
				// Tower 7 keeps running Fire with towers in range, and Fire then sets isSkill
				// because no enemy is present.
				if(listTowerSuloka.Count > 0)	// Suoka co skill
				{
					Fire();
				}else	// Suoka khong co skill
				{
					isFire = false;

					isEndAnimation = true;

					countTimeDelayFire = tempTimeDelayFire;
					targetSelect = null;
					target2 = null;
					target3 = null;
					tf.localScale = neoScale;

					myAnimator.Play ("Lv" + levelTower);
				}
			}
		}
	}

	/// <summary>
	/// Runs at the end of a clip. After a fire clip it restarts the delay count and spawns the
	/// bullets of towers whose shot lands at animation end; either way it lets aiming resume.
	/// </summary>
	void EventEndAnimation ()
	{
		if (isFire)
		{
			countTimeDelayFire = 0;
			if (iDTower == 0) {// Garen
				if (isSkill) {
					CreateGarenBulletSkill ();
				} else {
					
				}
			} else if (iDTower == 1) { // Ashe
				if (!isSkill) {
					CreateAsheBulletNomalOneTarget ();	
					// levelTower - 1 extra bolts: none at level 1, one at level 2 and two at level
					// 3.
					CreateAsheBulletNomalMoreTarget (levelTower - 1);
				} else {
					CreateAsheBulletSkill ();
				}
			} else if (iDTower == 2) { // Miss

			}else if (iDTower == 3) { // Lux
				if (!isSkill) {
					CreateLuxBulletNomal ();
				} else {
					CreateLuxBulletSkill ();
				}
			} else if (iDTower == 4) { // Ani
				if (!isSkill) {
				} else {
					CreateAniBulletSkill ();
				}
			} else if (iDTower == 5) { // Nunu
				if (!isSkill) {
					CreateNunuBulletNomal ();
				} else {
					
				}

			} else if (iDTower == 6) { // Jinx
				if (!isSkill) {
					
				} else {
					CreateJinxBulletSkill ();
				}
			} else if (iDTower == 7) { // Suoka
				if (!isSkill) {
					CreateSolukaBulletNomal ();
				} else {
					CreateSolukaBulletSkill ();
				}
			}
		} 
		isEndAnimation = true;
	}

	void SelectMoreTarget (ref Transform target)
	{
	}

	/// <summary>
	/// The bullet follows the target transform and is added to that target's listBullet through
	/// AddBullet.
	/// </summary>
	void CreateAsheBulletNomal (Transform target)
	{
		if (target && target.gameObject.activeInHierarchy) {
			GameObject bulletClone = BulletPool.instance.GetObjectForType ("Ashe_Normal", false, true);

			bulletClone.transform.localPosition = this.transform.localPosition;
			bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
			TypeOneFly script = bulletClone.GetComponent<TypeOneFly> ();
			script.target = target;

			AddBullet (bulletClone, ref target);
		}
	}

	void CreateAsheBulletNomalOneTarget ()
	{
		CreateAsheBulletNomal (targetSelect);
		targetSelect = null;
	}

	void CreateAsheBulletNomalMoreTarget (int countTarget)
	{
		if (countTarget == 1) {
			SelectMoreTarget (ref target2);
			CreateAsheBulletNomal (target2);
		} else if (countTarget == 2) {
			SelectMoreTarget (ref target2);
			SelectMoreTarget (ref target3);
			CreateAsheBulletNomal (target2);
			CreateAsheBulletNomal (target3);
		}
	}

	void CreateAsheBulletSkill ()
	{
		if (targetSelect) {
			
			GameObject bulletSkillClone = BulletPool.instance.GetObjectForType ("Ashe_Skill", false, true);
			bulletSkillClone.transform.localPosition = this.transform.localPosition;
			bulletSkillClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
			TypeTwoFly scrip = bulletSkillClone.GetComponent<TypeTwoFly> ();
			// The skill bullet gets the target's position at this moment, not its transform, so it
			// does not follow a moving target.
			scrip.posTarget = targetSelect.position;

			targetSelect = null;
		}
	}

	void CreateGarenBulletNomal ()
	{
		GameObject garenBulletNomal = BulletPool.instance.GetObjectForType ("Garen_Normal", false, true);
		garenBulletNomal.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		garenBulletNomal.GetComponent<TypeOneLand> ().hero = this.gameObject;
		// The area bullet's scale is the range diameter, e.g. radius 1.5 gives scale 3, and it is
		// placed on the tower.
		float circleRadius = circleColider.radius * 2;
		garenBulletNomal.transform.localScale = new Vector3 (circleRadius, circleRadius, circleRadius);
		garenBulletNomal.transform.localPosition = this.transform.localPosition;

		targetSelect = null;
	}

	void CreateGarenBulletSkill ()
	{
		GameObject bulletSkillClone = BulletPool.instance.GetObjectForType ("Garen_Skill", false, true);
		bulletSkillClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		bulletSkillClone.GetComponent<TypeTwoLand> ().target = targetSelect;

		AddBullet (bulletSkillClone, ref targetSelect);

		targetSelect = null;
	}

	void CreateMissBulletNomal ()
	{
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("MissFortune_Normal", false, true);
		bulletClone.transform.localPosition = this.transform.localPosition;
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly script = bulletClone.GetComponent<TypeOneFly> ();
		script.target = targetSelect;

		AddBullet (bulletClone, ref targetSelect);

		targetSelect = null;
	}

	/// <summary>
	/// Five bullets fan out at -30, -15, 0, +15 and +30 degrees around the line to the target, each
	/// reaching as far as the target. When both x values are equal, a fixed ±90 is used in place of
	/// dividing by zero.
	/// </summary>
	void CreateMissBulletSkill()
	{
		if (targetSelect) {
			float distance = Vector2.Distance (this.transform.position, targetSelect.position);
			float angle;
			if (targetSelect.position.x != this.transform.position.x) {
				// Atan only returns -90 to 90 degrees, so Shot restores the side from the x
				// comparison.
				angle = Mathf.Atan ((targetSelect.position.y - this.transform.position.y) / (targetSelect.position.x - this.transform.position.x)) * Mathf.Rad2Deg;
			} else {	// Neu bang nhau la do chia cho 0
				if (targetSelect.position.y < this.transform.position.y) {
					angle = 90;
				} else {
					angle = -90;
				}
			}

			bool isContrary;
			if (targetSelect.position.x < this.transform.position.x) {
				isContrary = false;
			} else if (targetSelect.position.x > this.transform.position.x) {
				isContrary = true;
			} else {
				isContrary = false;
			}

			for (int i = 0; i < 5; i++) {
				Shot (angle - 30f + i * 15, distance, targetSelect.position, isContrary);
			}
		}
	}

	/// <summary>
	/// Each bullet flies at 7 units per second, so duration = distance / 7, e.g. 3.5 units takes
	/// 0.5 s. maxDistance is the tower's current range.
	/// </summary>
	void ShotToDest (Vector3 touchInput, float angle, bool isContrary)
	{
		GameObject bulletSkill = BulletPool.instance.GetObjectForType ("MissFortune_Skill", false, true);
		bulletSkill.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -2f);

		bulletSkill.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);

		MisSkill misSkill = bulletSkill.GetComponent<MisSkill> ();

		misSkill.destVect = touchInput;
		misSkill.startVect = this.transform.position;
		misSkill.isContrary = isContrary;
		misSkill.maxDistance = this.gameObject.GetComponent<CircleCollider2D> ().radius;

		float distance = Vector2.Distance (touchInput, this.transform.position);

		float speedBullet = 7;

		float duration = distance / speedBullet;
		misSkill.ang = angle;
		misSkill.duration = duration;

		misSkill.isRunning = true;
	}

	/// <summary>
	/// A target left of the tower flips the offset. Example: a target at (-1, -1) from the tower
	/// gives slope 1 and 45°; subtracting gives (-0.71d, -0.71d), pointing back toward it.
	/// </summary>
	void Shot (float angle, float distance, Vector3 destVect, bool isContrary)
	{
		float delX = distance * Mathf.Cos (angle * Mathf.Deg2Rad);
		float delY = distance * Mathf.Sin (angle * Mathf.Deg2Rad);

		if (destVect.x > this.transform.position.x) {
			Vector3 touchInput = new Vector3 (this.transform.position.x + delX, this.transform.position.y + delY, -2f);
			ShotToDest (touchInput, angle, isContrary);
		} else{
			Vector3 touchInput = new Vector3 (this.transform.position.x - delX, this.transform.position.y - delY, -2f);
			ShotToDest (touchInput, angle, isContrary);
		}
	}
		
	void CreateLuxBulletNomal ()
	{
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("Lux_Normal", false, true);
		bulletClone.transform.localPosition = this.transform.localPosition;
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly script = bulletClone.GetComponent<TypeOneFly>();
		script.target = targetSelect;

		AddBullet (bulletClone, ref targetSelect);

		targetSelect = null;
	}

	void CreateLuxBulletSkill()
	{
		GameObject luxSkillBody = BulletPool.instance.GetObjectForType ("LuxSkillBody", false, false);
		// The body effect is parented to the tower and placed on it before the skill bullet is
		// created.
		luxSkillBody.transform.parent = this.transform;
		luxSkillBody.transform.position = this.transform.position;
		luxSkillBody.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (123);


		GameObject bulletSkillClone = BulletPool.instance.GetObjectForType ("Lux_Skill", false, true);
		bulletSkillClone.transform.localPosition = this.transform.localPosition;
		bulletSkillClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		LuxSkill script = bulletSkillClone.GetComponent<LuxSkill> ();
		script.target = targetSelect;

		targetSelect = null;
	}

	void CreateAniBulletNomal () {
		
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("Anni_Normal", false, true);
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		bulletClone.transform.localPosition = this.transform.localPosition;
		AniNomal script = bulletClone.GetComponent<AniNomal> ();
		script.target = targetSelect;
		// The bullet receives the tower's current range in levelOfAni.
		script.levelOfAni = this.transform.GetComponent<CircleCollider2D> ().radius;

		AddBullet (bulletClone, ref targetSelect);

		targetSelect = null;
	}

	void CreateAniBulletSkill ()
	{
		GameObject bulletSkillClone = BulletPool.instance.GetObjectForType ("Anni_Skill", false, true);
		bulletSkillClone.GetComponent<TypeTwoLand> ().target = targetSelect;
		bulletSkillClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);

		AddBullet (bulletSkillClone, ref targetSelect);


		targetSelect = null;
	}

	void CreateNunuBulletNomal ()
	{
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("Nunu_Normal", false, true);
		bulletClone.transform.localPosition = this.transform.localPosition;
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly script = bulletClone.GetComponent<TypeOneFly>();
		script.target = targetSelect;

		AddBullet (bulletClone, ref targetSelect);

		targetSelect = null;
	}

	void CreareNunuBulletSkill ()
	{
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("Nunu_Skill", false, true);
		bulletClone.transform.localPosition = this.transform.localPosition;
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		// The bullet's scale is set to the range radius.
		float circleRadius = this.gameObject.GetComponent<CircleCollider2D> ().radius;
		bulletClone.transform.localScale = new Vector3 (circleRadius, circleRadius, circleRadius);


		targetSelect = null;
	}

	void CreateJinxBulletNomal(int x, int idCount)
	{
		GameObject bulletClone = BulletPool.instance.GetObjectForType ("Jinx_Normal", false, true);
		// Odd shots in a burst start 0.2 left and 0.2 below the tower. targetSelect is kept so the
		// whole burst shares it; Fire clears it when the burst ends.
		Vector3 adjustPosition = new Vector3 (this.transform.localPosition.x - x * 0.2f, this.transform.localPosition.y - x * 0.2f, this.transform.localPosition.z);
		bulletClone.transform.localPosition = adjustPosition;
		bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		JinxNomal script = bulletClone.GetComponent<JinxNomal> ();
		script.target = targetSelect;
		script.idCount = idCount;

		AddBullet (bulletClone, ref targetSelect);


	}

	void CreateJinxBulletSkill()
	{
		if (targetSelect) {
			// The target's position is read before the lock is cleared, and the bullet travels to
			// that fixed point.
			Vector3 posTarget = targetSelect.localPosition;
			targetSelect = null;
			GameObject bulletClone = BulletPool.instance.GetObjectForType ("Jinx_Skill", false, true);
			bulletClone.transform.localPosition = tf.localPosition;
			bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
			JinxSkill script = bulletClone.GetComponent<JinxSkill> ();
			script.finishPosition = posTarget;
		}
	}

	/// <summary>
	/// The ref parameter lets a missing or inactive target clear the caller's field (target2,
	/// target3 or targetSelect) directly.
	/// </summary>
	void CreateSolukaBulletNomal (ref Transform target)
	{
		if (target && target.gameObject.activeInHierarchy) {
			GameObject bulletClone = BulletPool.instance.GetObjectForType ("Suolaka_Nomal", false, true);
			bulletClone.transform.localPosition = tf.localPosition;
			bulletClone.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
			TypeTwoLand script = bulletClone.GetComponent<TypeTwoLand> ();
			script.target = target;
			AddBullet (bulletClone, ref target);
		} else {
			target = null;
		}
	}

	void CreateSolukaBulletNomal ()
	{
		// The main bolt goes to the locked target, then extra bolts to target2 and target3 if they
		// are set and active.
		SelectMoreTarget (ref target2);
		SelectMoreTarget (ref target3);
		CreateSolukaBulletNomal (ref targetSelect);
		targetSelect = null;
		CreateSolukaBulletNomal (ref target2);
		CreateSolukaBulletNomal (ref target3);
	}

	void CreateSolukaBulletSkill()
	{
		// Each active tower in range gets a skill effect at its position, on that tower's sorting
		// layer.
		if (listTowerSuloka.Count > 0) {
			foreach (Transform characterControllObject in listTowerSuloka) {
				if (characterControllObject.gameObject.activeInHierarchy)
				{
					CharacterController characterControl = characterControllObject.GetComponent<CharacterController> ();
					GameObject bulletClone = BulletPool.instance.GetObjectForType ("Suolaka_Skill", false, true);
					bulletClone.transform.localPosition = characterControllObject.localPosition;
					bulletClone.GetComponent<TypeOneLand> ().ChangeSortLayer (characterControl.idLayer);
				}
			}
		}
	}

	/// <summary>
	/// The bullet is recorded in the target's listBullet by tag; a target with any other tag gets
	/// nothing.
	/// </summary>
	void AddBullet (GameObject bullet, ref Transform target)
	{
		if (target) {
			if (target.tag.Equals ("Enemy")) {
				target.GetComponent<MonsterController> ().listBullet.Add (bullet);
			} else if (target.tag.Equals ("Tree")) {
				target.GetComponent<TreeController> ().listBullet.Add (bullet);
			}
		}
	}

	public void Upgrade()
	{
		// Example with costs 100, 150 and 200: going from level 1 to 2 sets levelTower to 2, adds
		// 150 to allMoney and takes 150 from the player's money.
		if (levelTower < 3) {
			GameObject clone = BulletPool.instance.GetObjectForType ("Upgrade_Effect", false, true);
			clone.transform.localPosition = this.transform.localPosition;
			clone.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
			levelTower++;
			allMoney += costArray[levelTower - 1];
			StaticLOLDefends.UpdateMoney (-costArray [levelTower - 1]);
			// Range and fire delay follow the new level; the delay also subtracts the speedSkill
			// percentage, and an active blue buff's 10%.
			circleColider.radius = rangeArray [levelTower - 1];
			tempTimeDelayFire = speedFireArray [levelTower - 1] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [levelTower - 1] - StaticLOLDefends.speedSkill / 100f * speedFireArray [levelTower - 1];
			if (isBlueBuff)
				tempTimeDelayFire -= speedFireArray [levelTower - 1] * 0.1f;

		}
	}

	public void Sell()
	{
		// The land tile is freed before Reset, and the object goes back to TowerPool afterwards.
		landContain.GetComponent<SelectLandBuyTower> ().objectIn = null;
		Reset ();
		TowerPool.instance.PoolObject (this.gameObject);
	}

	/// <summary>
	/// Returns the tower to level-1 state so the pooled object can be placed again, releasing its
	/// effects, icons and links to other towers.
	/// </summary>
	void Reset ()
	{
		levelTower = 1;
		listTarget.Clear ();
		target = null;
		targetSelect = null;
		countTimeDelayFire = tempTimeDelayFire;

		isEndAnimation = true;

		isSkill = false;

		allMoney = costArray[0];

		// A tower taken from the pool again starts without the bonuses it had.
		percenAddDame = 0;

		circleColider.radius = rangeArray [0];

		tempTimeDelayFire = speedFireArray [0] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [0];

		// Reset expects the tower's parent to carry a CreatTower, whose list it leaves.
		tf.parent.GetComponent<CreatTower> ().listTower.Remove (this.gameObject);

		if (iconUpgrade) {
			TowerPool.instance.PoolObject (iconUpgrade);
			iconUpgrade = null;
		}

		if (blueBuff) {
			EffectPool.instance.PoolObject (blueBuff);
			blueBuff = null;
			isBlueBuff = false;
		}
		if (redBuff) {
			EffectPool.instance.PoolObject (redBuff);
			redBuff = null;
			isRedBuff = false;
		}
		if (solukaBuff) {
			BulletPool.instance.PoolObject (solukaBuff);
			solukaBuff = null;
			isSolukaBuff = false;
		}
		if (solukaIn) {
			// Removes this tower from the list of the tower that registered it.
			solukaIn.GetComponent<CharacterController> ().listTowerSuloka.Remove (this.transform);
			solukaIn = null;
		}

		timeAnimationDelayCount = 0;
		isMissFire = isJinxFire = false;
		countFire = 0;
		timeDelaySkillTurnCount = 0;

		target2 = null;
		target3 = null;

		// Buffs this tower gave to nearby towers are taken back before the list is cleared; each
		// of them takes the bonus off on its next Update, as isSolukaBuff is still set.
		foreach (Transform towerSuloka in listTowerSuloka) {
			if (towerSuloka.gameObject.activeInHierarchy) {
				CharacterController controllerTower = towerSuloka.GetComponent<CharacterController> ();
				if (controllerTower.solukaBuff) {
					BulletPool.instance.PoolObject (controllerTower.solukaBuff);
					controllerTower.solukaBuff = null;
				}
			}
		}
		listTowerSuloka.Clear ();
	}

	/// <summary>
	/// typeBuff 1 is blue and 2 is red; other values do nothing. Calling it again replaces the
	/// effect reference and restarts only the duration set here.
	/// </summary>
	public void AddBuff (int typeBuff)
	{
		try {
			if (typeBuff == 1) {	// Blue buff
				blueBuff = EffectPool.instance.GetObjectForType ("BuffBlue", false, false);
				blueBuff.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				blueBuff.transform.parent = tf;
				blueBuff.transform.position = tf.position - new Vector3 (0, 0.4f, 0);
				blueBuff.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
				isBlueBuff = true;
				timeBlueBuff = 15;
				// Blue buff takes a further 10% of the base speed for this level off the delay, on
				// top of the profile and skill speed bonuses; it stays in effect for 15 buff-time
				// seconds.
				tempTimeDelayFire = speedFireArray[levelTower - 1] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray[levelTower - 1] - StaticLOLDefends.speedSkill / 100f * speedFireArray[levelTower - 1] - speedFireArray[levelTower - 1] * 0.1f;
			} else if (typeBuff == 2) {	// Red buff
				redBuff = EffectPool.instance.GetObjectForType ("BuffRed", false, false);
				redBuff.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				redBuff.transform.parent = tf;
				// Tower 7's red effect sits at its center; the others sit 0.2 higher.
				if (iDTower == 7) {
					redBuff.transform.position = tf.position;
				} else {
					redBuff.transform.position = tf.position + new Vector3 (0, 0.2f, 0);
				}
				redBuff.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
				isRedBuff = true;
				timeRedBuff = 15;
				// Taken off again by the red timer in Update once 15 buff-seconds pass.
				percenAddDame += 0.1f;
				
			}
		} catch {
		}
	}

	/// <summary>
	/// The icon shows while the next level's cost is within the player's money and is pooled
	/// otherwise, or once level 3 is reached. The height depends on iDTower.
	/// </summary>
	void CheckIconUpGrade()
	{
		if (levelTower < 3) {
			if (costArray [levelTower] <= StaticLOLDefends.money) {
				if (!iconUpgrade) {
					iconUpgrade = TowerPool.instance.GetObjectForType ("Up", false, false);
					iconUpgrade.transform.parent = this.transform;
					Vector3 localPosIcon = new Vector3 ();
					switch (iDTower) {
					case 0:
					case 5:
						localPosIcon = new Vector3 (0, 0.6f, 0);
						break;
					case 1:
						localPosIcon = new Vector3 (0, 0.9f, 0);
						break;
					case 2:
					case 4:
					case 6:
						localPosIcon = new Vector3 (0, 0.7f, 0);
						break;
					case 3:
						localPosIcon = new Vector3 (0, 0.8f, 0);
						break;
					case 7:
						localPosIcon = new Vector3 (0, 0.4f, 0);
						break;
					}
					iconUpgrade.transform.localPosition = localPosIcon;
				}
			} else {
				if (iconUpgrade) {
					TowerPool.instance.PoolObject (iconUpgrade);
					iconUpgrade = null;
				}
			}
		} else {
			if (iconUpgrade) {
				TowerPool.instance.PoolObject (iconUpgrade);
				iconUpgrade = null;
			}
		}
	}

	void ChangeEffectLayer(ref GameObject effectClone, int idLayerSp)
	{
		SpriteRenderer[] allSpriteChange = effectClone.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer spriteCharacter in allSpriteChange) {
			spriteCharacter.sortingLayerID = idLayerSp;
		}
	}
}
