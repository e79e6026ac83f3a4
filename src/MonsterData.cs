using UnityEngine;

/// <summary>
/// Stored in document order, so a monster's list index is its position in the XML.
/// </summary>
public class MonsterData {
    public MonsterData(int blood, float speed, int reward, int dame)
    {
        this.blood = blood;
        this.speed = speed;
        this.reward = reward;
        this.dame = dame;
    }

    public int blood
    {
        get;
        set;
    }

    public float speed
    {
        get;
        set;
    }

    public int reward
    {
        get;
        set;
    }

    public int dame
    {
        get;
        set;
    }
}
