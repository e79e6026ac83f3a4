/*
 * Popup of hero buy buttons shown next to a chosen land slot. Start loads a background matched to
 * the number of selected heroes and records the resting position. CreateButtonOneHero, called when
 * the countdown ends, creates one ItemButton per selected hero. SetPosition moves the popup beside
 * the slot and refreshes every button's affordability, and Hide returns it to rest and hides the
 * slot highlight.
 */
using UnityEngine;
using System.Collections.Generic;



public class BuyButton : MonoBehaviour
{
    public static BuyButton instance;
    private Vector2 neoPosition;
    public GameObject backGround;
    private SpriteRenderer spriteRendererBG;
    private Sprite imageBG;
    private GameObject buttonOneHeroPrefabs;
    private float deltaX;
    private float deltaY;
    public Vector2 posLand;
    private List<ItemButton> listButton;
    public List<int> listID;
    public bool isView;
    // Use this for initialization
    void Start()
    {
        spriteRendererBG = backGround.GetComponent<SpriteRenderer>();
        // The background file is chosen by hero count, so three heroes load "HeroBoard/3".
        imageBG = Resources.Load<Sprite>("Images/Map/Button/BuyTower/HeroBoard/" + StaticLOLDefends.characterSelected.Count);
        spriteRendererBG.sprite = imageBG;
        buttonOneHeroPrefabs = Resources.Load<GameObject>("Images/Map/Button/BuyTower/HeroButton/ButtonBuyOneHero");
        listButton = new List<ItemButton>();

        instance = this;
        neoPosition = transform.position;
    }
    public void SetPosition(Vector2 pos)
    {
        posLand = pos;
        // Slots below y = -0.64 get the popup above them, because subtracting -0.44 raises it;
        // higher slots get it 1.28 below.
        if (pos.y < -0.64)
        {
            deltaY = -0.44f;
        }
        else
        {
            deltaY = 1.28f;
        }
        // The default offset grows with popup width, so two heroes give 0.83. For 3 to 5 heroes it
        // is then adjusted: a slot at exactly x = 9.28, or at 0.32 for 4 or 5 heroes, shifts the
        // default, and any other slot uses a fixed value. These checks are exact float
        // comparisons.
        deltaX = StaticLOLDefends.characterSelected.Count * 0.4f + 0.03f;

        if (StaticLOLDefends.characterSelected.Count == 3)
        {
            if (posLand.x == 9.28f)
            {
                deltaX += 0.9f;
            }
            else
            {
                deltaX = 1.23f;
            }
        }
        else if (StaticLOLDefends.characterSelected.Count == 4)
        {
            if (posLand.x == 0.32f)
            {
                deltaX -= 1.3f;
            }
            else if (posLand.x == 9.28f)
            {
                deltaX += 1.25f;
            }
            else
            {
                deltaX = 1.63f;
            }
        }
        else if (StaticLOLDefends.characterSelected.Count == 5)
        {
            if (posLand.x == 0.32f)
            {
                deltaX -= 1.71f;
            }
            else if (posLand.x == 9.28f)
            {
                deltaX += 1.66f;
            }
            else
            {
                deltaX = 2.03f;
            }
        }
        // Subtracting moves the popup's origin deltaX to the left of the slot.
        transform.position = pos - new Vector2(deltaX, deltaY);
        CheckButton();
        isView = true;
    }

    public void Hide()
    {
        transform.position = neoPosition;
        SelectLandView.instance.Hide();
        isView = false;
    }

    public void CreateButtonOneHero()
    {
        for (int i = 0; i < StaticLOLDefends.characterSelected.Count; i++)
        {
            GameObject button = (GameObject)Instantiate(buttonOneHeroPrefabs);
            button.transform.parent = transform;
            // Buttons sit in a row 0.77 apart, starting at local x 0.45 and z -3.
            button.transform.localPosition = new Vector3(0.45f + i * 0.77f, 0.3f, -3);
            button.GetComponent<ItemButton>().setButton(StaticLOLDefends.characterSelected[i]);
            button.name = StaticLOLDefends.characterSelected[i].ToString();
            listButton.Add(button.GetComponent<ItemButton>());
        }
    }

    public void CheckButton()
    {
        foreach (ItemButton butt in listButton)
        {
            butt.checkStatus();
        }
    }
}
