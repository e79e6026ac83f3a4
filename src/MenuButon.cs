/*
 * Menu button that, once the tutorial is done, scales up on press and on release opens the game
 * menu and pauses play; during the tutorial only the click sound plays.
 */
using UnityEngine;

public class MenuButon : MonoBehaviour
{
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
            GamePlayController.intance.menu.SetActive(true);
            StaticLOLDefends.isPause = true;
        }
    }
}
