/*
 * Handles the two buttons of the menu dialog. The button with id 1 just closes it, and the one
 * with id 0 closes it and then acts on the dialog that MenuController last opened. The press grows
 * the button by 0.2 and the release shrinks it by the same amount, so each press paired with a
 * release brings it back to its size.
 */
using UnityEngine;

public class ButtonNoticeController : MonoBehaviour 
{
    /// <summary>
    /// A value of 0 is the confirming button, 1 is the dismissing button, and any other value does
    /// nothing on release.
    /// </summary>
    public int id;
    void OnMouseDown()
    {

        transform.localScale = transform.localScale + new Vector3(0.2f, 0.2f, 0);
    }
    void OnMouseUp()
    {
        EffectSoundMenu.instance.PlayMusic((int)SoundMenu.BUTTON_CLICK);
        transform.localScale = transform.localScale - new Vector3(0.2f, 0.2f, 0);

        if (id == 1)
        {
            MenuController.intance.HideDialog();
        }
        else if (id == 0)
        {
            MenuController.intance.HideDialog();
            // HideDialog leaves idDialog unchanged, so this switch can still read which dialog was
            // shown after it has been closed.
            switch (MenuController.intance.idDialog)
            {
                case (int)StaticLOLDefends.IdDialog.NOTENOUGHDIAMON:
                    {
                        MenuController.intance.ViewInApp();
                        break;
                    }
                // Opens shop tab 0 focused on the hero whose locked button opened this dialog;
                // ButtonSelectHerro sets idHeroSelect before it calls ViewDialog.
                case (int)StaticLOLDefends.IdDialog.LOCKHERO:
                    {
                        MenuController.intance.ViewShop();
                        MenuController.intance.updateTabShop(0, true,MenuController.intance.idHeroSelect);
                        break;
                    }
                // Opens shop tab 1 focused on the item chosen in ButtonSelectItem.
                case (int)StaticLOLDefends.IdDialog.LOCKITEM:
                    {
                        MenuController.intance.ViewShop();
                        MenuController.intance.updateTabShop(1, true, MenuController.intance.idItemSelect);
                        break;
                    }
                case (int)StaticLOLDefends.IdDialog.QUITAPP:
                    {
                        Application.Quit();
                        break;
                    }
                // Dialog 8 is the one that MenuController.ViewInApp opens. Confirming it starts
                // the payment with MenuController as the listener, and its success callbacks set
                // the flag that MenuController.Update turns into the reward.
                case 8:
                    {
                        BridgePaymentWinphone.ShowPayment(MenuController.intance);
                        break;
                    }
                case (int)StaticLOLDefends.IdDialog.NOTENOUGHDIAMONINGAME:
                    {
                        MenuController.intance.ViewInApp();
                        break;
                    }
            }


        }
    }
}
