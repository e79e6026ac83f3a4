/*
 * Acts as one item button in the pick list, in the same way as the hero buttons but with
 * itemSelectted. After the tutorial a tap toggles the item, and a locked item opens the LOCKITEM
 * dialog. During tutorial step 9 only item 0 responds, and a tap on it selects the item and moves
 * the tutorial on to step 10.
 */
using UnityEngine;

public class ButtonSelectItem : MonoBehaviour {

    private int id;
    public bool isClick = false;
    public GameObject tick;

	// Use this for initialization
	void Start () 
    {
        // The button's GameObject name must be an integer, because it becomes the item id.
        id = int.Parse(gameObject.name);
	}
	

    void OnMouseDown()
    {
        EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
        if (StaticLOLDefends.isHelped)
        {
            // Item buttons rest at scale 1.3 and grow to 1.6 while pressed, unlike the hero
            // buttons, which go from 1.0 to 1.2.
            transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);

        }
        else
        {
            if (StaticLOLDefends.countIdHelp == 9 && id == 0)
            {
                transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            }
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            if (isClick == true)
            {
                if (!StaticLOLDefends.itemSelectted.Contains(id))
                {
                    // At most 4 items can be selected. A tap beyond that on an unselected item is
                    // ignored.
                    if (StaticLOLDefends.itemSelectted.Count < 4) //neu nho hon 4
                    {
                        tick.SetActive(true);
                        StaticLOLDefends.itemSelectted.Add(id);
                        ItemListBoard.intance.setIcon(1, StaticLOLDefends.itemSelectted);
                    }
                }
                else
                {
                    tick.SetActive(false);
                    StaticLOLDefends.itemSelectted.Remove(id);
                    // The board is cleared before it is redrawn so that the removed item's icon
                    // does not stay.
                    ItemListBoard.intance.resetView();
                    ItemListBoard.intance.setIcon(1, StaticLOLDefends.itemSelectted);
                }

            }
            else
            {
                // ButtonNoticeController uses idItemSelect to focus shop tab 1 when the dialog is
                // confirmed.
                MenuController.intance.idItemSelect = id;
                MenuController.intance.ViewDialog((int)StaticLOLDefends.IdDialog.LOCKITEM);
            }
        }
        else
        {
            if (StaticLOLDefends.countIdHelp == 9 && id == 0)
            {
                transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                tick.SetActive(true);
                StaticLOLDefends.itemSelectted.Add(id);
                ItemListBoard.intance.setIcon(1, StaticLOLDefends.itemSelectted);
                // Moving to 10 sends the tutorial hand to its next position.
                StaticLOLDefends.countIdHelp = 10;
            }
        }
        
    }
    public void InvisibleTick()
    {
        tick.SetActive(false);
    }
}
