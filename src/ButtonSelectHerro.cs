/*
 * Acts as one hero button in the pick list. After the tutorial a tap adds or removes the hero from
 * characterSelected and updates the board. A hero with isClick false instead opens the LOCKHERO
 * dialog. During tutorial step 7 only hero 0 responds, and a tap on it selects that hero and moves
 * the tutorial to step 8.
 */
using UnityEngine;


public class ButtonSelectHerro : MonoBehaviour {

    /// <summary>
    /// The id comes from the GameObject's name, so each button must be named with an integer such
    /// as "3". Any other name makes int.Parse throw.
    /// </summary>
    private int id;
    public bool isClick = false;
    public GameObject tick;

	// Use this for initialization
	void Start () 
    {
        id = int.Parse(gameObject.name);
	}
	
    void OnMouseDown()
    {
        EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
        if (StaticLOLDefends.isHelped)
        {
            transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);

        }
        else 
        {
            // While the tutorial runs, every other button, and this one at any other step, ignores
            // the press.
            if (StaticLOLDefends.countIdHelp == 7 && id == 0)
            {
                transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            if (isClick == true)
            {
                if (!StaticLOLDefends.characterSelected.Contains(id))
                {
                    // At most 5 heroes can be selected. A sixth tap on an unselected hero does
                    // nothing, and no tick appears.
                    if (StaticLOLDefends.characterSelected.Count < 5) //neu nho hon 5
                    {
                        tick.SetActive(true);
                        StaticLOLDefends.characterSelected.Add(id);
                        ItemListBoard.intance.setIcon(0, StaticLOLDefends.characterSelected);
                    }
                }
                else
                {
                    tick.SetActive(false);
                    StaticLOLDefends.characterSelected.Remove(id);
                    // resetView runs before setIcon so the board loses the icon of the hero just
                    // removed.
                    ItemListBoard.intance.resetView();
                    ItemListBoard.intance.setIcon(0, StaticLOLDefends.characterSelected);
                }

            }
            else
            {
                // idHeroSelect is stored first because ButtonNoticeController reads it when the
                // dialog's confirm button opens the shop.
                MenuController.intance.idHeroSelect = id;
                MenuController.intance.ViewDialog((int)StaticLOLDefends.IdDialog.LOCKHERO);

            }
        }
        else 
        {
            if (StaticLOLDefends.countIdHelp == 7 && id == 0)
            {
                transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                tick.SetActive(true);
                // Step 7 adds hero 0 without the limit check. The new value 8 moves the tutorial
                // hand in MenuController.SetPositionHand on the next frame.
                StaticLOLDefends.characterSelected.Add(id);
                ItemListBoard.intance.setIcon(0, StaticLOLDefends.characterSelected);
                StaticLOLDefends.countIdHelp = 8;
            }
        }
        
    }

    public void InvisibleTick()
    {
        tick.SetActive(false);
    }

}
