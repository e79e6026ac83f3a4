/*
 * Holds one bullet type's tuning as parallel arrays, one array per stat. ReadXML gives each array
 * three slots and fills them from one XML child element per stat. Each finished object is appended
 * to StaticLOLDefends.listBulletData, so its position in that list matches the element's position
 * in the bullet XML.
 */
using UnityEngine;

public class BulletData
{
    /// <summary>
    /// Each array reference is stored as given, with no copy, so later writes to a passed array
    /// also show through this object.
    /// </summary>
    public BulletData(float[] speedArray, int[] dameArray, int[] rateSlowArray, int[] percentSlowArray, float[] timeSlowArray, int[] rateStunArray, float[] timeStunArray, 
        int[] rateIceArray, float[] timeIceArray)
    {
        this.speedArray = speedArray;
        this.dameArray = dameArray;
        this.rateSlowArray = rateSlowArray;
        this.percentSlowArray = percentSlowArray;
        this.timeSlowArray = timeSlowArray;
        this.rateStunArray = rateStunArray;
        this.timeStunArray = timeStunArray;
        this.rateIceArray = rateIceArray;
        this.timeIceArray = timeIceArray;
    }

    public float[] speedArray
    {
        get;
        set;
    }

    public int[] dameArray
    {
        get;
        set;
    }

    public int[] rateSlowArray
    {
        get;
        set;
    }

    public int[] percentSlowArray
    {
        get;
        set;
    }

    public float[] timeSlowArray
    {
        get;
        set;
    }

    public int[] rateStunArray
    {
        get;
        set;
    }

    public float[] timeStunArray
    {
        get;
        set;
    }

    public int[] rateIceArray
    {
        get;
        set;
    }

    public float[] timeIceArray
    {
        get;
        set;
    }
}
