/*
 * Runs a pause-aware animated skill effect and returns it to BulletPool when EndAnimation is
 * called.
 */
using UnityEngine;

public class NuNuSkill : MonoBehaviour {

    public float dame;
    float speed;
    Animator animator;
    private float neoSpeedAnimator;
    // Use this for initialization
    void Start () {
        // Start runs once per component, so speed and dame are read only at the first activation,
        // not on later reuses from the pool.
        ProfileBullet profileBullet = this.gameObject.GetComponent<ProfileBullet>();
        speed = profileBullet.speed;
        dame = profileBullet.dame;
        animator = gameObject.GetComponent<Animator>();
        neoSpeedAnimator = animator.speed;
    }
	
	// Update is called once per frame
	void Update () {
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
    void EndAnimation()
    {
        BulletPool.instance.PoolObject(this.gameObject);
    }
}
