/*
 * Plain record of one item's stats and description, each set through the constructor. ReadXML
 * reads two of these fields from StaticLOLDefends.itemInforAddProfile: startGood is a whole-number
 * percent bonus on a level's start coins, and blood is a flat number of extra hearts.
 */
using UnityEngine;

public class ItemInfor
{
    public ItemInfor(string name, int cost, int max, int dame, float speed, int crit, int blood, int startGood,
        int extirpateGood, int secondsGood, int percenDame, string describe)
    {
        this.name = name;
        this.cost = cost;
        this.max = max;
        this.dame = dame;
        this.speed = speed;
        this.crit = crit;
        this.blood = blood;
        this.startGood = startGood;
        this.extirpateGood = extirpateGood;
        this.secondsGood = secondsGood;
        // The parameter is spelled percenDame, but its value lands in percentDame.
        this.percentDame = percenDame;
        this.describe = describe;
    }

    public string name
    {
        get;
        set;
    }

    public int cost
    {
        get;
        set;
    }

    public int max
    {
        get;
        set;
    }

    public int dame
    {
        get;
        set;
    }

    public float speed
    {
        get;
        set;
    }

    public int crit
    {
        get;
        set;
    }

    public int blood
    {
        get;
        set;
    }

    /// <summary>
    /// ReadXML applies this as a percent with integer division. With 200 start coins and startGood
    /// 15, money becomes 200 + 3000/100 = 230.
    /// </summary>
    public int startGood
    {
        get;
        set;
    }

    public int extirpateGood
    {
        get;
        set;
    }

    public int secondsGood
    {
        get;
        set;
    }

    public int percentDame
    {
        get;
        set;
    }

    public string describe
    {
        get;
        set;
    }
}
