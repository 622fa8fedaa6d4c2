/*
 * Shows a countdown message dialog. ActiveAwardMsgDlg, ActiveGuildBossMsgDlg or SetDlgMsgAndTime
 * sets the text, the seconds and the counting flag. Each frame, Update writes the prefix text plus
 * the remaining whole seconds to the label and subtracts unscaled frame time. When the time runs
 * out, or the OK button is clicked, OnTimeCloseDlg hides the object. If a countdown was running,
 * m_iType then decides the follow-up.
 */
using UnityEngine;

public class sdAwardMsgDlg : MonoBehaviour
{
	public float m_fTime = 3;
	public GameObject m_text;
	public bool m_bStarCount;
	public string m_strText = string.Empty;
	/// <summary>
	/// Chooses what closing does: ActiveAwardMsgDlg sets 0 and ActiveGuildBossMsgDlg sets 1.
	/// SetDlgMsgAndTime leaves it as it was.
	/// </summary>
	public int m_iType;

	// Use this for initialization
	void Awake()
	{
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		if(gameObject.activeSelf)
		{
			if(m_bStarCount)
			{
				// Unscaled delta time keeps the countdown independent of Unity's time scale.
				float deltaTime = Time.unscaledDeltaTime;
				// Truncation shows whole seconds, so 2.7 seconds left displays as 2.
				int iTimeAfter = (int)(m_fTime);
				string strTimeAfter = string.Format(EyeLocale.GetLocalText("6197"), iTimeAfter);
				strTimeAfter = m_strText + strTimeAfter;
				if(m_text)
				{
					m_text.GetComponent<UILabel>().text = strTimeAfter;
				}
				// The close fires on the first frame at or below zero, so 0 is shown for one frame
				// first.
				if(m_fTime > 0)
				{
					m_fTime -= deltaTime;
				}
				else
				{
					OnTimeCloseDlg();
				}

			}			
		}
	}

	void OnClick()
	{
		// Only the button named btnAmsgOk acts. It finds the dialog under the NGUI root and closes
		// it, instead of closing itself.
		if(name == "btnAmsgOk")
		{
			GameObject objNGUI = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(objNGUI)
			{
				sdAwardMsgDlg ScriptDlg = objNGUI.GetComponentInChildren<sdAwardMsgDlg>();
				if(ScriptDlg)
				{
					ScriptDlg.OnTimeCloseDlg();
				}
			}
		}
	}

	public void ActiveAwardMsgDlg()
	{
		m_iType = 0;
		m_fTime = 3;
		m_bStarCount = true;

		// Each settlement type gets its own localized prefix, and any unlisted value uses the last
		// text.
		if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_NONE)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6198"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_LAP_MAN_DEAD)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6199"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_LAP_MAN_KILLBOSS)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6200"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_WB_BOSS_RUN)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6201"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_WB_MAN_DEAD)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6202"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_WB_MAN_KILLBOSS)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6203"));
		}
		else if(Singleton<sdActGameMgr>.Instance.m_EBossJiesuanType == EBossJiesuanType.EBJ_WB_BOSS_BEKILLED)
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6204"));
		}
		else
		{
			m_strText = string.Format(EyeLocale.GetLocalText("6205"));
		}

	}

	public void ActiveGuildBossMsgDlg(string strMsg)
	{
		m_iType = 1;
		m_fTime = 3;
		m_bStarCount = true;
		m_strText = strMsg;
	}

	public void SetDlgMsgAndTime(string strMsg, float fTime)
	{
		m_fTime = fTime;
		m_strText = strMsg;
		// A time of zero or less leaves m_bStarCount unchanged, so this call alone starts no
		// countdown.
		if(m_fTime > 0)
		{
			m_bStarCount = true;
		}
	}

	public void OnTimeCloseDlg()
	{
		// The type-specific follow-up runs only when a countdown was running. Otherwise the dialog
		// is only reset and hidden, and both paths restore the 3 second default.
		if(m_bStarCount)
		{
			m_fTime = 3;
			m_bStarCount = false;
			m_strText = string.Empty;
			
			gameObject.SetActive(false);
			
			if(m_iType == 0)
			{
				sdTime.timeScale = 1;
				Singleton<sdUICharacter>.Instance.ShowJiesuanWnd(1);
			}
			else if(m_iType == 1)
			{
				sdGuildBossMsg.Send_CS_GUILD_BOSS_RESULT_REQ(Singleton<sdGuildBossMgr>.Instance.m_iCurBossUID, false);
			}
		}	
		else
		{
			m_fTime = 3;
			m_bStarCount = false;
			m_strText = string.Empty;

			gameObject.SetActive(false);
		}
	}
}
