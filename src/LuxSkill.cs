/*
 * Shows an animated effect that stays where it is placed. On the first Update after each enable,
 * it turns once toward its target and takes the mirrored x scale captured in Start. Its Animator
 * is frozen while the game is paused and otherwise runs at its base speed times the game speed.
 * EnableAnimation hands the object back to BulletPool; nothing in this class moves it.
 */
using UnityEngine;

public class LuxSkill : MonoBehaviour {

    public Transform target;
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
        neoScale = transform.localScale;
        changeScale = new Vector3(-neoScale.x, neoScale.y, neoScale.z);
        animator = gameObject.GetComponent<Animator>();
        // The base animator speed is kept so that the game-speed multiplier is applied to it each
        // frame instead of compounding.
        neoSpeedAnimator = animator.speed;
    }

    // Update is called once per frame
    void Update()
    {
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
    void Rotate()
    {

        // With no target, the effect keeps its current rotation and scale.
        if (target)
        {
            Vector2 temp = new Vector2(this.transform.position.x + 1.0f, this.transform.position.y);
            float tempDistanceBulletToTemp = Vector2.Distance(temp, transform.position);
            float tempDistanceBulletToObject = Vector2.Distance(target.transform.position, transform.position);
            float tempDistanceTempToObject = Vector2.Distance(temp, target.position);
            // Equal heights count as above, so a target straight to the right gives 0 degrees and
            // one straight to the left gives 180, from (1 + 4 − 9) / 4 = -1.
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
            this.transform.localScale = changeScale;
        }
    }

    void EnableAnimation()
    {
        BulletPool.instance.PoolObject(this.gameObject);
    }
}
