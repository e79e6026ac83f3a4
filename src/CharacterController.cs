/*
 * Runs one placed tower hero. Each frame, while the game runs, Update ages the red and blue buffs,
 * keeps an aura effect in step with nearby tower-7 providers, and calls SetAction, which picks a
 * target and then runs Fire. Monsters and trees join listTarget and listTree through the trigger
 * callbacks of a circle collider whose radius is the current level's range. Fire counts down a
 * delay, rolls skill and crit, and plays a fire animation; most projectiles are spawned later from
 * EventEndAnimation, some straight from Fire, and towers 2 and 6 release timed bursts over the
 * following frames. Upgrade, Sell, AddBuff and ChangeSortLayer are the public entry points, and
 * Reset returns state so the pooled object can be reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterController : MonoBehaviour
{

	/// <summary>
	/// Monsters inside the range circle, in the order they entered. Entries are added on trigger
	/// enter and dropped on exit or once they go inactive, and SelectTarget seeds its choice from
	/// index 0.
	/// </summary>
	List<MonsterController> listTarget;
	List<TreeController> listTree;
	/// <summary>
	/// Main aim: a selected tree in range if there is one, otherwise the monster furthest along its
	/// path. Facing follows it, and it is the fallback for targetSelect.
	/// </summary>
	Transform target;
	/// <summary>
	/// The MonsterController behind target, kept so its countStep and distanceWithPreTarget can be
	/// compared with each candidate.
	/// </summary>
	public MonsterController targetTemp;
	/// <summary>
	/// Last monster picked by SelectMoreTarget for target2 or target3; its isTarget flag is cleared
	/// when a better candidate replaces it.
	/// </summary>
	public MonsterController targetTempMore;
	/// <summary>
	/// Angle in degrees between straight up and the direction to target, from 0 to 180. Values
	/// below 90 mean the target is in the upper half and select the Back animations.
	/// </summary>
	public float ang;
	private Animator myAnimator;
	/// <summary>
	/// Animator speed read in Start; Update multiplies it by gameSpeed every frame.
	/// </summary>
	private float neoSpeedAnimator;
	/// <summary>
	/// Level 1 to 3; every per-level array is read at levelTower - 1.
	/// </summary>
	public int levelTower;
	/// <summary>
	/// Computed from the grid position in ChangeSortLayer and used as the sortingLayerID of this
	/// hero's sprites and of effects placed on it.
	/// </summary>
	public int idLayer;
	/// <summary>
	/// Current delay between shots; it is rebuilt whenever level, blue buff or Reset changes the
	/// inputs.
	/// </summary>
	public float tempTimeDelayFire;
	/// <summary>
	/// Counts up in scaled time while Fire waits. A shot starts once it passes tempTimeDelayFire,
	/// and EventEndAnimation sets it back to 0.
	/// </summary>
	public float countTimeDelayFire;
	/// <summary>
	/// Set on the frame a shot starts and kept while the counter stays above the delay, so skill,
	/// crit, sound and immediate spawns happen once per shot, not on every frame the fire animation
	/// plays.
	/// </summary>
	private bool isFire;
	/// <summary>
	/// False while a fire or delay animation has been started, true again after EventEndAnimation
	/// or an idle reset. Rotate and SetRotation only act when it is true, so the hero does not turn
	/// mid-animation.
	/// </summary>
	private bool isEndAnimation;
	/// <summary>
	/// neoScale is the starting scale and changeScale is its mirror on X; swapping between them
	/// turns the sprite to face left or right.
	/// </summary>
	private Vector3 neoScale;
	private Vector3 changeScale;
	/// <summary>
	/// Rolled per shot in Fire; it chooses the skill or normal projectile and animation.
	/// </summary>
	private bool isSkill;
	public int iDTower;
	/// <summary>
	/// Tower-7 providers whose aura covers this hero. Update drops entries that have gone inactive,
	/// and while any remain the aura effect and its damage bonus stay on.
	/// </summary>
	public List<CharacterController> listSolukaOfMe;
	/// <summary>
	/// Provider whose percenDameBuff sets percenSolukadame; it is the first active entry, kept
	/// until it goes inactive.
	/// </summary>
	private CharacterController characterControllerSoluka;
	/// <summary>
	/// Land slot holding this hero; Sell clears its objectIn.
	/// </summary>
	public GameObject landContain;
	/// <summary>
	/// Target of the shot now being made. Most spawn methods clear it after use, so the next shot
	/// takes target again, unless it is still an active object.
	/// </summary>
	public Transform targetSelect;
	public GameObject iconUpgrade;
	private GameObject blueBuff;
	private GameObject redBuff;
	private GameObject baronBuff;
	/// <summary>
	/// Aura effect under this hero. Its presence switches the aura damage bonus on or off in
	/// Update, and it is public so a tower 7 can remove it in Reset.
	/// </summary>
	public GameObject solukaBuff;
	private float timeSolukaBuff;
	/// <summary>
	/// Red and blue buffs last 15 units each, counted by deltaTime times gameSpeed, so at gameSpeed
	/// 2 they end after about 7.5 real seconds.
	/// </summary>
	private float timeRedBuff;
	private float timeBlueBuff;
	private float countTimeSolukaBuff;
	private float countTimeRedBuff;
	private float countTimeBlueBuff;
	private bool isBlueBuff;
	private bool isRedBuff;
	/// <summary>
	/// Marks that percenSolukadame has already been added to percenAddDame, so the bonus is added
	/// once and removed once.
	/// </summary>
	public bool isSolukaBuff;
	/// <summary>
	/// Extra damage fraction passed to every bullet. The red buff adds 0.1 and the aura adds
	/// percenSolukadame; Reset sets it to 0.
	/// </summary>
	public float percenAddDame;
	private bool isCrit;
	private Transform tf;
	/// <summary>
	/// True when a selected, active tree in range took the target, which makes SelectTarget skip
	/// monster selection.
	/// </summary>
	private bool isTreeSelect;

	/// <summary>
	/// Each array holds one entry per level, read at levelTower - 1 and taken from
	/// listCharacterData[iDTower] in Start. costArray[0] is the build price and the later entries
	/// are upgrade prices.
	/// </summary>
	private int[] costArray = new int[3];
	private float[] speedFireArray = new float[3];
	private int[] rateSkillArray = new int[3];
	private int[] rateCritArray = new int[3];
	private float[] rangeArray = new float[3];
	/// <summary>
	/// Total spent on this hero: the build price plus every upgrade price paid.
	/// </summary>
	public int allMoney;
	private CircleCollider2D circleColider;
    /// <summary>
    /// Tower 2's normal shot spawns only after timeAnimationDelay of scaled time, counted in
    /// timeAnimationDelayCount.
    /// </summary>
    private float timeAnimationDelayCount;
    private float timeAnimationDelay;
    private bool isMissFire;
    private bool isJinxFire;
    /// <summary>
    /// Shots made in the current burst; maxFire is its length, 1 for tower 2 and 3 for tower 6,
    /// with timeDelaySkillTurn scaled seconds between shots.
    /// </summary>
    private int countFire;
    private int maxFire;
    private float timeDelaySkillTurnCount;
    private float timeDelaySkillTurn;
    /// <summary>
    /// Extra targets for the multi-target shots of towers 1 and 7, filled by SelectMoreTarget.
    /// </summary>
    public Transform target2;
    public Transform target3;

	/// <summary>
	/// Tower 7 only: parents of other heroes' SelectCharacter colliders in range whose tag is not
	/// Tower. Its skill spawns an effect on each active one.
	/// </summary>
	public List<Transform> listTowerSuloka;

	/// <summary>
	/// Per-level aura percents of tower 7, read from listBulletData[15] in Start.
	/// </summary>
	public int[] percenDameBuff;
	private float percenSolukadame;

	void Start ()
	{
		// Caches the transform; tf is used by every facing and position step.
		tf = transform;
		// costArray
		costArray = StaticLOLDefends.listCharacterData [iDTower].costArray;
		// speedFireArray
		speedFireArray = StaticLOLDefends.listCharacterData [iDTower].speedFireArray;
		// rateSkillArray
		rateSkillArray = StaticLOLDefends.listCharacterData [iDTower].rateSkillArray;
		//rateCritArray
		rateCritArray = StaticLOLDefends.listCharacterData [iDTower].rateCritArray;
		//rangeArray
		rangeArray = StaticLOLDefends.listCharacterData [iDTower].rangeArray;
		//-------------------------
		allMoney = costArray [0];
		// The trigger circle sets both the detection area and the range passed to several
		// projectiles, so its radius must follow the level.
		circleColider = gameObject.GetComponent<CircleCollider2D> ();
		circleColider.radius = rangeArray [0];
		// Fire delay shrinks by the profile and skill speed percents. Example: base 1.0 s with speed
		// 20 and no skill gives 1.0 - 0.2 = 0.8 s between shots.
		tempTimeDelayFire = speedFireArray [0] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [0] - StaticLOLDefends.speedSkill / 100f * speedFireArray [0];
		countTimeDelayFire = tempTimeDelayFire;

		// Only tower 7 acts as an aura provider, so only it loads percenDameBuff, which other
		// heroes read through characterControllerSoluka.
		if (iDTower == 7) {
			percenDameBuff = StaticLOLDefends.listBulletData [15].dameArray;
		}

		neoScale = tf.localScale;
		changeScale = new Vector3 (-neoScale.x, neoScale.y, neoScale.z);
		myAnimator = gameObject.GetComponent<Animator> ();
		neoSpeedAnimator = myAnimator.speed;
		listTarget = new List<MonsterController> ();
		listTree = new List<TreeController> ();
		listSolukaOfMe = new List<CharacterController> ();
		listTowerSuloka = new List<Transform> ();
		// A new hero starts at level 1 in the idle clip; isEndAnimation true lets it turn toward
		// its first target at once.
		levelTower = 1;
		myAnimator.Play ("Lv" + levelTower);
		isEndAnimation = true;

		// Only towers 2 and 6 fire bursts; the other heroes keep these values at 0 and never enter
		// the burst branches of Fire.
		if (iDTower == 2) {
			timeAnimationDelay = 0.6f;
			maxFire = 1;
			timeDelaySkillTurn = 0.1f;
		} else if (iDTower == 6) {
			timeAnimationDelay = 0.6f;
			maxFire = 3;
			timeDelaySkillTurn = 0.1f;
		}
	}

	void Update ()
	{
		// The hero acts only when statusCurent is 0 and the game is not paused; when paused,
		// animator speed 0 freezes the clip. When statusCurent is 1, the Win clip for the level is
		// played each frame.
		if (StaticLOLDefends.statusCurent == 0) {
			if (!StaticLOLDefends.isPause) {
				CheckTarget ();
				CheckIconUpGrade ();
				// Scaling the animator each frame keeps the fire animations, and so the
				// EventEndAnimation spawns, in step with gameSpeed.
				myAnimator.speed = neoSpeedAnimator * StaticLOLDefends.gameSpeed;
				SetAction ();
				// On expiry the red effect is pooled and the 0.1 that AddBuff added is taken back
				// from percenAddDame.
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
			
				// On expiry the delay is rebuilt from the level's base with only the profile and
				// skill speed bonuses, which drops the blue 10%.
				if (isBlueBuff) {
					if (countTimeBlueBuff < timeBlueBuff) {
						countTimeBlueBuff += Time.deltaTime * StaticLOLDefends.gameSpeed;
					} else {
						isBlueBuff = false;
						EffectPool.instance.PoolObject (blueBuff);
						blueBuff = null;
						countTimeBlueBuff = 0;
						tempTimeDelayFire = speedFireArray [levelTower - 1] 
						- StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [levelTower - 1] 
							- StaticLOLDefends.speedSkill / 100f * speedFireArray [levelTower - 1];
					}
				}

				// Adds or removes the aura bonus once per change of the effect. Example: with
				// percenSolukadame 0.15, percenAddDame goes from 0.1 to 0.25 when the effect
				// appears and back to 0.1 when it goes.
				if (solukaBuff) {
					if (!isSolukaBuff) {
						percenAddDame += percenSolukadame;
						isSolukaBuff = true;
					}
				} else {
					if (isSolukaBuff) {
						percenAddDame -= percenSolukadame;
						isSolukaBuff = false;
					}
				}
				// Check Skill Soluka
				if (listSolukaOfMe.Count != 0) {
					if (!solukaBuff) {
						// isSolukaBuff stays false, so the check above adds the bonus on the next
						// frame, once percenSolukadame is set below.
						solukaBuff = BulletPool.instance.GetObjectForType ("Suoluka_Skill_Under", false, false);
						solukaBuff.transform.localScale = new Vector3 (1, 1, 1);
						solukaBuff.transform.parent = transform;
						// A hero named "Suolaka" gets the effect placed 0.172 lower than other
						// heroes, which get it at their own origin.
						if (transform.name.Equals ("Suolaka")) {
							solukaBuff.transform.localPosition = new Vector3 (0, -0.172f, 0);
						} else {
							solukaBuff.transform.localPosition = new Vector3 (0, 0, 0);
						}
					}
					// Inactive providers are dropped; if the dropped one was the current provider,
					// the next active entry becomes the provider on a later pass.
					for (int i = 0; i < listSolukaOfMe.Count; i++) {
						if (listSolukaOfMe [i].gameObject.activeInHierarchy) {
							if (!characterControllerSoluka) {
								characterControllerSoluka = listSolukaOfMe [i];
								// The aura percent becomes a share of damage: 15 gives 0.15.
								percenSolukadame = characterControllerSoluka.percenDameBuff [characterControllerSoluka.levelTower - 1] / 100f;
							}
						} else {
							if (characterControllerSoluka == listSolukaOfMe [i]) {
								characterControllerSoluka = null;
							}
							listSolukaOfMe.Remove (listSolukaOfMe [i]);
						}
					}
				} else {
					characterControllerSoluka = null;
					if (solukaBuff) {
						BulletPool.instance.PoolObject (solukaBuff);
						solukaBuff = null;
					}
				}
            } else {
				myAnimator.speed = 0;
			}
		} else if (StaticLOLDefends.statusCurent == 1) {
			myAnimator.Play ("Win_00" + levelTower);
		} else if (StaticLOLDefends.statusCurent == 2) {

		}
	}

	void Fire ()
	{
		// Waiting phase: keep turning toward the target and play the idle or back-idle clip while
		// the counter grows. Example: delay 0.8 at gameSpeed 2 takes about 0.4 real seconds.
		if (countTimeDelayFire <= tempTimeDelayFire) {
			isFire = false;
			Rotate ();
			SetRotation ();
			SetAnimationDelay ();
			countTimeDelayFire += Time.deltaTime * StaticLOLDefends.gameSpeed;
		} else if (countTimeDelayFire > tempTimeDelayFire) {
			if (!isFire) {
				
				//--------------------
				if (targetSelect != null && targetSelect.gameObject.activeInHierarchy) {
					
				} else {
					targetSelect = target;
				}
				if (iDTower != 7) {
					// Random.Range(0, 100) on ints gives 0 to 99, and the test is <=, so a rate of
					// 20 succeeds on 21 of 100 values, and even a rate of 0 succeeds on 1.
					int numSkill = Random.Range (0, 100);
					if (numSkill <= rateSkillArray [levelTower - 1]) {
						isSkill = true;
					} else {
						isSkill = false;
					}
				} else if (iDTower == 7) {
					if (target != null) {
						isSkill = false;
					} else if (target == null && listTarget.Count == 0) {
						isSkill = true;
					} 
				}

				// check crit
				int numCrit = Random.Range (0, 100);
				if (numCrit <= rateCritArray [levelTower - 1] + StaticLOLDefends.itemInforAddProfile.crit) {
					isCrit = true;
				} else {
					isCrit = false;
				}
				// sound fire
				if (StaticLOLDefends.isSound) {
					if (!isSkill) {
						if (iDTower != 6) {
							SoundPool.instance.GetObjectForType ((iDTower * 2).ToString (), false, true);
						}
					} else {
						SoundPool.instance.GetObjectForType ((iDTower * 2 + 1).ToString (), false, true);
					}

				}

				// fire
				if (iDTower == 0 && !isSkill) {
					CreateGarenBulletNomal ();
				}
				if (iDTower == 2) {
					isMissFire = true;
				}

				if (iDTower == 4 && !isSkill) {
					CreateAniBulletNomal ();
				}

				if (iDTower == 5 && isSkill) {
					CreareNunuBulletSkill ();
				}
				if (iDTower == 6 && !isSkill) {
					isJinxFire = true;
				}

			}
			// Set after the setup block so that later frames past the delay skip the rolls and
			// spawns.
			isFire = true;
			Rotate ();
			SetRotation ();
			SetAnimationFire ();
		}
        // Tower 2 burst. A normal shot waits timeAnimationDelay and then fires one bullet. A skill
        // fires maxFire fan volleys, timeDelaySkillTurn apart, and then clears targetSelect.
        if (isMissFire)
        {
            if (!isSkill)
            {
                if (timeAnimationDelayCount < timeAnimationDelay)
                {
                    timeAnimationDelayCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
                }
                else
                {
                    CreateMissBulletNomal();
                    isMissFire = false;
                    timeAnimationDelayCount = 0;
                }
            }
            else
            {
                if (countFire < maxFire)
                {
                    if (timeDelaySkillTurnCount < timeDelaySkillTurn)
                    {
                        timeDelaySkillTurnCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
                    }
                    else
                    {
                        CreateMissBulletSkill();
                        countFire++;
                        timeDelaySkillTurnCount = 0;
                    }
                }
                else
                {
                    targetSelect = null;
                    isMissFire = false;
                    countFire = 0;
                }
            }
        }

        // Tower 6 burst of maxFire shots, 0.1 apart. countFire % 2 alternates the offset as 0, 1,
        // 0, so the spawn point shifts back and forth, and targetSelect is cleared only after the
        // last shot.
        if (isJinxFire)
        {
            if (countFire < maxFire)
            {
                if (timeDelaySkillTurnCount < timeDelaySkillTurn)
                {
                    timeDelaySkillTurnCount += Time.deltaTime * StaticLOLDefends.gameSpeed;
                }
                else
                {
                    CreateJinxBulletNomal(countFire % 2, countFire);
                    countFire++;
                    timeDelaySkillTurnCount = 0;
                }
            }
            else
            {
				isJinxFire = false;
				targetSelect = null;
                countFire = 0;
            }
        }
	}

	/// <summary>
	/// Trees come first: an active tree with isSelect takes the target and stops the scan.
	/// Unselected or inactive trees lose the target if they held it, and inactive ones are removed
	/// from listTree.
	/// </summary>
	void SelectTarget ()
	{
		if (listTree.Count != 0) {
			for (int i = 0; i < listTree.Count; i++) {
				TreeController cont = listTree [i];
				if (cont.gameObject.activeInHierarchy) {
					if (cont.isSelect) {
						target = cont.transform;
						isTreeSelect = true;
						break;
					} else {
						
						isTreeSelect = false;

						if (target == cont.transform) {
							target = null;
						}
					}
				} else {

					if (target == cont.transform) {
						target = null;
					}

					listTree.Remove (cont);
				}
			}
		} else {
			isTreeSelect = false;
		}

		// Select target base step
		if (!isTreeSelect) {
			// Monster choice: the highest countStep wins, and on a tie the larger
			// distanceWithPreTarget wins. Example: A at step 5 and B at step 7 gives B. Towers 1
			// and 7 flag their choice with isTarget so SelectMoreTarget passes over it.
			if (listTarget.Count != 0) {
				if (target == null) {
					target = listTarget [0].transform;
					targetTemp = listTarget [0];
					if (iDTower == 1 || iDTower == 7) {
						listTarget [0].isTarget = true;
					}
				} 
				// If the current target has gone inactive, its controller is dropped and target
				// cleared; the next frame seeds again from listTarget[0].
				if (target.gameObject.activeInHierarchy) {
					for (int i = 0; i < listTarget.Count; i++) {
						if (listTarget [i].gameObject.activeInHierarchy) {
							if (targetTemp.countStep < listTarget [i].countStep) {
								if (iDTower == 1 || iDTower == 7) {
									targetTemp.isTarget = false;
									listTarget [i].isTarget = true;
								}
								targetTemp = listTarget [i];
								target = targetTemp.transform;

							} else if (targetTemp.countStep == listTarget [i].countStep) {
								if (targetTemp.distanceWithPreTarget < listTarget [i].distanceWithPreTarget) {
									if (iDTower == 1 || iDTower == 7) {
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
					listTarget.Remove (targetTemp);
					target = null;
	
				}



			} else {
				target = null;
			}
		}
	}

	/// <summary>
	/// Drops monsters that went inactive and clears each of the four aim references that pointed at
	/// them, so no shot is aimed at an object back in its pool.
	/// </summary>
	void CheckTarget ()
	{
		//targetSelect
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

	/// <summary>
	/// Contains keeps each monster and tree in its list at most once, even if its trigger enters
	/// again.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag.Equals ("Enemy")) {
			MonsterController cont = other.GetComponent <MonsterController> ();
			if (!listTarget.Contains (cont)) {
				listTarget.Add (cont);
			}
		}
		if (other.tag.Equals ("Tree")) {
			TreeController cont = other.GetComponent <TreeController> ();
			if (!listTree.Contains (cont)) {
				listTree.Add (cont);
			}
		}
		// Tower 7 records the parent of another hero's SelectCharacter collider, skipping its own
		// and parents tagged Tower.
		if (iDTower == 7 && other.tag.Equals ("SelectCharacter") && other.transform.parent != transform) {
			if (!listTowerSuloka.Contains (other.transform.parent)) {
				if (!other.transform.parent.tag.Equals ("Tower")) {
					listTowerSuloka.Add (other.transform.parent);
				}
			}
		}
	}

	/// <summary>
	/// A monster leaving range loses its isTarget flag if it was one of this hero's aims, so
	/// SelectMoreTarget can pick it again.
	/// </summary>
	void OnTriggerExit2D (Collider2D other)
	{
		if (other.tag.Equals ("Enemy")) {
			MonsterController cont = other.GetComponent <MonsterController> ();
			if (listTarget.Contains (cont)) {
				listTarget.Remove (cont);
			}

			if (target == cont.transform) {
				cont.isTarget = false;
				target = null;
			}

			if (cont.transform == target2) {
				cont.isTarget = false;
				target2 = null;
			}

			if (cont.transform == target3) {
				cont.isTarget = false;
				target3 = null;
			}
		}
	}

	/// <summary>
	/// Law of cosines on the triangle of hero, a point one unit above it and the target, with A =
	/// 1. Example: a target straight right at distance 1 gives B = 1, C = √2, cos = 0, ang = 90;
	/// straight up gives 0 and straight down gives 180.
	/// </summary>
	void Rotate ()
	{
		if (isEndAnimation) {
			if (target) {
				Vector2 pointOnLand = new Vector2 (tf.position.x, tf.position.y + 1);
				float A = Vector2.Distance (pointOnLand, tf.position);
				float B = Vector2.Distance (target.transform.position, tf.position);
				float C = Vector2.Distance (pointOnLand, target.position);
				try {
					ang = Mathf.Acos ((A * A + B * B - C * C) / (2 * A * B)) * 180 / Mathf.PI;
				} catch {

				}
			}
		}
	}

	/// <summary>
	/// Target right and above faces the normal way, right and below faces mirrored; on the left it
	/// is the reverse. Combined with the Back clips above 90 degrees, this covers four directions.
	/// </summary>
	void SetRotation ()
	{
		if (isEndAnimation) {
			if (target) {
				if (target.position.x > tf.position.x) {
					if (ang < 90) {
						tf.localScale = neoScale;
					} else {
						tf.localScale = changeScale;
					}
				} else {
					if (ang < 90) {
						tf.localScale = changeScale;
					} else {
						tf.localScale = neoScale;
					}
				}
			}
		}
	}

	/// <summary>
	/// Clip names append the level, so level 2 plays "Fire_002" or "Back_Fire_002". Tower 7 has no
	/// back skill clip name, so its skill always plays "Fire_Skill_00" plus the level.
	/// </summary>
	void SetAnimationFire ()
	{
		isEndAnimation = false;

		if (ang < 90) {
			if (isSkill) {
				if (iDTower != 7) {
					myAnimator.Play ("Back_Fire_Skill_00" + levelTower);
				} else {
					myAnimator.Play ("Fire_Skill_00" + levelTower);
				}
			} else {
				myAnimator.Play ("Back_Fire_00" + levelTower);
			}
		} else {
			if (isSkill) {
				myAnimator.Play ("Fire_Skill_00" + levelTower);
			} else {
				myAnimator.Play ("Fire_00" + levelTower);
			}
		}
	}

	/// <summary>
	/// Plays the waiting clip for the current direction; tower 7 always uses the front idle clip.
	/// </summary>
	void SetAnimationDelay ()
	{
		isEndAnimation = false;
		if (ang < 90) {
			if (iDTower != 7) {
				myAnimator.Play ("Back_Lv" + levelTower);
			} else {
				myAnimator.Play ("Lv" + levelTower);
			}
		} else {
			myAnimator.Play ("Lv" + levelTower);
		}
	}

	/// <summary>
	/// Grid index of 0.64-unit cells, eight per row: each column to the right adds 1 and each row
	/// further down adds 8. Example: x = 0 and y = -1.28 give 0 + 8 = 8. The value goes straight
	/// into sortingLayerID of every child sprite, inactive ones included.
	/// </summary>
	public void ChangeSortLayer ()
	{
		idLayer = (int)(transform.localPosition.x / 0.64f) + (int)((transform.localPosition.y + 0.64f) / -0.64f * 8);

		SpriteRenderer[] listSpChild = gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer spriteChild in listSpChild) {
			spriteChild.sortingLayerID = idLayer;
		}
	}

	/// <summary>
	/// Fires while any target exists; otherwise it returns to idle. Setting the counter equal to
	/// the delay makes the next target get a shot after one waiting frame.
	/// </summary>
	void SetAction ()
	{
		SelectTarget ();
		if (targetSelect || target || listTarget.Count != 0) {
			Fire ();
		} else if (listTarget.Count == 0) {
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
				// With no monsters, tower 7 keeps firing while allied heroes are listed, which
				// leads to its skill; inactive allies are dropped first.
				if (listTowerSuloka.Count > 0) {
					for (int i = 0; i < listTowerSuloka.Count; i++) {
						if (!listTowerSuloka [i].gameObject.activeInHierarchy) {
							listTowerSuloka.Remove (listTowerSuloka [i]);
						}
					}
					Fire ();
				} else {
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
	/// Spawns the projectiles that wait for the fire animation and zeroes the counter, which starts
	/// the next delay. Tower 1's normal shot hits targetSelect plus levelTower - 1 extra targets:
	/// one at level 2 and two at level 3.
	/// </summary>
	void EventEndAnimation ()
	{
		if (isFire) {
			countTimeDelayFire = 0;
			if (iDTower == 0) {
				if (isSkill) {
					CreateGarenBulletSkill ();
				} else {
				}
			} else if (iDTower == 1) {
				if (!isSkill) {
					CreateAsheBulletNomalOneTarget();
					CreateAsheBulletNomalMoreTarget(levelTower - 1);
				} else {
					CreateAsheBulletSkill ();
				}
			} else if (iDTower == 2) {
            } else if (iDTower == 3) {
				if (!isSkill) {
					CreateLuxBulletNomal ();
				} else {
					CreateLuxBulletSkill ();
				}
			} else if (iDTower == 4) {
				if (!isSkill) {
				} else {
					CreateAniBulletSkill ();
				}
			} else if (iDTower == 5) {
				if (!isSkill) {
					CreateNunuBulletNomal ();
				} else {
				}
			} else if (iDTower == 6) {
				if (!isSkill) {
				} else {
					CreateJinxBulletSkill ();
				}
			} else if (iDTower == 7) {
				if (!isSkill) {
					CreateSolukaBulletNomal ();
				} else {
					CreateSolukaBulletSkill ();
				}
			}
		}
		isEndAnimation = true;
	}

	/// <summary>
	/// The ref parameter shadows the target field and names the slot being filled. An empty or
	/// inactive slot takes the first active monster not flagged isTarget and flags it.
	/// </summary>
	void SelectMoreTarget ( ref Transform target)
	{
		if (listTarget.Count != 0) {
			if (target == null || !target.gameObject.activeInHierarchy) {
                for (int i = 0; i < listTarget.Count; i++)
                {
                    if (listTarget[i].gameObject.activeInHierarchy)
                    {
                        if (!listTarget[i].isTarget)
                        {
                            targetTempMore = listTarget[i];
                            target = listTarget[i].transform;
                            listTarget[i].isTarget = true;
                            break;
                        }
                    }
                    else
                    {
                        listTarget.Remove(listTarget[i]);
                    }
                }

			} 
			else if (target.gameObject.activeInHierarchy) {
				for (int i = 0; i < listTarget.Count; i++) {
					if (listTarget [i].gameObject.activeInHierarchy) {
						if (!listTarget [i].isTarget) {
							if (targetTempMore.countStep < listTarget [i].countStep) {
								targetTempMore.isTarget = false;
								target = listTarget [i].transform;
								listTarget [i].isTarget = true;
								targetTempMore = listTarget [i];

							} else if (targetTempMore.countStep == listTarget [i].countStep) {
								if (targetTempMore.distanceWithPreTarget < listTarget [i].distanceWithPreTarget) {
									targetTempMore.isTarget = false;
									target = listTarget [i].transform;
									listTarget [i].isTarget = true;
									targetTempMore = listTarget [i];
								} else {

								}
							} else if (targetTempMore.countStep > listTarget [i].countStep) {
							}
						} else {
							
						}
					} else {

						listTarget.Remove (listTarget [i]);
					}
				}
			} else {
				listTarget.Remove (targetTempMore);
				target = null;
				
			}
		} else {
			target = null;
		}
	}

	/// <summary>
	/// Homing bullet via TypeOneFly; it is skipped when the target is null or inactive, and
	/// AddBullet registers it on the target.
	/// </summary>
	void CreateAsheBulletNomal (Transform target)
	{
		if (target != null) {
			if (target.gameObject.activeInHierarchy) {
				GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Ashe_Normal", false, true);
				cloneBullet.transform.localPosition = transform.localPosition;
				cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
				TypeOneFly typeOneFly = cloneBullet.GetComponent <TypeOneFly> ();
				typeOneFly.target = target;
				AddBullet(cloneBullet, ref target);
			}
		}
	}

	void CreateAsheBulletNomalOneTarget ()
	{
		CreateAsheBulletNomal (targetSelect);
		targetSelect = null;
	}

	/// <summary>
	/// countTarget is levelTower - 1, so level 1 adds nothing, level 2 fills target2, and level 3
	/// fills target2 and target3 before shooting each.
	/// </summary>
	void CreateAsheBulletNomalMoreTarget (int countTarget)
	{

		if (countTarget == 1) {
			SelectMoreTarget( ref target2);
			CreateAsheBulletNomal (target2);
		} else if (countTarget == 2) {
			SelectMoreTarget( ref target2);
			SelectMoreTarget( ref target3);
			CreateAsheBulletNomal (target2);
			CreateAsheBulletNomal (target3);
		} 
	}

	/// <summary>
	/// The bullet flies to the target's position at this moment and does not follow the target
	/// after it moves.
	/// </summary>
	void CreateAsheBulletSkill ()
	{
		if (targetSelect) {
			GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Ashe_Skill", false, true);
			cloneBullet.transform.localPosition = transform.localPosition;
			cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
			TypeTwoFly typeTwoFly = cloneBullet.GetComponent <TypeTwoFly> ();
			typeTwoFly.posTarget = targetSelect.position;

			targetSelect = null;
		}
	}

	/// <summary>
	/// A ground area sized to the range diameter at the hero's position; a radius of 1.5 gives
	/// scale 3. It is not registered on any target.
	/// </summary>
	void CreateGarenBulletNomal ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Garen_Normal", false, true);
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		cloneBullet.GetComponent<TypeOneLand> ().hero = gameObject;
		float radiusColider = circleColider.radius * 2;
		cloneBullet.transform.localScale = new Vector3 (radiusColider, radiusColider, radiusColider);
		cloneBullet.transform.localPosition = transform.localPosition;
		targetSelect = null;

	}

	/// <summary>
	/// Lands on targetSelect through TypeTwoLand and is registered with AddBullet before
	/// targetSelect is cleared.
	/// </summary>
	void CreateGarenBulletSkill ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Garen_Skill", false, true);
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		cloneBullet.GetComponent<TypeTwoLand> ().target = targetSelect;
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	void CreateMissBulletNomal ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("MissFortune_Normal", false, true);
		cloneBullet.transform.localPosition = transform.localPosition;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly typeOneFly = cloneBullet.GetComponent <TypeOneFly> ();
		typeOneFly.target = targetSelect;
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	/// <summary>
	/// Atan of the slope only gives -90 to 90, so Shot mirrors the offsets when the target is left.
	/// Example: a target 3 right and 4 up gives distance 5 and angle 53.13, and the middle bullet
	/// lands on it. Equal x divides by zero, so the angle is set by hand: 90 when the target is
	/// below and -90 when above, and the mirrored offsets then point at it.
	/// </summary>
	void CreateMissBulletSkill ()
	{
        if (targetSelect)
        {
            float distance = Vector2.Distance(transform.position, targetSelect.position);
            float angle = Mathf.Atan((targetSelect.position.y - transform.position.y) / (targetSelect.position.x - transform.position.x)) * 180 / Mathf.PI;
          
                if (targetSelect.position.x == transform.position.x)
                {
                    if (targetSelect.position.y < transform.position.y)
                    {
                        angle = 90;
                    }
                    else
                    {
                        angle = -90;
                    }
                }
            
            bool isContrary;
            if (targetSelect.position.x < transform.position.x)
            {
                isContrary = false;
            }
            else if (targetSelect.position.x > transform.position.x)
            {
                isContrary = true;
            }
            else
            {
                isContrary = false;
            }
            // Five bullets fan out at angle-30, -15, 0, +15 and +30 degrees.
            for (int i = 0; i < 5; i++)
            {
                Shot(angle - 30 + i * 15, distance, targetSelect.position, isContrary);
            }
        }
	}

	/// <summary>
	/// Spawns at z -2 and sets the bullet's travel limit to the hero's range. Duration is distance
	/// over a speed of 7, so a distance of 3.5 gives 0.5.
	/// </summary>
	void ShotToDest (Vector3 touchInput, float angle, bool isContrary)
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("MissFortune_Skill", false, true);
		cloneBullet.transform.position = new Vector3 (transform.position.x, transform.position.y, -2);
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		MisSkill misS = cloneBullet.GetComponent <MisSkill> ();
		misS.destVect = touchInput;
		misS.startVect = transform.position;
		misS.isContrary = isContrary;
		misS.maxDistance = gameObject.GetComponent<CircleCollider2D>().radius;

		float distantce = Vector2.Distance(touchInput, transform.position);
		float speed = 7;
		float duration = distantce / speed;
		
		misS.ang = angle;
		misS.duration = duration;
		misS.isRunning = true;
	}

	/// <summary>
	/// Offsets are added when the target is right of the hero and subtracted otherwise, which turns
	/// the -90 to 90 angle range into both directions.
	/// </summary>
	void Shot (float angle, float distance, Vector3 destVect, bool isContrary)
	{
		float xOffset = distance * Mathf.Cos (angle * Mathf.PI / 180);
		float yOffset = distance * Mathf.Sin (angle * Mathf.PI / 180);
		if (destVect.x > transform.position.x) {
			Vector3 touchInput = new Vector3 (transform.position.x + xOffset, transform.position.y + yOffset, -2);
			ShotToDest (touchInput, angle, isContrary);
		} else {
			Vector3 touchInput = new Vector3 (transform.position.x - xOffset, transform.position.y - yOffset, -2);
			ShotToDest (touchInput, angle, isContrary);
		}
	}

	void CreateLuxBulletNomal ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Lux_Normal", false, true);
		cloneBullet.transform.localPosition = transform.localPosition;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly typeOneFly = cloneBullet.GetComponent <TypeOneFly> ();
		typeOneFly.target = targetSelect;
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	/// <summary>
	/// Attaches a body effect to the hero, then fires the skill at targetSelect.
	/// </summary>
	void CreateLuxBulletSkill ()
	{
		GameObject LuxSkillBG = BulletPool.instance.GetObjectForType ("LuxSkillBody", false, false);
		LuxSkillBG.transform.parent = transform;
		LuxSkillBG.transform.position = transform.position;
		LuxSkillBG.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (123);



		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Lux_Skill", false, true);
		cloneBullet.transform.localPosition = transform.localPosition;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		LuxSkill luxSkill = cloneBullet.GetComponent <LuxSkill> ();
		luxSkill.target = targetSelect;
		targetSelect = null;
	}

	/// <summary>
	/// Spawned on the first fire frame; the range radius is passed as levelOfAni.
	/// </summary>
	void CreateAniBulletNomal ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Anni_Normal", false, true);
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		cloneBullet.transform.localPosition = transform.localPosition;
		AniNomal anni = cloneBullet.GetComponent <AniNomal> ();
		anni.target = targetSelect;
		anni.levelOfAni = transform.GetComponent<CircleCollider2D> ().radius;
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	void CreateAniBulletSkill ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Anni_Skill", false, true);
		cloneBullet.GetComponent<TypeTwoLand> ().target = targetSelect;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	void CreateNunuBulletNomal ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Nunu_Normal", false, true);
		cloneBullet.transform.localPosition = transform.localPosition;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		TypeOneFly typeOneFly = cloneBullet.GetComponent <TypeOneFly> ();
		typeOneFly.target = targetSelect;
		AddBullet(cloneBullet, ref targetSelect);
		targetSelect = null;
	}

	/// <summary>
	/// Not aimed at a target: an area sized to the range radius, not its diameter as in Garen's
	/// normal shot, so a radius of 1.5 gives scale 1.5.
	/// </summary>
	void CreareNunuBulletSkill ()
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Nunu_Skill", false, true);
		cloneBullet.transform.localPosition = transform.localPosition;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);
		float radiusColider = gameObject.GetComponent<CircleCollider2D> ().radius;
		cloneBullet.transform.localScale = new Vector3 (radiusColider, radiusColider, radiusColider);
		targetSelect = null;
	}

	/// <summary>
	/// Odd-numbered shots start 0.2 left and 0.2 down from the hero; idCount passes the shot's
	/// place in the burst.
	/// </summary>
	void CreateJinxBulletNomal (int x, int idCount)
	{
		GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Jinx_Normal", false, true);
		Vector3 newPosForBullet = new Vector3 ( transform.localPosition.x - x * 0.2f, transform.localPosition.y - x * 0.2f, transform.localPosition.z);
		cloneBullet.transform.localPosition = newPosForBullet;
		cloneBullet.GetComponent<ProfileBullet> ().setData (levelTower, percenAddDame, isCrit);

		JinxNomal jinxNo = cloneBullet.GetComponent <JinxNomal> ();
		jinxNo.target = targetSelect;
		jinxNo.idCount = idCount;
		AddBullet(cloneBullet, ref targetSelect);

	}

	/// <summary>
	/// The target's position is read before targetSelect is cleared, and the bullet heads for that
	/// fixed point.
	/// </summary>
	void CreateJinxBulletSkill ()
    {

        if (targetSelect)
        {
            Vector3 finishPoint = targetSelect.localPosition;
            targetSelect = null;
            GameObject cloneBullet = BulletPool.instance.GetObjectForType("Jinx_Skill", false, true);
            cloneBullet.transform.localPosition = tf.localPosition;
            cloneBullet.GetComponent<ProfileBullet>().setData(levelTower, percenAddDame, isCrit);
            JinxSkill jinxSk = cloneBullet.GetComponent<JinxSkill>();

            jinxSk.finishPosition = finishPoint;
        }

	}

    /// <summary>
    /// A null or inactive slot is cleared instead of shot at, so SelectMoreTarget refills it next
    /// time.
    /// </summary>
    void CreateSolukaBulletNomal(ref Transform target)
    {
        if (target != null && target.gameObject.activeInHierarchy)
        {

            GameObject cloneBullet = BulletPool.instance.GetObjectForType("Suolaka_Nomal", false, true);
            cloneBullet.transform.localPosition = tf.localPosition;
            cloneBullet.GetComponent<ProfileBullet>().setData(levelTower, percenAddDame, isCrit);
            TypeTwoLand typeTwoLand = cloneBullet.GetComponent<TypeTwoLand>();
            typeTwoLand.target = target;
            AddBullet(cloneBullet, ref target);
        }

        else
        {
            target = null;
        }
    }

    /// <summary>
    /// Picks target2 and target3 first, then shoots targetSelect and both extras, up to three
    /// bullets in one shot.
    /// </summary>
    void CreateSolukaBulletNomal()
    {
        SelectMoreTarget(ref target2);
        SelectMoreTarget(ref target3);
        CreateSolukaBulletNomal(ref targetSelect);
        targetSelect = null;
        CreateSolukaBulletNomal(ref target2);
        CreateSolukaBulletNomal(ref target3);
    }

	/// <summary>
	/// Spawns one skill effect on each active listed ally, sorted to that ally's idLayer; no
	/// ProfileBullet data is set on these.
	/// </summary>
	void CreateSolukaBulletSkill ()
	{
        if (listTowerSuloka.Count > 0)
        {
            foreach (Transform contTf in listTowerSuloka)
            {
                if (contTf.gameObject.activeInHierarchy)
                {
                    CharacterController cont = contTf.GetComponent<CharacterController>();
                    GameObject cloneBullet = BulletPool.instance.GetObjectForType("Suolaka_Skill", false, true);
                    cloneBullet.transform.localPosition = contTf.localPosition;
                    cloneBullet.GetComponent<TypeOneLand>().ChangeSortLayer(cont.idLayer);
                }
            }
        }
	}

	/// <summary>
	/// Adds the bullet to the listBullet of the monster or tree it aims at, chosen by tag; targets
	/// with other tags are left alone.
	/// </summary>
	void AddBullet (GameObject bullet, ref Transform target)
	{
		if (target != null) {
			if (target.tag.Equals ("Enemy")) {
				target.GetComponent<MonsterController> ().listBullet.Add (bullet);
			} else if (target.tag.Equals ("Tree")) {
				target.GetComponent<TreeController> ().listBullet.Add (bullet);
			}
		}
	}

	/// <summary>
	/// No effect at level 3. The price paid is the new level's entry: with costs {100, 150, 200},
	/// going from 1 to 2 spends 150 and allMoney becomes 250.
	/// </summary>
	public void Upgrade ()
	{
		if (levelTower < 3) {
			// sound upgrade
			if (StaticLOLDefends.isSound) {
				SoundPool.instance.GetObjectForType ("Upgrade", false, true);
			}
			GameObject cloneBullet = BulletPool.instance.GetObjectForType ("Upgrade_Effect", false, true);
			cloneBullet.transform.localPosition = transform.localPosition;
			cloneBullet.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
			
			levelTower++;
			allMoney += costArray [levelTower - 1];
			StaticLOLDefends.UpdateMoney (-costArray [levelTower - 1]);
			circleColider.radius = rangeArray [levelTower - 1];
			// An active blue buff keeps its 10% on the new level's delay; the buff timer still runs
			// and recomputes when it expires.
			tempTimeDelayFire = speedFireArray [levelTower - 1] 
				- StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [levelTower - 1] 
				- StaticLOLDefends.speedSkill / 100f * speedFireArray [levelTower - 1];
			if (isBlueBuff)
				tempTimeDelayFire -= speedFireArray [levelTower - 1] * 0.1f;
		}
	}

	/// <summary>
	/// Frees the land slot before Reset and hands the object back to TowerPool, so a later build
	/// can reuse it.
	/// </summary>
	public void Sell ()
	{
		landContain.GetComponent<SelectLandBuyTower> ().objectIn = null;
		Reset ();
		if (StaticLOLDefends.isSound) {
			SoundPool.instance.GetObjectForType ("Sell", false, true);
		}
		TowerPool.instance.PoolObject (gameObject);
	}

	/// <summary>
	/// Brings the hero back to its level-1 state. It also removes it from the CreatTower list on
	/// its parent and pools the icon and buff effects it holds.
	/// </summary>
	void Reset ()
	{
		levelTower = 1;
		listTarget.Clear ();
		listTree.Clear ();

		target = null;
		targetSelect = null;
		countTimeDelayFire = tempTimeDelayFire;
		isEndAnimation = true;
		isSkill = false;
		allMoney = costArray [0];
		// A hero taken from the pool again starts without the bonuses it had.
		percenAddDame = 0;
		circleColider.radius = rangeArray [0];
		tempTimeDelayFire = speedFireArray [0] - StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [0];

		tf.parent.GetComponent<CreatTower> ().listTower.Remove (gameObject);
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
		listSolukaOfMe.Clear ();
        // Misss Reset
        timeAnimationDelayCount = 0;
        isMissFire = isJinxFire = false;
        countFire = 0;
        timeDelaySkillTurnCount = 0;
        target2 = null;
        target3 = null;

		// A sold tower 7 strips the aura visuals it placed on allied towers; each of them takes
		// the aura's bonus back on its next Update, as isSolukaBuff is still set.
		foreach (Transform contTf in listTowerSuloka) {
			if (contTf.gameObject.activeInHierarchy) {
				CharacterController cont = contTf.GetComponent<CharacterController> ();
				if (cont.solukaBuff) {
					BulletPool.instance.PoolObject (cont.solukaBuff);
					cont.solukaBuff = null;
				}
			}
		}
		listTowerSuloka.Clear ();
	}

	/// <summary>
	/// Type 1 is blue, type 2 is red, and other values do nothing. Each buff effect is parented to
	/// the hero and sorted to idLayer, and both run for 15 units before Update ends them.
	/// </summary>
	public void AddBuff (int typeBuff)
	{
		try {
			if (typeBuff == 1) {
				blueBuff = EffectPool.instance.GetObjectForType ("BuffBlue", false, false);
				blueBuff.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				blueBuff.transform.parent = tf;
				blueBuff.transform.position = tf.position - new Vector3 (0, 0.4f, 0);
				blueBuff.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
				isBlueBuff = true;
				timeBlueBuff = 15;
				
				// Blue is a 10% faster fire rate on the base delay, on top of the profile and skill
				// speed bonuses. Example: base 1.0 with no other bonus gives 0.9.
				tempTimeDelayFire = speedFireArray [levelTower - 1] 
					- StaticLOLDefends.itemInforAddProfile.speed / 100f * speedFireArray [levelTower - 1] 
					- StaticLOLDefends.speedSkill / 100f * speedFireArray [levelTower - 1] 
					- speedFireArray [levelTower - 1] * 0.1f;

			} else if (typeBuff == 2) {
				redBuff = EffectPool.instance.GetObjectForType ("BuffRed", false, false);
				redBuff.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
				redBuff.transform.parent = tf;
				if (iDTower == 7) {
					redBuff.transform.position = tf.position;
				} else {
					redBuff.transform.position = tf.position + new Vector3 (0, 0.2f, 0);
				}
				redBuff.GetComponent<SolukaSkillUnder> ().ChangeSortLayer (idLayer);
				isRedBuff = true;
				timeRedBuff = 15;
				// Red adds 0.1 to percenAddDame; the expiry in Update takes the same 0.1 back.
				percenAddDame += 0.1f;
			}
		} catch {
			
		}

	}

	/// <summary>
	/// costArray[levelTower] is the next level's price, so level 1 checks costArray[1]. The icon
	/// shows while that price is affordable and is pooled when it is not, or once level 3 is
	/// reached.
	/// </summary>
	void CheckIconUpGrade ()
	{
		if (levelTower < 3) {
			if (costArray [(levelTower)] <= StaticLOLDefends.money) {
				if (!iconUpgrade) {
					iconUpgrade = TowerPool.instance.GetObjectForType ("Up", false, false);
					iconUpgrade.transform.parent = transform;
					Vector3 localPosIcon = new Vector3 ();
					// The icon height depends on the hero id, so it sits above each hero's sprite.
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

	/// <summary>
	/// Sets one sorting layer on every child sprite of an effect, inactive children included.
	/// </summary>
	void ChangeEffectLayer (ref GameObject effectClone, int idLayerSp)
	{
		SpriteRenderer[] listSpChild = effectClone.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer spriteChild in listSpChild) {
			spriteChild.sortingLayerID = idLayerSp;
		}
	}

}
