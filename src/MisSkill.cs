/*
 * Moves a pooled skill shot along the line from startVect through destVect, interpolating its
 * position by elapsed time over duration. It is removed once it is maxDistance or farther from
 * startVect, or when it touches any Enemy or Tree. The spawner sets ang, isContrary, startVect,
 * destVect, duration, maxDistance and isRunning before the first Update after enable, where the
 * rotation is applied once. Reset zeroes the run state before each return to BulletPool.
 */
using UnityEngine;
using System;

public class MisSkill : MonoBehaviour {

    public Vector3 startVect;
    public Vector3 destVect;
    public float duration { get; set; }
    public bool isRunning;
    float speed;
    int dame;
    float stateTime;
    float percent;
    bool isOne;
    public float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    public bool isContrary;
    public float maxDistance;
    ProfileBullet profileBullet;
    Animator animator;
    private float neoSpeedAnimator;
    void OnEnable()
    {
        isOne = false;
    }

    // Use this for initialization
    void Start()
    {
        neoScale = transform.localScale;
        changeScale = new Vector3(-neoScale.x, neoScale.y, neoScale.z);
        animator = gameObject.GetComponent<Animator>();
        neoSpeedAnimator = animator.speed;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isOne) {
            Rotate();
            if (!profileBullet) {
                profileBullet = this.gameObject.GetComponent<ProfileBullet>();
            }
            // Time runs at 0.7 per second here, so percent reaches 1 after duration / 0.7 seconds
            // at game speed 1; for example, a duration of 1.4 takes 2 seconds.
            speed = 0.7f;
            dame = profileBullet.dame;
            isOne = true;
        }
        if (StaticLOLDefends.isPause)
        {
            animator.speed = 0;
            return;
        }
        else
        {
            animator.speed = neoSpeedAnimator * StaticLOLDefends.gameSpeed;
            if (CheckInvisible())
            {
                if (isRunning)
                {
                    stateTime += speed * Time.deltaTime * StaticLOLDefends.gameSpeed;
                    // percent is not clamped, so the shot keeps going past destVect along the same
                    // line until CheckInvisible fails. duration has to be above zero.
                    percent = stateTime / duration;
                    transform.position = new Vector3(startVect.x + (destVect.x - startVect.x) * percent, startVect.y + (destVect.y - startVect.y) * percent, 0);
                }
            }
            else
            {
                Reset();
                BulletPool.instance.PoolObject(this.gameObject);
            }
        }
    }

    void Reset()
    {
        percent = 0;
        stateTime = 0;
        duration = 0;
        speed = 0;
        maxDistance = 0;
        isContrary = false;
        isRunning = false;
    }
    void Rotate()
    {

        transform.rotation = Quaternion.Euler(0.0f, 0.0f, ang);
        if (isContrary)
        {
            transform.localScale = changeScale;
        }
        else
        {
            transform.localScale = neoScale;
        }
    }
    bool CheckInvisible()
    {
        float tempDistance = Vector2.Distance(transform.position, startVect);
        // maxDistance is 0 after Reset, so a reused shot whose maxDistance is not set again is
        // pooled on its first unpaused frame.
        if (tempDistance < maxDistance)
        {
            return true;
        }
        return false;
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag.Equals("Enemy") || other.tag.Equals("Tree"))
        {
            CreatEffectHurt("MonsterBeHitByMissSkill", other.transform, other.transform.position);
            Reset();
            BulletPool.instance.PoolObject(this.gameObject);
        }

    }
    void CreatEffectHurt(string nameEffect, Transform target,Vector2 pos)
    {
        GameObject bulletHit = EffectPool.instance.GetObjectForType(nameEffect, false, false);
        bulletHit.transform.parent = target;
        bulletHit.transform.position = pos;
    }
}
