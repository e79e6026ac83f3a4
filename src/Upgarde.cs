/*
 * Upgrade panel that View moves onto a tower at z 0 and fills by handing the tower to
 * UpgradeButton and SellButton and refreshing both; Hide parks it back. Range calls both methods.
 */
using UnityEngine;

public class Upgarde : MonoBehaviour {
    public static Upgarde instance;
    private Vector3 neoPosition;
    public bool isView;
	// Use this for initialization
	void Start () {
        instance = this;
        neoPosition = transform.position;
	}
    public void View(Transform tower)
    {
        Vector3 pos = new Vector3(tower.transform.position.x, tower.transform.position.y, 0);
        transform.position = pos;

        UpgradeButton.instance.towerSelected = tower;
        UpgradeButton.instance.CheckStatus();
        SellButton.instance.towerSelected = tower;
        SellButton.instance.CheckStatus();
        isView = true;
    }
    public void Hide()
    {
        transform.position = neoPosition;
        transform.localScale = new Vector3(1, 1, 1);  
        isView = false;
    }
}
