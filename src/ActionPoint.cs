using System;

[Serializable]
public class ActionPoint
{
	public int SpiritNum;
	public int CostNonCash;
	public int NeedVIPLevel;
}
