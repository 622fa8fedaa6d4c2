/// <summary>
/// Plain data holders for chat. sdChatInfo carries one message's text, channel, speaker details and
/// link payload. sdChatLinkTempData holds a named link payload that Reset empties and Copy
/// overwrites from another instance.
/// </summary>
public class sdChatInfo 
{
    public string from = string.Empty;
    public string to = string.Empty;
    public string txt =  string.Empty;
    public byte channelType = 0;
    public ulong m_WhoRoleDBID = 0;
    public byte m_GmLevel = 0;
    public byte m_SpeakerVIPLevel = 0;
    public byte m_WhoSex = 0;
    public byte m_WhoBaseJob = 0;
    public byte m_WhoSkinColor = 0;
    public byte m_WhoHairStyle = 0;
    public int m_WhoMilitaryLevel = 0;
    public int m_WhoLevel = 0;
    public ulong m_WhoGuildDBID = 0;
    public string m_ChatUserData = string.Empty;
    public byte m_ChatDataType = 0;
}

public class sdChatLinkTempData
{
    public string m_strName = string.Empty;
    public byte m_ChatDataType = 0;
    public string m_ChatUserData = string.Empty;

    public void Reset ()
    {
        m_strName = string.Empty;
        m_ChatDataType = 0;
        m_ChatUserData = string.Empty;
    }

    /// <summary>
    /// Copies all three fields from copyData; a null argument throws.
    /// </summary>
    public void Copy ( sdChatLinkTempData copyData )
    {
        m_strName = copyData.m_strName;
        m_ChatDataType = copyData.m_ChatDataType;
        m_ChatUserData = copyData.m_ChatUserData;
    }
}
