/*
 * Closes the in-game notice and shows the win or lose view on release. It plays a pooled click
 * sound on press when sound is on, and it grows the button on press and shrinks it by the same
 * amount on release.
 */
using UnityEngine;

public class ButtonNoticeInGameController : MonoBehaviour 
{
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }

        transform.localScale += new Vector3(0.2f, 0.2f, 0.2f);
    }
    void OnMouseUp()
    {
        transform.localScale -= new Vector3(0.2f, 0.2f, 0.2f);
        GamePlayController.intance.notice.SetActive(false);
        GamePlayController.intance.ViewLoseWin();
    }
}
