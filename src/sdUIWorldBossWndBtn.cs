/// <summary>
/// The boss windows' start: the fight UI is made ready for the boss level about to load.
/// </summary>
public class sdUIWorldBossWndBtn
{
	public static void OnLoadFightUI(ResLoadParams param, UnityEngine.Object obj)
	{
		Singleton<sdUICharacter>.Instance.ShowFightUi();
	}
}
