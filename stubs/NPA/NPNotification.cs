// Stands in for the publisher SDK's (NPA) local push notification data.

namespace NPA
{
	public class NPNotificationTime
	{
		public NPNotificationTime(int year, int month, int day, int hour, int minute, int second)
		{
		}
	}

	public class NPNotificationData
	{
		public NPNotificationData(int id, string message, string sound, NPNotificationTime time, int type)
		{
		}
	}
}
