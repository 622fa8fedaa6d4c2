/*
 * Holds the labels and icon of one party row, plus the level, cost and team ID that the party list
 * window writes into it, so a click on the row can read which team to join and the level it needs.
 */
using UnityEngine;
using static HeaderProto;

public class eyePartyRoom : MonoBehaviour 
{
	public UILabel m_lbLevel;
	public UILabel m_lbCount;
	public UILabel m_lbCaption;
	public UILabel m_lbTeamID;
	public UILabel m_lbDungeonName;
	public UILabel m_lbCost;

	public UISprite m_sprDungeonIcon;

	private int m_iLevel;
	private int m_iCost;
	private ulong m_ulTeamID;

	#region PROPERTY

	public int Level
	{
		get{ return m_iLevel; }
		set{ m_iLevel = value; }
	}

	public int Cost
	{
		get{ return m_iCost; }
		set{ m_iCost = value; }
	}

	public ulong TeamID
	{
		get{ return m_ulTeamID; }
		set{ m_ulTeamID = value; }
	}

	#endregion


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
