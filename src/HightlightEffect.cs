/*
 * Blinks the attached sprite by toggling its SpriteRenderer each time half a second of
 * Time.deltaTime builds up.
 */
using UnityEngine;

public class HightlightEffect : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	private bool isView;
	private float timeCount;
	void Start ()
	{
        this.spriteRenderer = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	void Update ()
	{
		// isView starts false, so the first toggle turns the renderer on.
		if (timeCount < 0.5f) {
			timeCount+=Time.deltaTime;
		} else {
			Effect();
			timeCount = 0;
		}
	}

	void Effect ()
	{
		if (!isView) {
			this.spriteRenderer.enabled = true;
			isView = true;
		} else {
			this.spriteRenderer.enabled = false;
			isView = false;
		}
	}
}
