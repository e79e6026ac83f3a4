/*
 * Range circle for a selected tower. View scales it by the given factor, centres it on the tower
 * at z -2 and opens the upgrade panel. Hide, also run by clicking the circle, parks it back and
 * closes the panel.
 */
using UnityEngine;

public class Range : MonoBehaviour {
    public static Range instance;
    public bool isView;
    public Transform curentTower;
    private Vector3 neoPosition;
	// Use this for initialization
	void Start () {
        instance = this;
        neoPosition = transform.position;
	}
    public void View(Transform tower, float scale)
    {
        transform.localScale = new Vector3(scale, scale, scale);
        Vector3 pos = new Vector3(tower.transform.position.x, tower.transform.position.y, -2);
        transform.position = pos;
        isView = true;
        curentTower = tower;
        Upgarde.instance.View(tower);
    }
    public void Hide()
    {
        transform.position = neoPosition;
        transform.localScale = new Vector3(1, 1, 1);
        curentTower = null;
        isView = false;
        Upgarde.instance.Hide();
    }
    void OnMouseDown()
    {
        Hide();
    }
}
