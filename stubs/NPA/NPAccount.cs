// Stands in for the publisher SDK's account service (NPA): signs in a guest account (kept in PlayerPrefs); the settlement notice before a purchase is taken as read (the purchase itself goes to the billing stand-in, which leaves it unpaid); the ending banner shows nothing and exits at once; push, other banners and web views do nothing.
using System;
using SimpleJSON;
using UnityEngine;

namespace NPA
{
	public class NPAccount
	{
		public const int LOCAL_PUSH_TYPE_AFTER = 1;

		static NPAccount s_instance;

		NPLoginType m_loginType = (NPLoginType)PlayerPrefs.GetInt("NPA_loginType", 0);
		string m_npsn = PlayerPrefs.GetString("NPA_npsn", null);
		string m_npToken = PlayerPrefs.GetString("NPA_npToken", null);

		public static NPAccount Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = new NPAccount();
				}
				return s_instance;
			}
		}

		public void EnterToy(INPListener listener)
		{
			Report(listener, NPRequestTypeTag.REQ_ENTER_TOY, Session());
		}

		public void Login(INPListener listener)
		{
			Login(NPLoginType.GUEST, listener);
		}

		public void Login(NPLoginType loginType, INPListener listener)
		{
			if (m_npsn == null)
			{
				m_npsn = System.Random.Shared.NextInt64(1000000000L, 10000000000L).ToString();
				m_npToken = Guid.NewGuid().ToString("N");
				PlayerPrefs.SetString("NPA_npsn", m_npsn);
				PlayerPrefs.SetString("NPA_npToken", m_npToken);
			}
			m_loginType = NPLoginType.GUEST;
			PlayerPrefs.SetInt("NPA_loginType", (int)m_loginType);
			Report(listener, NPRequestTypeTag.REQ_L_GUEST, Session());
		}

		public void GetUserInfo(INPListener listener)
		{
			JSONNode result = Session();
			if (result != null)
			{
				JSONNode npsnUserInfo = new JSONObject();
				npsnUserInfo["npsn"] = m_npsn;
				npsnUserInfo["memType"] = m_loginType.ToString();
				result["npsnUserInfo"] = npsnUserInfo;
				result["nkUserInfo"] = new JSONObject();
				result["pushAgree"] = "N";
			}
			Report(listener, NPRequestTypeTag.REQ_USER_INFO, result);
		}

		public void Logout(INPListener listener)
		{
			m_loginType = NPLoginType.NONE;
			PlayerPrefs.SetInt("NPA_loginType", (int)m_loginType);
			Report(listener, NPRequestTypeTag.REQ_LOGOUT, new JSONObject());
		}

		public NPLoginType GetLoginType()
		{
			return m_loginType;
		}

		public bool isAuthCrashError(int errorCode)
		{
			return errorCode == (int)NPErrorCode.AUTH_CRASH_ERROR;
		}

		public void ShowSettlementFund(string itemName, string price, INPListener listener)
		{
			Report(listener, NPRequestTypeTag.REQ_POLICY_AGREEMENT_JOIN, new JSONObject());
		}

		public void RecoverUser(INPListener listener)
		{
		}

		public void ResolveAlreadyLoginedUser(INPListener listener)
		{
		}

		public void pushInit(INPGCMListener listener, string senderId)
		{
		}

		public void dispatchLocalPush(NPNotificationData data)
		{
		}

		public void cancelLocalPush(int id)
		{
		}

		public void setCountry(NPCountry country)
		{
		}

		public void setLocale(NPLocale locale)
		{
		}

		public void ShowTermsOfAgree(INPListener listener)
		{
		}

		public void ShowNotice(INPOnCloseListener listener)
		{
		}

		public void ShowBanner(string bundleId, INPBannerListener listener)
		{
		}

		public void ShowEndingBanner(INPEndingBannerListener listener)
		{
			listener.OnEndingBannerExit();
		}

		public void DismissEndingBanner()
		{
		}

		public void ShowPlate(int plateId, INPPlateListener listener)
		{
		}

		public void ShowWeb(string title, string url, string postData)
		{
		}

		JSONNode Session()
		{
			if (m_loginType == NPLoginType.NONE)
			{
				return null;
			}
			JSONNode result = new JSONObject();
			result["npsn"] = m_npsn;
			result["npToken"] = m_npToken;
			result["npaCode"] = m_npsn;
			return result;
		}

		static void Report(INPListener listener, NPRequestTypeTag tag, JSONNode result, NPErrorCode error = NPErrorCode.SUCCESS)
		{
			if (result == null && error == NPErrorCode.SUCCESS)
			{
				error = NPErrorCode.AUTH_CRASH_ERROR;
			}
			string text = "{\"errorCode\":" + (int)error + (result == null ? string.Empty : ",\"result\":" + result.ToString()) + "}";
			listener.OnResult(new NPResult(tag, JSON.Parse(text)));
		}
	}
}
