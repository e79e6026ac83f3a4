/*
 * Runs a pause-aware animated effect whose sprites a caller can move to a given sorting layer, and
 * returns it to BulletPool from EndAnimation.
 */
using UnityEngine;

public class SolukaSkillUnder : MonoBehaviour {
    Animator animator;
    private float neoSpeedAnimator;
    // Use this for initialization
    void Start () {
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
    public void ChangeSortLayer(int idLayer)
    {
        // Renderers are searched on every call, inactive ones included, so children added after
        // Start are covered too.
        SpriteRenderer[] TexttureObjects = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer TexttureObject in TexttureObjects)
        {
            TexttureObject.sortingLayerID = idLayer;
        }
    }
    void EndAnimation()
    {
        BulletPool.instance.PoolObject(this.gameObject);
    }
}
