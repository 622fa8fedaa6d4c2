using UnityEngine;

/// <summary>
/// The in-battle HUD on the FightUi window.
/// </summary>
public class sdFightUi : MonoBehaviour
{
	public bool m_isRemoveDebuff;
}
