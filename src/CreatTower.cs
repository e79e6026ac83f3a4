/*
 * Spawns towers from TowerPool as children of this object and tracks them in listTower. It can
 * also pass a buff to every tracked tower's CharacterController. Start sets the static instance
 * and a fresh list, so CreateTower and AddBuff rely on Start having run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatTower : MonoBehaviour
{
    public List<GameObject> listTower;
    public static CreatTower instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
        listTower = new List<GameObject>();
    }

    public void CreateTower(string nameTower, Vector2 pos)
    {
        // The build sound is fetched only when sound is switched on in StaticLOLDefends.
        if (StaticLOLDefends.isSound)
        {
            SoundPool.instance.GetObjectForType("Build", false, true);
        }

        GameObject obj = TowerPool.instance.GetObjectForType(nameTower, false, false);
        obj.name = nameTower;
        obj.transform.parent = transform;
        obj.transform.localPosition = pos;
        // The pooled object must carry a CharacterController, or this call throws.
        obj.GetComponent<CharacterController>().ChangeSortLayer();
        listTower.Add(obj);
    }

    public void RemoveTower(GameObject tower)
    {
        if (listTower.Contains(tower))
        {
            listTower.Remove(tower);
        }
    }

    public void AddBuff(int typeBuff)
    {
        foreach (GameObject obj in listTower)
        {
            obj.GetComponent<CharacterController>().AddBuff(typeBuff);
        }
    }
}
