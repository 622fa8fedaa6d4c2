/*
 * When hit, this trigger waits a start delay and forwards the hit to each enter receiver. It then
 * starts play by resetting the timers for the level type, the shortcut cooldowns, the combo window
 * and the fever totals. Right after that it runs its own leave path. That path waits the end
 * delay, clears the countdown's scene-loaded flag for the None and Async_PVE level types, and
 * forwards to each leave receiver. Both steps are coroutines, so their delays run across frames.
 */
using UnityEngine;
using System.Collections;

public class eyeGameStartTrigger : sdBaseTrigger
{
	//======================================
	// Member Variable Definition
	//======================================
	public float	m_fStartDelayTime;				// 활성화 딜레이 시간
	public float	m_fEndDelayTime;				// 비활성화 딜레이 시간



	//======================================
	// Monobehavior Implementation Codes
	//======================================
	public override void OnTriggerHitted(GameObject obj, int[] param)
	{
		base.OnTriggerHitted(obj, param);
		// The base call runs even when the trigger is no longer live, and the incoming param array
		// is replaced by zeros before entering.
		if (!live) return;

		WhenEnterTrigger(obj, new int[] {0, 0, 0, 0});
	}



	//======================================
	// Member Function Definition
	//======================================	
	protected override void WhenEnterTrigger(GameObject obj, int[] param)
	{
		// With OnceLife, live is cleared before the coroutine starts, so a second hit during the
		// start delay stops at the live check instead of starting another run.
		if (OnceLife)
		{
			live = false;
		}
		StartCoroutine(StartTrigger());
	}	
	
	protected override void WhenLeaveTrigger(GameObject obj, int[] param)
	{
		StartCoroutine(EndTrigger());		
	}
	
	IEnumerator StartTrigger()
	{
		yield return new WaitForSeconds(m_fStartDelayTime);
		
		// Receivers and iEnterParams are read by the same index, so iEnterParams needs at least as
		// many entries as enterReceivers.
		if (enterReceivers != null)
		{
			for (int a=0; a<enterReceivers.Length; a++)
			{
				if (enterReceivers[a] != null)
				{
					enterReceivers[a].OnTriggerHitted(gameObject, iEnterParams[a].v);
				}
			}
		}
		
		// 게임 처음 시작
		GameStart();
		
		// Leave is chained directly after GameStart rather than waiting for an exit, so the end
		// delay counts from game start.
		WhenLeaveTrigger(gameObject, new int[] {0, 0, 0, 0});
	}
	
	IEnumerator EndTrigger()
	{
		yield return new WaitForSeconds(m_fEndDelayTime);

		// After the end delay, one further frame passes before the level type is checked.
		yield return null;

		// 튜토리얼/이벤트 스테이지인 경우
		switch(sdGameLevel.instance.levelType)
		{
			// For None and Async_PVE, the flag that GameStart set true is set back to false; other
			// level types leave it as it was.
			case sdGameLevel.LevelType.None:
			case sdGameLevel.LevelType.Async_PVE:							/// 유럽서버 비동기PVE
				// 타임을 카운팅한다.
				sdTimeCountDown2.isSceneLoadedOver = false;
			break;
		}
		
		if (leaveReceivers != null)
		{
			for (int b=0; b<leaveReceivers.Length; b++)
			{
				if (leaveReceivers[b] != null)
				{
					leaveReceivers[b].OnTriggerHitted(gameObject, iLeaveParams[b].v);
				}
			}
		}
	}

	// 게임 시작
	void GameStart()
	{
		// 튜토리얼/이벤트 스테이지인 경우
		switch(sdGameLevel.instance.levelType)
		{
			// Only None, MD_Level, FD_Level, PET_TRAIN and Async_PVE set isSceneLoadedOver. PVP
			// and FmTower call TickEnd on their managers instead, and any other type goes straight
			// to the shared resets below.
			case sdGameLevel.LevelType.None:							/// 튜토리얼
				// 타임을 카운팅한다.
				sdTimeCountDown2.isSceneLoadedOver = true;
				Singleton<sdUICharacter>.Instance.fightTime = 0.0f;
			break;
			case sdGameLevel.LevelType.PVP:								/// PVP
				Singleton<sdPVPManager>.Instance.TickEnd();
			break;
			case sdGameLevel.LevelType.MD_Level:						/// 마법던전
			case sdGameLevel.LevelType.FD_Level:						/// 해상던전
			case sdGameLevel.LevelType.PET_TRAIN:						/// 펫 육성하기
				Singleton<sdUICharacter>.Instance.fightTime	= 0.0f;
				Singleton<sdPTManager>.Instance.m_flevelTime =	0.0f;
				sdTimeCountDown2.isSceneLoadedOver = true;
			break;
			case sdGameLevel.LevelType.FmTower:							/// 마법탑
				Singleton<sdFmTowerManager>.Instance.TickEnd();
			break;
			case sdGameLevel.LevelType.Async_PVE:							/// 유럽서버 비동기PVE
				// 타임을 카운팅한다.
				sdTimeCountDown2.isSceneLoadedOver	= true;
			break;
		}
		
		// 각종 단축키 Cool 타임을 초기화 한다.
		Singleton<sdUICharacter>.Instance.ResetShortCutCoolDown();
		// 콤보 윈도우를 보여준다.
		Singleton<sdUICharacter>.Instance.ShowComboWnd(true, 0);
		
		// 피버 포인트를 초기화 한다				
		EyeGlobal.sumFeverPoint			= 0;
		// The six fever totals are zeroed after the switch, so this happens for every level type.
		EyeGlobal.sumFeverTimePoint		= 0;
		EyeGlobal.sumFeverDodgePoint	= 0;
		EyeGlobal.sumFeverComboPoint	= 0;
		EyeGlobal.sumFeverSkillPoint	= 0;
		EyeGlobal.sumFeverSuperPoint	= 0;
	}
}
