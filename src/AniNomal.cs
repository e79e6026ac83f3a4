/*
 * Plays an animated effect that turns to face a target once per activation, is sized by
 * levelOfAni, and runs its Animator at a speed tied to the global pause flag and game speed.
 * OnEnable clears isOne, so each reuse from the bullet pool turns the effect again on its first
 * Update. target and levelOfAni therefore need to be set before that frame. EnableAnimation
 * returns the object to BulletPool.
 */
using UnityEngine;

public class AniNomal : MonoBehaviour
{
    public Transform target;
    public float dameOfTower;
    public float levelOfAni;
    float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    bool isOne;
    Animator animator;
    private float neoSpeedAnimator;
    void OnEnable()
    {
        isOne = false;
    }
    // Use this for initialization
    void Start()
    {
        // Base scale is read once in Start, before Rotate ever overwrites localScale, so later
        // reuses still start from the prefab's scale.
        neoScale = transform.localScale;
        changeScale = new Vector3(-neoScale.x, neoScale.y, neoScale.z);
        animator = gameObject.GetComponent<Animator>();
        neoSpeedAnimator = animator.speed;
    }

    // Update is called once per frame
    void Update()
    {
        // The turn runs before the pause check, so it happens on the first frame even while
        // paused.
        if (!isOne)
        {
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
        }
    }
    void Rotate() // ramotate to target
    {

        if (target)
        {
            // The law of cosines is applied to the triangle formed by this object, a point one
            // unit to its right, and the target. It gives the angle from the +x axis, from 0 to
            // 180 degrees, and the y test picks its sign. Example: a target two units straight up
            // gives (1 + 4 − 5) / (2·1·2) = 0, which is 90 degrees.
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
                ang = Mathf.Acos((tempDistanceBulletToTemp * tempDistanceBulletToTemp + tempDistanceBulletToObject * tempDistanceBulletToObject - tempDistanceTempToObject * tempDistanceTempToObject) / (2 * tempDistanceBulletToTemp * tempDistanceBulletToObject)) * Mathf.Rad2Deg;
                try
                {
                    transform.rotation = Quaternion.Euler(0.0f, 0.0f, -ang);
                }
                catch
                {
                }
            }
            // Example: a mirrored x of -1, y of 1 and levelOfAni 2 give x = -2 − 0.6 = -2.6 and y
            // = 2 − 0.6 = 1.4; z is forced to 1.
            float xScale = changeScale.x * levelOfAni - 0.3f * levelOfAni;
            float yScale = changeScale.y * levelOfAni - 0.3f * levelOfAni;
            this.transform.localScale = new Vector3(xScale, yScale, 1.0f);
        }
    }

    void EnableAnimation()
    {
        BulletPool.instance.PoolObject(this.gameObject);
    }
}
