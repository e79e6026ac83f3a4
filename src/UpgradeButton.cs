/*
 * Upgrade button on the upgrade panel. CheckStatus, called by Upgarde when a tower is selected,
 * decides whether the object can be upgraded and picks one of three sprites: 0 affordable, 1 too
 * expensive, 2 unavailable. A release then upgrades the CharacterController and closes the range
 * and panel. During the tutorial only step 14 responds, without the affordability check, and it
 * moves the tutorial to step 15.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour {
    public static UpgradeButton instance;
    public Transform towerSelected;
    public Sprite[] sprite;
    private bool isEnableClick;
    private SpriteRenderer spriteRenderer;
    public EvmeTo.LabelGui labelUpgrade;
    private int moneyUpgrade;
	// Use this for initialization
	void Start () {
        instance = this;
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }
        if (StaticLOLDefends.isHelped)
        {
            if (isEnableClick)
                this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            if (StaticLOLDefends.countIdHelp == 14)
            {
                this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            }
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            if (isEnableClick)
            {
                this.transform.localScale = new Vector3(1f, 1f, 1f);                
                towerSelected.GetComponent<CharacterController>().Upgrade();
                Range.instance.Hide();
            }
        }
        else
        {
            if (StaticLOLDefends.countIdHelp == 14)
            {
                this.transform.localScale = new Vector3(1f, 1f, 1f);
                towerSelected.GetComponent<CharacterController>().Upgrade();
                Range.instance.Hide();
                StaticLOLDefends.countIdHelp = 15;
            }
        }
    }
    public void CheckStatus()
    {
        // Objects tagged "Tower" never upgrade; anything else must carry a CharacterController.
        if (!towerSelected.tag.Equals("Tower"))
        {
            CharacterController character = towerSelected.GetComponent<CharacterController>();
            // Upgrades are offered while the level is below 3, and costArray is indexed by the
            // current level, so a level-1 hero's next upgrade costs costArray[1].
            if (character.levelTower < 3)
            {
                moneyUpgrade = StaticLOLDefends.listCharacterData[character.iDTower].costArray[character.levelTower];
                if (StaticLOLDefends.money >= moneyUpgrade)
                {
                    spriteRenderer.sprite = sprite[0];
                    isEnableClick = true;
                }
                else
                {
                    spriteRenderer.sprite = sprite[1];
                    isEnableClick = false;
                }
                labelUpgrade.gameObject.SetActive(true);
                labelUpgrade.setText(moneyUpgrade.ToString());
                labelUpgrade.Build();
            }
            else
            {
                isEnableClick = false;
                spriteRenderer.sprite = sprite[2];
                // The price label is hidden whenever no upgrade is possible.
                labelUpgrade.gameObject.SetActive(false);
            }
        }
        else
        {
            spriteRenderer.sprite = sprite[2];
            isEnableClick = false;
            labelUpgrade.gameObject.SetActive(false);
        }
    }
}
