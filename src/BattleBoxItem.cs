/*
 * Plain data record for one reward box, with public fields and no logic.
 */
using UnityEngine;

public class BattleBoxItem
{
    public uint BoxID;
    public uint Job;
    public uint NeedStar;
    public uint NonMoney;
    public uint NonCash;
    public uint Item1ID;
    public uint Item1Count;
    public bool IsTake;
}
