/*
 * Gives press-and-release feedback for a back control: it plays a click and enlarges on press, and
 * after the tutorial it restores its size on release and switches the select-map panel to sub-view
 * 0.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

    
    void OnMouseDown()
    {
        EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
        if (StaticLOLDefends.isHelped)
        {
            // Clicks still play before the tutorial ends, but the scale change and navigation
            // happen only once isHelped is true.
            transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
       
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            MenuController.intance.SetViewMemberSelectMap(0);
        }
    }
}
