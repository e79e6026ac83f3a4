/*
 * Moves a pooled shot toward a target transform and returns it to BulletPool when it reaches the
 * target or when the target is gone or inactive. On the first Update after each enable, it copies
 * its speed from ProfileBullet and turns once to face the target; it does not turn again while
 * flying. A trigger contact with the target pools the shot. It also spawns a hit effect from
 * EffectPool, parented to the target, but only when the object is named Jinx_Normal and idCount is
 * 0.
 */
using UnityEngine;
using System;

public class JinxNomal : MonoBehaviour
{
    public Transform target;
    float speed;
    float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    bool isOne;
    public int idCount;
    ProfileBullet profileBullet;
    void OnEnable()
    {
        isOne = false;
    }
    // Use this for initialization
    void Start()
    {
        profileBullet = this.gameObject.GetComponent<ProfileBullet>();
        neoScale = transform.localScale;
        changeScale = new Vector3(-neoScale.x, neoScale.y, neoScale.z);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isOne)
        {
            // Speed is copied here rather than in Start, so whatever ProfileBullet.setData wrote
            // before this frame is picked up on every reuse.
            speed = profileBullet.speed;
            Rotate();
            isOne = true;
        }
        if (StaticLOLDefends.isPause)
        {
            return;
        }
        else
        {
            Fly();
        }

    }

    void Fly()
    {
        if (target)
        {
            if (target.gameObject.activeInHierarchy)
            {
                // Each step is speed × frame time × game speed long; MoveTowards stops exactly on
                // the target instead of overshooting it.
                transform.position = Vector2.MoveTowards(transform.position, target.position, speed * Time.deltaTime * StaticLOLDefends.gameSpeed);
            }
            else
            {
                BulletPool.instance.PoolObject(this.gameObject);
            }
        }
        else
        {
            BulletPool.instance.PoolObject(this.gameObject);
        }


    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Only the assigned target counts; contact with any other collider is ignored.
        if (other.transform == target)
        {

            if (this.gameObject.name.Equals("Jinx_Normal") && idCount == 0)
            {
                CreatEffectHurt("MonsterBeHitByJinxNomal", target.position);
            }
            BulletPool.instance.PoolObject(this.gameObject);
        }
    }
    void Rotate() // ramotate to target
    {
        if (target)
        {
            Vector2 temp = new Vector2(this.transform.position.x + 1.0f, this.transform.position.y);
            float tempDistanceBulletToTemp = Vector2.Distance(temp, transform.position);
            float tempDistanceBulletToObject = Vector2.Distance(target.transform.position, transform.position);
            float tempDistanceTempToObject = Vector2.Distance(temp, target.position);
            if (target.transform.position.y >= transform.position.y)
            {
                ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;
                try
                {
                    transform.rotation = Quaternion.Euler(0.0f, 0.0f, ang);
                }
                catch
                {
                }
            }
            else
            {
                // Example: a target at (-1, -1) from the shot gives (1 + 2 − 5) / (2·√2) ≈ -0.707,
                // which is 135 degrees, negated here because the target is lower.
                ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;
                try
                {
                    transform.rotation = Quaternion.Euler(0.0f, 0.0f, -ang);
                }
                catch
                {
                }
            }
            // The mirrored x scale from Start is set whichever side the target lies on.
            this.transform.localScale = changeScale;
        }
    }
    void removeBulet(GameObject bullet)
    {
        // Needs target to be set. The bullet is taken out of the listBullet of the
        // MonsterController or TreeController chosen by the target's tag; for other tags nothing
        // happens.
        if (target.tag.Equals("Enemy"))
        {
            MonsterController monster = target.GetComponent<MonsterController>();
            if (monster.listBullet.Contains(bullet))
            {
                monster.listBullet.Remove(bullet);
            }
        }
        else if (target.tag.Equals("Tree"))
        {
            TreeController tree = target.GetComponent<TreeController>();
            if (tree.listBullet.Contains(bullet))
            {
                tree.listBullet.Remove(bullet);
            }
        }
    }
    void CreatEffectHurt(string nameEffect, Vector2 pos)
    {
        GameObject bulletHit = EffectPool.instance.GetObjectForType(nameEffect, false, false);
        // Parenting to the target makes the effect follow it; the position is then set in world
        // space to pos.
        bulletHit.transform.parent = target;
        bulletHit.transform.position = pos;
    }
}
