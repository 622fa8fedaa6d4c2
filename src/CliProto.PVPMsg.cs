public partial class CliProto
{
	public class CS_SELF_PVP_PRO_REQ : CMessage
	{
		/// <summary>
		/// Request and reply numbers are paired, each reply one above its request (3400 asks, 3401
		/// answers), and every constructor in this file copies its class's number into the
		/// inherited id field when the message is created.
		/// </summary>
		public static ushort static_id = 3400;

		public CS_SELF_PVP_PRO_REQ()
		{
			id = static_id;
		}

	}

	public class SC_SELF_PVP_PRO_ACK : CMessage
	{
		public static ushort static_id = 3401;

		public SC_SELF_PVP_PRO_ACK()
		{
			id = static_id;
		}

		public int m_MilitaryLevel;
		public int m_Repute;
		public int m_Points;
		public int m_Times;
		public int m_Wins;
		public int m_Loses;
		public int m_Ranks;
		public int m_MiFlag;
		public int m_DayRepute;
		public int m_DayReFlag;
		public int m_BuyTimesLeft;
		public int m_AlreadyBuys;
	}

	public class CS_GET_PVP_MATCH_REQ : CMessage
	{
		public static ushort static_id = 3402;

		public CS_GET_PVP_MATCH_REQ()
		{
			id = static_id;
		}

	}

	public class SC_GET_PVP_MATCH_ACK : CMessage
	{
		public static ushort static_id = 3403;

		public SC_GET_PVP_MATCH_ACK()
		{
			id = static_id;
		}

		/// <summary>
		/// Created with the message, so this field is never null on a freshly constructed reply.
		/// </summary>
		public HeaderProto.PVP_MATCH_LIST m_PVPMatchList = new HeaderProto.PVP_MATCH_LIST();
	}

	public class CS_ENTER_PVP_REQ : CMessage
	{
		public static ushort static_id = 3404;

		public CS_ENTER_PVP_REQ()
		{
			id = static_id;
		}

		public ulong m_RoleID;
	}

	public class SC_ENTER_PVP_ACK : CMessage
	{
		public static ushort static_id = 3405;

		public SC_ENTER_PVP_ACK()
		{
			id = static_id;
		}

		public int m_Result;
		/// <summary>
		/// Each section of the reply gets its own new instance, so a new message has every section
		/// present before any of them is filled.
		/// </summary>
		public SC_SELF_BASE_PRO m_BasePro = new SC_SELF_BASE_PRO();
		public SC_USER_JOIN_PETS m_Pet = new SC_USER_JOIN_PETS();
		public SC_USER_SKILLS_NTF m_Skill = new SC_USER_SKILLS_NTF();
		public HeaderProto.ROLE_SXITEMS m_Equip = new HeaderProto.ROLE_SXITEMS();
		public HeaderProto.SRSGuildTechs m_GuildTech = new HeaderProto.SRSGuildTechs();
		public HeaderProto.SRobotBuffs m_RobotBuff = new HeaderProto.SRobotBuffs();
	}

	public class CS_PVP_RETULT_REQ : CMessage
	{
		public static ushort static_id = 3406;

		public CS_PVP_RETULT_REQ()
		{
			id = static_id;
		}

		public int m_Result;
		public int m_Timeout;
	}

	public partial class SC_PVP_RETULT_ACK : CMessage
	{
		public static ushort static_id = 3407;

		public SC_PVP_RETULT_ACK()
		{
			id = static_id;
		}

		public uint m_Result;
		/// <summary>
		/// Embeds a whole stats reply; that class's constructor runs here too, so the nested object
		/// carries its own id of 3401.
		/// </summary>
		public SC_SELF_PVP_PRO_ACK m_Pro = new SC_SELF_PVP_PRO_ACK();
		public int m_Points;
		public int m_Repute;
	}
}
