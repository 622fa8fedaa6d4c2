public partial class CliProto
{
	/// <summary>
	/// Writes the two fields of CSSC_CHAOS_PLAY_AUDIO_NTF into poNetData in the fixed order m_ObjID
	/// then m_ID. It returns -1 as soon as any Add reports -1, and otherwise returns
	/// poNetData.GetDataLen(). Every Encode method below follows this scheme, so each one's success
	/// value is the buffer's length after its writes.
	/// </summary>
	public static int EncodeCSSC_CHAOS_PLAY_AUDIO_NTF(CMessage msg, ref CNetData poNetData)
	{
		// The cast throws InvalidCastException if msg is another CMessage type. If msg is null,
		// the cast passes, but reading the first field then throws NullReferenceException.
		CliProto.CSSC_CHAOS_PLAY_AUDIO_NTF cSSC_CHAOS_PLAY_AUDIO_NTF = (CliProto.CSSC_CHAOS_PLAY_AUDIO_NTF)msg;
		// A failure returns at once, and any fields already added stay in poNetData. The caller
		// has to treat -1 as meaning the buffer contents are no longer usable for this message.
		if (poNetData.Add(cSSC_CHAOS_PLAY_AUDIO_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_PLAY_AUDIO_NTF.m_ID) == -1)
		{
			return -1;
		}
		// The returned value comes from the buffer, not from a byte count for this message. If
		// poNetData already held data, that data is included too.
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Rebuilds the message by reading fields in exactly the order the matching encoder wrote them,
	/// since the stream has no field tags. Any Del that reports -1 makes the whole decode return
	/// null rather than a half-filled object.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_PLAY_AUDIO_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_PLAY_AUDIO_NTF cSSC_CHAOS_PLAY_AUDIO_NTF = new CliProto.CSSC_CHAOS_PLAY_AUDIO_NTF();
		// Del fills the field through ref, so the fresh instance's defaults are overwritten one
		// field at a time. Reordering these reads without also changing the encoder would put
		// values into the wrong fields.
		if (poNetData.Del(ref cSSC_CHAOS_PLAY_AUDIO_NTF.m_ObjID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_PLAY_AUDIO_NTF.m_ID) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_PLAY_AUDIO_NTF;
	}

	/// <summary>
	/// The layout is m_CastID, then two SPosInfo records (m_TargetPos and then m_Position), then
	/// m_ID, m_UID and m_Mask. The positions are written by HeaderProto.EncodeSPosInfo in the
	/// middle of the scalar fields.
	/// </summary>
	public static int EncodeCSSC_CHAOS_SUMMON_BORN_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_SUMMON_BORN_NTF cSSC_CHAOS_SUMMON_BORN_NTF = (CliProto.CSSC_CHAOS_SUMMON_BORN_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_SUMMON_BORN_NTF.m_CastID) == -1)
		{
			return -1;
		}
		// The two position records keep their relative order. The decoder's calls to
		// DecodeSPosInfo must come at the same point and in the same order, or the first record
		// would land in the second field.
		HeaderProto.EncodeSPosInfo(cSSC_CHAOS_SUMMON_BORN_NTF.m_TargetPos, ref poNetData);
		HeaderProto.EncodeSPosInfo(cSSC_CHAOS_SUMMON_BORN_NTF.m_Position, ref poNetData);
		if (poNetData.Add(cSSC_CHAOS_SUMMON_BORN_NTF.m_ID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_SUMMON_BORN_NTF.m_UID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_SUMMON_BORN_NTF.m_Mask) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors EncodeCSSC_CHAOS_SUMMON_BORN_NTF field for field: a scalar, two nested position
	/// records, then three scalars.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_SUMMON_BORN_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_SUMMON_BORN_NTF cSSC_CHAOS_SUMMON_BORN_NTF = new CliProto.CSSC_CHAOS_SUMMON_BORN_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_BORN_NTF.m_CastID) == -1)
		{
			return null;
		}
		// The nested decoder's CMessage result is cast back to HeaderProto.SPosInfo. Its reads
		// advance poNetData, so the m_ID read that follows starts right after the second position
		// record.
		cSSC_CHAOS_SUMMON_BORN_NTF.m_TargetPos = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
		cSSC_CHAOS_SUMMON_BORN_NTF.m_Position = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_BORN_NTF.m_ID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_BORN_NTF.m_UID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_BORN_NTF.m_Mask) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_SUMMON_BORN_NTF;
	}

	/// <summary>
	/// Carries only m_CastID and m_UID. Its decoder reads the same two fields in the same order.
	/// </summary>
	public static int EncodeCSSC_CHAOS_SUMMON_DEAD_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_SUMMON_DEAD_NTF cSSC_CHAOS_SUMMON_DEAD_NTF = (CliProto.CSSC_CHAOS_SUMMON_DEAD_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_SUMMON_DEAD_NTF.m_CastID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_SUMMON_DEAD_NTF.m_UID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCSSC_CHAOS_SUMMON_DEAD_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_SUMMON_DEAD_NTF cSSC_CHAOS_SUMMON_DEAD_NTF = new CliProto.CSSC_CHAOS_SUMMON_DEAD_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_DEAD_NTF.m_CastID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_SUMMON_DEAD_NTF.m_UID) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_SUMMON_DEAD_NTF;
	}

	/// <summary>
	/// The layout is m_ObjID, one SPosInfo start position, then m_Power and m_Time. The nested
	/// record sits between the first and second scalars.
	/// </summary>
	public static int EncodeCSSC_CHAOS_TELEPORT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_TELEPORT_NTF cSSC_CHAOS_TELEPORT_NTF = (CliProto.CSSC_CHAOS_TELEPORT_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_TELEPORT_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		HeaderProto.EncodeSPosInfo(cSSC_CHAOS_TELEPORT_NTF.m_StartPosition, ref poNetData);
		if (poNetData.Add(cSSC_CHAOS_TELEPORT_NTF.m_Power) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_TELEPORT_NTF.m_Time) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the fields back in encoder order. The start position is decoded through
	/// HeaderProto.DecodeSPosInfo before m_Power is read.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_TELEPORT_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_TELEPORT_NTF cSSC_CHAOS_TELEPORT_NTF = new CliProto.CSSC_CHAOS_TELEPORT_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_TELEPORT_NTF.m_ObjID) == -1)
		{
			return null;
		}
		cSSC_CHAOS_TELEPORT_NTF.m_StartPosition = (HeaderProto.SPosInfo)HeaderProto.DecodeSPosInfo(ref poNetData);
		if (poNetData.Del(ref cSSC_CHAOS_TELEPORT_NTF.m_Power) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_TELEPORT_NTF.m_Time) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_TELEPORT_NTF;
	}

	/// <summary>
	/// Writes four scalars: m_ObjID, m_BuffID, m_CastID, m_Time.
	/// </summary>
	public static int EncodeCSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF = (CliProto.CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_BuffID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_CastID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_Time) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Mirrors the add-buff encoder: four Del calls in the same order, returning null on the first
	/// failure.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF = new CliProto.CSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_ObjID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_BuffID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_CastID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF.m_Time) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_ADD_BUFF_CAST_ACTOR_NTF;
	}

	/// <summary>
	/// Uses the same leading three fields as the add-buff notice (m_ObjID, m_BuffID, m_CastID) but
	/// has no m_Time. The two layouts differ only by that trailing field.
	/// </summary>
	public static int EncodeCSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF = (CliProto.CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_BuffID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_CastID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads back the three fields of the remove-buff notice in encoder order.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF = new CliProto.CSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_ObjID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_BuffID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF.m_CastID) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_REMOVE_BUFF_CAST_ACTOR_NTF;
	}

	/// <summary>
	/// Serializes ten scalar fields in a fixed sequence, from m_CastID through m_DamageData.
	/// Because nothing on the wire marks where one field ends, the position of each field in this
	/// list is its only identity.
	/// </summary>
	public static int EncodeCSSC_CHAOS_DAMAGE_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_DAMAGE_NTF cSSC_CHAOS_DAMAGE_NTF = (CliProto.CSSC_CHAOS_DAMAGE_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_CastID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_ReceiveID) == -1)
		{
			return -1;
		}
		// m_Cri and m_Dodge are written straight after the two IDs, before any damage amounts. The
		// decoder depends on exactly this placement.
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_Cri) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_Dodge) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_DamagePro) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_DamageFrom) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_DamageFromData) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_ExcessDamage) == -1)
		{
			return -1;
		}
		// m_DamageDataType is written just before m_DamageData, and the decoder reads them in the
		// same adjacent order.
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_DamageDataType) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_DAMAGE_NTF.m_DamageData) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the ten damage fields in the encoder's order. A failure partway returns null, so a
	/// caller never sees a damage notice with only its leading fields set.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_DAMAGE_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_DAMAGE_NTF cSSC_CHAOS_DAMAGE_NTF = new CliProto.CSSC_CHAOS_DAMAGE_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_CastID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_ReceiveID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_Cri) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_Dodge) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_DamagePro) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_DamageFrom) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_DamageFromData) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_ExcessDamage) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_DamageDataType) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_DAMAGE_NTF.m_DamageData) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_DAMAGE_NTF;
	}

	/// <summary>
	/// Writes m_ObjID and then hands the m_Pro sub-record to CliProto.EncodeSC_SELF_BASE_PRO. That
	/// record is the final part of the payload.
	/// </summary>
	public static int EncodeCSSC_CHAOS_BASE_PRO_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_BASE_PRO_NTF cSSC_CHAOS_BASE_PRO_NTF = (CliProto.CSSC_CHAOS_BASE_PRO_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_BASE_PRO_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		// The sub-record's bytes are appended right after m_ObjID. After that the method reads the
		// buffer length, so the returned value includes the nested record.
		CliProto.EncodeSC_SELF_BASE_PRO(cSSC_CHAOS_BASE_PRO_NTF.m_Pro, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads m_ObjID, then decodes the rest through DecodeSC_SELF_BASE_PRO and casts the result to
	/// SC_SELF_BASE_PRO for m_Pro.
	/// </summary>
	public static CMessage DecodeCSSC_CHAOS_BASE_PRO_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_BASE_PRO_NTF cSSC_CHAOS_BASE_PRO_NTF = new CliProto.CSSC_CHAOS_BASE_PRO_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_BASE_PRO_NTF.m_ObjID) == -1)
		{
			return null;
		}
		cSSC_CHAOS_BASE_PRO_NTF.m_Pro = (CliProto.SC_SELF_BASE_PRO)CliProto.DecodeSC_SELF_BASE_PRO(ref poNetData);
		return cSSC_CHAOS_BASE_PRO_NTF;
	}

	/// <summary>
	/// m_Opt is written before m_ObjID here, unlike the other notices above, which start with an
	/// ID. The decoder keeps the same m_Opt, m_ObjID, m_State order.
	/// </summary>
	public static int EncodeCSSC_CHAOS_OPT_STATE_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_OPT_STATE_NTF cSSC_CHAOS_OPT_STATE_NTF = (CliProto.CSSC_CHAOS_OPT_STATE_NTF)msg;
		if (poNetData.Add(cSSC_CHAOS_OPT_STATE_NTF.m_Opt) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_OPT_STATE_NTF.m_ObjID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cSSC_CHAOS_OPT_STATE_NTF.m_State) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCSSC_CHAOS_OPT_STATE_NTF(ref CNetData poNetData)
	{
		CliProto.CSSC_CHAOS_OPT_STATE_NTF cSSC_CHAOS_OPT_STATE_NTF = new CliProto.CSSC_CHAOS_OPT_STATE_NTF();
		if (poNetData.Del(ref cSSC_CHAOS_OPT_STATE_NTF.m_Opt) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_OPT_STATE_NTF.m_ObjID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cSSC_CHAOS_OPT_STATE_NTF.m_State) == -1)
		{
			return null;
		}
		return cSSC_CHAOS_OPT_STATE_NTF;
	}

	/// <summary>
	/// The layout is m_SkillPoint, m_TotalSkillTreePoint, a count m_Count, and then exactly m_Count
	/// SSkillInfo records. At most 50 records are allowed.
	/// </summary>
	public static int EncodeSC_USER_SKILLS_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_USER_SKILLS_NTF sC_USER_SKILLS_NTF = (CliProto.SC_USER_SKILLS_NTF)msg;
		if (poNetData.Add(sC_USER_SKILLS_NTF.m_SkillPoint) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_USER_SKILLS_NTF.m_TotalSkillTreePoint) == -1)
		{
			return -1;
		}
		// The count goes into the buffer before its range is checked. A count of 51 therefore
		// leaves the count in poNetData and then returns -1.
		if (poNetData.Add(sC_USER_SKILLS_NTF.m_Count) == -1)
		{
			return -1;
		}
		// Only counts from 0 to 50 are accepted. Entries of m_SkillsInfo beyond m_Count are never
		// written.
		if ((int)sC_USER_SKILLS_NTF.m_Count > 50 || (int)sC_USER_SKILLS_NTF.m_Count < 0)
		{
			return -1;
		}
		// The loop is capped at 50 and stops early once i reaches m_Count. For example, m_Count =
		// 3 writes entries 0, 1 and 2 and then breaks at i = 3. m_Count = 0 writes no records.
		for (int i = 0; i < 50; i++)
		{
			if ((int)sC_USER_SKILLS_NTF.m_Count <= i)
			{
				break;
			}
			HeaderProto.EncodeSSkillInfo(sC_USER_SKILLS_NTF.m_SkillsInfo[i], ref poNetData);
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the two point values and the count, rejects any count outside 0 to 50, and then reads
	/// that many skill records into m_SkillsInfo.
	/// </summary>
	public static CMessage DecodeSC_USER_SKILLS_NTF(ref CNetData poNetData)
	{
		CliProto.SC_USER_SKILLS_NTF sC_USER_SKILLS_NTF = new CliProto.SC_USER_SKILLS_NTF();
		if (poNetData.Del(ref sC_USER_SKILLS_NTF.m_SkillPoint) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_USER_SKILLS_NTF.m_TotalSkillTreePoint) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_USER_SKILLS_NTF.m_Count) == -1)
		{
			return null;
		}
		// The range check comes before any record is read. An out-of-range count from the stream
		// returns null without touching m_SkillsInfo.
		if ((int)sC_USER_SKILLS_NTF.m_Count > 50 || (int)sC_USER_SKILLS_NTF.m_Count < 0)
		{
			return null;
		}
		for (int i = 0; i < 50; i++)
		{
			if ((int)sC_USER_SKILLS_NTF.m_Count <= i)
			{
				break;
			}
			// The record is stored by index into the new instance's m_SkillsInfo. That array has
			// to exist after construction with room for the accepted count, because this method
			// never allocates it.
			sC_USER_SKILLS_NTF.m_SkillsInfo[i] = (HeaderProto.SSkillInfo)HeaderProto.DecodeSSkillInfo(ref poNetData);
		}
		return sC_USER_SKILLS_NTF;
	}

	/// <summary>
	/// Sends m_SkillID followed by m_LearnType.
	/// </summary>
	public static int EncodeCS_LEARN_SKILL(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_LEARN_SKILL cS_LEARN_SKILL = (CliProto.CS_LEARN_SKILL)msg;
		if (poNetData.Add(cS_LEARN_SKILL.m_SkillID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(cS_LEARN_SKILL.m_LearnType) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_LEARN_SKILL(ref CNetData poNetData)
	{
		CliProto.CS_LEARN_SKILL cS_LEARN_SKILL = new CliProto.CS_LEARN_SKILL();
		if (poNetData.Del(ref cS_LEARN_SKILL.m_SkillID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref cS_LEARN_SKILL.m_LearnType) == -1)
		{
			return null;
		}
		return cS_LEARN_SKILL;
	}

	/// <summary>
	/// The whole payload is one SSkillInfo record written by HeaderProto.EncodeSSkillInfo. There
	/// are no scalar fields around it.
	/// </summary>
	public static int EncodeSC_SKILL_INFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_SKILL_INFO_NTF sC_SKILL_INFO_NTF = (CliProto.SC_SKILL_INFO_NTF)msg;
		HeaderProto.EncodeSSkillInfo(sC_SKILL_INFO_NTF.m_Info, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Builds the notice in an object initializer. The one nested decode consumes the payload.
	/// </summary>
	public static CMessage DecodeSC_SKILL_INFO_NTF(ref CNetData poNetData)
	{
		return new CliProto.SC_SKILL_INFO_NTF
		{
			m_Info = (HeaderProto.SSkillInfo)HeaderProto.DecodeSSkillInfo(ref poNetData)
		};
	}

	/// <summary>
	/// Carries only the m_SkillID to remove.
	/// </summary>
	public static int EncodeSC_REMOVE_SKILL_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_REMOVE_SKILL_NTF sC_REMOVE_SKILL_NTF = (CliProto.SC_REMOVE_SKILL_NTF)msg;
		if (poNetData.Add(sC_REMOVE_SKILL_NTF.m_SkillID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_REMOVE_SKILL_NTF(ref CNetData poNetData)
	{
		CliProto.SC_REMOVE_SKILL_NTF sC_REMOVE_SKILL_NTF = new CliProto.SC_REMOVE_SKILL_NTF();
		if (poNetData.Del(ref sC_REMOVE_SKILL_NTF.m_SkillID) == -1)
		{
			return null;
		}
		return sC_REMOVE_SKILL_NTF;
	}

	/// <summary>
	/// Writes m_SkillPoint and m_TotalSkillTreePoint in the same order as the first two fields of
	/// SC_USER_SKILLS_NTF.
	/// </summary>
	public static int EncodeSC_SKILL_POINT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_SKILL_POINT_NTF sC_SKILL_POINT_NTF = (CliProto.SC_SKILL_POINT_NTF)msg;
		if (poNetData.Add(sC_SKILL_POINT_NTF.m_SkillPoint) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_SKILL_POINT_NTF.m_TotalSkillTreePoint) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_SKILL_POINT_NTF(ref CNetData poNetData)
	{
		CliProto.SC_SKILL_POINT_NTF sC_SKILL_POINT_NTF = new CliProto.SC_SKILL_POINT_NTF();
		if (poNetData.Del(ref sC_SKILL_POINT_NTF.m_SkillPoint) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_SKILL_POINT_NTF.m_TotalSkillTreePoint) == -1)
		{
			return null;
		}
		return sC_SKILL_POINT_NTF;
	}

	/// <summary>
	/// This request has no payload. The cast is the only check on msg, and the method returns the
	/// buffer length unchanged by this call.
	/// </summary>
	public static int EncodeCS_SKILL_RESET_ALL_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_SKILL_RESET_ALL_REQ cS_SKILL_RESET_ALL_REQ = (CliProto.CS_SKILL_RESET_ALL_REQ)msg;
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Decoding reads nothing from poNetData and always returns a new, default request.
	/// </summary>
	public static CMessage DecodeCS_SKILL_RESET_ALL_REQ(ref CNetData poNetData)
	{
		CliProto.CS_SKILL_RESET_ALL_REQ cS_SKILL_RESET_ALL_REQ = new CliProto.CS_SKILL_RESET_ALL_REQ();
		return cS_SKILL_RESET_ALL_REQ;
	}

	/// <summary>
	/// Writes m_MainTaskID followed by nine values in the order m_CD00, m_CD01, m_CD02, m_CD10,
	/// m_CD11, m_CD12, m_CD20, m_CD21, m_CD22. The decoder reads them back in that same order.
	/// </summary>
	public static int EncodeSMainTaskInfo(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SMainTaskInfo sMainTaskInfo = (CliProto.SMainTaskInfo)msg;
		if (poNetData.Add(sMainTaskInfo.m_MainTaskID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD00) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD01) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD02) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD10) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD11) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD12) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD20) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD21) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sMainTaskInfo.m_CD22) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads the ten SMainTaskInfo fields in encoder order and returns null on the first failed
	/// Del.
	/// </summary>
	public static CMessage DecodeSMainTaskInfo(ref CNetData poNetData)
	{
		CliProto.SMainTaskInfo sMainTaskInfo = new CliProto.SMainTaskInfo();
		if (poNetData.Del(ref sMainTaskInfo.m_MainTaskID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD00) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD01) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD02) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD10) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD11) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD12) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD20) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD21) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sMainTaskInfo.m_CD22) == -1)
		{
			return null;
		}
		return sMainTaskInfo;
	}

	/// <summary>
	/// Writes only m_MainTaskID and m_CD00. These are the same first two fields, in the same order,
	/// as SMainTaskInfo. SC_MAIN_TASK_LIST_NTF and SC_MAIN_TASK_INFO_NTF embed this shorter record.
	/// </summary>
	public static int EncodeSSimpleMainTaskInfo(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SSimpleMainTaskInfo sSimpleMainTaskInfo = (CliProto.SSimpleMainTaskInfo)msg;
		if (poNetData.Add(sSimpleMainTaskInfo.m_MainTaskID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sSimpleMainTaskInfo.m_CD00) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSSimpleMainTaskInfo(ref CNetData poNetData)
	{
		CliProto.SSimpleMainTaskInfo sSimpleMainTaskInfo = new CliProto.SSimpleMainTaskInfo();
		if (poNetData.Del(ref sSimpleMainTaskInfo.m_MainTaskID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sSimpleMainTaskInfo.m_CD00) == -1)
		{
			return null;
		}
		return sSimpleMainTaskInfo;
	}

	/// <summary>
	/// Sends three task settings in order: m_SubTaskStartLevel, m_RandomTaskStartLevel,
	/// m_RandomTaskMaxCount.
	/// </summary>
	public static int EncodeSC_TASK_CONFIG_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_TASK_CONFIG_NTF sC_TASK_CONFIG_NTF = (CliProto.SC_TASK_CONFIG_NTF)msg;
		if (poNetData.Add(sC_TASK_CONFIG_NTF.m_SubTaskStartLevel) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_TASK_CONFIG_NTF.m_RandomTaskStartLevel) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_TASK_CONFIG_NTF.m_RandomTaskMaxCount) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_TASK_CONFIG_NTF(ref CNetData poNetData)
	{
		CliProto.SC_TASK_CONFIG_NTF sC_TASK_CONFIG_NTF = new CliProto.SC_TASK_CONFIG_NTF();
		if (poNetData.Del(ref sC_TASK_CONFIG_NTF.m_SubTaskStartLevel) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_TASK_CONFIG_NTF.m_RandomTaskStartLevel) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_TASK_CONFIG_NTF.m_RandomTaskMaxCount) == -1)
		{
			return null;
		}
		return sC_TASK_CONFIG_NTF;
	}

	/// <summary>
	/// Carries the single value m_LastUpdate.
	/// </summary>
	public static int EncodeCS_MAINTASK_UPDATE_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_MAINTASK_UPDATE_REQ cS_MAINTASK_UPDATE_REQ = (CliProto.CS_MAINTASK_UPDATE_REQ)msg;
		if (poNetData.Add(cS_MAINTASK_UPDATE_REQ.m_LastUpdate) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_MAINTASK_UPDATE_REQ(ref CNetData poNetData)
	{
		CliProto.CS_MAINTASK_UPDATE_REQ cS_MAINTASK_UPDATE_REQ = new CliProto.CS_MAINTASK_UPDATE_REQ();
		if (poNetData.Del(ref cS_MAINTASK_UPDATE_REQ.m_LastUpdate) == -1)
		{
			return null;
		}
		return cS_MAINTASK_UPDATE_REQ;
	}

	/// <summary>
	/// The layout is m_LastUpdate, both counts (m_UpdatedNum, then m_DeletedNum), then m_UpdatedNum
	/// SMainTaskConfig records, then m_DeletedNum values from m_Deleted. For example, 2 updated and
	/// 1 deleted gives LastUpdate, 2, 1, task0, task1, deleted0.
	/// </summary>
	public static int EncodeSC_MAINTASK_UPDATE_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_MAINTASK_UPDATE_NTF sC_MAINTASK_UPDATE_NTF = (CliProto.SC_MAINTASK_UPDATE_NTF)msg;
		if (poNetData.Add(sC_MAINTASK_UPDATE_NTF.m_LastUpdate) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_MAINTASK_UPDATE_NTF.m_UpdatedNum) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_MAINTASK_UPDATE_NTF.m_DeletedNum) == -1)
		{
			return -1;
		}
		// Each count must lie between 0 and 300. Both counts are already in the buffer when this
		// check runs.
		if ((int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum > 300 || (int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum < 0)
		{
			return -1;
		}
		// A ushort index is enough because the loop never goes past 300. It stops earlier at
		// m_UpdatedNum.
		ushort num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum <= (int)num)
			{
				break;
			}
			HeaderProto.EncodeSMainTaskConfig(sC_MAINTASK_UPDATE_NTF.m_Tasks[(int)num], ref poNetData);
			num += 1;
		}
		// m_DeletedNum is checked only after all updated-task records are written. A bad deleted
		// count therefore returns -1 with those records already in poNetData.
		if ((int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum > 300 || (int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum < 0)
		{
			return -1;
		}
		num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum <= (int)num)
			{
				break;
			}
			// Each deleted entry goes through the checked scalar Add, unlike the nested task
			// records above.
			if (poNetData.Add(sC_MAINTASK_UPDATE_NTF.m_Deleted[(int)num]) == -1)
			{
				return -1;
			}
			num += 1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads both counts before either list, matching the encoder's layout. Each list is then read
	/// into the new instance's preallocated m_Tasks and m_Deleted arrays.
	/// </summary>
	public static CMessage DecodeSC_MAINTASK_UPDATE_NTF(ref CNetData poNetData)
	{
		CliProto.SC_MAINTASK_UPDATE_NTF sC_MAINTASK_UPDATE_NTF = new CliProto.SC_MAINTASK_UPDATE_NTF();
		if (poNetData.Del(ref sC_MAINTASK_UPDATE_NTF.m_LastUpdate) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_MAINTASK_UPDATE_NTF.m_UpdatedNum) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_MAINTASK_UPDATE_NTF.m_DeletedNum) == -1)
		{
			return null;
		}
		// If m_UpdatedNum is outside 0 to 300, decoding stops before any task record is read.
		if ((int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum > 300 || (int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum < 0)
		{
			return null;
		}
		ushort num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAINTASK_UPDATE_NTF.m_UpdatedNum <= (int)num)
			{
				break;
			}
			sC_MAINTASK_UPDATE_NTF.m_Tasks[(int)num] = (HeaderProto.SMainTaskConfig)HeaderProto.DecodeSMainTaskConfig(ref poNetData);
			num += 1;
		}
		// The deleted-count check runs only after the updated tasks have been read.
		if ((int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum > 300 || (int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum < 0)
		{
			return null;
		}
		num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAINTASK_UPDATE_NTF.m_DeletedNum <= (int)num)
			{
				break;
			}
			// The element is filled in place through a ref to the array slot.
			if (poNetData.Del(ref sC_MAINTASK_UPDATE_NTF.m_Deleted[(int)num]) == -1)
			{
				return null;
			}
			num += 1;
		}
		return sC_MAINTASK_UPDATE_NTF;
	}

	/// <summary>
	/// Carries the single m_TaskID of the task to remove.
	/// </summary>
	public static int EncodeCS_REMOVE_TASK_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_REMOVE_TASK_REQ cS_REMOVE_TASK_REQ = (CliProto.CS_REMOVE_TASK_REQ)msg;
		if (poNetData.Add(cS_REMOVE_TASK_REQ.m_TaskID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_REMOVE_TASK_REQ(ref CNetData poNetData)
	{
		CliProto.CS_REMOVE_TASK_REQ cS_REMOVE_TASK_REQ = new CliProto.CS_REMOVE_TASK_REQ();
		if (poNetData.Del(ref cS_REMOVE_TASK_REQ.m_TaskID) == -1)
		{
			return null;
		}
		return cS_REMOVE_TASK_REQ;
	}

	/// <summary>
	/// Unlike the update notice, each count here comes directly before its own list. The order is
	/// m_TaskCount and its SSimpleMainTaskInfo records, then m_CompleteRandomTaskCount and
	/// m_RefreshFlag, then m_CompleteEventCount and its event entries.
	/// </summary>
	public static int EncodeSC_MAIN_TASK_LIST_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_MAIN_TASK_LIST_NTF sC_MAIN_TASK_LIST_NTF = (CliProto.SC_MAIN_TASK_LIST_NTF)msg;
		if (poNetData.Add(sC_MAIN_TASK_LIST_NTF.m_TaskCount) == -1)
		{
			return -1;
		}
		// m_TaskCount must be between 0 and 300. Anything else returns -1 after the count itself
		// has been written.
		if ((int)sC_MAIN_TASK_LIST_NTF.m_TaskCount > 300 || (int)sC_MAIN_TASK_LIST_NTF.m_TaskCount < 0)
		{
			return -1;
		}
		ushort num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAIN_TASK_LIST_NTF.m_TaskCount <= (int)num)
			{
				break;
			}
			// Each task is written as the short two-field record by EncodeSSimpleMainTaskInfo, not
			// as the full SMainTaskInfo.
			CliProto.EncodeSSimpleMainTaskInfo(sC_MAIN_TASK_LIST_NTF.m_MainTasksInfos[(int)num], ref poNetData);
			num += 1;
		}
		if (poNetData.Add(sC_MAIN_TASK_LIST_NTF.m_CompleteRandomTaskCount) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_MAIN_TASK_LIST_NTF.m_RefreshFlag) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount) == -1)
		{
			return -1;
		}
		// The second list has the same 0 to 300 limit. It is checked only after the task records
		// and the two scalars that follow them are in the buffer.
		if ((int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount > 300 || (int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount < 0)
		{
			return -1;
		}
		num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount <= (int)num)
			{
				break;
			}
			if (poNetData.Add(sC_MAIN_TASK_LIST_NTF.m_CompleteEventList[(int)num]) == -1)
			{
				return -1;
			}
			num += 1;
		}
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// Reads each count just before its list and rejects out-of-range counts with null. The
	/// interleaving has to match the encoder's exactly.
	/// </summary>
	public static CMessage DecodeSC_MAIN_TASK_LIST_NTF(ref CNetData poNetData)
	{
		CliProto.SC_MAIN_TASK_LIST_NTF sC_MAIN_TASK_LIST_NTF = new CliProto.SC_MAIN_TASK_LIST_NTF();
		if (poNetData.Del(ref sC_MAIN_TASK_LIST_NTF.m_TaskCount) == -1)
		{
			return null;
		}
		if ((int)sC_MAIN_TASK_LIST_NTF.m_TaskCount > 300 || (int)sC_MAIN_TASK_LIST_NTF.m_TaskCount < 0)
		{
			return null;
		}
		ushort num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAIN_TASK_LIST_NTF.m_TaskCount <= (int)num)
			{
				break;
			}
			// The short record is decoded and cast back to SSimpleMainTaskInfo, then stored in the
			// existing m_MainTasksInfos array by index.
			sC_MAIN_TASK_LIST_NTF.m_MainTasksInfos[(int)num] = (CliProto.SSimpleMainTaskInfo)CliProto.DecodeSSimpleMainTaskInfo(ref poNetData);
			num += 1;
		}
		if (poNetData.Del(ref sC_MAIN_TASK_LIST_NTF.m_CompleteRandomTaskCount) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_MAIN_TASK_LIST_NTF.m_RefreshFlag) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount) == -1)
		{
			return null;
		}
		// The event count is read and validated only after m_CompleteRandomTaskCount and
		// m_RefreshFlag.
		if ((int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount > 300 || (int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount < 0)
		{
			return null;
		}
		num = 0;
		while ((int)num < 300)
		{
			if ((int)sC_MAIN_TASK_LIST_NTF.m_CompleteEventCount <= (int)num)
			{
				break;
			}
			if (poNetData.Del(ref sC_MAIN_TASK_LIST_NTF.m_CompleteEventList[(int)num]) == -1)
			{
				return null;
			}
			num += 1;
		}
		return sC_MAIN_TASK_LIST_NTF;
	}

	/// <summary>
	/// Carries the single m_MainTaskID.
	/// </summary>
	public static int EncodeSC_GET_MAIN_TASK_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_GET_MAIN_TASK_NTF sC_GET_MAIN_TASK_NTF = (CliProto.SC_GET_MAIN_TASK_NTF)msg;
		if (poNetData.Add(sC_GET_MAIN_TASK_NTF.m_MainTaskID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_GET_MAIN_TASK_NTF(ref CNetData poNetData)
	{
		CliProto.SC_GET_MAIN_TASK_NTF sC_GET_MAIN_TASK_NTF = new CliProto.SC_GET_MAIN_TASK_NTF();
		if (poNetData.Del(ref sC_GET_MAIN_TASK_NTF.m_MainTaskID) == -1)
		{
			return null;
		}
		return sC_GET_MAIN_TASK_NTF;
	}

	/// <summary>
	/// Carries the single m_MainTaskID whose reward is requested.
	/// </summary>
	public static int EncodeCS_GET_MAIN_TASK_REWARD_REQ(CMessage msg, ref CNetData poNetData)
	{
		CliProto.CS_GET_MAIN_TASK_REWARD_REQ cS_GET_MAIN_TASK_REWARD_REQ = (CliProto.CS_GET_MAIN_TASK_REWARD_REQ)msg;
		if (poNetData.Add(cS_GET_MAIN_TASK_REWARD_REQ.m_MainTaskID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeCS_GET_MAIN_TASK_REWARD_REQ(ref CNetData poNetData)
	{
		CliProto.CS_GET_MAIN_TASK_REWARD_REQ cS_GET_MAIN_TASK_REWARD_REQ = new CliProto.CS_GET_MAIN_TASK_REWARD_REQ();
		if (poNetData.Del(ref cS_GET_MAIN_TASK_REWARD_REQ.m_MainTaskID) == -1)
		{
			return null;
		}
		return cS_GET_MAIN_TASK_REWARD_REQ;
	}

	/// <summary>
	/// The entire payload is one SSimpleMainTaskInfo record. This uses the same two-field layout as
	/// each entry of SC_MAIN_TASK_LIST_NTF.
	/// </summary>
	public static int EncodeSC_MAIN_TASK_INFO_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_MAIN_TASK_INFO_NTF sC_MAIN_TASK_INFO_NTF = (CliProto.SC_MAIN_TASK_INFO_NTF)msg;
		CliProto.EncodeSSimpleMainTaskInfo(sC_MAIN_TASK_INFO_NTF.m_MainTasksInfo, ref poNetData);
		return poNetData.GetDataLen();
	}

	/// <summary>
	/// The nested decode reads both fields of the short record, and its result is cast into
	/// m_MainTasksInfo.
	/// </summary>
	public static CMessage DecodeSC_MAIN_TASK_INFO_NTF(ref CNetData poNetData)
	{
		return new CliProto.SC_MAIN_TASK_INFO_NTF
		{
			m_MainTasksInfo = (CliProto.SSimpleMainTaskInfo)CliProto.DecodeSSimpleMainTaskInfo(ref poNetData)
		};
	}

	/// <summary>
	/// Writes m_MainTaskID, then m_IsComplete.
	/// </summary>
	public static int EncodeSC_REMOVE_MAIN_TASK_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_REMOVE_MAIN_TASK_NTF sC_REMOVE_MAIN_TASK_NTF = (CliProto.SC_REMOVE_MAIN_TASK_NTF)msg;
		if (poNetData.Add(sC_REMOVE_MAIN_TASK_NTF.m_MainTaskID) == -1)
		{
			return -1;
		}
		if (poNetData.Add(sC_REMOVE_MAIN_TASK_NTF.m_IsComplete) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}

	public static CMessage DecodeSC_REMOVE_MAIN_TASK_NTF(ref CNetData poNetData)
	{
		CliProto.SC_REMOVE_MAIN_TASK_NTF sC_REMOVE_MAIN_TASK_NTF = new CliProto.SC_REMOVE_MAIN_TASK_NTF();
		if (poNetData.Del(ref sC_REMOVE_MAIN_TASK_NTF.m_MainTaskID) == -1)
		{
			return null;
		}
		if (poNetData.Del(ref sC_REMOVE_MAIN_TASK_NTF.m_IsComplete) == -1)
		{
			return null;
		}
		return sC_REMOVE_MAIN_TASK_NTF;
	}

	/// <summary>
	/// Carries the single m_TaskID.
	/// </summary>
	public static int EncodeSC_CLOSE_COMPLETE_EVENT_NTF(CMessage msg, ref CNetData poNetData)
	{
		CliProto.SC_CLOSE_COMPLETE_EVENT_NTF sC_CLOSE_COMPLETE_EVENT_NTF = (CliProto.SC_CLOSE_COMPLETE_EVENT_NTF)msg;
		if (poNetData.Add(sC_CLOSE_COMPLETE_EVENT_NTF.m_TaskID) == -1)
		{
			return -1;
		}
		return poNetData.GetDataLen();
	}
}
