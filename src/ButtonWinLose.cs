/*
 * Win/lose screen button that scales up while pressed and acts on release according to idButton: 1
 * and 3 show the loading object with isFromGamePlay false or true, 2 reloads the GamePlay scene,
 * and 0 does nothing.
 */
using UnityEngine;

public class ButtonWinLose : MonoBehaviour {
    public int idButton;
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }
        this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }
    void OnMouseUp()
    {
        this.transform.localScale = new Vector3(1f, 1f, 1f);
        if (idButton == 0)
        {

        }
        else if (idButton == 1)
        {
            StaticLOLDefends.isFromGamePlay = false;
            GamePlayController.intance.loading.SetActive(true);
        }
        else if (idButton == 2)
        {
            Application.LoadLevel("GamePlay");
        }
        else if (idButton == 3)
        {
            StaticLOLDefends.isFromGamePlay = true;
            GamePlayController.intance.loading.SetActive(true);
        }
    }
}
