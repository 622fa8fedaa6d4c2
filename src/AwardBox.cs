using System;

[Serializable]
public class AwardBox
{
	public int BoxID;
	public int NeedScore;
	public int ItemId1;
	public int ItemNum1;
	public int ItemId2;
	public int ItemNum2;
	public int ItemId3;
	public int ItemNum3;
	public int ItemId4;
	public int ItemNum4;
}
