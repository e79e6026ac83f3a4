/*
 * Plain record of a tree's blood and reward, one per child of the tree XML root.
 */
using UnityEngine;

public class TreeData
{
    public TreeData(int blood, int reward)
    {
        this.blood = blood;
        this.reward = reward;
    }

    public int blood
    {
        get;
        set;
    }

    public int reward
    {
        get;
        set;
    }
}
