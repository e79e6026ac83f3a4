/*
 * Returns a pooled death effect to EffectPool when EndAnimation is called. On the first Update
 * after each enable, it sets every child SpriteRenderer's sortingLayerID from its board position.
 */
using UnityEngine;

public class EndAnimationDie : MonoBehaviour
{
	SpriteRenderer[] TexttureObjects;
	bool isOne;
	void EndAnimation ()
	{
		EffectPool.instance.PoolObject(this.gameObject);
	}

	void OnEnable()
	{
		isOne = false;
	}

	void Start ()
	{
		// Collected only once, in Start, including inactive children.
		TexttureObjects = gameObject.GetComponentsInChildren<SpriteRenderer> (true);
	}

	void Update ()
	{
		if (!isOne) {
			ChangeSortLayer();
			isOne = true;
		}
	}

	void ChangeSortLayer ()
	{
		// Integer casts truncate, giving one step per 0.64 across and eight steps per 0.64
		// downward. For example, x 0.7 and y -1.3 give 1 + 8 = 9.
		int sortLayer = (int)(this.transform.localPosition.x / 0.64f) + (int)((this.transform.localPosition.y + 0.64f) / -0.64f * 8f);
		foreach (SpriteRenderer sr in TexttureObjects) {
			sr.sortingLayerID = sortLayer;
		}
	}
}
