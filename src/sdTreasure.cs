/*
 * Plain data: an item tid with a count, and a text with a delay.
 */
using UnityEngine;
using AssemblyCSharp;
using static HeaderProto;


public class stTreasure
{
    public int tid;
    public int count;
}

public class stScrolltex
{
    public string text;
    public float delayTime;
}
