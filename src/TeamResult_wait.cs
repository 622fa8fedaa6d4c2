/*
 * Counts down in unscaled time, so a zero time scale does not pause it. Each frame it shows the
 * remaining whole seconds and hides the window once that count reaches zero, and Refresh takes the
 * limit from userdata0. Example: with a limit of 15, after 14.3 seconds the count is (int)0.7 = 0,
 * so the window closes.
 */
using UnityEngine;

public class TeamResult_wait : CBaseUI
{

	private float m_last_time_to_back_town = 0.0f;
	private float m_MAX_last_time_to_back_town = 15.0f;

	public UILabel m_lb_lastTime_for_resurrection;
	public Resurrection_button m_btn_resurrection;

	public override eUI Get_ui_type()
	{
		return eUI.PARTY_DUNGEON_RESULT_WAIT;
	}
	
	public override void Show()
	{
		base.Show();

		m_btn_resurrection.Refresh(OnClose);
	}

	public override void Refresh(ResLoadParams _param)
	{
		m_last_time_to_back_town = 0.0f;
		m_MAX_last_time_to_back_town = (int)_param.userdata0;
	}

	// 뒤로가기 버튼을 막는다.
	public override bool Back()
	{
		return false;
	}
	
	void Update()
	{
		m_last_time_to_back_town += Time.unscaledDeltaTime;
		int remain_time = (int)(m_MAX_last_time_to_back_town - m_last_time_to_back_town);

		m_lb_lastTime_for_resurrection.text = EyeLocale.GetLocalText("6552") + remain_time;

		if (remain_time <= 0)
		{	
			OnClose();
		}
	}

	void OnClose()
	{
		UIMgr.Hide(eUI.PARTY_DUNGEON_RESULT_WAIT);
	}
};
