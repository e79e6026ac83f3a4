/*
 * Drives a homing pooled shot: every unpaused frame, it turns toward its target transform and
 * steps toward it. It is pooled when the target is missing or inactive, or when it touches that
 * target. Speed is copied from ProfileBullet on the first Update after each enable, which OnEnable
 * arranges by clearing isOne. A hit spawns an effect from EffectPool, chosen by the exact object
 * name and parented to the target. The Animator is frozen while paused and otherwise scaled by
 * game speed.
 */
using UnityEngine;
using System;

public class TypeOneFly : MonoBehaviour
{
    public Transform target;
    public float speed;
    float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    public bool isOne;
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
        profileBullet = this.gameObject.GetComponent<ProfileBullet>();
        neoScale = transform.localScale;
        changeScale = new Vector3(-neoScale.x, neoScale.y, neoScale.z);
         animator = gameObject.GetComponent<Animator>();
        neoSpeedAnimator = animator.speed;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isOne)
        {
            // speed is public, but this line overwrites it from ProfileBullet once per activation.
            speed = profileBullet.speed;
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
            // Rotate runs every frame here, so the sprite keeps facing a target that moves.
            Rotate();
            Fly();
        }
    }

    void Fly()
    {
        if (target)
        {
            if (target.gameObject.activeInHierarchy)
            {

                transform.position = Vector2.MoveTowards(transform.position, target.position,speed* Time.deltaTime*StaticLOLDefends.gameSpeed);
            }
            else
            {
                BulletPool.instance.PoolObject(this.gameObject);
                // Clearing target after pooling means a reused shot flies only once a new target
                // is assigned; otherwise its first Fly pools it again.
                target = null;
            }
        }
        else
        {
            BulletPool.instance.PoolObject(this.gameObject);
            target = null;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Names other than the five listed still pool the shot but spawn no hit effect.
        if (other.transform == target)
        {
            if (this.gameObject.name.Equals("Ashe_Normal"))
            {
                CreatEffectHurt("MonsterBeHitByAsheNomal", target.position);
            }
            else if (this.gameObject.name.Equals("Lux_Normal"))
            {
                CreatEffectHurt("MonsterBeHitByLux", target.position);
            }
            else if (this.gameObject.name.Equals("MissFortune_Normal"))
            {
                CreatEffectHurt("MonsterBeHitByMiss", target.position);
            }
            else if (this.gameObject.name.Equals("Nunu_Normal"))
            {
                CreatEffectHurt("MonsterBeHitByNunuNomal", target.position);
            }
            else if (this.gameObject.name.Equals("TowerBullet"))
            {
                CreatEffectHurt("MonsterBeHitByTower",target.position);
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
            // Equal heights take this branch. Example: a target two units up gives (1 + 4 − 5) / 4
            // = 0, which is 90 degrees.
            if (target.transform.position.y >= transform.position.y)
            {
                // Acos gives NaN rather than throwing when the shot sits on its target or rounding
                // takes its argument past one; the shot then keeps its last rotation.
                try
                {

                    ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;

                    if (!float.IsNaN(ang))
                        transform.rotation = Quaternion.Euler(0.0f, 0.0f, ang);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;
                    if (!float.IsNaN(ang))
                        transform.rotation = Quaternion.Euler(0.0f, 0.0f, -ang);

                }
                catch
                {
                }
            }
            // The mirrored x scale is set every frame, alongside the rotation.
            this.transform.localScale = changeScale;
        }
    }
    void removeBulet(GameObject bullet)
    {
        // Needs target to be set. It removes the bullet from the host's listBullet, picked by the
        // Enemy or Tree tag, and does nothing for other tags.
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
        // The effect is parented to target so that it moves with it; pos is the target's position
        // at the moment of the hit.
        bulletHit.transform.parent = target;
        bulletHit.transform.position = pos;
    }
}
