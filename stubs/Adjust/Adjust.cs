// Stands in for the Adjust SDK: events are logged and sent nowhere.
using UnityEngine;

namespace com.adjust.sdk
{
	public class Adjust : MonoBehaviour
	{
		public void Initialize_setting(bool isServiceServer)
		{
		}

		public static void trackEvent(AdjustEvent adjustEvent)
		{
			Debug.Log("[Adjust] trackEvent " + adjustEvent.m_eventToken);
		}
	}

	public class AdjustEvent
	{
		internal string m_eventToken;

		public AdjustEvent(string eventToken)
		{
			m_eventToken = eventToken;
		}

		public void addCallbackParameter(string key, string value)
		{
		}

		public void setRevenue(double amount, string currency)
		{
		}
	}
}
