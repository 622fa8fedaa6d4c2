/// <summary>
/// A chat line starting with '#' is a GM command; it goes to the server on the system channel,
/// which carries it out, and is never shown as chat.
/// </summary>
public class sdGMCmd
{
	public static void GMCommand(string txt)
	{
		sdChatInfo info = new sdChatInfo();
		info.channelType = (byte)HeaderProto.EChatType.CHAT_TYPE_SYSTEM;
		info.txt = txt;
		sdChatMsg.SendChat(info);
	}
}
