// Stands in for the publisher SDK's (NPA) listener interfaces and its result (request tag and JSON).
using SimpleJSON;

namespace NPA
{
	public class NPResult
	{
		public NPRequestTypeTag requestTag;
		public JSONNode resultJson;

		public NPResult(NPRequestTypeTag tag, JSONNode json)
		{
			requestTag = tag;
			resultJson = json;
		}
	}

	public interface INPListener
	{
		void OnResult(NPResult npResult);
	}

	public interface INPRecvNotificationListener
	{
	}

	public interface INPEndingBannerListener
	{
		void OnEndingBannerExit();
	}

	public interface INPBannerListener
	{
	}

	public interface INPOnCloseListener
	{
	}

	public interface INPListenerType
	{
	}

	public interface INPPlateListener
	{
	}

	public interface INPGCMListener
	{
	}

	public interface INPRuntimePermissionListener
	{
	}
}
