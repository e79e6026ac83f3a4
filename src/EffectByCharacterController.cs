/*
 * Keeps every sprite of an effect drawn two sorting-layer ids above the enemy or tree it is
 * parented to, re-reading that host's idLayer each frame. The host and its controller are looked
 * up on the first Update after each enable, so the effect must already be parented by then.
 */
using UnityEngine;
using System;

public class EffectByCharacterController : MonoBehaviour {
    SpriteRenderer[] TexttureObjects;
    Transform parent;
    MonsterController monsterController;
    TreeController treeController;
    bool isOne;
    Vector3 changeScale;
    void OnEnable()
    {
        isOne = false;
    }
	// Use this for initialization
	void Start () {
        TexttureObjects = this.gameObject.GetComponentsInChildren<SpriteRenderer>(true);
	}
	
	// Update is called once per frame
	void Update () {
        if (!isOne)
        {
            parent = this.transform.parent;
            // Only Enemy and Tree hosts get a controller; under any other tag ChangeSortLayer
            // leaves the sprites as they are.
            if (parent.tag.Equals("Enemy"))
            {
                monsterController = parent.GetComponent<MonsterController>();
            }
            else if (parent.tag.Equals("Tree"))
            {
                treeController = parent.GetComponent<TreeController>();
            }
            isOne = true;
        }
        ChangeSortLayer();
	}
    void Destroy()
    {
        EffectPool.instance.PoolObject(this.gameObject);
    }
    void ChangeSortLayer()
    {
        foreach (SpriteRenderer TexttureObject in TexttureObjects)
        {
            if (parent.tag.Equals("Enemy"))
            {
                TexttureObject.sortingLayerID = monsterController.idLayer + 2;
            }
            else if (parent.tag.Equals("Tree"))
            {
                TexttureObject.sortingLayerID = treeController.idLayer + 2;
            }
        }
    }
}
