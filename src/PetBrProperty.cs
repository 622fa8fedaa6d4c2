/*
 * Holds one row of pet stat data: identifiers, a description, a required item with count and
 * percent, a level cap and three stat values. The parameterless constructor zeroes every field and
 * sets the description to an empty string.
 */
using System;

public class PetBrProperty
{
    public int Index;
    public int ID;
    public int BR;
    public string DS;
    public int Front_TID;
    public int Front_Count;
    public int Front_Per;
    public int MaxLevel;

    public int CP_MaxHP;
    public int CP_AtkDmgMin;
    public int CP_AtkDmgMax;

    public PetBrProperty()
    {
        Index = 0;
        ID = 0;
        BR = 0;
        DS = string.Empty;
        Front_TID = 0;
        Front_Count = 0;
        Front_Per = 0;
        CP_MaxHP = 0;
        CP_AtkDmgMin = 0;
        CP_AtkDmgMax = 0;
        MaxLevel = 0;
    }

    /// <summary>
    /// Parameter order differs from field order: maxLevel comes before maxHp, minAtk and maxAtk, so
    /// positional calls must follow this signature.
    /// </summary>
    public PetBrProperty(int index, int id, int br, string description, int itemID, int itemCount, int percent, int maxLevel, int maxHp, int minAtk, int maxAtk)
    {
        Index = index;
        ID = id;
        BR = br;
        DS = description;
        Front_TID = itemID;
        Front_Count = itemCount;
        Front_Per = percent;
        
        CP_MaxHP = maxHp;
        CP_AtkDmgMin = minAtk;
        CP_AtkDmgMax = maxAtk;
        MaxLevel = maxLevel;
    }
}
