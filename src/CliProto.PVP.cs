
public partial class CliProto
{
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_ENTER_PVP_ACK(CMessage msg, ref CNetData poNetData)
    {      
        // The cast selects the concrete message type. A CMessage of any other type throws
        // InvalidCastException here. A null msg fails with a NullReferenceException at the first
        // field access. Every encoder in this class opens the same way.
        SC_ENTER_PVP_ACK oMsg = (SC_ENTER_PVP_ACK)msg;         
        // Each Add appends one field to poNetData, with the overload chosen by the field's
        // declared type, and a -1 from Add ends the encode with -1. The result code is written
        // first because DecodeSC_ENTER_PVP_ACK reads it first.
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1;     
        // Nested blocks are written inline with no tag or length prefix between them. That makes
        // this order the wire layout: base properties, pets, skills, equipment, guild techs, robot
        // buffs. The reads in DecodeSC_ENTER_PVP_ACK must keep exactly the same order.
        EncodeSC_SELF_BASE_PRO(oMsg.m_BasePro,ref poNetData);

		EncodeSC_USER_JOIN_PETS(oMsg.m_Pet,ref poNetData);

		EncodeSC_USER_SKILLS_NTF(oMsg.m_Skill,ref poNetData);
		      
        // Equipment, guild tech and robot buff blocks are written by HeaderProto, not by this
        // class. They go into the same poNetData and continue where the previous block ended.
        HeaderProto.EncodeROLE_SXITEMS(oMsg.m_Equip,ref poNetData);
                  
        HeaderProto.EncodeSRSGuildTechs(oMsg.m_GuildTech,ref poNetData);
            
        HeaderProto.EncodeSRobotBuffs(oMsg.m_RobotBuff,ref poNetData);
           
        // The method returns whatever GetDataLen reports once every field has been appended. Each
        // encoder in this class ends this way.
        return poNetData.GetDataLen();  
             
    }
    public static CMessage DecodeSC_ENTER_PVP_ACK(ref CNetData poNetData)
    {        
        // Decoding mirrors the encoder above. It builds a fresh message and takes fields from
        // poNetData in the same order they were written.
        SC_ENTER_PVP_ACK oMsg = new SC_ENTER_PVP_ACK();       
        // Del fills the field through ref and consumes it from poNetData. A -1 means the read
        // failed; the partly filled object is then dropped and null is returned to the caller.
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;        
        // Each nested decoder returns a CMessage that is cast back to the field's type. A null
        // return casts to null without error, so the field is simply left null.
        oMsg.m_BasePro =  (SC_SELF_BASE_PRO)DecodeSC_SELF_BASE_PRO(ref poNetData);
        
        oMsg.m_Pet = (SC_USER_JOIN_PETS)DecodeSC_USER_JOIN_PETS(ref poNetData);
        
        oMsg.m_Skill = (SC_USER_SKILLS_NTF)DecodeSC_USER_SKILLS_NTF(ref poNetData);
        
        // The HeaderProto decoders are called in the same sequence as their encoders: equipment,
        // then guild techs, then robot buffs.
        oMsg.m_Equip =  (HeaderProto.ROLE_SXITEMS)HeaderProto.DecodeROLE_SXITEMS(ref poNetData);
           
        oMsg.m_GuildTech =  (HeaderProto.SRSGuildTechs)HeaderProto.DecodeSRSGuildTechs(ref poNetData);
           
        oMsg.m_RobotBuff =  (HeaderProto.SRobotBuffs)HeaderProto.DecodeSRobotBuffs(ref poNetData);
        
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_PVP_RETULT_REQ(CMessage msg, ref CNetData poNetData)
    {      
        // The request holds two fields, result then timeout, and DecodeCS_PVP_RETULT_REQ reads
        // them in that order.
        CS_PVP_RETULT_REQ oMsg = (CS_PVP_RETULT_REQ)msg;         
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1;        
        if (poNetData.Add(oMsg.m_Timeout) == -1)           
            return -1;          
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_PVP_RETULT_REQ(ref CNetData poNetData)
    {        
        CS_PVP_RETULT_REQ oMsg = new CS_PVP_RETULT_REQ();       
        // If the result cannot be read, the timeout is never attempted and null is returned.
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_Timeout) == -1)            
            return null;        
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_PVP_RETULT_ACK(CMessage msg, ref CNetData poNetData)
    {      
        // The layout is result, then the nested PVP property block, then points, then repute.
        SC_PVP_RETULT_ACK oMsg = (SC_PVP_RETULT_ACK)msg;         
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1;     
        // The property block must sit between m_Result and m_Points. DecodeSC_PVP_RETULT_ACK reads
        // it at that exact position, so moving it would shift every later field.
        EncodeSC_SELF_PVP_PRO_ACK(oMsg.m_Pro,ref poNetData);    
        if (poNetData.Add(oMsg.m_Points) == -1)           
            return -1;         
        if (poNetData.Add(oMsg.m_Repute) == -1)           
            return -1;               
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_PVP_RETULT_ACK(ref CNetData poNetData)
    {        
        SC_PVP_RETULT_ACK oMsg = new SC_PVP_RETULT_ACK();       
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;        
             
        // The property block is decoded before points and repute, matching where the encoder
        // placed it.
        oMsg.m_Pro =  (SC_SELF_PVP_PRO_ACK)DecodeSC_SELF_PVP_PRO_ACK(ref poNetData);
        
        if (poNetData.Del(ref oMsg.m_Points) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_Repute) == -1)            
            return null;      
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GET_PVP_MILITARY_REWARD_REQ(CMessage msg, ref CNetData poNetData)
    {      
        // This request has no fields, so nothing is appended. The value returned is poNetData's
        // length as it stood on entry, and the cast still rejects a message of the wrong type.
        CS_GET_PVP_MILITARY_REWARD_REQ oMsg = (CS_GET_PVP_MILITARY_REWARD_REQ)msg;               
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GET_PVP_MILITARY_REWARD_REQ(ref CNetData poNetData)
    {        
        // Nothing is read, so poNetData is left untouched and a new empty message is returned.
        CS_GET_PVP_MILITARY_REWARD_REQ oMsg = new CS_GET_PVP_MILITARY_REWARD_REQ();            
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GET_PVP_MILITARY_REWARD_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GET_PVP_MILITARY_REWARD_ACK oMsg = (SC_GET_PVP_MILITARY_REWARD_ACK)msg;         
        // The reply is the result code followed by m_MiFlag.
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_MiFlag) == -1)           
            return -1;   
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GET_PVP_MILITARY_REWARD_ACK(ref CNetData poNetData)
    {        
        SC_GET_PVP_MILITARY_REWARD_ACK oMsg = new SC_GET_PVP_MILITARY_REWARD_ACK();       
        // Fields are read in the encoder's order: result first, then m_MiFlag.
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_MiFlag) == -1)            
            return null;             
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GET_PVP_REPUTE_REWARD_REQ(CMessage msg, ref CNetData poNetData)
    {      
        CS_GET_PVP_REPUTE_REWARD_REQ oMsg = (CS_GET_PVP_REPUTE_REWARD_REQ)msg;         
        // The only field is the requested reward id.
        if (poNetData.Add(oMsg.m_RewardId) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GET_PVP_REPUTE_REWARD_REQ(ref CNetData poNetData)
    {        
        CS_GET_PVP_REPUTE_REWARD_REQ oMsg = new CS_GET_PVP_REPUTE_REWARD_REQ();       
        if (poNetData.Del(ref oMsg.m_RewardId) == -1)            
            return null;                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GET_PVP_REPUTE_REWARD_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GET_PVP_REPUTE_REWARD_ACK oMsg = (SC_GET_PVP_REPUTE_REWARD_ACK)msg;         
        // The reply carries three values in this order: result, m_DayRepute, then m_DayReFlag.
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_DayRepute) == -1)           
            return -1;   
        if (poNetData.Add(oMsg.m_DayReFlag) == -1)           
            return -1;   
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GET_PVP_REPUTE_REWARD_ACK(ref CNetData poNetData)
    {        
        SC_GET_PVP_REPUTE_REWARD_ACK oMsg = new SC_GET_PVP_REPUTE_REWARD_ACK();       
        // Reads follow the encoder's order. Any failed Del makes the whole message null rather
        // than returning a partly filled reply.
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_DayRepute) == -1)           
            return null; 
        if (poNetData.Del(ref oMsg.m_DayReFlag) == -1)           
            return null;              
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GET_RANK_LIST_REQ(CMessage msg, ref CNetData poNetData)
    {      
        // The rank list request carries no payload, so poNetData is returned unchanged in length.
        CS_GET_RANK_LIST_REQ oMsg = (CS_GET_RANK_LIST_REQ)msg;             
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GET_RANK_LIST_REQ(ref CNetData poNetData)
    {        
        // No bytes are consumed for this request type.
        CS_GET_RANK_LIST_REQ oMsg = new CS_GET_RANK_LIST_REQ();   
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GET_RANK_LIST_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GET_RANK_LIST_ACK oMsg = (SC_GET_RANK_LIST_ACK)msg;       
      
        // The whole body of this reply is one nested HeaderProto rank list block.
        HeaderProto.EncodePVP_RANK_LIST(oMsg.m_RankList,ref poNetData);
               
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GET_RANK_LIST_ACK(ref CNetData poNetData)
    {        
        SC_GET_RANK_LIST_ACK oMsg = new SC_GET_RANK_LIST_ACK();             
        // The rank list is decoded by HeaderProto and cast to its concrete type. A null from the
        // decoder leaves m_RankList null.
        oMsg.m_RankList =  (HeaderProto.PVP_RANK_LIST)HeaderProto.DecodePVP_RANK_LIST(ref poNetData);
        
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_PVP_BUY_CHALLENGE_TIMES_REQ(CMessage msg, ref CNetData poNetData)
    {      
        CS_PVP_BUY_CHALLENGE_TIMES_REQ oMsg = (CS_PVP_BUY_CHALLENGE_TIMES_REQ)msg;         
        // The request carries only the number of challenge purchases.
        if (poNetData.Add(oMsg.m_BuyTimes) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_PVP_BUY_CHALLENGE_TIMES_REQ(ref CNetData poNetData)
    {        
        CS_PVP_BUY_CHALLENGE_TIMES_REQ oMsg = new CS_PVP_BUY_CHALLENGE_TIMES_REQ();       
        if (poNetData.Del(ref oMsg.m_BuyTimes) == -1)            
            return null;                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_PVP_BUY_CHALLENGE_TIMES_ACK(CMessage msg, ref CNetData poNetData)
    {             
        SC_PVP_BUY_CHALLENGE_TIMES_ACK oMsg = (SC_PVP_BUY_CHALLENGE_TIMES_ACK)msg;    
        // The reply is result, m_BuyTimesLeft, then m_AlreadyBuys, and the decoder reads them in
        // that order.
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1;
       
        if (poNetData.Add(oMsg.m_BuyTimesLeft) == -1)           
            return -1;
        if (poNetData.Add(oMsg.m_AlreadyBuys) == -1)           
            return -1;
           
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_PVP_BUY_CHALLENGE_TIMES_ACK(ref CNetData poNetData)
    {        
        SC_PVP_BUY_CHALLENGE_TIMES_ACK oMsg = new SC_PVP_BUY_CHALLENGE_TIMES_ACK(); 
        // A failed read at any step returns null, so callers never see a reply with only some of
        // its counters filled.
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null;
         
        if (poNetData.Del(ref oMsg.m_BuyTimesLeft) == -1)            
            return null;
        if (poNetData.Del(ref oMsg.m_AlreadyBuys) == -1)            
            return null;
        
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_PVP_TIME_NTF(CMessage msg, ref CNetData poNetData)
    {      
        SC_PVP_TIME_NTF oMsg = (SC_PVP_TIME_NTF)msg;         
        // The notification is a single m_Time value.
        if (poNetData.Add(oMsg.m_Time) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_PVP_TIME_NTF(ref CNetData poNetData)
    {        
        SC_PVP_TIME_NTF oMsg = new SC_PVP_TIME_NTF();       
        if (poNetData.Del(ref oMsg.m_Time) == -1)            
            return null;                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GET_PVP_ROLE_INFO_REQ(CMessage msg, ref CNetData poNetData)
    {      
        CS_GET_PVP_ROLE_INFO_REQ oMsg = (CS_GET_PVP_ROLE_INFO_REQ)msg;         
        // The request identifies the role only by m_RoleID.
        if (poNetData.Add(oMsg.m_RoleID) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GET_PVP_ROLE_INFO_REQ(ref CNetData poNetData)
    {        
        CS_GET_PVP_ROLE_INFO_REQ oMsg = new CS_GET_PVP_ROLE_INFO_REQ();       
        if (poNetData.Del(ref oMsg.m_RoleID) == -1)            
            return null;                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GET_PVP_ROLE_INFO_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GET_PVP_ROLE_INFO_ACK oMsg = (SC_GET_PVP_ROLE_INFO_ACK)msg;   
        // The layout is result, attack, equipment, pets, skills.
        if (poNetData.Add(oMsg.m_Result) == -1)           
            return -1;
        if (poNetData.Add(oMsg.m_Attack) == -1)           
            return -1;
          
        // This order (equipment, then pets, then skills) differs from EncodeSC_ENTER_PVP_ACK,
        // which writes pets, skills, then equipment. Each encoder/decoder pair keeps its own
        // order.
        HeaderProto.EncodeROLE_SXITEMS(oMsg.m_Equip,ref poNetData);
       
		EncodeSC_USER_JOIN_PETS(oMsg.m_Pet,ref poNetData);
		
		EncodeSC_USER_SKILLS_NTF(oMsg.m_Skill,ref poNetData);
    
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GET_PVP_ROLE_INFO_ACK(ref CNetData poNetData)
    {        
        SC_GET_PVP_ROLE_INFO_ACK oMsg = new SC_GET_PVP_ROLE_INFO_ACK();     
        if (poNetData.Del(ref oMsg.m_Result) == -1)            
            return null; 
        if (poNetData.Del(ref oMsg.m_Attack) == -1)            
            return null;
             
        // The decoder follows this message's own order, equipment before pets and skills, not the
        // order used by SC_ENTER_PVP_ACK.
        oMsg.m_Equip =  (HeaderProto.ROLE_SXITEMS)HeaderProto.DecodeROLE_SXITEMS(ref poNetData);
            
        oMsg.m_Pet = (SC_USER_JOIN_PETS)DecodeSC_USER_JOIN_PETS(ref poNetData);
        
        oMsg.m_Skill = (SC_USER_SKILLS_NTF)DecodeSC_USER_SKILLS_NTF(ref poNetData);
        
        return oMsg;        
    } 
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_PVP_CARD_NTF(CMessage msg, ref CNetData poNetData)
    {      
        SC_PVP_CARD_NTF oMsg = (SC_PVP_CARD_NTF)msg;         
        // The count is written before its entries so the decoder knows how many card records
        // follow. It is appended before the range check below runs.
        if (poNetData.Add(oMsg.m_GetCount) == -1)
            return -1;        
        // Counts from 0 to 5 are accepted, matching the loop limit. Anything outside that range
        // makes the encode return -1.
        if (oMsg.m_GetCount > 5 || oMsg.m_GetCount < 0)       
            return -1;      
        // The loop runs at most 5 times and stops at m_GetCount. For example, m_GetCount = 3
        // writes m_CardInfos[0], [1] and [2] and skips the rest, so the array must hold at least
        // m_GetCount entries.
        for(int i = 0; i < 5; ++i)
        {
            if (i >= oMsg.m_GetCount)            
                break;  
            EncodeSLevelSelectCardInfo(oMsg.m_CardInfos[i],ref poNetData);           
        }
                
        // The temporary cards use the same layout: a count first, then that many records.
        if (poNetData.Add(oMsg.m_TempCount) == -1)     
            return -1;        
        // The temporary count is bounded to 0..5 in the same way as m_GetCount.
        if (oMsg.m_TempCount > 5 || oMsg.m_TempCount < 0) 
            return -1;
       
        // With m_TempCount = 0, the first check breaks out at once and no temporary records are
        // written.
        for(int i = 0; i < 5; ++i)
        {
            if (i >= oMsg.m_TempCount)
                break;      
            EncodeSLevelSelectCardInfo(oMsg.m_TempCardInfos[i],ref poNetData);       
        }
        
        // m_VIPSelectCardCount is written as a plain value. It does not control the premium loop
        // that follows.
        if (poNetData.Add(oMsg.m_VIPSelectCardCount) == -1)      
            return -1;
                 
        // Exactly 4 premium card records are always written, regardless of the counts above, so
        // m_PremiumCardInfo must hold 4 entries.
        for(int i = 0; i < 4; ++i)
        {
            EncodeSLevelPremiumCardInfo(oMsg.m_PremiumCardInfo[i],ref poNetData); 
        }
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_PVP_CARD_NTF(ref CNetData poNetData)
    {        
        SC_PVP_CARD_NTF oMsg = new SC_PVP_CARD_NTF();    
        // The count is read first and decides how many card records follow in the stream.
        if (poNetData.Del(ref oMsg.m_GetCount) == -1)            
            return null;      
        // A count outside 0..5 read from the stream makes the whole message null. An out-of-range
        // value therefore never drives more reads than the loop allows.
        if (oMsg.m_GetCount > 5 || oMsg.m_GetCount < 0)      
            return null;    
        for(int i = 0; i < 5; ++i)
        {
            if (i >= oMsg.m_GetCount)            
                break;  
            // Entries are stored by index into m_CardInfos, so the SC_PVP_CARD_NTF constructor
            // must have allocated that array. Slots at and beyond m_GetCount keep their
            // constructed values.
            oMsg.m_CardInfos[i] = (SLevelSelectCardInfo)DecodeSLevelSelectCardInfo(ref poNetData);
        }
              
        if (poNetData.Del(ref oMsg.m_TempCount) == -1)  
            return null;        
        // The temporary count gets the same 0..5 check before any temporary record is read.
        if (oMsg.m_TempCount > 5 || oMsg.m_TempCount < 0) 
            return null;
            
        for(int i = 0; i < 5; ++i)
        {
            if (i >= oMsg.m_TempCount)
                break;
            oMsg.m_TempCardInfos[i] = (SLevelSelectCardInfo)DecodeSLevelSelectCardInfo(ref poNetData);
        }
              
        // This value is read between the temporary cards and the premium cards, matching where the
        // encoder wrote it.
        if (poNetData.Del(ref oMsg.m_VIPSelectCardCount) == -1)            
            return null;
             
        // Four premium records are read unconditionally, mirroring the fixed loop in the encoder.
        for(int i = 0; i < 4; ++i)
        {
            oMsg.m_PremiumCardInfo[i] = (SLevelPremiumCardInfo)DecodeSLevelPremiumCardInfo(ref poNetData);
        }
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_PVP_OPEN_CARD_REQ(CMessage msg, ref CNetData poNetData)
    {      
        CS_PVP_OPEN_CARD_REQ oMsg = (CS_PVP_OPEN_CARD_REQ)msg;         
        // The request carries only the index of the chosen card.
        if (poNetData.Add(oMsg.m_ItemIndex) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_PVP_OPEN_CARD_REQ(ref CNetData poNetData)
    {        
        CS_PVP_OPEN_CARD_REQ oMsg = new CS_PVP_OPEN_CARD_REQ();       
        if (poNetData.Del(ref oMsg.m_ItemIndex) == -1)            
            return null;                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_PVP_OPEN_CARD_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_PVP_OPEN_CARD_ACK oMsg = (SC_PVP_OPEN_CARD_ACK)msg;           
         // The reply echoes m_ItemIndex as its only field.
         if (poNetData.Add(oMsg.m_ItemIndex) == -1)       
             return -1;    
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_PVP_OPEN_CARD_ACK(ref CNetData poNetData)
    {        
        SC_PVP_OPEN_CARD_ACK oMsg = new SC_PVP_OPEN_CARD_ACK();   
         if (poNetData.Del(ref oMsg.m_ItemIndex) == -1)          
             return null;          
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GIFT_SIGN_NTF(CMessage msg, ref CNetData poNetData)
    {      
        SC_GIFT_SIGN_NTF oMsg = (SC_GIFT_SIGN_NTF)msg;         
        // The sign-in state is written as three fields: whether signing is possible, the sign
        // count, then the VIP flag.
        if (poNetData.Add(oMsg.m_CanSign) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_SignCount) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_VIPSign) == -1)           
            return -1;        
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_SIGN_NTF(ref CNetData poNetData)
    {        
        SC_GIFT_SIGN_NTF oMsg = new SC_GIFT_SIGN_NTF();       
        // Reads follow the encoder's order, and any failure discards the message.
        if (poNetData.Del(ref oMsg.m_CanSign) == -1)            
            return null;
        if (poNetData.Del(ref oMsg.m_SignCount) == -1)            
            return null;
        if (poNetData.Del(ref oMsg.m_VIPSign) == -1)            
            return null;
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GIFT_SIGN_REQ(CMessage msg, ref CNetData poNetData)
    {      
        CS_GIFT_SIGN_REQ oMsg = (CS_GIFT_SIGN_REQ)msg;         
        // The request sends the day first, then whether it is a VIP sign.
        if (poNetData.Add(oMsg.m_Day) == -1)           
            return -1;   
        if (poNetData.Add(oMsg.m_IsVIP) == -1)           
            return -1;      
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GIFT_SIGN_REQ(ref CNetData poNetData)
    {        
        CS_GIFT_SIGN_REQ oMsg = new CS_GIFT_SIGN_REQ();       
        if (poNetData.Del(ref oMsg.m_Day) == -1)            
            return null;           
        if (poNetData.Del(ref oMsg.m_IsVIP) == -1)            
            return null;           
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GIFT_SIGN_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GIFT_SIGN_ACK oMsg = (SC_GIFT_SIGN_ACK)msg;         
        // The reply is m_OK followed by the day and VIP flag it applies to.
        if (poNetData.Add(oMsg.m_OK) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_Day) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_IsVIP) == -1)           
            return -1;      
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_SIGN_ACK(ref CNetData poNetData)
    {        
        SC_GIFT_SIGN_ACK oMsg = new SC_GIFT_SIGN_ACK();       
        if (poNetData.Del(ref oMsg.m_OK) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_Day) == -1)           
            return null;     
        if (poNetData.Del(ref oMsg.m_IsVIP) == -1)           
            return null; 
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GIFT_SIGN_LIST_REQ(CMessage msg, ref CNetData poNetData)
    {      
        // The list request has no fields and writes nothing.
        CS_GIFT_SIGN_LIST_REQ oMsg = (CS_GIFT_SIGN_LIST_REQ)msg;                
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GIFT_SIGN_LIST_REQ(ref CNetData poNetData)
    {        
        CS_GIFT_SIGN_LIST_REQ oMsg = new CS_GIFT_SIGN_LIST_REQ();               
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
	public static int EncodeSC_GIFT_SIGN_LIST_ACK(CMessage msg, ref CNetData poNetData)
    {      
        SC_GIFT_SIGN_LIST_ACK oMsg = (SC_GIFT_SIGN_LIST_ACK)msg;         
        // Month and m_DataCount come first. m_DataCount does not limit the loop below.
        if (poNetData.Add(oMsg.m_Month) == -1)           
            return -1; 
        if (poNetData.Add(oMsg.m_DataCount) == -1)           
            return -1;
          
        // All 31 day entries are written whatever m_DataCount holds, so m_SignDatas must contain
        // 31 entries, and the decoder always reads 31.
        for(int i = 0; i < 31; ++i)
        {
            HeaderProto.EncodeSDaySignInfo(oMsg.m_SignDatas[i],ref poNetData);
        }
        
        // The day message string is the last field. AddString writes it, and
        // DecodeSC_GIFT_SIGN_LIST_ACK reads it back with DelString only after all 31 day entries.
        if (poNetData.AddString(oMsg.m_DayMsg) == -1)           
            return -1;  
        
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_SIGN_LIST_ACK(ref CNetData poNetData)
    {        
        SC_GIFT_SIGN_LIST_ACK oMsg = new SC_GIFT_SIGN_LIST_ACK();       
        if (poNetData.Del(ref oMsg.m_Month) == -1)            
            return null;        
        if (poNetData.Del(ref oMsg.m_DataCount) == -1)           
            return null; 
          
        // Exactly 31 HeaderProto day records are read, matching the fixed encoder loop, before the
        // trailing string.
        for(int i = 0; i < 31; ++i)
        {
            oMsg.m_SignDatas[i] = (HeaderProto.SDaySignInfo)HeaderProto.DecodeSDaySignInfo(ref poNetData);
        }
        
        // DelString fills m_DayMsg through ref. A failure here discards the month and day data
        // already read.
        if (poNetData.DelString(ref oMsg.m_DayMsg) == -1)           
            return null;  
                
        return oMsg;        
    }
    //对应消息结构体：CMessage结构体
    public static int EncodeSC_GIFT_LEVEL_NTF(CMessage msg, ref CNetData poNetData)
    {      
        SC_GIFT_LEVEL_NTF oMsg = (SC_GIFT_LEVEL_NTF)msg;         
        // The level count precedes the level values and is written before it is range-checked.
        if (poNetData.Add(oMsg.m_Count) == -1)          
            return -1;         
        // Counts from 0 to 100 are accepted. Anything else returns -1 before any level is written.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)    
            return -1;       
        // Only the first m_Count levels are written, and each Add is checked. For example, m_Count
        // = 2 appends m_Level[0] and m_Level[1], then breaks at i = 2.
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)             
                break;              
            if(poNetData.Add(oMsg.m_Level[i]) == -1)    
                return -1;        
        }        
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_LEVEL_NTF(ref CNetData poNetData)
    {        
        SC_GIFT_LEVEL_NTF oMsg = new SC_GIFT_LEVEL_NTF();   
        if (poNetData.Del(ref oMsg.m_Count) == -1)            
            return null;         
        // A stream count outside 0..100 makes the whole notification null.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)       
            return null;          
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)            
                break;     
            // Del writes directly into the array element through ref, so m_Level must already
            // exist with room for m_Count items.
            if(poNetData.Del(ref oMsg.m_Level[i]) == -1)       
                return null;   
        }            
        return oMsg;        
    }
    
    //对应消息结构体：CMessage结构体
	public static int EncodeCS_GIFT_LEVEL(CMessage msg, ref CNetData poNetData)
    {      
        CS_GIFT_LEVEL oMsg = (CS_GIFT_LEVEL)msg;         
        // The request carries a single level value.
        if (poNetData.Add(oMsg.m_Level) == -1)           
            return -1;              
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeCS_GIFT_LEVEL(ref CNetData poNetData)
    {        
        CS_GIFT_LEVEL oMsg = new CS_GIFT_LEVEL();       
        if (poNetData.Del(ref oMsg.m_Level) == -1)            
            return null;              
        return oMsg;        
    }

    //对应消息结构体：CMessage结构体
    public static int EncodeSDayQuestInfo(CMessage msg, ref CNetData poNetData)
    {
        // SDayQuestInfo is a nested record shared by SC_GIFT_DAY_NTF and SC_GIFT_DAY_UPD. It is
        // written as quest id, finish progress, then score-received.
        SDayQuestInfo oMsg = (SDayQuestInfo)msg;
        if (poNetData.Add(oMsg.m_QuestId) == -1)
            return -1;
        if (poNetData.Add(oMsg.m_FinishProgress) == -1)
            return -1;
        if (poNetData.Add(oMsg.m_ScoreReceived) == -1)
            return -1;
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSDayQuestInfo(ref CNetData poNetData)
    {
        // Reads follow the encoder's order. A failure returns null, which callers here cast into
        // their info fields.
        SDayQuestInfo oMsg = new SDayQuestInfo();
        if (poNetData.Del(ref oMsg.m_QuestId) == -1)
            return null;
        if (poNetData.Del(ref oMsg.m_FinishProgress) == -1)
            return null;
        if (poNetData.Del(ref oMsg.m_ScoreReceived) == -1)
            return null;
        return oMsg;
    }


    //对应消息结构体：CMessage结构体
    public static int EncodeSC_GIFT_DAY_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GIFT_DAY_NTF oMsg = (SC_GIFT_DAY_NTF)msg;
        // A quest count is written ahead of the quest records.
        if (poNetData.Add(oMsg.m_Count) == -1)          
            return -1;         
        // At most 100 quest records are allowed. A negative or larger count returns -1.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)    
            return -1;       
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)             
                break;              
            // Each of the first m_Count records is written with EncodeSDayQuestInfo into the same
            // poNetData, one after another with no separators.
            EncodeSDayQuestInfo(oMsg.m_Info[i], ref poNetData);
        }        
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_DAY_NTF(ref CNetData poNetData)
    {        
        SC_GIFT_DAY_NTF oMsg = new SC_GIFT_DAY_NTF();   
        if (poNetData.Del(ref oMsg.m_Count) == -1)            
            return null;         
        // The count read from the stream gets the same 0..100 check before any record is decoded.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)       
            return null;          
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)            
                break;
            // Decoded records are stored by index, so m_Info must be allocated with room for
            // m_Count entries.
            oMsg.m_Info[i] = (SDayQuestInfo)DecodeSDayQuestInfo(ref poNetData);
        }            
        return oMsg;        
    }


    public static int EncodeSC_GIFT_DAY_UPD(CMessage msg, ref CNetData poNetData)
    {
        // The update carries exactly one quest record with no count prefix, unlike
        // SC_GIFT_DAY_NTF.
        SC_GIFT_DAY_UPD oMsg = (SC_GIFT_DAY_UPD)msg;
        EncodeSDayQuestInfo(oMsg.m_Info, ref poNetData);
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GIFT_DAY_UPD(ref CNetData poNetData)
    {
        SC_GIFT_DAY_UPD oMsg = new SC_GIFT_DAY_UPD();
        // The single record is decoded and cast back to SDayQuestInfo. A null result leaves m_Info
        // null.
        oMsg.m_Info = (SDayQuestInfo)DecodeSDayQuestInfo(ref poNetData);
        return oMsg;
    }

    public static int EncodeCS_GIFT_DAY_SCORE_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GIFT_DAY_SCORE_REQ oMsg = (CS_GIFT_DAY_SCORE_REQ)msg;
        // The score request sends only the quest id.
        if (poNetData.Add(oMsg.m_QuestId) == -1)
            return -1;
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_GIFT_DAY_SCORE_REQ(ref CNetData poNetData)
    {
        CS_GIFT_DAY_SCORE_REQ oMsg = new CS_GIFT_DAY_SCORE_REQ();
        if (poNetData.Del(ref oMsg.m_QuestId) == -1)
            return null;
        return oMsg;
    }


    //对应消息结构体：CMessage结构体
    public static int EncodeCS_GIFT_DAY_BOX_REQ(CMessage msg, ref CNetData poNetData)
    {
        CS_GIFT_DAY_BOX_REQ oMsg = (CS_GIFT_DAY_BOX_REQ)msg;
        // The box request sends only m_BoxID.
        if (poNetData.Add(oMsg.m_BoxID) == -1)
            return -1;
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeCS_GIFT_DAY_BOX_REQ(ref CNetData poNetData)
    {
        CS_GIFT_DAY_BOX_REQ oMsg = new CS_GIFT_DAY_BOX_REQ();
        if (poNetData.Del(ref oMsg.m_BoxID) == -1)
            return null;
        return oMsg;
    }

    //对应消息结构体：CMessage结构体
    
    public static int EncodeSC_GIFT_DAY_BOX_ACK(CMessage msg, ref CNetData poNetData)
    {
        SC_GIFT_DAY_BOX_ACK oMsg = (SC_GIFT_DAY_BOX_ACK)msg;
        // The reply returns the result followed by the box id it refers to.
        if (poNetData.Add(oMsg.m_Result) == -1)
            return -1;
        if (poNetData.Add(oMsg.m_BoxID) == -1)
            return -1;
        return poNetData.GetDataLen();
    }
    public static CMessage DecodeSC_GIFT_DAY_BOX_ACK(ref CNetData poNetData)
    {
        SC_GIFT_DAY_BOX_ACK oMsg = new SC_GIFT_DAY_BOX_ACK();
        if (poNetData.Del(ref oMsg.m_Result) == -1)
            return null;
        if (poNetData.Del(ref oMsg.m_BoxID) == -1)
            return null;
        return oMsg;
    }
    //对应消息结构体：CMessage结构体
    public static int EncodeSC_GIFT_DAY_BOX_NTF(CMessage msg, ref CNetData poNetData)
    {
        SC_GIFT_DAY_BOX_NTF oMsg = (SC_GIFT_DAY_BOX_NTF)msg;
        // The box id count comes first and is written before the range check.
        if (poNetData.Add(oMsg.m_Count) == -1)          
            return -1;         
        // Counts outside 0..100 make the encode fail.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)    
            return -1;       
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)             
                break;              
            // Box ids are appended one by one up to m_Count, and any failed Add stops the encode
            // with -1.
            if(poNetData.Add(oMsg.m_BoxID[i]) == -1)    
                return -1;        
        }        
        return poNetData.GetDataLen();         
    }
    public static CMessage DecodeSC_GIFT_DAY_BOX_NTF(ref CNetData poNetData)
    {        
        SC_GIFT_DAY_BOX_NTF oMsg = new SC_GIFT_DAY_BOX_NTF();   
        if (poNetData.Del(ref oMsg.m_Count) == -1)            
            return null;         
        // A count from the stream outside 0..100 returns null before any id is read.
        if (oMsg.m_Count > 100 || oMsg.m_Count < 0)       
            return null;          
        for(int i=0; i < 100; ++i)
        {
            if (i >= oMsg.m_Count)            
                break;     
            // Each id is read straight into m_BoxID[i] through ref, which requires that array to
            // be allocated beforehand.
            if(poNetData.Del(ref oMsg.m_BoxID[i]) == -1)       
                return null;   
        }            
        return oMsg;        
    }
}
