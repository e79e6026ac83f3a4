/*
 * Sell button on the upgrade panel. Upgarde sets towerSelected and calls CheckStatus, which prices
 * the sale by tag: the full allMoney for "Tower" and half for "Character", with integer division,
 * so 75 becomes 37. A release after the tutorial sells the object, refunds that price and closes
 * the range and panel.
 */
using UnityEngine;

public class SellButton : MonoBehaviour {
    public static SellButton instance;
    public Transform towerSelected;
    public EvmeTo.LabelGui labelSell;
    private int moneySell;
	// Use this for initialization
	void Start () {
        instance = this;
	}
    void OnMouseDown()
    {
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Click", false, true);
        }
        if (StaticLOLDefends.isHelped)
        {
            this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
    }
    void OnMouseUp()
    {
        if (StaticLOLDefends.isHelped)
        {
            this.transform.localScale = new Vector3(1f, 1f, 1f);
            if (towerSelected.tag.Equals("Tower"))
            {
                towerSelected.GetComponent<TowerController>().Sell();
            }
            else if (towerSelected.tag.Equals("Character"))
            {
                towerSelected.GetComponent<CharacterController>().Sell();
            }
            // Refunds the amount priced by the last CheckStatus call.
            StaticLOLDefends.UpdateMoney(moneySell);
            Range.instance.Hide();
        }
    }
    public void CheckStatus()
    {
        if (towerSelected.tag.Equals("Tower"))
        {
            moneySell = towerSelected.GetComponent<TowerController>().allMoney;
        }
        else if (towerSelected.tag.Equals("Character"))
        {
            moneySell = towerSelected.GetComponent<CharacterController>().allMoney / 2;
        }

        labelSell.setText(moneySell.ToString());
        labelSell.Build();
    }
}
