/*
 * Drives the tower-climb window. It shows the five floors of the current group and the five of the
 * next group, a reward panel for the floor (fight drops, buff choices or a treasure box), and the
 * player's points and coins, all read from sdFmTowerManager and sdConfDataMgr. ActiveFmTowerWnd
 * resets every animation flag, requests fresh tower info, loads the box model and draws the window
 * for the last floor shown. Update then advances three timed state machines each frame: the
 * floor-advance sequence (m_showStep), the buff fly effect (bBeginBuffFly) and the box-open
 * sequence (m_bPlayBoxMoveAnm). The floor sequence pauses while either of the other two is
 * running. A sequence starts only when a caller sets m_showStep to Begin or m_bPlayBoxMoveAnm to
 * true, or calls OnBuffFlashAnm; the static flags are shared by every instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Layout positions such as (191,-212)/(191,430) for the right panel and (213,70)/(213,630) for the
/// left frames are repeated in ActiveFmTowerWnd, ReflashTowerUI, the tweens and
/// OnLeftFrameBeginMove, so changing one position means changing every copy.
/// </summary>
public class sdUIFmTowerWnd : CBaseUI
{
	/// <summary>
	/// Steps of the floor-advance sequence run by UpdateWndAnimation. Each plain step starts an
	/// action and moves to its ...Time step, which waits on m_fmtshowstepTime before moving on; End
	/// means the sequence is idle.
	/// </summary>
	public enum fmtWndShowStep
	{
		fmtWnd_ShowStep_Begin,
		fmtWnd_ShowStep_RightFrameUp,
		fmtWnd_ShowStep_RightFrameUpTime,
		fmtWnd_ShowStep_LastTowerDead,
		fmtWnd_ShowStep_LastTowerDeadTime,
		fmtWnd_ShowStep_LeftFrameDown,
		fmtWnd_ShowStep_LeftFrameDownTime,
		fmtWnd_ShowStep_CurTowerAppear,
		fmtWnd_ShowStep_CurTowerAppearTime,
		fmtWnd_ShowStep_RightFrameDown,
		fmtWnd_ShowStep_RightFrameDownTime,
		fmtWnd_ShowStep_End
	}

	public GameObject label_star; //剩余积分
	public GameObject label_money; //金币
	
	public GameObject LeftFrameUp;
	public GameObject picNum; //层数
	public GameObject picBuff; //buff
	public GameObject picBuffIcon; //buff bg icon
	public GameObject buffAlpha; //buffAlpha
	
	//塔
	public GameObject towerItem0;
	public GameObject towerItem1;
	public GameObject towerItem2;
	public GameObject towerItem3;
	public GameObject towerItem4;
	
	public GameObject LeftFrameUpTop;
	public GameObject picNextNum; //层数
	public GameObject picNextBuffIcon; //buff bg icon 
	
	//塔
	public GameObject towerNextItem0;
	public GameObject towerNextItem1;
	public GameObject towerNextItem2;
	public GameObject towerNextItem3;
	public GameObject towerNextItem4;
	
	//右边
	public GameObject RightPanel; //右边面板
	
	public GameObject lbNowLevel; //当前层数
	
	//打怪
	public GameObject lbtitleKill;
	public GameObject bt_dropout1; //奖励
	public GameObject bt_dropout2; //奖励
	public GameObject bt_dropout3; //奖励
	public GameObject bt_dropout4; //奖励
	public GameObject bt_PetTeam1; //宠物
	public GameObject bt_PetTeam2; //宠物

	
	//钱币buff
	public GameObject lbtitleBuff;
	public GameObject lbbuffmoney;
	public GameObject buff1; //buff
	public GameObject buff2; //buff
	public GameObject buff3; //buff
	
	//宝箱
	public GameObject lbtitleBox;
	public GameObject box_dropout1; //奖励
	public GameObject box_dropout2; //奖励
	public GameObject box_dropout3; //奖励
	public GameObject box_dropout4; //奖励



	
	//宝箱模型
	public GameObject boxModelLeft;
	/// <summary>
	/// Static, so one box model is shared by all instances. LoadBoxModel destroys the previous
	/// model before loading a new one, and UpdateBoxAnimation needs it loaded before the box
	/// sequence starts.
	/// </summary>
	private static GameObject m_BoxModel; //变形宝箱模型
	/// <summary>
	/// Active state of the box saved by OnShopWndShow and restored by OnShopWndClose; it is false
	/// until OnShopWndShow has run.
	/// </summary>
	private bool bNeedShowBoxModel; //是否展示宝箱模型

	public GameObject lbWelcome; //欢迎语
	
	public GameObject Fx_BuffFly;
	/// <summary>
	/// Runtime copy of Fx_BuffFly made by OnBuffBeginFly; UpdateBuffFly destroys it after one
	/// second of flight.
	/// </summary>
	private GameObject Fx_BuffFlyCopy;

	private const int MAX_PET_SLOT = 6;
	/// <summary>
	/// Filled in Awake from the children pet_slot_0 to pet_slot_5 of pTrans_pet; Refresh_my_pet
	/// indexes it 0-5.
	/// </summary>
	private sdUIPetHead[] m_Pet_slot = new sdUIPetHead[MAX_PET_SLOT];
	private UISprite[] m_spPet_slot_mark = new UISprite[MAX_PET_SLOT];
	public Transform pTrans_pet;

	/// <summary>
	/// Public and static: the sequence stays at End until a caller sets it to Begin, and
	/// ActiveFmTowerWnd forces it back to End.
	/// </summary>
	public static fmtWndShowStep m_showStep = fmtWndShowStep.fmtWnd_ShowStep_End;
	/// <summary>
	/// Seconds counted by whichever ...Time step is active; each action step sets it to zero before
	/// handing over.
	/// </summary>
	public static float m_fmtshowstepTime; //时间
	
	//宝箱动画
	public static bool m_bBoxOpenAgain = false; //宝箱再次开启
	public bool m_bPlayBoxMoveAnm = false; //开始播放
	public float m_fPlayBoxAnmTime = 0; //动画计时器
	/// <summary>
	/// 0 starts the move, 1 waits for the move and then opens, 2 waits for the open, 3 hands out
	/// rewards.
	/// </summary>
	public int m_iBoxAnmState = 0; //动画状态
	
	//buff动画
	public int m_iBuffAnmState = 0; //动画状态
	public static bool bBeginBuffFly = false; //开始buff飞行
	/// <summary>
	/// Which of the three buff choices (0-2) the fly effect starts from. OnBuffFlashAnm does not
	/// set it, so it must be set before the flight launches.
	/// </summary>
	public static int iBuffFlyIndex = -1; //buff ui动画播放
	private float fBuffFlyTime = 0; //buff飞行计时器

	/// <summary>
	/// Reset to -1 by ActiveFmTowerWnd and by each ReflashBuffFrameUI.
	/// </summary>
	public int m_iSelectBuffIndex = -1; //选择了几次buff
	
	private GameObject copyBoxOpenAnm = null; //配置脚本传递到模型之外播放
	
	/// <summary>
	/// Filled by other code before the box sequence; state 3 of UpdateBoxAnimation turns it into
	/// the reward popup and then clears it.
	/// </summary>
	public List<GetItemTips.ItemInfo> m_AwardList = new List<GetItemTips.ItemInfo>();//开箱子的奖励
	
	public GameObject m_preWnd = null; //上一个界面

	public override eUI Get_ui_type() {
		return eUI.PVP_DEMON;
	}

	public override void Show()
	{
		// Plays the open animation, resets and draws the window with no previous window, then sets
		// the top bar title and the normal pet book.
		WndAni.ShowWndAni(gameObject ,true ,"w_black" ,0.1f);
		ActiveFmTowerWnd(null);
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("214"));
		//设置当前图册
		Singleton<sdNewPetMgr>.Instance.Set_current_book( HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL );
	}

	public override void Hide()
	{
		WndAni.HideWndAni(gameObject, true,"w_black");

		// Closing from inside a tower level returns to the main city. Otherwise, when the current
		// floor is outside 1-30, activity times are requested again.
		if(sdGameLevel.instance.levelType == sdGameLevel.LevelType.FmTower) 
		{
			sdUICharacter.JumpToMainCity();
		}
		else if(Singleton<sdFmTowerManager>.Instance.m_CurTowerID < 1 || Singleton<sdFmTowerManager>.Instance.m_CurTowerID > 30)
		{
			sdActGameMsg.Send_CS_ACTIVITY_TIMES_INFO_REQ();
		}
		
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}
	
	public override bool Back()
	{
		return true;
	}

	void Awake()
	{
		// Each slot object must have children named "$PetHead" and "sp_mark"; GetComponent is
		// called on them directly.
		for (int i = 0; i < MAX_PET_SLOT; i++)
		{
			Transform tr_slot = EyeUtil.FindChild(pTrans_pet, "pet_slot_" + i);
			m_Pet_slot[i] = EyeUtil.FindChild(tr_slot, "$PetHead").GetComponent<sdUIPetHead>();
			m_spPet_slot_mark[i] = EyeUtil.FindChild(tr_slot, "sp_mark").GetComponent<UISprite>();
		}
	}
	
	void Update()
	{	
		// Sets the level's isChangeUIShaderDir flag on every frame where it is false, while this
		// component updates.
		if (!sdGameLevel.instance.isChangeUIShaderDir) {
			sdGameLevel.instance.isChangeUIShaderDir = true;
		}

		if(gameObject.activeSelf)
		{
			// The floor sequence is updated before the buff and box sequences. On the frame one of
			// those ends, the floor sequence has already returned, so it resumes one frame later.
			UpdateWndAnimation();
			UpdateBuffFly();
			UpdateBoxAnimation();
		}
	}
	
	public void UpdateWndAnimation()
	{
		// A running buff fly or box sequence freezes this sequence, including its timer, because
		// the timer only advances further down.
		if(bBeginBuffFly || m_bPlayBoxMoveAnm)
		{
			return;
		}
		
		//这里由于打枪的关系，在层数增加的时候展示这个步骤，其他情况直接更新界面
		if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_End)
		{
			return;
		}
		
		//有层数的增加
		if(Singleton<sdFmTowerManager>.Instance.m_LastTowerID != Singleton<sdFmTowerManager>.Instance.m_CurTowerID)
		{
			if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_Begin)
			{
				// -1 means no previous floor was shown. ActiveFmTowerWnd then places the right
				// panel raised, so raising it, the old floor's death and any group slide are all
				// skipped.
				if(Singleton<sdFmTowerManager>.Instance.m_LastTowerID == -1)
				{
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppear;
				}
				else
				{
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_RightFrameUp;
				}
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_RightFrameUp)
			{
				if(RightPanel)
				{
					// Snaps the panel to the lowered position, then tweens it up over 0.5s; the
					// wait step below uses the same 0.5s.
					RightPanel.transform.localPosition = new Vector3(191.0f, -212.0f, 0);
					TweenPosition tweenPos = RightPanel.GetComponent<TweenPosition>();
					if(tweenPos != null)
					{
						tweenPos.from = new Vector3(191.0f, -212.0f, 0);
						tweenPos.to = new Vector3(191.0f, 430.0f, 0);
						tweenPos.delay = 0.0f;
						tweenPos.duration = 0.5f;
						tweenPos.tweenFactor = 0;
						tweenPos.enabled = true;
						tweenPos.PlayForward();
					}	
				}
				
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/panel_fly.wav");
				m_showStep = fmtWndShowStep.fmtWnd_ShowStep_RightFrameUpTime;
				m_fmtshowstepTime = 0;
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_RightFrameUpTime)
			{
				// Unscaled time keeps the sequence running when Time.timeScale changes.
				m_fmtshowstepTime += Time.unscaledDeltaTime;
				if(m_fmtshowstepTime >= 0.5f)
				{
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_LastTowerDead;	//左边从第一个开始移动
				}
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_LastTowerDead)
			{
				// GetTowerItem searches only the current group's five items. The old floor is
				// still found here because the layout has not yet been redrawn for the new floor.
				GameObject lastTowerObj = GetTowerItem(Singleton<sdFmTowerManager>.Instance.m_LastTowerID);
				if(lastTowerObj != null)
				{
					lastTowerObj.GetComponent<sdUIFmTowerLayer>().SetTowerLayerDeadAnm();
				}
				
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/title_close.wav");
				m_showStep = fmtWndShowStep.fmtWnd_ShowStep_LastTowerDeadTime;
				m_fmtshowstepTime = 0;
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_LastTowerDeadTime)
			{
				m_fmtshowstepTime += Time.unscaledDeltaTime;
				// The wait uses the same sdUIFmTowerLayer.m_fMoveSpeed value that the layer
				// component exposes for its animation length.
				if(m_fmtshowstepTime >= sdUIFmTowerLayer.m_fMoveSpeed)
				{
					// Floors 6, 11, 16, 21 and 26 each start a new five-floor group, so the left
					// frames slide to bring the next group into view. For example, moving from 5
					// to 6 slides the frames, but moving from 6 to 7 does not.
					if(Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 6 ||
						Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 11 ||
						Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 16 ||
						Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 21 ||
						Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 26 )
					{
						m_showStep = fmtWndShowStep.fmtWnd_ShowStep_LeftFrameDown;
					}
					else
					{
						m_showStep = fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppear;
					}
				}
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_LeftFrameDown)
			{
				// Starts both left-frame tweens: the lower frame moves down out of the way while
				// the upper frame, which shows the next group, moves into its place.
				OnLeftFrameBeginMove();
				
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/stonepanel_fly.wav");
				m_showStep = fmtWndShowStep.fmtWnd_ShowStep_LeftFrameDownTime;
				m_fmtshowstepTime = 0;
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_LeftFrameDownTime)
			{
				m_fmtshowstepTime += Time.unscaledDeltaTime;
				// Matches the 1.0s duration of both tweens started by OnLeftFrameBeginMove.
				if(m_fmtshowstepTime >= 1.0f)
				{	
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppear;
				}
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppear)
			{
				// Redraws everything for the new floor. ReflashTowerUI snaps both left frames back
				// to their rest positions and refills the current group, so after a slide the
				// lower frame shows the group the upper frame just brought in.
				OnOpenWnd(Singleton<sdFmTowerManager>.Instance.m_CurTowerID);
				
				GameObject curTowerObj = GetTowerItem(Singleton<sdFmTowerManager>.Instance.m_CurTowerID);
				if(curTowerObj != null)
				{
					// Looked up after the redraw, so the item found is the one now holding the
					// current floor.
					curTowerObj.GetComponent<sdUIFmTowerLayer>().SetTowerLayerReliveAnm();
				}
				
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/title_open.wav");
				m_showStep = fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppearTime;
				m_fmtshowstepTime = 0;
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_CurTowerAppearTime)
			{
				m_fmtshowstepTime += Time.unscaledDeltaTime;
				if(m_fmtshowstepTime >= sdUIFmTowerLayer.m_fMoveSpeed)
				{	
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_RightFrameDown;
				}
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_RightFrameDown) 
			{
				if(RightPanel)
				{
					// Mirror of the raise step: snaps the panel to the raised position and tweens
					// it down to the lowered one over 0.5s.
					RightPanel.transform.localPosition = new Vector3(191.0f, 430.0f, 0);
					TweenPosition tweenPos = RightPanel.GetComponent<TweenPosition>();
					if(tweenPos != null)
					{
						tweenPos.from = new Vector3(191.0f, 430.0f, 0);
						tweenPos.to = new Vector3(191.0f, -212.0f, 0);
						tweenPos.delay = 0.0f;
						tweenPos.duration = 0.5f;
						tweenPos.tweenFactor = 0;
						tweenPos.enabled = true;
						tweenPos.PlayForward();
					}	
				}
					
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/panel_fly.wav");
				m_showStep = fmtWndShowStep.fmtWnd_ShowStep_RightFrameDownTime;
				m_fmtshowstepTime = 0;
			}
			else if(m_showStep == fmtWndShowStep.fmtWnd_ShowStep_RightFrameDownTime)
			{
				m_fmtshowstepTime += Time.unscaledDeltaTime;
				if(m_fmtshowstepTime >= 0.5f)
				{	
					// Only the move from floor 30 to floor 31 plays the success sound.
					if(Singleton<sdFmTowerManager>.Instance.m_LastTowerID == 30 && 
					    Singleton<sdFmTowerManager>.Instance.m_CurTowerID == 31)
					{
						Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/fmt_succes.wav");
					}	
				
					// Setting last equal to current is what keeps this sequence from running again
					// until the current floor changes.
					Singleton<sdFmTowerManager>.Instance.m_LastTowerID = Singleton<sdFmTowerManager>.Instance.m_CurTowerID;
					
					m_showStep = fmtWndShowStep.fmtWnd_ShowStep_End;
					m_fmtshowstepTime = 0;
				}
			}
		}
	}
	
	public void UpdateBuffFly()
	{
		if(bBeginBuffFly)
		{
			// OnBuffFlashAnm started a 0.5s flash on the chosen buff; this state waits out that
			// flash before launching the fly effect.
			if(m_iBuffAnmState == 0)	//buff未展开状态
			{
				fBuffFlyTime += Time.unscaledDeltaTime;
				if(fBuffFlyTime >= 0.5f)
				{
					OnBuffBeginFly(iBuffFlyIndex);
					
					fBuffFlyTime = 0;
					m_iBuffAnmState = 1;
				}
			}
			else if(m_iBuffAnmState == 1)	//飞行过程中
			{
				fBuffFlyTime += Time.unscaledDeltaTime;
				// The flight copy lives for 1.0s. It is then destroyed, and buffAlpha fades in
				// over 0.5s.
				if(fBuffFlyTime >= 1.0f)
				{
					if(Fx_BuffFlyCopy)
					{
						Destroy(Fx_BuffFlyCopy);
					}
					Fx_BuffFlyCopy = null;
					
					//开始播放buff展开gif
					if(buffAlpha)
					{
						TweenAlpha tweenAlpha = buffAlpha.GetComponent<TweenAlpha>();
						if(tweenAlpha != null)
						{
							tweenAlpha.from = 0.0f;
							tweenAlpha.to = 1.0f;
							tweenAlpha.delay = 0.0f;
							tweenAlpha.duration = 0.5f;
							tweenAlpha.tweenFactor = 0;
							tweenAlpha.enabled = true;
							tweenAlpha.PlayForward();
						}
					}
					
					fBuffFlyTime = 0;
					m_iBuffAnmState = 2;
				}
			}
			else if(m_iBuffAnmState == 2)	//播放展开动画
			{
				fBuffFlyTime += Time.unscaledDeltaTime;
				if(fBuffFlyTime >= 0.25f)
				{
					// Shows the buff now at m_BuffList[0] and announces it. Counting from
					// OnBuffFlashAnm, the whole buff sequence takes about 0.5 + 1.0 + 0.25 =
					// 1.75s.
					ReflashCurBuffIcon();
					ShowBuffMsgLine();
				
					m_iBuffAnmState = 0;
					bBeginBuffFly = false;
					fBuffFlyTime = 0;
				}
			}
		}
	}

	//宝箱动画
	public void UpdateBoxAnimation()
	{
		if(m_bPlayBoxMoveAnm)
		{
			// The timer advances before the state checks, and state 0 does not reset it. The 1.0s
			// wait in state 1 therefore counts from the frame state 0 ran, which matches the 1.0s
			// move tween.
			m_fPlayBoxAnmTime += Time.unscaledDeltaTime;

			if(m_iBoxAnmState == 0)
			{
				if(copyBoxOpenAnm != null)
				{
					Destroy(copyBoxOpenAnm);
					copyBoxOpenAnm = null;
				}

				//播放移动的状态
				//隐藏所有的特效
				m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(false);
				m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
				m_BoxModel.transform.FindChild("FX_BoxSOpen").gameObject.SetActive(false);
				
				//播放移动动画
				sdConfDataMgr.Instance().OnModelPlayAnm(m_BoxModel, "treasurechest_translate", false);

				TweenPosition tweenPos = m_BoxModel.GetComponent<TweenPosition>();
				if(tweenPos != null)
				{
					// Moves from the same rest pose used by ReSetBoxModelPostion to the same pose
					// used by MoveBoxToCenter, over 1.0s.
					tweenPos.from = new Vector3(0.0f, -110.0f, -200.0f);
					tweenPos.to = new Vector3(-360.0f, -30.0f, -200.0f);
					tweenPos.delay = 0.0f;
					tweenPos.duration = 1.0f;
					tweenPos.tweenFactor = 0;
					tweenPos.enabled = true;
					tweenPos.PlayForward();
				}
				
				TweenScale tweenScl = m_BoxModel.GetComponent<TweenScale>();
				if(tweenScl != null)
				{
					tweenScl.from = new Vector3(2.5f, 2.5f, 2.5f);
					tweenScl.to = new Vector3(3.5f, 3.5f, 3.5f);
					tweenScl.delay = 0.0f;
					tweenScl.duration = 1.0f;
					tweenScl.tweenFactor = 0;
					tweenScl.enabled = true;
					tweenScl.PlayForward();
				}

				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/box_fly.wav");
				m_iBoxAnmState = 1;
			}
			else if(m_iBoxAnmState == 1)
			{
				if(m_fPlayBoxAnmTime >= 1.0f)
				{
					//播放宝箱打开的动画
					m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(false);
					m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
					m_BoxModel.transform.FindChild("FX_BoxSOpen").gameObject.SetActive(false);

					//播放打开动画，额外创建一个打开特效
					if(copyBoxOpenAnm != null)
					{
						Destroy(copyBoxOpenAnm);
						copyBoxOpenAnm = null;
					}
					
					// The effect is copied rather than enabled on the template, so the template
					// stays hidden and the copy can be destroyed on its own when the wait ends or
					// the window reopens.
					if(m_bBoxOpenAgain)
					{
						copyBoxOpenAnm = Instantiate(m_BoxModel.transform.FindChild("FX_BoxSOpen").gameObject) as GameObject;
						copyBoxOpenAnm.name = "FX_BoxSOpenCopy";
						copyBoxOpenAnm.transform.parent = m_BoxModel.transform;
						copyBoxOpenAnm.transform.localPosition = new Vector3(-0.1606665f, 0.2412776f, -0.8136206f);
						copyBoxOpenAnm.transform.localRotation = Quaternion.Euler(0, 90, 0);
						copyBoxOpenAnm.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
						copyBoxOpenAnm.SetActive(true);
						sdConfDataMgr.Instance().OnModelPlayAnm(m_BoxModel, "treasurechest_open_shortly", false);
					}
					else
					{
						copyBoxOpenAnm = Instantiate(m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject) as GameObject;
						copyBoxOpenAnm.name = "FX_BoxOpenCopy";
						copyBoxOpenAnm.transform.parent = m_BoxModel.transform;
						copyBoxOpenAnm.transform.localPosition = new Vector3(-0.1606665f, 0.2412776f, -0.8136206f);
						copyBoxOpenAnm.transform.localRotation = Quaternion.Euler(0, 90, 0);
						copyBoxOpenAnm.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
						copyBoxOpenAnm.SetActive(true);
						sdConfDataMgr.Instance().OnModelPlayAnm(m_BoxModel, "treasurechest_open", false);
					}

					Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/box_open.wav");
					m_iBoxAnmState = 2;
					m_fPlayBoxAnmTime = 0;
				}
			}
			else if(m_iBoxAnmState == 2)
			{
				if(m_bBoxOpenAgain)
				{
					// The wait is 3.0s for a repeat open and 6.5s for a first open.
					if(m_fPlayBoxAnmTime >= 3.0f)
					{
						m_iBoxAnmState = 3;
						m_fPlayBoxAnmTime = 0;
						
						m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(false);
						m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
						if(copyBoxOpenAnm != null)
						{
							Destroy(copyBoxOpenAnm);
							copyBoxOpenAnm = null;
						}
					}
				}
				else
				{
					if(m_fPlayBoxAnmTime >= 6.5f)
					{
						m_iBoxAnmState = 3;
						m_fPlayBoxAnmTime = 0;
						
						m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(false);
						m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
						if(copyBoxOpenAnm != null)
						{
							Destroy(copyBoxOpenAnm);
							copyBoxOpenAnm = null;
						}
					}
				}
			}
			else if(m_iBoxAnmState == 3)
			{
				// The flags are reset first, so this state runs only once per sequence.
				m_bPlayBoxMoveAnm = false;
				m_fPlayBoxAnmTime = 0;
				m_iBoxAnmState = 0;
				
				int iNoIDCnt = 0;

				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/accept_prize.wav");
				// Only item id and count go into the popup list. m_itemUID is used just to count
				// awards with UID 0; any such award adds one yellow message line.
				GetItemTips.ItemInfo[] list = new GetItemTips.ItemInfo[m_AwardList.Count];
				for(int i=0;i < m_AwardList.Count;i++)
				{
					list[i] = new GetItemTips.ItemInfo(m_AwardList[i].m_itemId,m_AwardList[i].m_itemNum);
					
					if(m_AwardList[i].m_itemUID == 0)
					{
						iNoIDCnt++;
					}
				}
				
				if(iNoIDCnt > 0)
				{
					Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6338"),Color.yellow,0,false);
				}
				
				Singleton<GetItemTips>.Instance.Init(EyeLocale.GetLocalText("5422"),list,m_AwardList.Count,0.3f,null);
				Singleton<GetItemTips>.Instance.OpenPanel();

				m_AwardList.Clear();
			}
		}
	}

	/// <summary>
	/// Call order matters: reset state, request server info, load the box, then draw for
	/// m_LastTowerID. The floor sequence later moves the display on to m_CurTowerID.
	/// </summary>
	public void ActiveFmTowerWnd(GameObject PreWnd)
	{
		m_preWnd = PreWnd;
		
		//展示状态初始化
		m_showStep = fmtWndShowStep.fmtWnd_ShowStep_End;
		m_fmtshowstepTime = 0;

		bBeginBuffFly = false;
		iBuffFlyIndex = -1;
		fBuffFlyTime = 0;

		m_iSelectBuffIndex = -1;

		//重置动画状态
		m_iBoxAnmState = 0;
		m_bPlayBoxMoveAnm = false;
		m_fPlayBoxAnmTime = 0;

		m_bBoxOpenAgain = false;
		if(copyBoxOpenAnm != null)
		{
			Destroy(copyBoxOpenAnm);
			copyBoxOpenAnm = null;
		}

		m_AwardList.Clear();

		//发送玩家获取爬塔信息
		sdFmTowerMsg.Send_CS_FMTOWER_INFO_REQ();

		//以新箱子模型创建，一定要先创建好数据
		LoadBoxModel();

		//初始化界面
		OnOpenWnd(Singleton<sdFmTowerManager>.Instance.m_LastTowerID);

		//展示右边界面--每次从关卡回来，直接处于右边界面的展示状态
		if(Singleton<sdFmTowerManager>.Instance.m_LastTowerID == -1)
		{
			// With no previous floor, the panel starts raised, which fits the sequence that goes
			// straight to lowering it. Otherwise it starts lowered.
			RightPanel.transform.localPosition = new Vector3(191.0f, 430.0f, 0);
		}
		else
		{
			RightPanel.transform.localPosition = new Vector3(191.0f, -212.0f, 0);
		}
	}

	/// <summary>
	/// Money, buff icon, left tower frames and right panel are refreshed in that order, all for the
	/// given floor.
	/// </summary>
	public void OnOpenWnd(int iTowerID)
	{
		ReflashMoneyUI();
		
		ReflashCurBuffIcon();
		
		ReflashTowerUI(iTowerID);
		
		ShowRightFrameUI(iTowerID);
	}
	
	public void ReflashMoneyUI()
	{
		//剩余积分--服务器数据
		if(label_star)
		{
			label_star.GetComponent<UILabel>().text = Singleton<sdFmTowerManager>.Instance.m_Stars.ToString();
		}

		//金币--服务器数据
		ulong money = (ulong)Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.NewCoin3;
		if(label_money)
		{
			label_money.GetComponent<UILabel>().text = money.ToString();
		}
	}

	/// <summary>
	/// Fills the left side for a floor: resets both frames, sets the floor label, then fills the
	/// five current and five next tower items.
	/// </summary>
	public void ReflashTowerUI(int iTowerID)
	{
		if(LeftFrameUp)
		{
			LeftFrameUp.transform.localPosition = new Vector3(213.0f, 70.0f, 0);
		}
		
		if(LeftFrameUpTop)
		{
			LeftFrameUpTop.transform.localPosition = new Vector3(213.0f, 630.0f, 0);
		}

		//当前层数
		if(lbNowLevel)
		{
			// Floors 1-30 show the formatted floor text. Any other value, such as -1 or 31, shows
			// the fixed text instead.
			if(iTowerID >= 1 &&  iTowerID <= 30)
			{
				lbNowLevel.GetComponent<UILabel>().text = string.Format(EyeLocale.GetLocalText("6160"),iTowerID);
			}
			else
			{
				lbNowLevel.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5423");                
			}
		}
		
		
		int iTowerIDEx = iTowerID;
        int iNowLayer = 1;

        // This finds the first floor of the group. A multiple of 5 maps back 4 floors; any other
        // floor rounds down to a multiple of 5 plus one. Examples: 7 gives 6, 10 gives 6, 30 gives
        // 26, 31 gives 31, and -1 gives 1, because C# % keeps the sign (-1 % 5 = -1) and -1 / 5 =
        // 0.
        int iDivDate = iTowerIDEx % 5;
        if (iDivDate == 0)
        {
            iNowLayer = iTowerIDEx - 5 + 1;
        }
        else
        {
            iNowLayer = (iTowerIDEx / 5) * 5 + 1;
        }

        //5一组变化
		if(picNum && picNextNum)
		{
            // Group starts 1, 6, 11, 16, 21 and 26 set fixed sprite pairs, with the last pair's
            // next sprite wrapping back to "6". Any other start, such as 31, leaves both sprites
            // as they were.
            if (iNowLayer == 1)
            {
                picNum.GetComponent<UISprite>().spriteName = "6";
                picNextNum.GetComponent<UISprite>().spriteName = "7";
            }
            else if (iNowLayer == 6)
            {
                picNum.GetComponent<UISprite>().spriteName = "7";
                picNextNum.GetComponent<UISprite>().spriteName = "8";
            }
            else if (iNowLayer == 11)
            {
                picNum.GetComponent<UISprite>().spriteName = "8";
                picNextNum.GetComponent<UISprite>().spriteName = "9";
            }
            else if (iNowLayer == 16)
            {
                picNum.GetComponent<UISprite>().spriteName = "9";
                picNextNum.GetComponent<UISprite>().spriteName = "10";
            }
            else if (iNowLayer == 21)
            {
                picNum.GetComponent<UISprite>().spriteName = "10";
                picNextNum.GetComponent<UISprite>().spriteName = "11";
            }
            else if (iNowLayer == 26)
            {
                picNum.GetComponent<UISprite>().spriteName = "11";
                picNextNum.GetComponent<UISprite>().spriteName = "6";
            }
		}

        //当前几组
        if (towerItem0)
        {
            // Each of the five items gets its own floor number plus the floor being shown. For
            // floor 7, they get 6 to 10, each with 7.
            towerItem0.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
        }

        iNowLayer++;
        if (towerItem1)
        {
            towerItem1.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
        }

        iNowLayer++;
        if (towerItem2)
        {
            towerItem2.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
        }

        iNowLayer++;
        if (towerItem3)
        {
            towerItem3.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
        }

        iNowLayer++;
        if (towerItem4)
        {
            towerItem4.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
        }

        //下一组
        if (iNowLayer < 30)
        {
            iNowLayer++;
            if (towerNextItem0)
            {
                towerNextItem0.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
            }

            iNowLayer++;
            if (towerNextItem1)
            {
                towerNextItem1.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
            }

            iNowLayer++;
            if (towerNextItem2)
            {
                towerNextItem2.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
            }

            iNowLayer++;
            if (towerNextItem3)
            {
                towerNextItem3.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
            }

            iNowLayer++;
            if (towerNextItem4)
            {
                towerNextItem4.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(iNowLayer, iTowerID);
            }
        }
        else
        {
            if (towerNextItem0)
            {
                towerNextItem0.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(1, iTowerID);
            }

            if (towerNextItem1)
            {
                towerNextItem1.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(2, iTowerID);
            }

            if (towerNextItem2)
            {
                towerNextItem2.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(3, iTowerID);
            }

            if (towerNextItem3)
            {
                towerNextItem3.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(4, iTowerID);
            }

            if (towerNextItem4)
            {
                towerNextItem4.GetComponent<sdUIFmTowerLayer>().SetTowerInfo(5, iTowerID);
            }
        }
	}
	
	/// <summary>
	/// Returns the current-group item whose layer component has an m_iTowerID equal to iTowerID.
	/// Floors of 0 or less return null at once, the next-group items are never searched, and the
	/// first match wins.
	/// </summary>
	public GameObject GetTowerItem(int iTowerID)
	{
		GameObject towerObj = null;
		if(iTowerID <= 0)
		{
			return towerObj;
		}

		//搜索层数对象
		int iTmpTowerID = 0;
		if(towerObj == null)
		{
			if(towerItem0 != null)
			{
				iTmpTowerID = towerItem0.GetComponent<sdUIFmTowerLayer>().m_iTowerID;
				if(iTmpTowerID == iTowerID)
				{
					towerObj = towerItem0;
				}
			}
		}

		if(towerObj == null)
		{
			if(towerItem1 != null)
			{
				iTmpTowerID = towerItem1.GetComponent<sdUIFmTowerLayer>().m_iTowerID;
				if(iTmpTowerID == iTowerID)
				{
					towerObj = towerItem1;
				}
			}
		}

		if(towerObj == null)
		{
			if(towerItem2 != null)
			{
				iTmpTowerID = towerItem2.GetComponent<sdUIFmTowerLayer>().m_iTowerID;
				if(iTmpTowerID == iTowerID)
				{
					towerObj = towerItem2;
				}
			}
		}

		if(towerObj == null)
		{
			if(towerItem3 != null)
			{
				iTmpTowerID = towerItem3.GetComponent<sdUIFmTowerLayer>().m_iTowerID;
				if(iTmpTowerID == iTowerID)
				{
					towerObj = towerItem3;
				}
			}
		}

		if(towerObj == null)
		{
			if(towerItem4 != null)
			{
				iTmpTowerID = towerItem4.GetComponent<sdUIFmTowerLayer>().m_iTowerID;
				if(iTmpTowerID == iTowerID)
				{
					towerObj = towerItem4;
				}
			}
		}

		return towerObj;
	}

	public void ShowTowerItemSelectAnm()
	{
		// Does nothing when the current floor is not among the five current-group items.
		GameObject towerObj = GetTowerItem(Singleton<sdFmTowerManager>.Instance.m_CurTowerID);
		if(towerObj != null)
		{
			towerObj.GetComponent<sdUIFmTowerLayer>().ShowTowerLayerSelectAnm();
		}
	}

	/// <summary>
	/// Only the two background icons are hidden; picBuff is left as it is.
	/// </summary>
	public void HideCurBuffIcon()
	{
		//隐藏bufficon控件
		if(picBuffIcon != null)
		{
			picBuffIcon.SetActive(false);
		}

		if(picNextBuffIcon != null)
		{
			picNextBuffIcon.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the icons first, so an empty buff list or a missing config leaves no old icon showing.
	/// </summary>
	public void ReflashCurBuffIcon()
	{
		//隐藏bufficon控件
		HideCurBuffIcon();
		
		sdHashtable buffProperty = sdConfDataMgr.Instance().m_Buff;
		if (buffProperty != null)
		{
			if(Singleton<sdFmTowerManager>.Instance.m_BuffList.Count > 0)
			{
				// Only the first entry of m_BuffList is shown, on both the current and the next
				// frame.
				SBuffProperty BuffConfig = buffProperty[Singleton<sdFmTowerManager>.Instance.m_BuffList[0]] as SBuffProperty;
				if (BuffConfig != null)
				{
					//Buff标记
					if(null != picBuff)
					{
						picBuff.GetComponent<sdBuffIcon>().SetBuffId(Singleton<sdFmTowerManager>.Instance.m_BuffList[0], buffIconType.buffIcon_Fmt);
					}
					
					if(null != picBuffIcon)
					{
						picBuffIcon.GetComponent<UISprite>().spriteName = BuffConfig.icon;
						picBuffIcon.SetActive(true);
					}
					
					if(null != picNextBuffIcon)
					{
						picNextBuffIcon.GetComponent<UISprite>().spriteName = BuffConfig.icon;
						picNextBuffIcon.SetActive(true);
					}
				}
			}
		}
		
		if(buffAlpha)
		{
			// Makes buffAlpha fully transparent again, undoing the fade-in started by
			// UpdateBuffFly.
			buffAlpha.GetComponent<UISprite>().color = new Color(1.0f,1.0f,1.0f,0.0f); //隐藏起来
		}
	}
	
	public void ShowBuffMsgLine()
	{
		sdHashtable buffProperty = sdConfDataMgr.Instance().m_Buff;
		if (buffProperty != null)
		{
			if(Singleton<sdFmTowerManager>.Instance.m_BuffList.Count > 0)
			{
				SBuffProperty BuffConfig = buffProperty[Singleton<sdFmTowerManager>.Instance.m_BuffList[0]] as SBuffProperty;
				if (BuffConfig != null)
				{
					// Announces the name of the first buff in m_BuffList, using the same lookup as
					// ReflashCurBuffIcon.
					string szMsg = string.Format(EyeLocale.GetLocalText("6191"),BuffConfig.szName_ROLE_NAME_LEN_);
					Singleton<sdUICharacter>.Instance.ShowMsgLine(szMsg ,MSGCOLOR.White);
				}
			}
		}
	}

	public void ShowRightFrameUI(int iTowerID)
	{
		// Returns without changing anything if any of the three title objects is missing.
		if(lbtitleKill == null || lbtitleBuff == null || lbtitleBox == null)
		{
			return;
		}

		//打开标题界面
		lbtitleKill.SetActive(false);
		lbtitleBuff.SetActive(false);
		lbtitleBox.SetActive(false);
		lbWelcome.SetActive(false);

		//当前层数有效
		if(iTowerID >= 1 && iTowerID <= 30)
		{
			//奖励类型
			int iAwardType = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(iTowerID,"TowerType"));
			//0:战斗 1:宝箱 2:buff
			if(iAwardType == 0)
			{
				lbtitleKill.SetActive(true);
				lbtitleBuff.SetActive(false);
				lbtitleBox.SetActive(false);
				lbWelcome.SetActive(false);

				//刷新打怪UI
				ReflashKillFrameUI(iTowerID);
			}
			else if(iAwardType == 2)
			{
				lbtitleKill.SetActive(false);
				lbtitleBuff.SetActive(true);
				lbtitleBox.SetActive(false);
				lbWelcome.SetActive(false);

				//刷新Buff界面
				ReflashBuffFrameUI(iTowerID);
			}
			else if(iAwardType == 1)
			{
				lbtitleKill.SetActive(false);
				lbtitleBuff.SetActive(false);
				lbtitleBox.SetActive(true);
				lbWelcome.SetActive(false);

				//刷新宝箱界面
				ReflashBoxFrameUI(iTowerID);
			}
		}
		else
		{
			lbtitleKill.SetActive(false);
			lbtitleBuff.SetActive(false);
			lbtitleBox.SetActive(false);
			lbWelcome.SetActive(true);
		}
	}
	
	public void ReflashKillFrameUI(int iTowerID)
	{
		//默认隐藏
		bt_dropout1.SetActive(false);
        bt_dropout2.SetActive(false);
		bt_dropout3.SetActive(false);
        bt_dropout4.SetActive(false);

        //战斗掉落
        string kill_drop = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(iTowerID, "Award");
		string[] kill_dropA = kill_drop.Split('|');
		for(int i=0;i < kill_dropA.Length;i++)
		{
			string[] kill_dropH = kill_dropA[i].Split(';');
			if (2 == kill_dropH.Length)
			{
				int iItemID = (int.Parse(kill_dropH[0]));
				int iValue = (int.Parse(kill_dropH[1]));

                GameObject TmpItemObj = GetItemObjByIndex(i, 0);
                if(TmpItemObj != null)
                {
                    TmpItemObj.GetComponent<sdItemIcon>().SetInfo((ulong)iItemID, iValue);
                    TmpItemObj.SetActive(true);
                }
			}
		}

		// The pet team is refreshed only for fight floors.
		Refresh_my_pet();
	}

	public void ReflashBuffFrameUI(int iTowerID)
	{
		//默认隐藏
		buff1.SetActive(false);
		buff2.SetActive(false);
		buff3.SetActive(false);

		///buff属性
		sdHashtable buffProperty = sdConfDataMgr.Instance().m_Buff;
		if (buffProperty != null)
		{
			// The do/while(false) block runs exactly once.
			do 
			{
				int iTowerIDTmp = iTowerID;

				// Each buff slot reads its own config key. int.Parse throws on a non-numeric
				// value, and a slot whose buff has no entry in m_Buff stays hidden.
				int iBuffID1 = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(iTowerIDTmp,"TowerBuff1.BuffID"));
				SBuffProperty BuffConfig1 = buffProperty[iBuffID1] as SBuffProperty;
				if (BuffConfig1 != null)
				{
					// The second argument, 0 to 2, tells the icon which of the floor's three buffs
					// it shows.
					buff1.GetComponent<sdUIFmTowerBuffIcon>().SetTowerBuffInfo(iTowerIDTmp,0,false);
					buff1.SetActive(true);
				}

				int iBuffID2 = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(iTowerIDTmp,"TowerBuff2.BuffID"));
				SBuffProperty BuffConfig2 = buffProperty[iBuffID2] as SBuffProperty;
				if (BuffConfig2 != null)
				{
					buff2.GetComponent<sdUIFmTowerBuffIcon>().SetTowerBuffInfo(iTowerIDTmp,1,false);
					buff2.SetActive(true);
				}

				int iBuffID3 = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(iTowerIDTmp,"TowerBuff3.BuffID"));
				SBuffProperty BuffConfig3 = buffProperty[iBuffID3] as SBuffProperty;
				if (BuffConfig3 != null)
				{
					buff3.GetComponent<sdUIFmTowerBuffIcon>().SetTowerBuffInfo(iTowerIDTmp,2,false);
					buff3.SetActive(true);
				}

			} while (false);
		}

		//当前剩余积分
		if(lbbuffmoney)
		{
			lbbuffmoney.GetComponent<UILabel>().text = Singleton<sdFmTowerManager>.Instance.m_Stars.ToString();
		}

		m_iSelectBuffIndex = -1; //强制刷新数据
	}
	
	public void ReflashBoxFrameUI(int iTowerID)
	{
		//默认隐藏
		box_dropout1.SetActive(false);
		box_dropout2.SetActive(false);
		box_dropout3.SetActive(false);
		box_dropout4.SetActive(false);
		
		// Uses the same "id;count|id;count" format as ReflashKillFrameUI, filling box slots
		// through GetItemObjByIndex type 1.
		string box_dropout = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID,"Award");
		string[] box_dropoutA = box_dropout.Split('|');
		for(int i=0;i < box_dropoutA.Length;i++)
		{
			string[] box_dropoutH = box_dropoutA[i].Split(';');
			if (2 == box_dropoutH.Length)
			{
				int iItemID = (int.Parse(box_dropoutH[0]));
				int iValue = (int.Parse(box_dropoutH[1]));
				
				GameObject TmpItemObj = GetItemObjByIndex(i,1);
				if(TmpItemObj != null)
				{
					TmpItemObj.GetComponent<sdItemIcon>().SetInfo((ulong)iItemID,iValue);
					TmpItemObj.SetActive(true);
				}
			}
		}

		//宝箱模型在这
		if(m_BoxModel)
		{
			// The box is put back at its rest pose before it is shown, in case the open sequence
			// left it at the center pose.
			ReSetBoxModelPostion();
			m_BoxModel.SetActive(true);

			// A first open shows the closed-box effect. After an open, both effects stay hidden.
			if(!m_bBoxOpenAgain)
			{
				m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(true);
				m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
			}
			else
			{
				m_BoxModel.transform.FindChild("FX_BoxClose").gameObject.SetActive(false);
				m_BoxModel.transform.FindChild("FX_BoxOpen").gameObject.SetActive(false);
			}
		}
	}

    /// <summary>
    /// Type 0 selects the fight drop slots and any other type selects the box slots. An index
    /// outside 0-3 returns null, which the callers skip.
    /// </summary>
    public GameObject GetItemObjByIndex(int iIndex, int iType)
    {
        if (iType == 0)
        {
            if (iIndex == 0)
            {
                return bt_dropout1;
            }
            else if (iIndex == 1)
            {
                return bt_dropout2;
            }
            else if (iIndex == 2)
            {
                return bt_dropout3;
            }
            else if (iIndex == 3)
            {
                return bt_dropout4;
            }
        }
        else
        {
            if (iIndex == 0)
            {
                return box_dropout1;
            }
            else if (iIndex == 1)
            {
                return box_dropout2;
            }
            else if (iIndex == 2)
            {
                return box_dropout3;
            }
            else if (iIndex == 3)
            {
                return box_dropout4;
            }
        }

        return null;
    }

	
	//得到模型指针，用于额外控制
	public GameObject GetBoxModel()
	{
		return m_BoxModel;
	}
	
	//加载宝箱模型
	public void LoadBoxModel()
	{
		// Any existing model is destroyed first, so at most one box model from this code exists at
		// a time.
		DestroyBoxModel();
		
		ResLoadParams resload = new ResLoadParams();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("Prefab/$Npc/treasurechest_prefab_UI.prefab",OnBoxLoadModel,resload);
	}
	
	/// <summary>
	/// Resource callback. A null result leaves m_BoxModel null, because DestroyBoxModel has already
	/// cleared it.
	/// </summary>
	public void OnBoxLoadModel(ResLoadParams param, UnityEngine.Object obj)
	{
		if(obj == null)
		{
			return;
		}
		m_BoxModel = Instantiate(obj) as GameObject;
		m_BoxModel.name = "towerBoxModel";
		m_BoxModel.transform.parent = boxModelLeft.transform;
		// This rest pose is the same one used by ReSetBoxModelPostion and as the start of the box
		// move tween.
		m_BoxModel.transform.localPosition = new Vector3(0,-110,-200);
		m_BoxModel.transform.localRotation = Quaternion.Euler(0, -180, 0);
		m_BoxModel.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		m_BoxModel.SetActive(true);
	}
	
	//销毁宝箱模型
	public void DestroyBoxModel()
	{
		if(m_BoxModel)
		{
			Destroy(m_BoxModel);
		}
		m_BoxModel = null;
	}
	
	//显示宝箱模型
	public void SetBoxModelVisible(bool bShow)
	{
		if(m_BoxModel)
		{
			m_BoxModel.SetActive(bShow);
		}
	}
	
	//恢复宝箱模型到原来的地方
	public void ReSetBoxModelPostion()
	{
		//调整模型回左方
		if(m_BoxModel)
		{
			m_BoxModel.transform.localPosition = new Vector3(0,-110,-200);
			m_BoxModel.transform.localRotation = Quaternion.Euler(0, -180, 0);
			m_BoxModel.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
		}
	}
	
	public void SetBoxModelClosed()
	{
		if(m_BoxModel != null)
		{
			Animation model_anim = m_BoxModel.GetComponent<Animation>();
			if(model_anim != null)
			{
				// Plays the stay clip once on layer 11, so it takes precedence over clips on lower
				// animation layers.
				AnimationState stateClosed = model_anim["treasurechest_stay"];
				if(stateClosed != null)
				{
					stateClosed.layer = 11; //最高层播放
					stateClosed.wrapMode = WrapMode.Once;
					model_anim.Play("treasurechest_stay");
				}
			}
		}
	}
	
	//移动宝箱模型到中间
	public void MoveBoxToCenter()
	{
		if(m_BoxModel)
		{
			m_BoxModel.transform.localPosition = new Vector3(-360,-30,-200);
			m_BoxModel.transform.localRotation = Quaternion.Euler(0, -180, 0);
			m_BoxModel.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
		}
	}
	
	/// <summary>
	/// Must be paired with OnShopWndClose; the saved state is what that method restores.
	/// </summary>
	public void OnShopWndShow()
	{
		if(m_BoxModel)
		{
			bNeedShowBoxModel = m_BoxModel.activeSelf;
			m_BoxModel.SetActive(false);
		}
	}
	
	public void OnShopWndClose()
	{
		if(m_BoxModel)
		{
			m_BoxModel.SetActive(bNeedShowBoxModel);
		}
	}

	//左边面板开始移动
	public void OnLeftFrameBeginMove()
	{
		// Both frames tween over 1.0s: the lower one from 70 down to -490, and the upper one from
		// 630 down to 70.
		if(LeftFrameUp != null)
		{
			TweenPosition tweenPos = LeftFrameUp.GetComponent<TweenPosition>();
			if(tweenPos != null)
			{
				tweenPos.from = new Vector3(213.0f,70.0f, 0);
				tweenPos.to = new Vector3(213.0f,-490.0f, 0);
				tweenPos.delay = 0.0f;
				tweenPos.duration = 1.0f;
				tweenPos.tweenFactor = 0;
				tweenPos.enabled = true;
				tweenPos.PlayForward();
			}	
		}
		
		if(LeftFrameUpTop != null)
		{
			TweenPosition tweenPos = LeftFrameUpTop.GetComponent<TweenPosition>();
			if(tweenPos != null)
			{
				tweenPos.from = new Vector3(213,630.0f,0);
				tweenPos.to = new Vector3(213,70.0f,0);
				tweenPos.delay = 0.0f;
				tweenPos.duration = 1.0f;
				tweenPos.tweenFactor = 0;
				tweenPos.enabled = true;
				tweenPos.PlayForward();
			}	
		}
	}
	
	/// <summary>
	/// Stops any running buff sequence, flashes the chosen buff (0-2) over 0.5s, then restarts the
	/// sequence at state 0. Any other index skips the flash but still starts the sequence.
	/// </summary>
	public void OnBuffFlashAnm(int iIndex)
	{
		bBeginBuffFly = false;
		m_iBuffAnmState = 0;
		fBuffFlyTime = 0;
		
		TweenAlpha tweenAlpha = null;
		if(iIndex == 0)
		{
			tweenAlpha = buff1.transform.FindChild("alpha").GetComponent<TweenAlpha>();
		}
		else if(iIndex == 1)
		{
			tweenAlpha = buff2.transform.FindChild("alpha").GetComponent<TweenAlpha>();
		}
		else if(iIndex == 2)
		{
			tweenAlpha = buff3.transform.FindChild("alpha").GetComponent<TweenAlpha>();
		}
		if(tweenAlpha != null)
		{
			tweenAlpha.from = 0.0f;
			tweenAlpha.to = 1.0f;
			tweenAlpha.delay = 0.0f;
			tweenAlpha.duration = 0.5f;
			tweenAlpha.tweenFactor = 0;
			tweenAlpha.enabled = true;
			tweenAlpha.PlayForward();
		}
		
		bBeginBuffFly = true;
	}
	
	public void OnBuffBeginFly(int iIndex)
	{
		// Any earlier copy is destroyed first, so only one fly effect from this method exists at a
		// time.
		if(Fx_BuffFlyCopy)
		{
			Destroy(Fx_BuffFlyCopy);
		}
		Fx_BuffFlyCopy = null;
		if(Fx_BuffFly)
		{
			Fx_BuffFlyCopy = Instantiate(Fx_BuffFly) as GameObject;
			Fx_BuffFlyCopy.transform.parent = Fx_BuffFly.transform.parent.transform;
			Fx_BuffFlyCopy.transform.localPosition = Fx_BuffFly.transform.localPosition;
			Fx_BuffFlyCopy.transform.localScale = Fx_BuffFly.transform.localScale;
			
			// Shows only the Quad child matching the chosen buff. An index outside 0-2 leaves the
			// quads as they are in the template.
			if(iIndex == 0)
			{
				Fx_BuffFlyCopy.transform.FindChild("Quad0").gameObject.SetActive(true);
				Fx_BuffFlyCopy.transform.FindChild("Quad1").gameObject.SetActive(false);
				Fx_BuffFlyCopy.transform.FindChild("Quad2").gameObject.SetActive(false);
			}
			else if(iIndex == 1)
			{
				Fx_BuffFlyCopy.transform.FindChild("Quad0").gameObject.SetActive(false);
				Fx_BuffFlyCopy.transform.FindChild("Quad1").gameObject.SetActive(true);
				Fx_BuffFlyCopy.transform.FindChild("Quad2").gameObject.SetActive(false);
			}
			else if(iIndex == 2)
			{
				Fx_BuffFlyCopy.transform.FindChild("Quad0").gameObject.SetActive(false);
				Fx_BuffFlyCopy.transform.FindChild("Quad1").gameObject.SetActive(false);
				Fx_BuffFlyCopy.transform.FindChild("Quad2").gameObject.SetActive(true);
			}
			Fx_BuffFlyCopy.SetActive(true);
			
			Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/fmt_buff.wav");
		}
	}

	public void Refresh_my_pet()
	{
		for (int idx = 0; idx < MAX_PET_SLOT; idx++)
		{
			// Each slot shows the pet from the matching team position in sdNewPetMgr.
			ulong unique_id = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(idx);
			m_Pet_slot[idx].SetPetHead(unique_id, false);
		}

        int iCharLevel = 0;
        sdMainChar MainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (MainChar != null)
        {
            iCharLevel = MainChar.Level;
        }

		// When sdWorldMapPath.IsLevelValid(12011) is false, all six slots get false. Otherwise
		// slot 0 gets true, slot 1 gets true from character level 10, and slots 2-5 get true from
		// level 20.
		if(!sdWorldMapPath.IsLevelValid(12011))
		{
			for(int idx = 0; idx < 6; idx++) 
			{
				Open_slot(idx, false);
			}
		}
		else
		{
			//开启关卡数做比较，而不是直接设置界面
			Open_slot(0, true); //一开始就开启

            if (iCharLevel < 10)
            {
                Open_slot(1, false); //10级才开
            }
            else
            {
                Open_slot(1, true); //10级才开
            }
						
            if (iCharLevel < 20)
            {
                for (int idx = 2; idx < 6; idx++)
                {
                    Open_slot(idx, false); //20级才开
                }
            }
            else
            {
                for (int idx = 2; idx < 6; idx++)
                {
                    Open_slot(idx, true); //20级才开
                }
            }
		}
	}

	private void Open_slot(int _idx, bool _is_open)
	{	
		m_spPet_slot_mark[_idx].spriteName = "petframe2";
	}
}
