/*
 * Runs the chaos battle's in-fight display. Show activates the panel, and Initalize hides the
 * sub-panels, wires the revive buttons and clears the score cache, so Show must run before battle
 * messages arrive. After that, network handlers push state in: a type 2 time message sets EndTime
 * and shows the countdown, a kill message can open the revive prompt and a combo pop-up, and
 * Refresh_Score updates the four stat labels. Update reads EndTime and resurrectionTime every
 * frame to redraw both timers.
 */
using UnityEngine;
using System;

public class ChaosFightPanel : MonoBehaviour
{
	// Data
	private const int ResurrectionMaxTime = 6;
	private bool _startFight = false;
	private bool _updateBattleData = false;

	private DateTime CurTime;
	/// <summary>
	/// Only a type 2 time message writes this field, so until one arrives it holds
	/// default(DateTime) and the countdown reads as expired.
	/// </summary>
	private DateTime EndTime;
	private TimeSpan LeftTime;

	// PopMessage
	public GameObject PopMessage_Panel;
	public UILabel PopMessage_label;
	public UILabel PopMessageValue_label;

	// RemainTime
	public GameObject RemainTime_Panel;
	public TweenColor RemainTime_TweenColor;
	public UILabel RemainTime_Label;

	// Resurrection
	public GameObject Resurrection_Panel;
	public UILabel Resurrection_Label;
	public UIButton Ressurection_CloseBtn;
	public UIButton Ressurection_ConfirmBtn;
	/// <summary>
	/// Remaining revive time in seconds. A death sets it to ResurrectionMaxTime, and Update lowers
	/// it and holds it at zero.
	/// </summary>
	private float resurrectionTime;

	// Rank
	private int Rank = 0;
	public TweenScale Rank_TweenScale;
	public UILabel Rank_Label;

	// Point
	private int Point = 0;
	public TweenScale Point_TweenScale;
	public UILabel Point_label;

	// Kill
	private int Kill = 0;
	public TweenScale Kill_TweenScale;
	public UILabel Kill_Label;

	// ComboKill
	private int ComboKill = 0;
	public TweenScale ComboKill_TweenScale;
	public UILabel Combo_Label;

	private void Update()
	{
		// Update RemainTime
		CurTime = EyeGlobal.GetCurrentClientTime();
		LeftTime = EndTime - CurTime;
		// Once the end time passes, the countdown panel hides itself, but the label below is still
		// written.
		if( LeftTime <= TimeSpan.Zero)
			RemainTime_Panel.gameObject.SetActive(false);

		// Only the minute and second parts are checked. With 0:15 left, Minutes is 0 and Seconds
		// is 15, which is at most 20, so the colour tween runs; at 1:15 it stops.
		if( LeftTime.Minutes == 0 && LeftTime.Seconds <= 20 )
			RemainTime_TweenColor.enabled = true;
		else
			RemainTime_TweenColor.enabled = false;

		if (LeftTime <= TimeSpan.Zero)
			RemainTime_Label.text = EyeLocale.GetLocalText( "5332" );
		else
			RemainTime_Label.text = string.Format(EyeLocale.GetLocalText("5333"), LeftTime.Minutes.ToString("D2"), LeftTime.Seconds.ToString("D2") );

		// Update Resurrection TimeLabel
		Resurrection_Label.text = string.Format( EyeLocale.GetLocalText( "5334" ), ((int)resurrectionTime).ToString("D2"));
		// The label is formatted before the decrement and truncated to whole seconds. From 6.0 it
		// shows "06", and after 0.4 s the value is 5.6, so the next frame shows "05". Unscaled
		// time keeps it counting while game time is slowed.
		resurrectionTime -= Time.unscaledDeltaTime;
		if( resurrectionTime < 0 )
			resurrectionTime = 0;
	}

	private void OnDestory()
	{

	}

	public void Show()
	{
		gameObject.SetActive(true);
		Initalize();
	}

	public void Initalize()
	{
		// PopMessage
		PopMessage_Panel.gameObject.SetActive(false);
		RemainTime_Panel.gameObject.SetActive(false);
		Resurrection_Panel.gameObject.SetActive(false);
		// Zeroing here leaves the revive label at "00" until the next death.
		resurrectionTime = 0;

		// onClick is assigned, not added, so calling Initalize on every Show replaces the handlers
		// instead of stacking them.
		UIEventListener.Get(Ressurection_ConfirmBtn.gameObject).onClick = OnReviveMsgConfirmBtn;
		UIEventListener.Get(Ressurection_CloseBtn.gameObject).onClick = OnReviveMsgCloseBtn;

		// After this reset, no stat that arrives matches the cache, so Refresh_Score rewrites
		// every label for the new battle.
		Rank = Kill = ComboKill = Point = int.MinValue;
	}

	// Close button event
	private void OnCloseBtn(GameObject go)
	{
		ClosePanel();
	}

	public void OnChaosTimeInfoNtf(CliProto.SC_CHAOS_TIME_INFO_NTF netMsg)
	{
		// _startFight ends true only for type 2. Any other type leaves it false.
		_startFight = false;

		if (netMsg.m_Type == 1)
		{
			// These locals shadow the fields of the same names, so the type 1 branch does not move
			// the countdown that Update draws.
			DateTime CurrentTime = EyeGlobal.GetCurrentClientTime();
			DateTime EndTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(netMsg.m_Time);
			TimeSpan LeftTime = EndTime - CurrentTime;
			Debug.Log("End Time : " + EndTime + "\tCurrent Time : " + CurrentTime + "\tLeft Time : " + LeftTime);

			// An end time already past is clamped to zero so the countdown never gets a negative
			// span.
			if (LeftTime < TimeSpan.Zero) LeftTime = TimeSpan.Zero;

			_startFight = false;

			// Only the seconds part of the span is passed, so 0:08 left passes 8.
			if (Singleton<sdGlobalDatabase>.Instance.SOLO_DBID != 0)
				Singleton<sdUICharacter>.Instance.ShowCountDownTime2(true, LeftTime.Seconds, null);
		}
		else if (netMsg.m_Type == 2)
		{
			_startFight = true;

			EndTime = sdConfDataMgr.Instance().ConvertServerTimeToClientTime(netMsg.m_Time);
			RemainTime_Panel.gameObject.SetActive(true);
		}
	}

	public void OnChaosKillNtf(CliProto.SC_CHAOS_KILL_NTF netMsg)
	{
		// Resurrection
		if( netMsg.m_RoleID2 == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
		{
			resurrectionTime = ChaosFightPanel.ResurrectionMaxTime;
			Resurrection_Panel.gameObject.SetActive(true);
			// Each tween is reset before PlayForward, so the pop-in replays even while the panel
			// is still showing from an earlier death.
			Resurrection_Panel.GetComponent<TweenScale>().ResetToBeginning();
			Resurrection_Panel.GetComponent<TweenScale>().PlayForward();

			TweenAlpha[] alpahChildArray = Resurrection_Panel.GetComponentsInChildren<TweenAlpha>();
			if (alpahChildArray != null)
			{
				for (int i = 0; i < alpahChildArray.Length; ++i)
				{
					alpahChildArray[i].ResetToBeginning();
					alpahChildArray[i].PlayForward();
				}
			}

			Singleton<CommonMemmory>.Instance.ClearResourceImmediate(2.0f);
		}

		sdGameActor lostRoleActor =	sdActorMsg.GetActorByDBID(netMsg.m_RoleID2);

		// A pop-up appears only for a combo above one. For example, m_Combol 3 shows "3" with the
		// killer's and victim's names, and a single kill shows nothing.
		if (netMsg.m_Combol > 1)
		{
			PopMessage_Panel.gameObject.SetActive(true);
			PopMessage_Panel.GetComponent<TweenScale>().ResetToBeginning();
			PopMessage_Panel.GetComponent<TweenScale>().PlayForward();

			TweenAlpha[] alpahChildArray = PopMessage_Panel.GetComponentsInChildren<TweenAlpha>();
			if (alpahChildArray != null)
			{
				for (int i = 0; i < alpahChildArray.Length; ++i)
				{
					alpahChildArray[i].ResetToBeginning();
					alpahChildArray[i].PlayForward();
				}
			}

			// SetText
			string str1 = sdActorMsg.GetActorByDBID(netMsg.m_RoleID1).Name.Trim('\0');
			string str2 = lostRoleActor.Name.Trim('\0');
			string str3 = string.Format(EyeLocale.GetLocalText("6150"), str1, str2);
			PopMessage_label.text = str3;

			PopMessageValue_label.text = netMsg.m_Combol.ToString();
		}
	}

	// Close button event
	private void OnReviveMsgCloseBtn(GameObject go)
	{
		// Both buttons only hide the prompt, and resurrectionTime keeps running down in Update.
		if( null != Resurrection_Panel)
		{
			Resurrection_Panel.gameObject.SetActive(false);
		}
	}

	// Confirm button event
	private void OnReviveMsgConfirmBtn(GameObject go)
	{
		if( null != Resurrection_Panel)
		{
			Resurrection_Panel.gameObject.SetActive(false);
		}
	}

	public void ClosePanel()
	{
		// Deactivating the GameObject also stops Update, so both timers freeze until Show runs
		// again.
		_startFight = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Each stat is compared with its cached field. Only on a change is the cache written, the
	/// tween replayed and the label set; a repeated kill count of 3 leaves the Kill label alone.
	/// Tweens and labels are null-checked, so an unwired one is skipped.
	/// </summary>
	public void Refresh_Score(CliProto.SC_CHAOS_BATTLE_DATA_NTF Msg )
	{
		if (Msg == null || Msg.m_Info == null)
		{
			Debug.LogError("Message is null");
			return;
		}

		// Rank
		if (Rank != (Msg.m_Info.m_Rank+1))
		{
			Rank = (Msg.m_Info.m_Rank+1);

			if (null != Rank_TweenScale)
			{
				Rank_TweenScale.ResetToBeginning();
				Rank_TweenScale.PlayForward();
			}

			if (null != Rank_Label)
				Rank_Label.text = Rank.ToString();
		}

		// Point
		if (Point != Msg.m_Info.m_Point)
		{
			Point = Msg.m_Info.m_Point;

			if (null != Point_TweenScale)
			{
				Point_TweenScale.ResetToBeginning();
				Point_TweenScale.PlayForward();
			}

			if (null != Point_label)
				Point_label.text = Point.ToString();
		}

		// Kill
		if (Kill != Msg.m_Info.m_Kill)
		{
			Kill = Msg.m_Info.m_Kill;

			if( null != Kill_TweenScale)
			{
				Kill_TweenScale.ResetToBeginning();
				Kill_TweenScale.PlayForward();
			}

			if( null != Kill_Label)
				Kill_Label.text = Kill.ToString();
		}

		// Combo KIll
		if (ComboKill != Msg.m_Info.m_CombolKill)
		{
			ComboKill = Msg.m_Info.m_CombolKill;

			if (null != ComboKill_TweenScale)
			{
				ComboKill_TweenScale.ResetToBeginning();
				ComboKill_TweenScale.PlayForward();

			}

			if (null != Combo_Label)
				Combo_Label.text = ComboKill.ToString();
		}
	}
}
