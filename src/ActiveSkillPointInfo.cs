/*
 * Holds three plain integer fields, an index and two level values, with no behavior of its own.
 */
using System;

public struct ActiveSkillPointInfo
{
    public int Index;
    public int Level2;
    public int Level3;
}
