/*
 * Shows one panel from member at a time and marks its matching tab button as selected. The tab
 * sprites come in pairs in img: the even entry is a tab's normal look and the next odd entry is
 * its selected look.
 */
using UnityEngine;

public class BoardController : MonoBehaviour {

    public GameObject[] member;
    public GameObject[] button;
    SpriteRenderer[] spriteRenderer;
    public Sprite[] img;
   
                                                   
	void Awake () 
    {
        // This array is filled one slot per button in the loop below.
        spriteRenderer = new SpriteRenderer[2];
        for (int i = 0; i < button.Length; i++)
        {
            spriteRenderer[i] = button[i].GetComponent<SpriteRenderer>();
        }
        // Panel 0 and its tab start as the selected ones.
        SetInvisibleMember(0);
	}

    public void SetInvisibleMember(int id)
    {
        foreach (GameObject go in member)
        {
            go.SetActive(false);
        }
        member[id].SetActive(true);

        for (int i = 0; i < button.Length; i++)
        {
            // Every tab is first reset to its normal sprite, for example img[0] and img[2] for two
            // tabs.
            spriteRenderer[i].sprite = img[i * 2 ];
        }
        // Only the chosen tab then gets its selected sprite. For id 1 that is img[3].
        spriteRenderer[id].sprite = img[id * 2 + 1];

    }
}
