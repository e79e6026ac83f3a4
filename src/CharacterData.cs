/*
 * Holds one character's tuning as five parallel arrays of three entries each. ReadXML builds them
 * from five positional child elements and keeps them in StaticLOLDefends.listCharacterData.
 */
using UnityEngine;

public class CharacterData
{
    /// <summary>
    /// Stores the array references directly, without copying them.
    /// </summary>
    public CharacterData(int[] costArray, float[] speedFireArray, int[] rateSkillArray, int[] rateCritArray, float[] rangeArray)
    {
        this.costArray = costArray;
        this.speedFireArray = speedFireArray;
        this.rateSkillArray = rateSkillArray;
        this.rateCritArray = rateCritArray;
        this.rangeArray = rangeArray;
    }

    public int[] costArray
    {
        get;
        set;
    }

    public float[] speedFireArray
    {
        get;
        set;
    }

    public int[] rateSkillArray
    {
        get;
        set;
    }

    public int[] rateCritArray
    {
        get;
        set;
    }

    public float[] rangeArray
    {
        get;
        set;
    }
}
