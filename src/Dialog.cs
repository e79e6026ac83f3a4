/*
 * Plain record of an id, a title and a notice text, each set through the constructor and left
 * writable.
 */
using UnityEngine;

public class Dialog {

    public Dialog(int iD, string title, string notice)
    {
        this.iD = iD;
        this.title = title;
        this.notice = notice;
    }

    public int iD
    {
        get;
        set;
    }

    public string title
    {
        get;
        set;
    }

    public string notice
    {
        get;
        set;
    }

}
