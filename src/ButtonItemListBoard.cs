/*
 * Acts as one slot in the board of chosen heroes or items. Tapping a filled slot removes that hero
 * or item from the shared selection in StaticLOLDefends, clears its tick in the matching pick
 * list, and redraws the board.
 */
using UnityEngine;

public class ButtonItemListBoard : MonoBehaviour {

    /// <summary>
    /// A value of 0 makes the slot work on characterSelected and 1 makes it work on itemSelectted.
    /// Any other value does nothing.
    /// </summary>
    public int idTab;
    /// <summary>
    /// This is the hero or item id the slot shows. It is also the index of its button in the pick
    /// list.
    /// </summary>
    public int idCarry;
    public int idButton;
    /// <summary>
    /// The tap is ignored while this is false.
    /// </summary>
    public bool isClick = false;

	// Use this for initialization
	void Start () 
    {
        
	
	}
    void OnMouseDown()
    {
        EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
        if (StaticLOLDefends.isHelped)
        {
            if (isClick == true)
            {
                if (idTab == 0)
                {

                    // The Contains check makes a second tap on a slot that is already empty do
                    // nothing.
                    if (StaticLOLDefends.characterSelected.Contains(idCarry))
                    {

                        // The tick is cleared through the list's ButtonSelectHerro so that the
                        // pick list and the board stay in step.
                        listBoardHero.intance.listSpriteRenderer[idCarry].GetComponent<ButtonSelectHerro>().InvisibleTick();
                        StaticLOLDefends.characterSelected.Remove(idCarry);
                        // resetView runs before setIcon, so icons left over from the entry just
                        // removed are cleared before the shorter list is drawn again.
                        ItemListBoard.intance.resetView();
                        ItemListBoard.intance.setIcon(0, StaticLOLDefends.characterSelected);
                    }
                }
                else if (idTab == 1)
                {
                    // This is the item branch. It mirrors the hero branch but uses ListBoardItem
                    // and tab 1.
                    if (StaticLOLDefends.itemSelectted.Contains(idCarry))
                    {

                        ListBoardItem.intance.listSpriteRenderer[idCarry].GetComponent<ButtonSelectItem>().InvisibleTick();
                        StaticLOLDefends.itemSelectted.Remove(idCarry);
                        ItemListBoard.intance.resetView();
                        ItemListBoard.intance.setIcon(1, StaticLOLDefends.itemSelectted);
                    }

                }
            }
        }
        
    }
}
