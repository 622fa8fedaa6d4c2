using UnityEngine;

/// <summary>
/// The party dungeon played with a friend's stored character instead of a live one: the friend
/// the server sent, the dungeon level and the result of the run.
/// </summary>
public class eyeAsyncPveMgr : Singleton<eyeAsyncPveMgr>
{
	public enum RESULT
	{
		RESULT_WIN = 0,
	}

	public sdPlayerProperty BaseProperty_Accesor = null;
	public HeaderProto.SSimplePetInfo[] PetSimpleInfo = null;
	public CliProto.SC_ASSIST_RESULT_ACK Result = null;
	public int Scene = 0;
	public sdGameActor m_Assistant = null;

	public void Set_AssistInfo(HeaderProto.SAssistRsRoleInfo info)
	{
		BaseProperty_Accesor = new sdPlayerProperty();
		BaseProperty_Accesor.Init(info.m_BaseInfo);
		if (sdGameLevel.instance != null && sdGameLevel.instance.levelType == sdGameLevel.LevelType.Async_PVE)
		{
			CreateAssistant();
		}
		else
		{
			sdGameLevel.notifyLevelStart += CreateAssistant;
		}
	}

	/// <summary>
	/// The helper's stored self joins the dungeon beside the birth point, once it has started.
	/// </summary>
	void CreateAssistant()
	{
		sdGameLevel level = sdGameLevel.instance;
		if (level == null || level.levelType != sdGameLevel.LevelType.Async_PVE || BaseProperty_Accesor == null)
		{
			return;
		}
		m_Assistant = level.CreateNetChar(new sdGameActorCreateInfo(BaseProperty_Accesor), level.birthPosition + Vector3.right * 2f, level.birthDirection);
		if (m_Assistant != null)
		{
			m_Assistant.Property = BaseProperty_Accesor;
		}
	}

	/// <summary>
	/// A new run starts: the last run's result and assistant are gone.
	/// </summary>
	public void GameStart()
	{
		Result = null;
		m_Assistant = null;
	}
}
