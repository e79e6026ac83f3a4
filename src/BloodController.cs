using UnityEngine;

/// <summary>
/// Health bar over an enemy or obstacle: the fill is scaled to the share of health left.
/// </summary>
public class BloodController : MonoBehaviour
{
	public Transform fill;

	public void UpdateBlood (float percent, int idLayer)
	{
		percent = Mathf.Clamp (percent, 0f, 1f);
		fill.localScale = new Vector3 (percent, 1, 1);
		SpriteRenderer[] listSprite = gameObject.GetComponentsInChildren<SpriteRenderer> (true);
		foreach (SpriteRenderer sprite in listSprite) {
			sprite.sortingLayerID = idLayer;
		}
	}
}
