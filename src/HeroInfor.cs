/*
 * Plain record for a hero: name, damage, speed and ability kept as display strings, plus an
 * integer cost. The constructor copies each argument into its matching property.
 */
using UnityEngine;

public class HeroInfor
{
    public HeroInfor(string name, string dame, string speed, string ability, int cost)
    {
        this.name = name;
        this.dame = dame;
        this.speed = speed;
        this.ability = ability;
        this.cost = cost;
    }

    public string name
    {
        get;
        set;
    }

    public string dame
    {
        get;
        set;
    }

    public string speed
    {
        get;
        set;
    }

    public string ability
    {
        get;
        set;
    }

    public int cost
    {
        get;
        set;
    }

}
