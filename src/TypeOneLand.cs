/*
 * Plays a pause-aware ground effect that returns to BulletPool when EndAnimation is called. An
 * object named Garen_Normal also returns as soon as its hero is no longer active.
 */
using UnityEngine;
using System;

public class TypeOneLand : MonoBehaviour {
    SpriteRenderer[] TexttureObjects;
    public GameObject hero;
    Animator animator;
    private float neoSpeedAnimator;
    void Awake()
    {
        // Renderers are cached in Awake, which runs on instantiation, so ChangeSortLayer works
        // even if it is called before Start.
        TexttureObjects = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
    }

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
        }
        else
        {
            animator.speed = neoSpeedAnimator * StaticLOLDefends.gameSpeed;
        }
        // This check also runs while paused, since there is no return above. The name test comes
        // first, so hero only has to be set on Garen_Normal.
        if (this.gameObject.name.Equals("Garen_Normal")&&!hero.activeInHierarchy)
        {
            BulletPool.instance.PoolObject(this.gameObject);
        }
    }
    void EndAnimation() {
        BulletPool.instance.PoolObject(this.gameObject);
    }
    public void ChangeSortLayer(int idLayer)
    {
        foreach(SpriteRenderer TexttureObject in TexttureObjects)
        {
            TexttureObject.sortingLayerID = idLayer;
        }
    }
}
