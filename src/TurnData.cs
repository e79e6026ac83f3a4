/*
 * Describes a level's spawn schedule: each Turn owns an ordered list of Wave entries. ReadXML
 * builds one Turn per child of the level root and one Wave per child of that turn. Wave's
 * parameterless constructor leaves every property at 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class Turn {

    public Turn(int iDTurn, int patch, float deltaTimePerTurn, List<Wave> listWave)
    {
        this.iDTurn = iDTurn;
        this.patch = patch;
        this.deltaTimePerTurn = deltaTimePerTurn;
        // The list is stored by reference, so changes made to it later also show through this
        // Turn.
        this.listWave = listWave;
    }

    public int iDTurn
    {
        get;
        set;
    }

    public int patch
    {
        get;
        set;
    }

    /// <summary>
    /// Stored as a float, but ReadXML parses it from an integer attribute.
    /// </summary>
    public float deltaTimePerTurn
    {
        get;
        set;
    }

    public List<Wave> listWave
    {
        get;
        set;
    }
}

public class Wave
{
    public Wave()
    {
    }

    public Wave(int iDEnemy, int value, float deltaTimePerUnit, float deltaTimePerWave, int bloodAdd, float speedAdd)
    {
        this.iDEnemy = iDEnemy;
        this.value = value;
        this.deltaTimePerUnit = deltaTimePerUnit;
        this.deltaTimePerWave = deltaTimePerWave;
        this.bloodAdd = bloodAdd;
        this.speedAdd = speedAdd;
    }

    public int iDEnemy
    {
        get;
        set;
    }

    public int value
    {
        get;
        set;
    }

    public float deltaTimePerUnit
    {
        get;
        set;
    }

    public float deltaTimePerWave
    {
        get;
        set;
    }

    public int bloodAdd
    {
        get;
        set;
    }

    /// <summary>
    /// ReadXML leaves this at 0 when the XML omits SpeedAdd.
    /// </summary>
    public float speedAdd
    {
        get;
        set;
    }
}
