/*
 * Links world-ranking server messages to handlers and offers static senders for the matching
 * client requests. The handlers copy server data into sdWorldHeroesMgr's lists, counters and shop
 * map, then fire its refresh notifications. On success, the war and revenge acks store the rival,
 * set m_byType, show the loading UI and switch to the arena scene. Send_SKYRARESULT later reads
 * m_byType to choose which result report to send after the fight. init must run before these
 * messages arrive, or their handlers are never called.
 */
using System;
using System.Text;
using UnityEngine;
/// <summary>
/// 我发自己的消息给服务器
/// </summary>
public class sdWorldHeroMsg : UnityEngine.Object
{
    /// <summary>
    /// Registers one handler per message id and always returns true.
    /// </summary>
    public static bool init()
    {

        SDGlobal.Log("sdWorldHeroMsg.init");  



        // 协议号和处理函数关联
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_RANK_RECORD_NTF, msg_SCID_SKY_RANK_RECORD_NTF);
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_RANK_WAR_ACK, msg_SCID_SKY_RANK_WAR_ACK);
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_RANK_REVENGE_ACK, msg_SCID_SKY_RANK_REVENGE_ACK);
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_RANK_SELF_NTF, msg_SCID_SKY_RANK_SELF_NTF);
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_RANK_BUY_ACK, msg_CSID_SKY_RANK_BUY_ACK);
        SDNetGlobal.setCallBackFunc((int)CliProto.EN_CliProto_MessageID.SCID_SKY_WAR_BUY_ACK, msg_SCID_SKY_WAR_BUY_ACK);

        return true;
    }

    private static void msg_SCID_SKY_RANK_RECORD_NTF(int iMsgID, ref CMessage msg)
    {
        // The cast relies on the handler being registered only for this message id.
        CliProto.SC_SKY_RANK_RECORD_NTF data = (CliProto.SC_SKY_RANK_RECORD_NTF)msg;
        // The record list is rebuilt from scratch, and only the first m_Count entries of the array
        // are read.
        Singleton<sdWorldHeroesMgr>.Instance.m_lstPKRecord.Clear();
        for(int i = 0; i < data.m_Sky.m_Count; i++)
        {
            HeaderProto.SKYRANK temp = data.m_Sky.m_Sky[i];
            pkRecord record = new pkRecord();
            record.m_DBID = temp.m_DBID;
            record.m_Name = Encoding.UTF8.GetString(temp.m_Name).Trim(new char[] { '\0' });
            record.m_WarType = temp.m_WarType;
            record.m_WarResult = temp.m_WarResult;
            record.m_WarTime = temp.m_WarTime;
            record.m_Rank = temp.m_Rank;
            record.m_Revenge = temp.m_Revenge;
                
            Singleton<sdWorldHeroesMgr>.Instance.m_lstPKRecord.Add(record);
        }
        // Listeners are notified only after the whole list is rebuilt, so they never see a partial
        // list.
        Singleton<sdWorldHeroesMgr>.Instance.NotifyRefreshPkRecord();
    }

    private static void msg_SCID_SKY_RANK_SELF_NTF(int iMsgID, ref CMessage msg)
    {
        CliProto.CS_SKY_RANK_SELF_NTF data = (CliProto.CS_SKY_RANK_SELF_NTF)msg;
        Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark.Clear();
        Singleton<sdWorldHeroesMgr>.Instance.m_shopMark.Clear();
        for (int i = 0; i < data.m_Worship.m_Count; i++)
        {
            HeaderProto.SKYWORSHIP worship = data.m_Worship.m_Worships[i];
            // Only the rank and can-worship flag are copied, into a new object, so the manager's
            // list does not hold the message's own entries.
            HeaderProto.SKYWORSHIP temp = new HeaderProto.SKYWORSHIP();
            temp.m_Rank = worship.m_Rank;
            temp.m_CanWorship = worship.m_CanWorship;
            Singleton<sdWorldHeroesMgr>.Instance.m_listWorshipMark.Add(temp);

            // When m_bClickWorship is set, this message acts as the worship confirmation. The
            // toast reads GiftMoney from the skyworships row at m_clickWorshipIndex. The flag is
            // cleared inside the loop, so the toast shows at most once per message, and the index
            // is reset to 127.
            if (Singleton<sdWorldHeroesMgr>.Instance.m_bClickWorship)
            {
                string strMoney = string.Empty;
                sdHashtable table = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.skyworships");
                sdHashtable values = table[(int)Singleton<sdWorldHeroesMgr>.Instance.m_clickWorshipIndex] as sdHashtable;
                if (values != null)
                {
                    // If the row is missing, strMoney stays empty and the toast shows no amount.
                    strMoney = values["GiftMoney"].ToString();
                }
                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/accept_prize.wav", 1.0f, 0);
                Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("worshipok") + string.Format(EyeLocale.GetLocalText("5827"), strMoney), Color.yellow);
                Singleton<sdWorldHeroesMgr>.Instance.m_bClickWorship = false;
                Singleton<sdWorldHeroesMgr>.Instance.m_clickWorshipIndex = 127;
            }
        }

        uint nLastTime = Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes;
        // Remaining fights equal the maximum minus the used count. For example, max 5 and count 2
        // gives 3.
        Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes = (uint)(data.m_War.m_MaxCount - data.m_War.m_Count);
        // A rise in remaining fights (for example from 0 to 3 after buying more) shows the
        // "guildshopok" line. An equal or lower value shows nothing.
        if (nLastTime < Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("guildshopok"), Color.yellow);
        }
            

        sdHashtable iSysconfig = sdConfDataMgr.Instance().GetTable("dmdscreatureconfig.skywars");
        sdHashtable commonsConfig = sdConfDataMgr.Instance().GetTable("dmdssystemconfig.commons");
        sdHashtable commons = commonsConfig.ValueByIndex(0) as sdHashtable;
        // m_buypkTimes takes m_BuyCount and m_boughtpkTimes takes m_CurBuyCount, both from the
        // same war block.
        Singleton<sdWorldHeroesMgr>.Instance.m_buypkTimes = data.m_War.m_BuyCount;
        Singleton<sdWorldHeroesMgr>.Instance.m_boughtpkTimes = data.m_War.m_CurBuyCount;
        for (int i = 0; i < data.m_Shops.m_Count; i++)
        {
            HeaderProto.SKYSHOP temp = data.m_Shops.m_Shops[i];
            // Keyed by shop SID. The map was cleared above, so any SID missing from this message
            // drops out.
            Singleton<sdWorldHeroesMgr>.Instance.m_shopMark[temp.m_SID] = temp.m_CanBuy;
        }
        // All three notifications fire only after every field above is updated.
        Singleton<sdWorldHeroesMgr>.Instance.NotifyRefreshWorship();
        Singleton<sdWorldHeroesMgr>.Instance.NotifyRefreshShop(HeaderProto.ENotifyState.ENotifyState_ServerNotify);
        Singleton<sdWorldHeroesMgr>.Instance.NotifyRefreshBuyTime();
    }

    private static void msg_SCID_SKY_RANK_WAR_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SKY_RANK_WAR_ACK data = (CliProto.SC_SKY_RANK_WAR_ACK)msg;
        // Error values without a case produce no UI response.
        HeaderProto.ESkyError error = (HeaderProto.ESkyError)data.m_Error;
        switch (error)
        {
            case HeaderProto.ESkyError.SKYERROR_OK:
                UIMgr.Hide(eUI.PVP_HERO);
                Singleton<sdWorldHeroesMgr>.Instance.SetRivalInfo(data.m_Enemy);
                // 0 marks a normal challenge, so Send_SKYRARESULT later sends the war result
                // report.
                Singleton<sdWorldHeroesMgr>.Instance.m_byType = 0;
                // Recomputed the same way as in the self notification, using the counts carried by
                // this ack.
                Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes = (uint)(data.m_War.m_MaxCount - data.m_War.m_Count);

                sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.WorldHero, EyeLocale.GetLocalText("5154"), null, Singleton<sdGlobalDatabase>.Instance.mainChar.Name, Encoding.UTF8.GetString(data.m_Enemy.m_BaseInfo.m_Name));

                Singleton<sdUICharacter>.Instance.iCurrentLevelID = 0; //0为世界豪杰
                // Switches the scene on the client only, to the arena bundle shared with the
                // revenge path.
                sdUICharacter.SwitchSceneOnlyClient("Level/guidemap/Abattoir_2/$Abattoir_2.unity.unity3d", "$Abattoir_2");
                Singleton<sdNewPetMgr>.Instance.OnEnterLevel();
                break;
            // Each failure shows an OK dialog with its own localized text. The revenge ack uses
            // the same mapping.
            case HeaderProto.ESkyError.SKYERROR_RANKCHANGE:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5155"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NORANK:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5156"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NODATA:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5157"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NOCOUNT:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5158"));
                break;
            case HeaderProto.ESkyError.SKYERROR_FIGHT:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5159"));
                break;
        }
    }

    private static void msg_SCID_SKY_RANK_REVENGE_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SKY_RANK_REVENGE_ACK data = (CliProto.SC_SKY_RANK_REVENGE_ACK)msg;
        HeaderProto.ESkyError error = (HeaderProto.ESkyError)data.m_Error;
        switch (error)
        {
            case HeaderProto.ESkyError.SKYERROR_OK:
                UIMgr.Hide(eUI.PVP_HERO);
                Singleton<sdWorldHeroesMgr>.Instance.SetRivalInfo(data.m_Enemy);
                // Unlike the war ack, this path does not recompute m_pkTimes, passes empty names
                // to the loading UI and does not call OnEnterLevel.
                Singleton<sdWorldHeroesMgr>.Instance.m_byType = 1;  //复仇

                sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.WorldHero, EyeLocale.GetLocalText("5160"), null, string.Empty, string.Empty);

                Singleton<sdUICharacter>.Instance.iCurrentLevelID = 0; //0为世界豪杰
                sdUICharacter.SwitchSceneOnlyClient("Level/guidemap/Abattoir_2/$Abattoir_2.unity.unity3d", "$Abattoir_2");
                break;
            case HeaderProto.ESkyError.SKYERROR_RANKCHANGE:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5155"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NORANK:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5156"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NODATA:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5157"));
                break;
            case HeaderProto.ESkyError.SKYERROR_NOCOUNT:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5158"));
                break;
            case HeaderProto.ESkyError.SKYERROR_FIGHT:
                Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5159"));
                break;
        }
    }

    private static void msg_CSID_SKY_RANK_BUY_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.CS_SKY_RANK_BUY_ACK data = (CliProto.CS_SKY_RANK_BUY_ACK)msg;
        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_1/pickup_item.wav", 1.0f, 0);
        Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("whbuyok"));
        // Refreshes the shop view with the server-notify state without changing m_shopMark, so
        // entries keep their old can-buy flags until the next self notification.
        Singleton<sdWorldHeroesMgr>.Instance.RefreshShop.Invoke(HeaderProto.ENotifyState.ENotifyState_ServerNotify);
    }

    private static void msg_SCID_SKY_WAR_BUY_ACK(int iMsgID, ref CMessage msg)
    {
        CliProto.SC_SKY_WAR_BUY_ACK data = (CliProto.SC_SKY_WAR_BUY_ACK)msg;
        // Lowers the remaining purchase count locally, then requests fresh activity counts from
        // the server.
        Singleton<sdWorldHeroesMgr>.Instance.m_buypkTimes--;
        Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("guildshopok"), Color.yellow);
        sdActGameMsg.Send_CS_ACTIVITY_TIMES_INFO_REQ();
    }

    /// <summary>
    /// @brief 世界排行记录
    /// @param void
    /// </summary>
    public static bool Send_CS_SKY_RANK_RECORD_REQ()
    {
        // Always returns true and waits for no reply here.
        CliProto.CS_SKY_RANK_RECORD_REQ packet = new CliProto.CS_SKY_RANK_RECORD_REQ();
        SDNetGlobal.SendMessage(packet);
        return true;
    }

    /// <summary>
    /// @brief 发起世界排行挑战
    /// </summary>
    public static void Send_CS_SKY_RANK_WAR_REQ(ulong roleID, int rankIndex, int selfIndex)
    {
        CliProto.CS_SKY_RANK_WAR_REQ packet = new CliProto.CS_SKY_RANK_WAR_REQ();
        packet.m_Enemy = roleID;
        // Callers pass 1-based positions, which are sent 0-based. For example, rankIndex 1 is sent
        // as 0.
        packet.m_Rank = rankIndex-1;
        packet.m_SelfRank = selfIndex - 1;
        SDNetGlobal.SendMessage(packet);
    }
    /// <summary>
    /// @brief 发送世界排行卡牌战斗结果
    /// </summary>
    public static bool Send_SKYRARESULT(ulong roleID, int nResult)
    {
        // m_byType 0 (set by the war ack) sends the war result. Any other value, such as 1 from
        // the revenge ack, sends the revenge result.
        if(Singleton<sdWorldHeroesMgr>.Instance.m_byType == 0)
        {
            Send_CS_SKY_RANK_WAR_RESULT_RPT(roleID, nResult);
        }
        else
        {
            Send_CS_SKY_RANK_REVENGE_RESULT_RPT(roleID, nResult);
        }
        return true;
    }

    /// <summary>
    /// @brief 世界排行战斗结果
    /// </summary>
    public static bool Send_CS_SKY_RANK_WAR_RESULT_RPT(ulong roleID, int nResult)
    {
        CliProto.CS_SKY_RANK_WAR_RESULT_RPT packet = new CliProto.CS_SKY_RANK_WAR_RESULT_RPT();
        packet.m_Enemy = roleID;
        packet.m_Result.m_Result = nResult;
        SDNetGlobal.SendMessage(packet);
        // Only the war result is also stored as a custom cache packet under SCID_SKY_CARD_NTF. The
        // revenge report is not.
        SDNetGlobal.AddCusTomCachePacket(CliProto.EN_CliProto_MessageID.SCID_SKY_CARD_NTF, packet);
        return true;
    }

    /// <summary>
    /// @brief 复仇
    /// </summary>
    public static bool Send_CS_SKY_RANK_REVENGE_REQ(ulong roleID)
    {
        // With no fights left, this shows an error line and sends nothing, yet still returns true.
        // The war request has no such check.
        if (Singleton<sdWorldHeroesMgr>.Instance.m_pkTimes == 0)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("PVPTimesError"), MSGCOLOR.Yellow);
            return true;
        }
            
        CliProto.CS_SKY_RANK_REVENGE_REQ packet = new CliProto.CS_SKY_RANK_REVENGE_REQ();
        packet.m_Enemy = roleID;
        SDNetGlobal.SendMessage(packet);
        return true;
    }
    /// <summary>
    /// @brief 复仇结果
    /// </summary>
    public static bool Send_CS_SKY_RANK_REVENGE_RESULT_RPT(ulong roleID, int nResult)
    {
        CliProto.CS_SKY_RANK_REVENGE_RESULT_RPT packet = new CliProto.CS_SKY_RANK_REVENGE_RESULT_RPT();
        packet.m_Enemy = roleID;
        packet.m_Result.m_Result = nResult;
        SDNetGlobal.SendMessage(packet);
        return true;
    }

    /// <summary>
    /// @brief 膜拜
    /// </summary>
    public static bool Send_CS_SKY_RANK_WORSHIP_RPT(int rank)
    {
        CliProto.CS_SKY_RANK_WORSHIP_RPT packet = new CliProto.CS_SKY_RANK_WORSHIP_RPT();
        // The rank is sent exactly as given, with no 1-based conversion like the war request uses.
        packet.m_Rank = rank;
        SDNetGlobal.SendMessage(packet);
        return true;
    }

    /// <summary>
    /// @brief 商店购买请求
    /// </summary>
    public static bool Send_CS_SKY_RANK_BUY_RPT(int shopID)
    {
        CliProto.CS_SKY_RANK_BUY_RPT packet = new CliProto.CS_SKY_RANK_BUY_RPT();
        // The buy ack plays a sound, confirms the purchase and refreshes the shop view.
        packet.m_ShopID = shopID;
        SDNetGlobal.SendMessage(packet);
        return true;
    }

    public static bool Send_CS_SKY_WAR_BUY_REQ()
    {
        // Buys an extra fight. The matching ack lowers m_buypkTimes by one.
        CliProto.CS_SKY_WAR_BUY_REQ packet = new CliProto.CS_SKY_WAR_BUY_REQ();
        SDNetGlobal.SendMessage(packet);
        return true;
    } 
}
