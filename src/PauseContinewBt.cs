/*
 * Pause toggle that, once the tutorial is done, flips isPause and GamePlayController's
 * isPauseByButton together and swaps between the normal and focused sprite. SetStatusButton sets
 * the same flags and sprite from code, without the ad call.
 */
using UnityEngine;

public class PauseContinewBt : MonoBehaviour
{
    public static PauseContinewBt instance;
    public Sprite imgNomal;
    public Sprite imgFocus;
    private SpriteRenderer spriteRenderer;
    // Use this for initialization
    void Start()
    {
        instance = this;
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
            if (StaticLOLDefends.isPause)
            {
                // Resuming hides the ad.
                BridgeHelper.setAdVisibility(false, false);
                StaticLOLDefends.isPause = false;
                GamePlayController.intance.isPauseByButton = false;
                spriteRenderer.sprite = imgNomal;
            }
            else
            {
                // Random.Range on ints returns 0 to 99, so values 0 to 50 show the ad when
                // pausing: 51 chances in 100.
                int random = Random.Range(0, 100);
                if (random <= 50)
                {
                    BridgeHelper.setAdVisibility(false, true);
                }
                StaticLOLDefends.isPause = true;
                GamePlayController.intance.isPauseByButton = true;
                spriteRenderer.sprite = imgFocus;
            }
        }
    }

    public void SetStatusButton(bool isStatus)
    {
        GamePlayController.intance.isPauseByButton = isStatus;
        StaticLOLDefends.isPause = isStatus;
        if (isStatus)
        {
            spriteRenderer.sprite = imgFocus;
        }
        else
            spriteRenderer.sprite = imgNomal;
    }
}
