/*
 * One hero button inside the BuyButton popup. setButton assigns the hero id, icon and first price.
 * checkStatus switches to the deny icon and blocks clicks when money is short. A release builds
 * the tower on the popup's land slot, charges the price and closes the popup.
 */
using UnityEngine;

public class ItemButton:MonoBehaviour
{
    public int idTower;
    public EvmeTo.LabelGui coin;
    private int moneyBuy;
    private SpriteRenderer spriteRenderer;
    private bool isClick;
    private Sprite image;
    void OnEnable()
    {
        // The renderer is fetched in OnEnable, so setButton can use it right after the button is
        // instantiated, before Start runs.
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }
    // Use this for initialization
	void Start () 
    {


	}
    void OnMouseUp()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Buy", false, true); 
        }

        if (StaticLOLDefends.isHelped)
        {
            if (isClick)
            {
                Vector2 pos = BuyButton.instance.posLand;
                // Tower id 7 is placed 0.12 below the slot, and every other id 0.32 below.
                if (idTower != 7)
                {
                    pos -= new Vector2(0, 0.32f);
                }
                else
                {
                    pos -= new Vector2(0, 0.12f);
                }
                // The prefab's name at index idTower in the pool selects what CreateTower spawns.
                CreatTower.instance.CreateTower(TowerPool.instance.objectPrefabs[idTower].name, pos);
                StaticLOLDefends.UpdateMoney(-moneyBuy);
                BuyButton.instance.Hide();
            }
        }
        else
        {
            // In the tutorial only hero 0 works, only at step 12, and it then moves the tutorial
            // to step 13.
            if ((StaticLOLDefends.countIdHelp == 12) && (idTower == 0))
            {
                if (isClick)
                {
                    Vector2 pos = BuyButton.instance.posLand;
                    if (idTower != 7)
                    {
                        pos -= new Vector2(0, 0.32f);
                    }
                    else
                    {
                        pos -= new Vector2(0, 0.12f);
                    }
                    CreatTower.instance.CreateTower(TowerPool.instance.objectPrefabs[idTower].name, pos);
                    StaticLOLDefends.UpdateMoney(-moneyBuy);
                    BuyButton.instance.Hide();
                    StaticLOLDefends.countIdHelp = 13;
                }
            }
        }
        
    }
    public void setButton(int idTower)
    {
        image = Resources.Load<Sprite>("Images/Map/Button/BuyTower/HeroIcon/" + idTower);
        spriteRenderer.sprite = image;
        this.idTower = idTower;
        // costArray[0] is the build price; UpgradeButton reads later entries by level.
        moneyBuy = StaticLOLDefends.listCharacterData[idTower].costArray[0];
        coin.setText(StaticLOLDefends.listCharacterData[idTower].costArray[0].ToString());
        coin.Build();
    }
    public void checkStatus()
    {
        // Money exactly equal to the price counts as affordable.
        if (moneyBuy <= StaticLOLDefends.money)
        {
            image = Resources.Load<Sprite>("Images/Map/Button/BuyTower/HeroIcon/" + idTower);
            isClick = true;
        }
        else
        {
            image = Resources.Load<Sprite>("Images/Map/Button/BuyTower/HeroIconDeny/" + idTower);
            isClick = false;
        }
        spriteRenderer.sprite = image;
    }
}
