/*
 * Flies a pooled skill shot in a straight line to a fixed world point, finishPosition. On arrival
 * it swaps itself for a JinxEndEffect from BulletPool that carries the shot's damage and crit
 * flag. OnEnable clears isOne, so the first Update after each reuse copies speed from
 * ProfileBullet and turns the sprite once toward the point. Both its Animator and its movement
 * follow the global pause flag and game speed.
 */
using UnityEngine;

public class JinxSkill : MonoBehaviour
{
    public Vector3 finishPosition;
    float speed;
    public float dame;
    float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    bool isOne;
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
            speed = profileBullet.speed;
            Rotate();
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
            Fly();
        }
    }

    void Fly()
    {
        // Arrival is tested by exact equality of local x and y with finishPosition; z is not
        // compared. MoveTowards returns the end point itself once it is within one step, so exact
        // equality is reached.
        if (transform.localPosition.x == finishPosition.x)
        {
            if (transform.localPosition.y == finishPosition.y)
            {
                // The end effect takes over the damage: dame and isCrit come from this shot's
                // ProfileBullet, and the effect is placed at finishPosition before this shot is
                // pooled.
                GameObject jinxEnd = BulletPool.instance.GetObjectForType("JinxEndEffect", false, true);
                JinxEndSkillBullet endBullet = jinxEnd.GetComponent<JinxEndSkillBullet>();
                endBullet.dame = profileBullet.dame;
                endBullet.isCrit = profileBullet.isCrit;
                jinxEnd.transform.position = finishPosition;
                BulletPool.instance.PoolObject(this.gameObject);
                // Returning here skips the move below, so the shot is not stepped again on the
                // frame it is pooled.
                return;
            }
        }
        transform.position = Vector2.MoveTowards(transform.position, finishPosition, speed * Time.deltaTime * StaticLOLDefends.gameSpeed);
    }
    void OnTriggerEnter2D(Collider2D other)
    {
    }

    void Rotate()
    {
        Vector2 temp = new Vector2(this.transform.position.x + 1.0f, this.transform.position.y);
        float tempDistanceBulletToTemp = Vector2.Distance(temp, transform.position);
        float tempDistanceBulletToObject = Vector2.Distance(finishPosition, transform.position);
        float tempDistanceTempToObject = Vector2.Distance(temp, finishPosition);
        // No null check is needed because finishPosition is a value. If it equals the current
        // position, the distance is zero and the angle comes out NaN.
        if (finishPosition.y >= transform.position.y)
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
            ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;
            try
            {
                transform.rotation = Quaternion.Euler(0.0f, 0.0f, -ang);
            }
            catch
            {
            }
        }
        this.transform.localScale = changeScale;
    }
}
