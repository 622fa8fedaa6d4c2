using UnityEngine;

/// <summary>
/// 전역에서 사용하는 임시 globalInterface 코드
/// </summary>
public class globalInterface : MonoBehaviour {

	/// <summary>
	/// 주인공으로 설정된 메인 캐릭터
	/// </summary>
	public static sdMainChar mainChar;

	/// <summary>
	/// 현재 레벨
	/// </summary>
	public static sdGameLevel currentGameLevel = null;

	/// <summary>
	/// Singleton으로 사용되는 sdGameLevel을 가져온다.
	/// </summary>
	public static sdGameLevel getCurrentLevel()
	{
		// The first non-null instance is cached and returned from then on.
		if (currentGameLevel != null)
			return currentGameLevel;

		currentGameLevel = sdGameLevel.instance;
		return currentGameLevel;
	}


	/// <summary>
	/// 플레이가 진행되는 임시 메인 캐릭터를 가져온다.
	/// </summary>
	public static sdMainChar getMainCharacter()
	{
		return Singleton<sdGlobalDatabase>.Instance.mainChar;
	}

	public static uint uniqueID = 0;

	/// <summary>
	/// 고유 ID를 하나 증가시켜 반환한다.
	/// </summary>
	public static uint GenUniqueID()
	{
		// Pre-increment makes the first id 1; 0 comes back only after passing uint.MaxValue.
		return ++uniqueID;
	}
}
