/*
 * Drives one pooled enemy. On each enable it hides behind a summon effect, then walks the
 * waypoints in listPositionRoad. It loses health to trigger objects matched by name, and it
 * carries stun, ice, slow and burning states with their effect objects. Update works only while
 * the shared status is 0 and the game isn't paused: it ticks the blood-bar and status timers, then
 * moves the enemy or calls Die once curentBlood is zero or less. Reaching the end of a non-looping
 * road and dying both deactivate the object, move it under containEnemyPre and call ResetMonster
 * so it can be reused.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonsterController : MonoBehaviour
{
    /// <summary>
    /// Index into listPositionRoad of the waypoint being approached. Go advances it only when the
    /// position equals that waypoint exactly, and ResetMonster sets it back to 0.
    /// </summary>
    public int countStep;
    /// <summary>
    /// Objects whose hits count once. The first group of names in OnTriggerEnter2D is ignored
    /// unless the touching object is in this list, and each counted hit removes it.
    /// </summary>
    public List<GameObject> listBullet = null;
    public List<Vector2> listPositionRoad = null;
    private Vector2 targetVector;

    /// <summary>
    /// Distance from the previous waypoint on the current leg, or -1 before the first waypoint is
    /// reached and after a reset.
    /// </summary>
    public float distanceWithPreTarget;

    /// <summary>
    /// oldScale is the prefab's own scale, used when heading right. newScale negates its x and
    /// forces y and z to 1, for heading left.
    /// </summary>
    private Vector3 oldScale;
    private Vector3 newScale;

    public int id;
    public int idLayer;
    public bool isTarget = false;

    /// <summary>
    /// Added to every waypoint's y in Go and chosen per id in Start; ids outside 1 to 13 keep 0.
    /// </summary>
    float deltaY = 0;

    GameObject bloodClone;
    /// <summary>
    /// Set by ViewBlood; while true, Update counts toward hiding the blood bar.
    /// </summary>
    bool isHurt = false;

    SpriteRenderer[] TexttureObjects;
    CircleCollider2D circleCollider2D;
    Animator animator;
    GameObject effectStart;
    bool isOne;

    public float blood;
    public float curentBlood;
    /// <summary>
    /// speed is the base set by SpeedAdd. speedCurent is what Go moves with: slow lowers it, and
    /// stun or ice set it to 0.
    /// </summary>
    float speed;

    int reward;
    int dame;

    bool isSlow;
    bool isStun;
    bool isBurning;
    bool isIce;

    public GameObject slowClone;
    public GameObject stunClone;
    public GameObject burningClone;
    public GameObject iceClone;

    float timeSlow;
    float countTimeSlow;
    float timeStun;
    float countTimeStun;
    float timeBurning;
    float countTimeBurning;
    float timeIce;
    float countTimeIce;

    /// <summary>
    /// Shared by stun and ice: whichever was applied last sets the duration and restarts the count.
    /// </summary>
    float timeStop;
    float countTimeStop;

    /// <summary>
    /// Duration of the slow's speed penalty, counted apart from countTimeSlow, which times the slow
    /// effect object.
    /// </summary>
    float timeSlowReal;
    float countTimeSlowReal;

    bool isStop;
    float speedCurent;

    float timeCheckBlood;
    float timeCountCheckBlood;

    Transform tf;

    /// <summary>
    /// Runs on every activation, including reuse from a pool. On the first activation it runs
    /// before Start, so the renderers and collider fetched here are ready when Start calls
    /// ChangeSortLayer.
    /// </summary>
    void OnEnable()
    {
        if(StaticLOLDefends.isSound)
            SoundPool.instance.GetObjectForType("MonsterOut", false, true);

        if (!isOne)
        {
            TexttureObjects = gameObject.GetComponentsInChildren<SpriteRenderer>(true);
            circleCollider2D = gameObject.GetComponent<CircleCollider2D>();
        }

        // Hides the body for 0.7 seconds divided by gameSpeed; for example, gameSpeed 2 gives 0.35
        // seconds before ViewImage shows it again.
        HideImage();
        Invoke("ViewImage", 0.7f/StaticLOLDefends.gameSpeed);
    }

	// Use this for initialization
	void Start ()
    {
        tf = transform;

        // id is 1-based into listMonsterData, so it must be at least 1 before Start runs.
        reward = StaticLOLDefends.listMonsterData[id - 1].reward;
        dame = StaticLOLDefends.listMonsterData[id - 1].dame;

        // Created once here; later lives reuse the list because ResetMonster clears it.
        listBullet = new List<GameObject>();
        oldScale = transform.localScale;
        newScale = new Vector3(transform.localScale.x * (-1), 1, 1);

        // Needs tf from the line above and TexttureObjects from OnEnable.
        ChangeSortLayer();

        animator = gameObject.GetComponent<Animator>();

        // Offset above each waypoint per monster id, for example 0.098 for ids 1 to 8.
        switch (id)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:           
                deltaY = 0.098f;
                break;
            case 9:
            case 10:
            case 11:
                deltaY = 0.2f;
                break;
            case 12:
                deltaY = 0.15f;
                break;
            case 13:
                deltaY = 0.3f;
                break;
        }

        // The blood bar hides after 6 game-scaled seconds without a hit.
        timeCheckBlood = 6;
	}

    // Update is called once per frame
    void Update()
    {
        // All timers here scale Time.deltaTime by gameSpeed, so at gameSpeed 2 a 6-second timer
        // ends after about 3 real seconds. Pausing freezes the animator.
        if (StaticLOLDefends.statusCurent == 0)
        {
            if (!StaticLOLDefends.isPause)
            {
                animator.speed = StaticLOLDefends.gameSpeed;

                // While hurt, the count rises toward timeCheckBlood. Otherwise HideBlood runs
                // every frame, which does nothing when no bar exists.
                if (timeCountCheckBlood < timeCheckBlood && isHurt)
                {
                    timeCountCheckBlood += Time.deltaTime * StaticLOLDefends.gameSpeed;
                }
                else
                {
                    HideBlood();
                    timeCountCheckBlood = 0;
                }

                // Stun or ice hold speedCurent at 0 until countTimeStop reaches timeStop. Then
                // full base speed returns, which also drops any slow reduction still active.
                if (isStop)
                {
                    if (countTimeStop < timeStop)
                    {
                        countTimeStop += Time.deltaTime * StaticLOLDefends.gameSpeed;
                    }
                    else
                    {
                        speedCurent = speed;
                        countTimeStop = 0;
                        isStop = false;
                    }
                }
                else
                {
                    // A slowed enemy regains base speed once countTimeSlowReal reaches
                    // timeSlowReal. An unslowed one copies speed every frame.
                    if (isSlow)
                    {
                        if (countTimeSlowReal < timeSlowReal)
                        {
                            countTimeSlowReal += Time.deltaTime * StaticLOLDefends.gameSpeed;
                        }
                        else
                        {
                            speedCurent = speed;
                            countTimeSlowReal = 0;
                        }
                    }
                    else
                        speedCurent = speed;
                }

                //Reset
                ResetEffect(ref isSlow, timeSlow, ref countTimeSlow, ref slowClone);
                // Each status keeps its flag and effect object until its own count reaches its
                // duration; then the effect returns to EffectPool and the status can be applied
                // again.
                ResetEffect(ref isStun, timeStun, ref countTimeStun, ref stunClone);
                ResetEffect(ref isIce, timeIce, ref countTimeIce, ref iceClone);
                ResetEffect(ref isBurning, timeBurning, ref countTimeBurning, ref burningClone);

                // The sorting layer is refreshed every frame before moving. Die deactivates the
                // object, so it runs once per life.
                if (curentBlood > 0)
                {
                    ChangeSortLayer();
                    Go();
                }
                else
                {
                   
                    Die();
                }
            }
            else
            {
                animator.speed = 0;
            }
        }
    }

    /// <summary>
    /// Works only while the game is running and unpaused. The touching object's name decides damage
    /// and side effects, so pooled instances must keep their prefab names.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (!StaticLOLDefends.isPause && StaticLOLDefends.statusCurent == 0)
        {
            // Names in this group count only for objects registered in listBullet.
            if (listBullet.Contains(other.gameObject))
            {
                if (other.name.Equals("Garen_Skill"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if (profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    // Removing the object makes a repeated trigger entry from it deal no further
                    // damage.
                    listBullet.Remove(other.gameObject);
                    CreateStun(profile.rateStun, profile.timeStun);
                    
                }

                if(other.name.Equals("Ashe_Normal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                   
                    CreateSlow(profile.rateSlow, profile.timeSlow, profile.percentSlow);
                }

                if(other.name.Equals("MissFortune_Normal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                }

                if(other.name.Equals("Lux_Normal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                }

                if (other.name.Equals("Anni_Skill"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if (profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);

                    CreateStun(profile.rateStun, profile.timeStun);
                }

                if(other.name.Equals("Nunu_Normal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);

                    CreateSlow(profile.rateSlow, profile.timeSlow, profile.percentSlow);
                }

                if(other.name.Equals("Jinx_Normal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                }

                if(other.name.Equals("Suolaka_Nomal"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                }

                if(other.name.Equals("TowerBullet"))
                {
                    ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                    curentBlood -= profile.dame;
                    if(profile.isCrit)
                        ViewCrit();
                    ViewBlood();
                    listBullet.Remove(other.gameObject);
                }
            }

            // Names from here on skip the listBullet check, so every trigger entry by a matching
            // object deals damage again.
            if (other.name.Equals("Garen_Normal"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if (profile.isCrit)
                    ViewCrit();
                ViewBlood();
            }

            if(other.name.Equals("Ashe_Skill"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if(profile.isCrit)
                    ViewCrit();

                ViewBlood();

                CreateIce(profile.rateIce, profile.timeIce);

                CreatEffectHurt("MonsterBeHitByAsheSkill", transform.position);
            }

            if(other.name.Equals("MissFortune_Skill"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if(profile.isCrit)
                    ViewCrit();
                ViewBlood();
            }

            if(other.name.Equals("Lux_Skill"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if(profile.isCrit)
                    ViewCrit();
                ViewBlood();
            }

            if (other.name.Equals("Anni_Normal"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if (profile.isCrit)
                    ViewCrit();
                ViewBlood();

                // Burning starts only when not already burning, lasts a fixed 5 seconds whatever
                // the profile holds, and places its effect below the position by a per-id offset.
                if (!isBurning)
                {
                    Vector3 posEffect = new Vector3();

                    switch (id)
                    {
                        case 1:
                        case 2:
                            posEffect = new Vector3(0, 0.2f, 0);
                            break;
                        case 3:
                        case 5:
                            posEffect = new Vector3(0, 0.2f, 0);
                            break;
                        case 4:
                            posEffect = new Vector3(0, 0.2f, 0);
                            break;
                        case 6:
                            posEffect = new Vector3(0, 0.25f, 0);
                            break;
                        case 7:
                            posEffect = new Vector3(0, 0.2f, 0);
                            break;
                        case 8:
                            posEffect = new Vector3(0, 0.2f, 0);
                            break;
                        case 9:
                            posEffect = new Vector3(0, 0.3f, 0);
                            break;
                        case 10:
                            posEffect = new Vector3(0, 0.25f, 0);
                            break;
                        case 11:
                            posEffect = new Vector3(0, 0.36f, 0);
                            break;
                        case 12:
                            posEffect = new Vector3(0, 0.31f, 0);
                            break;
                        case 13:
                            posEffect = new Vector3(0, 0.32f, 0);
                            break;
                    }

                    CreateEffec(ref burningClone, "Burning", transform.position - posEffect);

                    timeBurning = 5;
                    isBurning = true;
                }
            }

            if (other.name.Equals("Nunu_Skill"))
            {
                ProfileBullet profile = other.gameObject.GetComponent<ProfileBullet>();

                curentBlood -= profile.dame;
                if (profile.isCrit)
                    ViewCrit();
                ViewBlood();

                CreateIce(profile.rateIce, profile.timeIce);
            }
            // This one reads damage and crit from a JinxEndSkillBullet component instead of
            // ProfileBullet.
            if(other.name.Equals("JinxEndEffect"))
            {
                JinxEndSkillBullet profile = other.gameObject.GetComponent<JinxEndSkillBullet>();

                curentBlood -= profile.dame;
                if (profile.isCrit)
                    ViewCrit();
                ViewBlood();
            }
        }
    }

    //Logic Move
    void Go()
    {
        // Past the last waypoint the else branch decides between leaving the road and looping.
        if (countStep < listPositionRoad.Count)
        {
            targetVector = new Vector2(listPositionRoad[countStep].x, listPositionRoad[countStep].y + deltaY);

            // Faces right when the target lies to the right, left when it lies to the left, and
            // keeps the current facing when x is equal.
            if (tf.position.x < targetVector.x)
                tf.localScale = oldScale;
            else if (tf.position.x > targetVector.x)
                tf.localScale = newScale;
            else if (tf.position.x == targetVector.x)
            {
            }

            // MoveTowards lands exactly on the target once the remaining distance fits in one
            // step, so the exact comparison does succeed. The index advances on the next frame
            // because this check runs before the move.
            if (tf.position.x == targetVector.x)
            {
                if (tf.position.y == targetVector.y)
                {
                    countStep = countStep + 1;
                }

            }

            // The step is speedCurent × deltaTime × gameSpeed, for example 1.5 × 0.02 × 2 = 0.06
            // units. Assigning a Vector2 sets z to 0.
            tf.position = Vector2.MoveTowards(tf.position, targetVector, speedCurent * Time.deltaTime * StaticLOLDefends.gameSpeed);
            if (countStep > 0)
                distanceWithPreTarget = Vector2.Distance(tf.position, listPositionRoad[countStep - 1]);
            else
                distanceWithPreTarget = -1;
        }
        else
        {
            // If the last waypoint equals the first, the road is a loop and the walk restarts at
            // index 0 without costing hearts.
            if ((listPositionRoad[listPositionRoad.Count-1] != listPositionRoad[0]))
            {
                gameObject.SetActive(false);
                tf.parent = GamePlayController.intance.containEnemyPre;

                if(StaticLOLDefends.isSound)
                    SoundPool.instance.GetObjectForType("TemoHurt", false, true);

                // Leaving costs dame hearts. Status 2 at zero or fewer hearts stops every enemy's
                // Update, since Update requires status 0.
                StaticLOLDefends.heart -= dame;

                if (TimoController.instance)
                    TimoController.instance.animator.Play("Be_Hit");

                if (StaticLOLDefends.heart <= 0)
                    StaticLOLDefends.statusCurent = 2;

                GameObject effect = EffectPool.instance.GetObjectForType("Die", false, true);
                effect.transform.position = tf.position;
                // The label shows the hearts lost, with false as the second argument where Die
                // passes true for coins.
                effect.GetComponent<CoinRewardController>().UpdateLabel(dame, false);

                MenuGamePlay.intance.updateHeart();

                ResetMonster();
            }
            else
                countStep = 0;
        }
    }

    void Die()
    {
        if(StaticLOLDefends.isSound)
            SoundPool.instance.GetObjectForType("MonsterOut", false, true);

        // Reward plus the extirpateGood bonus, for example 10 + 3 = 13, goes both to moneyResult
        // and to UpdateMoney.
        int rewardMoney = reward + StaticLOLDefends.itemInforAddProfile.extirpateGood;
        StaticLOLDefends.moneyResult += rewardMoney;

        // ids 1 to 8 count as minions and 9 to 13 as bosses; any other id counts as neither.
        if (id <= 8)
            StaticLOLDefends.minionResult++;
        else if (8 < id && id <= 13)
            StaticLOLDefends.bossResult++;

        StaticLOLDefends.UpdateMoney(rewardMoney);

        GameObject effect = EffectPool.instance.GetObjectForType("MonsterDie", false, true);
        effect.transform.position = tf.position;

        // Deactivation doesn't move the object, so the coin effect below still appears where the
        // enemy died.
        gameObject.SetActive(false);
        tf.parent = GamePlayController.intance.containEnemyPre;

        GameObject effectMoney = EffectPool.instance.GetObjectForType("CoinReward", false, true);
        effectMoney.transform.position = tf.position;
        effectMoney.GetComponent<CoinRewardController>().UpdateLabel(rewardMoney, true);

        ResetMonster();
    }

    void ChangeSortLayer()
    {
        // Example: localPosition (1.28, -1.28) gives (int)(1.28 / 0.64) = 2 plus (int)(-0.64 /
        // -0.64 × 8) = 8, so idLayer is 10. Casts truncate toward zero.
        idLayer = (int)(tf.localPosition.x / 0.64f) + (int)((tf.localPosition.y + 0.64f) / -0.64f * 8);

        foreach (SpriteRenderer obj in TexttureObjects)
        {
            obj.sortingLayerID = idLayer;
        }

        // Attached effects and the blood bar are drawn one layer above the body.
        if (slowClone)
            ChangeEffectLayer(ref slowClone, idLayer + 1);

        if (stunClone)
            ChangeEffectLayer(ref stunClone, idLayer + 1);

        if (iceClone)
            ChangeEffectLayer(ref iceClone, idLayer + 1);

        if (burningClone)
            ChangeEffectLayer(ref burningClone, idLayer + 1);

        if (bloodClone)
            ChangeEffectLayer(ref bloodClone, idLayer + 1);
    }

   

    void HideImage()
    {
        // With the collider off, no triggers register while the summon effect plays.
        circleCollider2D.enabled = false;

        // The summon effect sits at the enemy's local origin on layer 120.
        effectStart = EffectPool.instance.GetObjectForType("Mob_Summon", false, false);
        effectStart.transform.parent = transform;
        effectStart.transform.localPosition = new Vector3(0, 0, 0);
        ChangeEffectLayer(ref effectStart, 120);

        foreach (SpriteRenderer obj in TexttureObjects)
        {
            obj.enabled = false;
        }
    }

    /// <summary>
    /// Invoked from OnEnable; it returns the summon effect and re-enables the sprites and collider.
    /// </summary>
    void ViewImage()
    {
        EffectPool.instance.PoolObject(effectStart);

        foreach (SpriteRenderer obj in TexttureObjects)
        {
            obj.enabled = true;
        }

        circleCollider2D.enabled = true;
    }

    /// <summary>
    /// Returns per-life state to starting values so the pooled enemy starts fresh when enabled
    /// again.
    /// </summary>
    void ResetMonster()
    {
        // A fallen enemy is nobody's target, so a reused one can be taken by extra shots again.
        isTarget = false;
        isStun = false;
        isSlow = false;
        isIce = false;
        isBurning = false;

        countStep = 0;
        distanceWithPreTarget = -1;

        // Full health is whatever BloodAdd last set in blood.
        curentBlood = blood;

        if (bloodClone)
        {
            EffectPool.instance.PoolObject(bloodClone);

            // ViewBlood sets the bar's scale to oldScale, so the scale is put back to 1 before the
            // bar is reused.
            bloodClone.transform.localScale = new Vector3(1, 1, 1);
            bloodClone = null;
        }
            

        //listBullet can xoa het bullet cua con bob
        listBullet.Clear();

        // Drops this enemy's reference to the summon effect.
        effectStart = null;

        // Effect objects go back to the pool and the fields are nulled, so a reused enemy holds
        // none of them.
        ResetEffect(ref stunClone, ref countTimeStun);
        ResetEffect(ref slowClone, ref countTimeSlow);
        ResetEffect(ref iceClone, ref countTimeIce);
        ResetEffect(ref burningClone, ref countTimeBurning);

        countTimeSlowReal = 0;
    }

    /// <summary>
    /// The first hit creates the bar as a child above the head at a per-id offset; later hits only
    /// update it. The fill is the health ratio, for example 30 / 120 = 0.25.
    /// </summary>
    void ViewBlood()
    {
        if (bloodClone == null)
        {
            bloodClone = EffectPool.instance.GetObjectForType("Blood", false, false);
            bloodClone.transform.parent = transform;

            Vector3 posBlood = new Vector3();

            switch (id)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                    posBlood = new Vector3(0, 0.55f, 0);
                    break;
                case 4:
                    posBlood = new Vector3(0, 0.85f, 0);
                    break;
                case 6:
                    posBlood = new Vector3(0, 0.65f, 0);
                    break;
                case 7:
                case 8:
                    posBlood = new Vector3(0, 0.5f, 0);
                    break;
                case 9:
                case 10:
                case 13:
                    posBlood = new Vector3(0, 0.9f, 0);
                    break;
                case 11:
                    posBlood = new Vector3(0, 0.7f, 0);
                    break;
                case 12:
                    posBlood = new Vector3(0, 0.85f, 0);
                    break;
            }

            bloodClone.transform.localPosition = posBlood;
            bloodClone.transform.localScale = oldScale;

            bloodClone.GetComponent<BloodController>().UpdateBlood(curentBlood / blood, idLayer+1);
        }
        else
        {
            bloodClone.GetComponent<BloodController>().UpdateBlood(curentBlood / blood, idLayer+1);
        }

        // Every hit restarts the hide timer Update uses.
        isHurt = true;
        timeCountCheckBlood = 0;
    }

    /// <summary>
    /// Shows a critical-hit effect above the enemy at the same per-id heights as the blood bar.
    /// </summary>
    void ViewCrit()
    {
        Vector3 posCritical = new Vector3();

        switch (id)
        {
            case 1:
            case 2:
            case 3:
            case 5:
                posCritical = new Vector3(0, 0.55f, 0);
                break;
            case 4:
                posCritical = new Vector3(0, 0.85f, 0);
                break;
            case 6:
                posCritical = new Vector3(0, 0.65f, 0);
                break;
            case 7:
            case 8:
                posCritical = new Vector3(0, 0.5f, 0);
                break;
            case 9:
            case 10:
            case 13:
                posCritical = new Vector3(0, 0.9f, 0);
                break;
            case 11:
                posCritical = new Vector3(0, 0.7f, 0);
                break;
            case 12:
                posCritical = new Vector3(0, 0.85f, 0);
                break;
        }

        GameObject criticalClone = EffectPool.instance.GetObjectForType("Critical", false, true);

        // The world position plus offset is written to localPosition. An id outside 1 to 13 adds
        // no offset.
        criticalClone.transform.localPosition = gameObject.transform.position + posCritical;
    }

    /// <summary>
    /// isHurt is cleared only when a bar existed to hide.
    /// </summary>
    void HideBlood()
    {
        if (bloodClone)
        {
            EffectPool.instance.PoolObject(bloodClone);

            bloodClone.transform.localScale = new Vector3(1, 1, 1);
            bloodClone = null;
            isHurt = false;
        }
    }

    void CheckViewBlood()
    {
    }

    /// <summary>
    /// Example: data blood 100, 4 towers and percentBlood 5 add (int)(100 × 4 × 5 / 100) = 20, and
    /// bloodAdd 10 then gives 130. The health is refilled to that value.
    /// </summary>
    public void BloodAdd(int bloodAdd)
    {
        blood = StaticLOLDefends.listMonsterData[id-1].blood;
        blood = blood + (int)(blood * CreatTower.instance.listTower.Count * StaticLOLDefends.percentBlood / 100.0f);
        blood = blood + bloodAdd;
        curentBlood = blood;
    }

    /// <summary>
    /// Also overwrites speedCurent, discarding any slow or stop reduction.
    /// </summary>
    public void SpeedAdd(float speedAdd)
    {
        speed = StaticLOLDefends.listMonsterData[id - 1].speed;
        speed = speed + speedAdd;
        speedCurent = speed;
    }

    /// <summary>
    /// Stores the instance in the caller's field so ResetEffect or ResetMonster can return it to
    /// EffectPool.
    /// </summary>
    void CreateEffec(ref GameObject effectClone, string nameEffect, Vector2 posEffect)
    {
        effectClone = EffectPool.instance.GetObjectForType(nameEffect, false, false);
        effectClone.transform.parent = transform;
        effectClone.transform.position = posEffect;
    }

    /// <summary>
    /// The instance is not stored, so this class never returns it to the pool.
    /// </summary>
    void CreatEffectHurt(string nameEffect, Vector2 pos)
    {
        GameObject effectClone = EffectPool.instance.GetObjectForType(nameEffect, false, false);
        effectClone.transform.parent = transform;
        effectClone.transform.position = pos;
    }

    /// <summary>
    /// Inactive children are included, so parts turned on later sort correctly.
    /// </summary>
    void ChangeEffectLayer(ref GameObject effectClone, int idLayerSp)
    {
        SpriteRenderer[] effectImages = effectClone.GetComponentsInChildren<SpriteRenderer>(true);

        foreach (SpriteRenderer tmpObj in effectImages)
        {
            tmpObj.sortingLayerID = idLayerSp;
        }
    }

    /// <summary>
    /// Range(0, 100) with ints yields 0 to 99, so percen 30 succeeds for 30 of 100 values. 100 or
    /// more always succeeds, and 0 or less never does.
    /// </summary>
    bool CheckRandom(int percen)
    {
        int ran = UnityEngine.Random.Range(0, 100);

        if (ran < percen)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Rolls first. An enemy already stunned is not affected, so the duration isn't extended. A
    /// stun applied during ice restarts the shared stop timer with the stun's duration.
    /// </summary>
    void CreateStun(int rateStun, float timeStun)
    {
        if (CheckRandom(rateStun))
        {
            if (!isStun)
            {
                Vector3 posEffect = new Vector3();

                switch (id)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 5:
                        posEffect = new Vector3(0, 0.15f, 0);
                        break;
                    case 4:
                        posEffect = new Vector3(0, 0.45f, 0);
                        break;
                    case 6:
                        posEffect = new Vector3(0, 0.25f, 0);
                        break;
                    case 7:
                    case 8:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 9:
                    case 10:
                    case 13:
                        posEffect = new Vector3(0, 0.5f, 0);
                        break;
                    case 11:
                        posEffect = new Vector3(0, 0.3f, 0);
                        break;
                    case 12:
                        posEffect = new Vector3(0, 0.45f, 0);
                        break;
                }

                CreateEffec(ref stunClone, "Stun", transform.position + posEffect);

                // The stun's own timer frees the effect, and timeStop controls how long movement
                // halts.
                this.timeStun = timeStun;
                speedCurent = 0;
                isStop = true;
                countTimeStop = 0;
                timeStop = timeStun;
                isStun = true;
            }
        }
    }

    void CreateSlow(int rateSlow, float timeSlow, int percenSlow)
    {
        if (CheckRandom(rateSlow))
        {
            // A second slow while slowed changes nothing, so penalties don't stack.
            if (!isSlow)
            {
                countTimeSlow = 0;
                countTimeSlowReal = 0;
                Vector3 posEffect = new Vector3();

                switch (id)
                {
                    case 1:
                        posEffect = new Vector3(0, 0.12f, 0);
                        break;
                    case 2:
                        posEffect = new Vector3(0, 0.12f, 0);
                        break;
                    case 3:
                        posEffect = new Vector3(0, 0.10f, 0);
                        break;
                    case 4:
                        posEffect = new Vector3(0, 0.12f, 0);
                        break;
                    case 5:
                        posEffect = new Vector3(0, 0.10f, 0);
                        break;
                    case 6:
                        posEffect = new Vector3(0, 0.11f, 0);
                        break;
                    case 7:
                        posEffect = new Vector3(0, 0.08f, 0);
                        break;
                    case 8:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 9:
                        posEffect = new Vector3(0, 0.2f, 0);
                        break;
                    case 10:
                        posEffect = new Vector3(0, 0.2f, 0);
                        break;
                    case 11:
                        posEffect = new Vector3(0, 0.25f, 0);
                        break;
                    case 12:
                        posEffect = new Vector3(0, 0.2f, 0);
                        break;
                    case 13:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                }

                this.timeSlow = timeSlow;
                timeSlowReal = timeSlow;
                // Example: speedCurent 2 with percenSlow 30 becomes 2 − 0.6 = 1.4. During a stop
                // it stays 0.
                speedCurent -= speedCurent * (percenSlow / 100f);

                CreateEffec(ref slowClone, "Slow", transform.position - posEffect);
                isSlow = true;
            }
        }
    }

    void CreateIce(int rateIce, float timeIce)
    {
        if (CheckRandom(rateIce))
        {
            // Like stun: skipped while already iced, and otherwise it restarts the shared stop
            // timer with timeIce.
            if (!isIce)
            {
                Vector3 posEffect = new Vector3();

                switch (id)
                {
                    case 1:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 2:
                        posEffect = new Vector3(0, 0.12f, 0);
                        break;
                    case 3:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 4:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 5:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 6:
                        posEffect = new Vector3(0, 0.1f, 0);
                        break;
                    case 7:
                        posEffect = new Vector3(0, 0.08f, 0);
                        break;
                    case 8:
                        posEffect = new Vector3(0, 0.12f, 0);
                        break;
                    case 9:
                        posEffect = new Vector3(0, 0.21f, 0);
                        break;
                    case 10:
                        posEffect = new Vector3(0, 0.25f, 0);
                        break;
                    case 11:
                        posEffect = new Vector3(0, 0.25f, 0);
                        break;
                    case 12:
                        posEffect = new Vector3(0, 0.31f, 0);
                        break;
                    case 13:
                        posEffect = new Vector3(0, 0.15f, 0);
                        break;
                }

                CreateEffec(ref iceClone, "Ice", transform.position - posEffect);

                this.timeIce = timeIce;
                speedCurent = 0;
                isStop = true;
                countTimeStop = 0;
                timeStop = timeIce;
                isIce = true;
            }
        }
    }
    /// <summary>
    /// Timed release in game-scaled time. For example, timeStun 2 at gameSpeed 2 ends after about 1
    /// real second, and clearing the flag lets the status be applied again.
    /// </summary>
    void ResetEffect(ref bool isEffect, float timeEffect, ref float countTimeEffect, ref GameObject effect)
    {
        if (isEffect)
        {
            if (countTimeEffect < timeEffect)
                countTimeEffect += Time.deltaTime * StaticLOLDefends.gameSpeed;
            else
            {
                countTimeEffect = 0;
                EffectPool.instance.PoolObject(effect);
                effect = null;
                isEffect = false;
            }
        }
    }

    /// <summary>
    /// Unconditional release used by ResetMonster; it does nothing when no effect is held.
    /// </summary>
    void ResetEffect(ref GameObject effect, ref float countEffect)
    {
        if (effect)
        {
            EffectPool.instance.PoolObject(effect);
            effect = null;
            countEffect = 0;
        }
    }

    /// <summary>
    /// percent is a fraction of current health: 0.25 on 80 leaves 60. A value of 1 leaves 0, and
    /// the next Update then calls Die.
    /// </summary>
    public void SubCurrentBlood(float percent)
    {
        curentBlood -= percent * curentBlood;
        ViewBlood();
    }
}
