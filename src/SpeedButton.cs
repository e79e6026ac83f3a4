/*
 * Game speed toggle that works only after the tutorial: each release switches
 * StaticLOLDefends.gameSpeed between 1 and 2 and shows the focused sprite while the speed is 2.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour
{
    public Sprite imgNomal;
    public Sprite imgFocus;
    private SpriteRenderer spriteRenderer;
    // Use this for initialization
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = imgNomal;
    }
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }
        if (StaticLOLDefends.isHelped)
        {
            this.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            this.transform.localScale = new Vector3(1f, 1f, 1f);
            // Any speed other than exactly 1 is reset to 1.
            if (StaticLOLDefends.gameSpeed == 1)
            {
                StaticLOLDefends.gameSpeed = 2f;
                spriteRenderer.sprite = imgFocus;
            }
            else
            {
                StaticLOLDefends.gameSpeed = 1f;
                spriteRenderer.sprite = imgNomal; 
            }
        }
    }
}
