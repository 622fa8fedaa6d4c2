using UnityEngine;

/// <summary>
/// The daily training dungeons (pets, money, equipment): times bought of each, the dungeon and
/// level chosen for the next entry and the state of the run in progress.
/// </summary>
public class sdPTManager : Singleton<sdPTManager>
{
	public int m_BuyTimes = 0;
	public int m_MDBuyTimes = 0;
	public int m_FDBuyTimes = 0;

	public eActivityType m_eATType = eActivityType.eAT_Invalid;
	public eActivityType m_ChoiceActivityType = eActivityType.eAT_Invalid;
	public byte m_ChoiceLevel = 0;
	public byte m_MDChoiceLevel = 0;
	public byte m_FDChoiceLevel = 0;
	public string m_ChoiceObjName = string.Empty;

	public string m_AttackInfo = string.Empty;
	public float m_flevelTime = 0.0f;
	public bool mbWin = false;

	/// <summary>
	/// The stage's time is up and the run is won: the clock stops at the time the fight took.
	/// </summary>
	public void PT_End()
	{
		mbWin = true;
		m_flevelTime = Singleton<sdUICharacter>.Instance.fightTime;
		sdTimeCountDown2.isSceneLoadedOver = false;
	}
}
