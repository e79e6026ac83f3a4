/*
 * Fills the dialog's title and message texts from the entry at the given position in listDialog,
 * and keeps that entry's id.
 */
using UnityEngine;
using UnityEngine.UI;


public class NoticeController : MonoBehaviour {
    public Text[] member;
    public int idDialog;

    public void setData(int id)
    {
        Dialog dialog = StaticLOLDefends.listDialog[id];
        this.idDialog = dialog.iD;
        member[0].text = dialog.title;
        member[1].text = dialog.notice;
    }
}
