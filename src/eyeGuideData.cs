/*
 * Holds one guide step's settings: paired condition, operation and event strings with their
 * parameters, plus byte flags.
 */
using UnityEngine;

public class eyeGuideData
{
	public int Id;
	public int ClassID;
	public string Condition;
	public string ConditionParam;
	public string Operation;
	public string OperationParam;
	public string Event;
	public string EventParam;
	public byte Save;
	public byte Skip;
	public byte Mask;
	public byte Control;

	/// <summary>
	/// Copies every field into a new instance; the strings are immutable, so the copy can be
	/// changed independently.
	/// </summary>
	public eyeGuideData Clone()
	{
		eyeGuideData eyeGuideData = new eyeGuideData();
		eyeGuideData.Id = this.Id;
		eyeGuideData.ClassID = this.ClassID;
		eyeGuideData.Condition = this.Condition;
		eyeGuideData.ConditionParam = this.ConditionParam;
		eyeGuideData.Operation = this.Operation;
		eyeGuideData.OperationParam = this.OperationParam;
		eyeGuideData.Event = this.Event;
		eyeGuideData.EventParam = this.EventParam;
		eyeGuideData.Save = this.Save;
		eyeGuideData.Skip = this.Skip;
		eyeGuideData.Mask = this.Mask;
		eyeGuideData.Control = this.Control;
		return eyeGuideData;
	}
}
