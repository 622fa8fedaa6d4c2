/*
 * Defines fixed-id network message types for guild, red-point and chaos features, built on
 * CMessage. In most of them the constructor copies the class-wide static_id into the instance id.
 * Most types describe their payload through a pair of overrides: GetDesc returns an ordered array
 * of MemberInfo entries giving each field's name, kind, byte size and array count, and
 * GetMemberValue returns the field at the same position. For each message, index i in one must
 * describe the field that the other returns for i. Payloads are a single HeaderProto or message
 * object created with the message, plain int or ulong fields, or fixed arrays of 50 slots.
 */
using System;
using System.Security.Cryptography;

public partial class CliProto
{
	public partial class SC_GUILD_DAY_ACTIVITY_GIFT_ACK : CMessage
	{
		/// <summary>
		/// Describes a single nested-message member named "Ack". Size and count stay 0, the values
		/// every single-object payload in this file uses, while scalar fields elsewhere carry the
		/// sizeof of their type.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			// Writing fields into infos[0] straight after the array is made requires MemberInfo to
			// be a value type, since a new array of a class type would hold nulls and the next
			// line would throw.
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		/// <summary>
		/// Index 0 must line up with infos[0] from GetDesc. Any other index falls to the default
		/// and returns a boxed int 0, so asking for index 1 gives 0 rather than an exception or
		/// null.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Notification type numbered 4260, carrying one SRedPointNtf payload.
	/// </summary>
	public class SC_REDPOINT_NTF : CMessage
	{
		/// <summary>
		/// This is a public, non-readonly static that the constructor reads once, so changing it
		/// affects only messages built afterwards and leaves the id of existing instances as it
		/// was.
		/// </summary>
		public static ushort static_id = 4260;

		public SC_REDPOINT_NTF()
		{
			// Stores the type's number in the instance, so each message object carries its own id
			// from construction on.
			this.id = static_id;
		}

		/// <summary>
		/// The payload is created together with the message, so GetMemberValue(0) returns an object
		/// rather than null unless null is later assigned to this public field.
		/// </summary>
		public HeaderProto.SRedPointNtf m_Ntf = new HeaderProto.SRedPointNtf();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4261, one above the red-point notification. Its descriptor name "Ntf" is the field
	/// name without the m_ prefix, the convention every descriptor in this file follows.
	/// </summary>
	public class CS_REDPOINT_OPEN : CMessage
	{
		public static ushort static_id = 4261;

		public CS_REDPOINT_OPEN()
		{
			this.id = static_id;
		}

		public HeaderProto.SRedPointOpen m_Ntf = new HeaderProto.SRedPointOpen();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Carries no fields and overrides neither descriptor method, so this message is just its id
	/// 4270, with member description left to whatever CMessage provides.
	/// </summary>
	public class CS_GUILD_TECH_REQ : CMessage
	{
		public static ushort static_id = 4270;

		public CS_GUILD_TECH_REQ()
		{
			this.id = static_id;
		}
	}

	/// <summary>
	/// Numbered 4271, one above the tech request, and holds the reply in a single SGuildTechAck
	/// object.
	/// </summary>
	public class SC_GUILD_TECH_ACK : CMessage
	{
		public static ushort static_id = 4271;

		public SC_GUILD_TECH_ACK()
		{
			this.id = static_id;
		}

		/// <summary>
		/// Created eagerly, so a fresh message already has a non-null Ack to fill before it is read
		/// through GetMemberValue(0).
		/// </summary>
		public HeaderProto.SGuildTechAck m_Ack = new HeaderProto.SGuildTechAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4272, with its reply type at 4273. The upgrade request travels as one
	/// SGuildTechUpReq object.
	/// </summary>
	public class CS_GUILD_TECH_UP_REQ : CMessage
	{
		public static ushort static_id = 4272;

		public CS_GUILD_TECH_UP_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildTechUpReq m_Req = new HeaderProto.SGuildTechUpReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4273, described as a single message member named "Ack".
	/// </summary>
	public class SC_GUILD_TECH_UP_ACK : CMessage
	{
		public static ushort static_id = 4273;

		public SC_GUILD_TECH_UP_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildTechUpAck m_Ack = new HeaderProto.SGuildTechUpAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Like the tech request, this message has no payload and no descriptor overrides, leaving only
	/// its id 4275.
	/// </summary>
	public class CS_GUILD_SKILL_REQ : CMessage
	{
		public static ushort static_id = 4275;

		public CS_GUILD_SKILL_REQ()
		{
			this.id = static_id;
		}
	}

	/// <summary>
	/// Numbered 4276; answers the skill request one id below it.
	/// </summary>
	public class SC_GUILD_SKILL_ACK : CMessage
	{
		public static ushort static_id = 4276;

		public SC_GUILD_SKILL_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildSkillAck m_Ack = new HeaderProto.SGuildSkillAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4277, paired with the reply type at 4278.
	/// </summary>
	public class CS_GUILD_SKILL_UP_REQ : CMessage
	{
		public static ushort static_id = 4277;

		public CS_GUILD_SKILL_UP_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildSkillUpReq m_Req = new HeaderProto.SGuildSkillUpReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4278, holding an SGuildSkillUpAck.
	/// </summary>
	public class SC_GUILD_SKILL_UP_ACK : CMessage
	{
		public static ushort static_id = 4278;

		public SC_GUILD_SKILL_UP_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildSkillUpAck m_Ack = new HeaderProto.SGuildSkillUpAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Notification numbered 4279. Its member is described as "SkillInfo", matching the field
	/// m_SkillInfo.
	/// </summary>
	public class SC_GUILD_SKILL_NTF : CMessage
	{
		public static ushort static_id = 4279;

		public SC_GUILD_SKILL_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildSkillNotify m_SkillInfo = new HeaderProto.SGuildSkillNotify();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "SkillInfo";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_SkillInfo;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4280; the role-info request carries one SRoleInfoReq object.
	/// </summary>
	public class CS_ROLE_INF_REQ : CMessage
	{
		public static ushort static_id = 4280;

		public CS_ROLE_INF_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SRoleInfoReq m_Req = new HeaderProto.SRoleInfoReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4281, one above the role-info request, with the answer in an SRoleInfoAck.
	/// </summary>
	public class SC_ROLE_INF_ACK : CMessage
	{
		public static ushort static_id = 4281;

		public SC_ROLE_INF_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SRoleInfoAck m_Ack = new HeaderProto.SRoleInfoAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4282; carries an SGuildParties object, while the type just below carries a single
	/// SGuildParty at 4283.
	/// </summary>
	public class SC_GUILD_PARTIES_NTF : CMessage
	{
		public static ushort static_id = 4282;

		public SC_GUILD_PARTIES_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildParties m_Ntf = new HeaderProto.SGuildParties();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4283, with one SGuildParty payload described as "Ntf".
	/// </summary>
	public class SC_GUILD_PARTY_NTF : CMessage
	{
		public static ushort static_id = 4283;

		public SC_GUILD_PARTY_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildParty m_Ntf = new HeaderProto.SGuildParty();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4284, paired with the open reply at 4285.
	/// </summary>
	public class CS_GUILD_PARTY_OPEN_REQ : CMessage
	{
		public static ushort static_id = 4284;

		public CS_GUILD_PARTY_OPEN_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyOpenReq m_Req = new HeaderProto.SGuildPartyOpenReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4285, holding an SGuildPartyOpenAck.
	/// </summary>
	public class SC_GUILD_PARTY_OPEN_ACK : CMessage
	{
		public static ushort static_id = 4285;

		public SC_GUILD_PARTY_OPEN_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyOpenAck m_Ack = new HeaderProto.SGuildPartyOpenAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4286, paired with the enter reply at 4287.
	/// </summary>
	public class CS_GUILD_PARTY_ENTER_REQ : CMessage
	{
		public static ushort static_id = 4286;

		public CS_GUILD_PARTY_ENTER_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyEnterReq m_Req = new HeaderProto.SGuildPartyEnterReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4287, holding an SGuildPartyEnterAck.
	/// </summary>
	public class SC_GUILD_PARTY_ENTER_ACK : CMessage
	{
		public static ushort static_id = 4287;

		public SC_GUILD_PARTY_ENTER_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyEnterAck m_Ack = new HeaderProto.SGuildPartyEnterAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4288, paired with the reply at 4289.
	/// </summary>
	public class CS_GUILD_PARTY_ADDSAUCE_REQ : CMessage
	{
		public static ushort static_id = 4288;

		public CS_GUILD_PARTY_ADDSAUCE_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyAddSauceReq m_Req = new HeaderProto.SGuildPartyAddSauceReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4289, holding an SGuildPartyAddSauceAck.
	/// </summary>
	public class SC_GUILD_PARTY_ADDSAUCE_ACK : CMessage
	{
		public static ushort static_id = 4289;

		public SC_GUILD_PARTY_ADDSAUCE_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildPartyAddSauceAck m_Ack = new HeaderProto.SGuildPartyAddSauceAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4290, paired with the gift reply at 4291.
	/// </summary>
	public class CS_GUILD_BOSS_GET_GIFT_REQ : CMessage
	{
		public static ushort static_id = 4290;

		public CS_GUILD_BOSS_GET_GIFT_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossGetGiftReq m_Req = new HeaderProto.SGuildBossGetGiftReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4291, holding an SGuildBossGetGiftAck.
	/// </summary>
	public class SC_GUILD_BOSS_GET_GIFT_ACK : CMessage
	{
		public static ushort static_id = 4291;

		public SC_GUILD_BOSS_GET_GIFT_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossGetGiftAck m_Ack = new HeaderProto.SGuildBossGetGiftAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4292 and carries an SGuildBosses object, while the next type at 4293 carries a
	/// single SGuildBoss.
	/// </summary>
	public class SC_GUILD_BOSSES_NTF : CMessage
	{
		public static ushort static_id = 4292;

		public SC_GUILD_BOSSES_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBosses m_Ntf = new HeaderProto.SGuildBosses();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4293, with one SGuildBoss payload described as "Ntf".
	/// </summary>
	public class SC_GUILD_BOSS_NTF : CMessage
	{
		public static ushort static_id = 4293;

		public SC_GUILD_BOSS_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBoss m_Ntf = new HeaderProto.SGuildBoss();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ntf";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ntf;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4294, paired with the open reply at 4295.
	/// </summary>
	public class CS_GUILD_BOSS_OPEN_REQ : CMessage
	{
		public static ushort static_id = 4294;

		public CS_GUILD_BOSS_OPEN_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossOpenReq m_Req = new HeaderProto.SGuildBossOpenReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4295, holding an SGuildBossOpenAck.
	/// </summary>
	public class SC_GUILD_BOSS_OPEN_ACK : CMessage
	{
		public static ushort static_id = 4295;

		public SC_GUILD_BOSS_OPEN_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossOpenAck m_Ack = new HeaderProto.SGuildBossOpenAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4296, paired with the enter reply at 4297.
	/// </summary>
	public class CS_GUILD_BOSS_ENTER_REQ : CMessage
	{
		public static ushort static_id = 4296;

		public CS_GUILD_BOSS_ENTER_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossEnterReq m_Req = new HeaderProto.SGuildBossEnterReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4297, holding an SGuildBossEnterAck.
	/// </summary>
	public class SC_GUILD_BOSS_ENTER_ACK : CMessage
	{
		public static ushort static_id = 4297;

		public SC_GUILD_BOSS_ENTER_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossEnterAck m_Ack = new HeaderProto.SGuildBossEnterAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4298, paired with the result reply at 4299.
	/// </summary>
	public class CS_GUILD_BOSS_RESULT_REQ : CMessage
	{
		public static ushort static_id = 4298;

		public CS_GUILD_BOSS_RESULT_REQ()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossResultReq m_Req = new HeaderProto.SGuildBossResultReq();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Req";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Req;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4299, holding an SGuildBossResultAck.
	/// </summary>
	public class SC_GUILD_BOSS_RESULT_ACK : CMessage
	{
		public static ushort static_id = 4299;

		public SC_GUILD_BOSS_RESULT_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SGuildBossResultAck m_Ack = new HeaderProto.SGuildBossResultAck();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Ack";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Ack;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// First chaos message, numbered 4300. Unlike the guild types above, it carries a bare int
	/// instead of a HeaderProto object.
	/// </summary>
	public class CS_CHAOS_BUY_TIMES_REQ : CMessage
	{
		public static ushort static_id = 4300;

		public CS_CHAOS_BUY_TIMES_REQ()
		{
			this.id = static_id;
		}

		/// <summary>
		/// An int field starts at 0, so the message reports 0 until the caller sets it.
		/// </summary>
		public int m_BuyTimes;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "BuyTimes";
			infos[0].type = MemberInfo.MIType.eInt;
			// sizeof(Int32) is 4, the byte size recorded for every int member here. Count 0 marks
			// it as a single value rather than an array.
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				// The int is boxed on return, so the caller receives a copy, and changing that
				// object does not change m_BuyTimes.
				return m_BuyTimes;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Reply numbered 4301 with three int members.
	/// </summary>
	public class SC_CHAOS_BUY_TIMES_ACK : CMessage
	{
		public static ushort static_id = 4301;

		public SC_CHAOS_BUY_TIMES_ACK()
		{
			this.id = static_id;
		}

		public int m_Result;
		public int m_Times;
		public int m_Buys;
		public override MemberInfo[] GetDesc()
		{
			// Three entries in the order Result, Times, Buys, each 4 bytes, so the declared sizes
			// add up to 12.
			MemberInfo[] infos = new MemberInfo[3];
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			infos[1].name = "Times";
			infos[1].type = MemberInfo.MIType.eInt;
			infos[1].size = sizeof(Int32);
			infos[1].count = 0;
			infos[2].name = "Buys";
			infos[2].type = MemberInfo.MIType.eInt;
			infos[2].size = sizeof(Int32);
			infos[2].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			// The case numbers follow the GetDesc order, so GetMemberValue(1) returns m_Times,
			// matching infos[1].name "Times".
			case 0:
				return m_Result;
			case 1:
				return m_Times;
			case 2:
				return m_Buys;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Has no payload and no overrides, so this info request is just its id 4302.
	/// </summary>
	public class CS_CHAOS_INFO_REQ : CMessage
	{
		public static ushort static_id = 4302;

		public CS_CHAOS_INFO_REQ()
		{
			this.id = static_id;
		}
	}

	/// <summary>
	/// Numbered 4303, returning the whole chaos state in one SChaosAllData object.
	/// </summary>
	public class SC_CHAOS_INFO_ACK : CMessage
	{
		public static ushort static_id = 4303;

		public SC_CHAOS_INFO_ACK()
		{
			this.id = static_id;
		}

		public HeaderProto.SChaosAllData m_Info = new HeaderProto.SChaosAllData();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Info";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Info;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4304, carrying one int described as "Type".
	/// </summary>
	public class CS_CHAOS_APPLY_REQ : CMessage
	{
		public static ushort static_id = 4304;

		public CS_CHAOS_APPLY_REQ()
		{
			this.id = static_id;
		}

		public int m_Type;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Type";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Type;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4305, whose only member is an int result.
	/// </summary>
	public class SC_CHAOS_APPLY_ACK : CMessage
	{
		public static ushort static_id = 4305;

		public SC_CHAOS_APPLY_ACK()
		{
			this.id = static_id;
		}

		public int m_Result;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Result;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4306, carrying an int described as "UniqueID".
	/// </summary>
	public class CS_CHAOS_CANCLE_APPLY_REQ : CMessage
	{
		public static ushort static_id = 4306;

		public CS_CHAOS_CANCLE_APPLY_REQ()
		{
			this.id = static_id;
		}

		public int m_UniqueID;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "UniqueID";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_UniqueID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4307, whose only member is an int result.
	/// </summary>
	public class SC_CHAOS_CANCLE_APPLY_ACK : CMessage
	{
		public static ushort static_id = 4307;

		public SC_CHAOS_CANCLE_APPLY_ACK()
		{
			this.id = static_id;
		}

		public int m_Result;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Result;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4308. Its single member is a ulong, the first 64-bit scalar in this file.
	/// </summary>
	public class CS_CHAOS_RELIVE_REQ : CMessage
	{
		public static ushort static_id = 4308;

		public CS_CHAOS_RELIVE_REQ()
		{
			this.id = static_id;
		}

		public ulong m_RoleID;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "RoleID";
			infos[0].type = MemberInfo.MIType.eUInt64;
			// A ulong is recorded as eUInt64 with size sizeof(UInt64), which is 8, double the 4
			// used for int members.
			infos[0].size = sizeof(UInt64);
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_RoleID;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4309, mixing int and ulong members.
	/// </summary>
	public class SC_CHAOS_RELIVE_ACK : CMessage
	{
		public static ushort static_id = 4309;

		public SC_CHAOS_RELIVE_ACK()
		{
			this.id = static_id;
		}

		public int m_Result;
		public ulong m_RoleID;
		public ulong m_Time;
		public int m_Place;
		public override MemberInfo[] GetDesc()
		{
			// Four entries whose declared sizes are 4, 8, 8 and 4, adding up to 24. Their order
			// Result, RoleID, Time, Place must match the cases below.
			MemberInfo[] infos = new MemberInfo[4];
			infos[0].name = "Result";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			infos[1].name = "RoleID";
			infos[1].type = MemberInfo.MIType.eUInt64;
			infos[1].size = sizeof(UInt64);
			infos[1].count = 0;
			infos[2].name = "Time";
			infos[2].type = MemberInfo.MIType.eUInt64;
			infos[2].size = sizeof(UInt64);
			infos[2].count = 0;
			infos[3].name = "Place";
			infos[3].type = MemberInfo.MIType.eInt;
			infos[3].size = sizeof(Int32);
			infos[3].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			// Each value comes back boxed in its own type, so index 1 or 2 must be unboxed as
			// ulong. Casting that object straight to int or long throws InvalidCastException, and
			// so does unboxing the default int 0 as ulong.
			case 0:
				return m_Result;
			case 1:
				return m_RoleID;
			case 2:
				return m_Time;
			case 3:
				return m_Place;
			default:
				return 0;
			}
		}
	}
	/// <summary>
	/// Numbered 4310, pairing an int count with a fixed array of result entries.
	/// </summary>
	public class SC_CHAOS_RESULT_NTF : CMessage
	{
		public static ushort static_id = 4310;

		public SC_CHAOS_RESULT_NTF()
		{
			this.id = static_id;
			// 50 slots are allocated here, and infos[1].count below also says 50, so changing one
			// of these numbers requires changing the other to keep the array and its descriptor
			// matched.
			m_Result = new HeaderProto.SChaosResultData[50];
		}

		public int m_Count;
		public HeaderProto.SChaosResultData[] m_Result;
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[2];
			infos[0].name = "Count";
			infos[0].type = MemberInfo.MIType.eInt;
			infos[0].size = sizeof(Int32);
			infos[0].count = 0;
			infos[1].name = "Result";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			// A count of 50, instead of the 0 used for single members, marks "Result" as a
			// 50-element array of nested messages.
			infos[1].count = 50;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Count;
			case 1:
				// Returns the array reference itself, so writes made through the returned object
				// change this message's entries.
				return m_Result;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Numbered 4311, carrying one SChaosBattleData object described as "Info".
	/// </summary>
	public class SC_CHAOS_BATTLE_DATA_NTF : CMessage
	{
		public static ushort static_id = 4311;

		public SC_CHAOS_BATTLE_DATA_NTF()
		{
			this.id = static_id;
		}

		public HeaderProto.SChaosBattleData m_Info = new HeaderProto.SChaosBattleData();
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] infos = new MemberInfo[1];
			infos[0].name = "Info";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			case 0:
				return m_Info;
			default:
				return 0;
			}
		}
	}

	/// <summary>
	/// Has no static_id, and its implicit constructor sets no id. It serves as the element type of
	/// the robot array in SC_CHAOS_START_NTF, described by the same GetDesc and GetMemberValue pair
	/// as the other types.
	/// </summary>
	public class SChaosRobotData : CMessage
	{
		/// <summary>
		/// Each robot entry builds three sub-objects when constructed: a SC_SELF_BASE_PRO, a
		/// SC_USER_SKILLS_NTF and a ROLE_SXITEMS.
		/// </summary>
		public SC_SELF_BASE_PRO m_BasePro = new SC_SELF_BASE_PRO();
		public SC_USER_SKILLS_NTF m_Skill = new SC_USER_SKILLS_NTF();
		public HeaderProto.ROLE_SXITEMS m_Equip = new HeaderProto.ROLE_SXITEMS();
		public override MemberInfo[] GetDesc()
		{
			// Three nested-message members in the order BasePro, Skill, Equip, each with size and
			// count 0.
			MemberInfo[] infos = new MemberInfo[3];
			infos[0].name = "BasePro";
			infos[0].type = MemberInfo.MIType.eMessage;
			infos[0].size = 0;
			infos[0].count = 0;
			infos[1].name = "Skill";
			infos[1].type = MemberInfo.MIType.eMessage;
			infos[1].size = 0;
			infos[1].count = 0;
			infos[2].name = "Equip";
			infos[2].type = MemberInfo.MIType.eMessage;
			infos[2].size = 0;
			infos[2].count = 0;
			return infos;
		}
		public override object GetMemberValue(int idx)
		{
			switch (idx)
			{
			// Cases 0 to 2 return the three sub-objects in descriptor order. Any other index
			// returns a boxed int 0.
			case 0:
				return m_BasePro;
			case 1:
				return m_Skill;
			case 2:
				return m_Equip;
			default:
				return 0;
			}
		}
	}
	public partial class SC_CHAOS_START_NTF : CMessage
	{
		/// <summary>
		/// Numbered 4312, the highest id in this file.
		/// </summary>
		public static ushort static_id = 4312;

		public SC_CHAOS_START_NTF()
		{
			this.id = static_id;
			// SChaosRobotData is a class, so each of these 50 slots starts as null. Code that
			// fills the array must construct every entry it uses, for example assigning a new
			// SChaosRobotData to m_RobotInfo[0] before setting any of its members.
			m_RobotInfo = new SChaosRobotData[50];
		}

		/// <summary>
		/// Plain fields of several widths: two ints, two uints, a ulong stop time, an int robot
		/// count and the robot array.
		/// </summary>
		public int m_Result;
		public int m_TeamID;
		public uint m_SceneID;
		public uint m_SceneTemplateID;
		public ulong m_StopTime;
		/// <summary>
		/// A separate int kept next to the fixed 50-slot array. The code in this class does not tie
		/// the two together.
		/// </summary>
		public int m_RobotCount;
		public SChaosRobotData[] m_RobotInfo;
	}
}
