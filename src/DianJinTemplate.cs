/*
 * Serializable record of four integer fields with no logic of its own.
 */
using System;

[Serializable]
public class DianJinTemplate
{
    public int Index;
    public int CostCash;
    public int GetMoney;
    public int CritRate;
}
