/*
 * Data holder for one level's settings and the player's progress in it. Its public fields are
 * filled by other code; only ReliveLimit (1) and ReliveCash (20) have defaults.
 */
using UnityEngine;


public class sdLevelProperty
{
	public int ReliveLimit = 1;
	//当重试次数不够用的时候，可以花钱买
	public int ReliveCash = 20;
	public int ID;
	public string ShowName;
	public string Name;
	public int BattleID;
	public int PrecedentID;
	public int Energy;
	public int DailyTimes;
	public int Level;
	public int[] Drop;
	public int Experience;
	public string LoadingTex;
	public string Scene;
	public int Kill;

	public int MaxResetTime;
	public int ResetCost1;
	public int ResetCost2;
	public int ResetCost3;
	public int ResetCost4;
	public int ResetCost5;
	public int PowerNeed;
	public int MaxSummonCount;
	public int crystal;
	/// <summary>
	/// usedTimes and resetTimes are ushort, so they hold values from 0 to 65535.
	/// </summary>
	public ushort usedTimes;
	public ushort resetTimes;
	//关卡是否有效（已解锁，且未通关，才认为是有效的进入关卡）
	public bool valid;
	public string Description;
	public int SID;
	public string Elementalview;
	
}
