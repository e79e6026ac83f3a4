/*
 * Fires a pooled shot in a straight line toward posTarget and on past it, pooling the shot once it
 * leaves a fixed rectangle of world space. On the first Update after each enable, it copies speed
 * from ProfileBullet, turns posTarget into a unit direction and faces the sprite toward that
 * point. Later frames only translate along that direction, so posTarget must be set before the
 * first one.
 */
using UnityEngine;

public class TypeTwoFly : MonoBehaviour {
    float speddMove;
    bool isOne;
    public Vector2 vectorOrientation;
    public Vector3 posTarget;
    float ang;
    Vector3 neoScale;
    Vector3 changeScale;
    ProfileBullet profileBullet;
    Animator animator;
    private float neoSpeedAnimator;
    void OnEnable() {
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
            speddMove = profileBullet.speed;
            setOrientation();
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
            if (isActive())
            {
                Fly();
            }
            else
            {
                BulletPool.instance.PoolObject(this.gameObject);
            }
        }
	}
    void Fly()
    {
        // vectorOrientation is already a world direction, so it is not turned again by the rotation
        // set in Rotate.
        transform.Translate(vectorOrientation * speddMove * Time.deltaTime * StaticLOLDefends.gameSpeed, Space.World);
    }
    bool isActive()
    {
        // A shot is kept while x lies in [-3.5, 12] and y in [-9, 2], edges included. Nothing here
        // tests for a hit, so leaving this box is how the shot ends.
        if (transform.position.x < -3.5f || transform.position.y > 2f || transform.position.x > 12f || transform.position.y < -9f)
        {
            return false;
        }
        return true;
    }
    void Rotate()
    {
        Vector2 temp = new Vector2(this.transform.position.x + 1.0f, this.transform.position.y);
        float tempDistanceBulletToTemp = Vector2.Distance(temp, transform.position);
        float tempDistanceBulletToObject = Vector2.Distance(posTarget, transform.position);
        float tempDistanceTempToObject = Vector2.Distance(temp, posTarget);
        // This is the same law-of-cosines angle as the homing shots, signed by whether posTarget
        // is higher.
        if (posTarget.y >= transform.position.y)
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
    void setOrientation()
    {
        // Dividing by the 2D distance makes a unit vector: from (0, 0) to (3, 4) the distance is
        // 5, giving (0.6, 0.8). The Vector3 result is cut to x and y on assignment. A posTarget on
        // the current position divides by zero.
        vectorOrientation = (posTarget - this.gameObject.transform.position) / Vector2.Distance(this.gameObject.transform.position, posTarget);
    }
}
