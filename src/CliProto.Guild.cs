public partial class CliProto {
    public partial class SC_GET_FD_BASEINFO_ACK : CMessage {
        /// <summary>
        /// Builds a new three-entry description on every call, so a caller may keep or change the
        /// returned array without affecting later calls. Entry i here must describe the value that
        /// GetMemberValue returns for the same i, so the order Times, Buys, Pass is fixed on both
        /// sides.
        /// </summary>
        public override MemberInfo[] GetDesc() {
            // The elements are filled field by field with no constructor call. This requires
            // MemberInfo to be a value type, since an element of a reference-type array would
            // still be null at this point.
            MemberInfo[] mia = new MemberInfo[3];

            mia[0].name = "Times";
            mia[0].type = MemberInfo.MIType.eInt;
            // In C#, sizeof(int) is always 4, so each of the three int entries records a width of
            // 4 bytes whatever the platform.
            mia[0].size = sizeof(int);
            // count is left at 0 here, as it is for every entry built in this file.
            mia[0].count = 0;

            mia[1].name = "Buys";
            mia[1].type = MemberInfo.MIType.eInt;
            mia[1].size = sizeof(int);
            mia[1].count = 0;

            mia[2].name = "Pass";
            mia[2].type = MemberInfo.MIType.eInt;
            mia[2].size = sizeof(int);
            mia[2].count = 0;

            return mia;
        }

        /// <summary>
        /// Returns each field boxed as object in its declared type. A caller must unbox with that
        /// exact type: an int slot unboxed as uint throws InvalidCastException.
        /// </summary>
        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Times;
            case 1: return this.m_Buys;
            case 2: return this.m_Pass;
            // Any index outside 0..2, negative ones included, yields a boxed int 0 instead of an
            // exception. A caller therefore cannot tell an out-of-range index from a member whose
            // real value is zero.
            default:
                return 0;
            }
        }
    }

    /// <summary>
    /// A request that carries a single int. The constructor stamps the message id, so a freshly
    /// created instance already has its number without further setup.
    /// </summary>
    public class CS_BUY_FD_TIMES_REQ : CMessage {
        public CS_BUY_FD_TIMES_REQ() {
            // id is inherited from CMessage. Copying static_id here gives every instance created
            // afterwards 4102, and an instance keeps that copied value even if static_id is
            // reassigned later.
            id = static_id;
        }
        /// <summary>
        /// This is a public static field, not a const, so its value is read at run time and can be
        /// reassigned. Static initialization has completed before the constructor reads it.
        /// </summary>
        public static ushort static_id = 4102;

        /// <summary>
        /// Holds 0 until the caller sets it, and it is reported at index 0 by both methods below.
        /// </summary>
        public int m_BuyTimes;

        /// <summary>
        /// A one-entry description whose index 0 lines up with case 0 in GetMemberValue.
        /// </summary>
        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "BuyTimes";
            mia[0].type = MemberInfo.MIType.eInt;
            mia[0].size = sizeof(int);
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            // Boxes m_BuyTimes as an int, matching the eInt kind recorded for entry 0.
            case 0: return this.m_BuyTimes;
            default:
                return 0;
            }
        }
    }
    /// <summary>
    /// Uses id 4103, one above the 4102 of CS_BUY_FD_TIMES_REQ. It carries an unsigned Result and a
    /// signed BuyTimesLeft.
    /// </summary>
    public class SC_BUY_FD_TIMES_ACK : CMessage {
        public SC_BUY_FD_TIMES_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4103;

        /// <summary>
        /// Because this field is unsigned, its entry must say eUInt and sizeof(uint). If the field
        /// type and the entry disagree, GetMemberValue boxes a type that the description does not
        /// name.
        /// </summary>
        public uint m_Result;
        /// <summary>
        /// Declared as a signed int, so as far as this type is concerned the value may be negative.
        /// </summary>
        public int m_BuyTimesLeft;

        public override MemberInfo[] GetDesc() {
            // Entry 0 is the uint Result and entry 1 is the int BuyTimesLeft. Their kinds differ,
            // so reordering these entries also requires reordering the cases in GetMemberValue.
            MemberInfo[] mia = new MemberInfo[2];
            mia[0].name = "Result";
            mia[0].type = MemberInfo.MIType.eUInt;
            mia[0].size = sizeof(uint);
            mia[0].count = 0;
            mia[1].name = "BuyTimesLeft";
            mia[1].type = MemberInfo.MIType.eInt;
            mia[1].size = sizeof(int);
            mia[1].count = 0;
            return mia;
        }

        /// <summary>
        /// Case 0 returns a boxed uint and case 1 a boxed int, which mirrors the eUInt and eInt
        /// entries at the same indices.
        /// </summary>
        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Result;
            case 1: return this.m_BuyTimesLeft;
            default:
                return 0;
            }
        }
    }
    //公会
	public class CS_GUILD_INFO_REQ: CMessage  {
        /// <summary>
        /// Declares no GetDesc or GetMemberValue, so both are inherited. The class has no fields of
        /// its own and only sets its id.
        /// </summary>
        public CS_GUILD_INFO_REQ() {
            id = static_id;
        }
        /// <summary>
        /// The guild ids in this file run from 4200 up to 4256, a range apart from the 4102 and
        /// 4103 pair above.
        /// </summary>
        public static ushort static_id = 4200;
	}

	/// <summary>
	/// Wraps a single nested HeaderProto payload rather than flat fields, so its only description
	/// entry has the eMessage kind.
	/// </summary>
	public class CS_GUILD_LIST_REQ: CMessage  {
		/// <summary>
		/// Initialized inline, so a new instance never starts with a null m_Req. GetMemberValue(0)
		/// returns a non-null object unless someone assigns null to this public field.
		/// </summary>
		public HeaderProto.SGuildListReq m_Req = new HeaderProto.SGuildListReq();

        public CS_GUILD_LIST_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4201;

        /// <summary>
        /// The payload's inner layout is not described here. Entry 0 only marks it as a nested
        /// message, with both size and count set to 0.
        /// </summary>
        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                // Out-of-range indices fall back to a boxed int 0, even though the only real
                // member is a message object. A caller that casts the result to the payload type
                // fails on such an index.
                return 0;
            }
        }
	}

	/// <summary>
	/// Mixes a nested payload with two flat ints. Its description is therefore one eMessage entry
	/// followed by two eInt entries.
	/// </summary>
	public class SC_GUILD_LIST_ACK: CMessage  {
		public HeaderProto.SGuildListAck m_Ack = new HeaderProto.SGuildListAck();
		/// <summary>
		/// Kept outside m_Ack, so it is reported as its own top-level member at index 1 rather than
		/// inside the payload.
		/// </summary>
		public int m_GoldPrice;
		/// <summary>
		/// Reported at index 2, after GoldPrice.
		/// </summary>
		public int m_CashPrice;

        public SC_GUILD_LIST_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4202;

        public override MemberInfo[] GetDesc() {
            // The three entries follow field order: Ack, GoldPrice, CashPrice. Adding a member
            // means growing this array, adding an entry and adding a matching case at the same
            // index below.
            MemberInfo[] mia = new MemberInfo[3];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            mia[1].name = "GoldPrice";
            mia[1].type = MemberInfo.MIType.eInt;
            mia[1].size = sizeof(int);
            mia[1].count = 0;

            mia[2].name = "CashPrice";
            mia[2].type = MemberInfo.MIType.eInt;
            mia[2].size = sizeof(int);
            mia[2].count = 0;

            return mia;
        }

        /// <summary>
        /// Case 0 returns the payload object while cases 1 and 2 return boxed ints. A caller should
        /// check the entry type from GetDesc before casting; for example, GetMemberValue(1) unboxes
        /// as int, never as the payload type.
        /// </summary>
        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            case 1: return this.m_GoldPrice;
            case 2: return this.m_CashPrice;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Same single-payload shape as CS_GUILD_LIST_REQ, with id 4203 and an SGuildEnterReq body
	/// under the name Req.
	/// </summary>
	public class CS_GUILD_ENTER_REQ: CMessage  {
		public HeaderProto.SGuildEnterReq m_Req = new HeaderProto.SGuildEnterReq();

        public CS_GUILD_ENTER_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4203;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Response-shaped counterpart with id 4204. Its only member is the SGuildEnterAck payload,
	/// reported at index 0 under the name Ack.
	/// </summary>
	public class SC_GUILD_ENTER_ACK: CMessage  {
		public HeaderProto.SGuildEnterAck m_Ack = new HeaderProto.SGuildEnterAck();

        public SC_GUILD_ENTER_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4204;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Carries an SGuildCreateReq under id 4205, and its description and value lookup follow the
	/// one-entry pattern.
	/// </summary>
	public class CS_GUILD_CREATE_REQ: CMessage  {
		public HeaderProto.SGuildCreateReq m_Req = new HeaderProto.SGuildCreateReq();

        public CS_GUILD_CREATE_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4205;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4206 with an SGuildCreateAck body. As in every single-payload class here, GetDesc and
	/// GetMemberValue each handle only index 0.
	/// </summary>
	public class SC_GUILD_CREATE_ACK: CMessage  {
		public HeaderProto.SGuildCreateAck m_Ack = new HeaderProto.SGuildCreateAck();

        public SC_GUILD_CREATE_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4206;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Has no fields and no overrides, so only the id 4207 distinguishes it from the other bare
	/// request classes in this file.
	/// </summary>
	public class CS_GUILD_LEAVE_REQ: CMessage  {
        public CS_GUILD_LEAVE_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4207;
	}

	/// <summary>
	/// Its SGuildLeaveAck payload is created with the instance, so index 0 is non-null from
	/// construction on.
	/// </summary>
	public class SC_GUILD_LEAVE_ACK: CMessage  {
		public HeaderProto.SGuildLeaveAck m_Ack = new HeaderProto.SGuildLeaveAck();

        public SC_GUILD_LEAVE_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4208;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Uses the SGuildBaseInfo type for its payload even though the field is named m_Ack. Id 4210
	/// is stamped by the constructor.
	/// </summary>
	public class SC_GUILD_BASEINFO_ACK: CMessage  {
		public HeaderProto.SGuildBaseInfo m_Ack = new HeaderProto.SGuildBaseInfo();

        public SC_GUILD_BASEINFO_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4210;

        /// <summary>
        /// One eMessage entry named Ack describes the SGuildBaseInfo object returned at index 0.
        /// </summary>
        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4211 and no members of its own.
	/// </summary>
	public class CS_GUILD_LOG_REQ: CMessage  {
        public CS_GUILD_LOG_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4211;
	}

	/// <summary>
	/// Id 4212 with an SGuildLogAck payload, following the same one-entry pattern.
	/// </summary>
	public class SC_GUILD_LOG_ACK: CMessage  {
		public HeaderProto.SGuildLogAck m_Ack = new HeaderProto.SGuildLogAck();

        public SC_GUILD_LOG_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4212;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Carries an SGuildChangeNoticeReq as entry 0 under id 4213.
	/// </summary>
	public class CS_GUILD_CHANGE_NOTICE_REQ: CMessage  {
		public HeaderProto.SGuildChangeNoticeReq m_Req = new HeaderProto.SGuildChangeNoticeReq();

        public CS_GUILD_CHANGE_NOTICE_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4213;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4214; the SGuildChangeNoticeAck payload is reported as entry 0, named Ack.
	/// </summary>
	public class SC_GUILD_CHANGE_NOTICE_ACK: CMessage  {
		public HeaderProto.SGuildChangeNoticeAck m_Ack = new HeaderProto.SGuildChangeNoticeAck();

        public SC_GUILD_CHANGE_NOTICE_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4214;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4215 with an SGuildChangeAimReq payload named Req.
	/// </summary>
	public class CS_GUILD_CHANGE_AIM_REQ: CMessage  {
		public HeaderProto.SGuildChangeAimReq m_Req = new HeaderProto.SGuildChangeAimReq();

        public CS_GUILD_CHANGE_AIM_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4215;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4216 with an SGuildChangeAimAck payload.
	/// </summary>
	public class SC_GUILD_CHANGE_AIM_ACK: CMessage  {
		public HeaderProto.SGuildChangeAimAck m_Ack = new HeaderProto.SGuildChangeAimAck();

        public SC_GUILD_CHANGE_AIM_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4216;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4218, with no fields and no overrides.
	/// </summary>
	public class CS_GUILD_ENTER_SCENE_REQ: CMessage  {
        public CS_GUILD_ENTER_SCENE_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4218;
	}

	/// <summary>
	/// Unlike the neighbouring classes it holds two flat uint fields instead of a nested payload,
	/// so its description uses eUInt entries.
	/// </summary>
	public class SC_GUILD_ENTER_SCENE_ACK: CMessage  {
		/// <summary>
		/// The explicit 0 is the same default a uint field would get anyway, so a new instance
		/// reports SceneID 0 and TemplateID 0 until they are set.
		/// </summary>
		public uint m_SceneID = 0;
		public uint m_TemplateID = 0;

        public SC_GUILD_ENTER_SCENE_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4219;

        public override MemberInfo[] GetDesc() {
            // Two eUInt entries of 4 bytes each. On a fresh instance, GetMemberValue(0) and
            // GetMemberValue(1) give a boxed uint 0, while GetMemberValue(2) gives a boxed int 0,
            // which is a different type.
            MemberInfo[] mia = new MemberInfo[2];

            mia[0].name = "SceneID";
            mia[0].type = MemberInfo.MIType.eUInt;
            mia[0].size = sizeof(uint);
            mia[0].count = 0;

            mia[1].name = "TemplateID";
            mia[1].type = MemberInfo.MIType.eUInt;
            mia[1].size = sizeof(uint);
            mia[1].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_SceneID;
            case 1: return this.m_TemplateID;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4220.
	/// </summary>
	public class CS_GUILD_DETAIL_REQ: CMessage  {
        public CS_GUILD_DETAIL_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4220;
	}

	/// <summary>
	/// Id 4221 with an SGuildDetailAck payload at index 0.
	/// </summary>
	public class SC_GUILD_DETAIL_ACK: CMessage  {
		public HeaderProto.SGuildDetailAck m_Ack = new HeaderProto.SGuildDetailAck();

        public SC_GUILD_DETAIL_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4221;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4222.
	/// </summary>
	public class CS_GUILD_ENTERLIST_REQ: CMessage  {
        public CS_GUILD_ENTERLIST_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4222;
	}

	/// <summary>
	/// Id 4223 with an SGuildEnterListAck payload, described as a single eMessage entry.
	/// </summary>
	public class SC_GUILD_ENTERLIST_ACK: CMessage  {
		public HeaderProto.SGuildEnterListAck m_Ack = new HeaderProto.SGuildEnterListAck();

        public SC_GUILD_ENTERLIST_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4223;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4224 with an SGuildEnterAcceptReq payload named Req.
	/// </summary>
	public class CS_GUILD_ENTER_ACCEPT_REQ: CMessage  {
		public HeaderProto.SGuildEnterAcceptReq m_Req = new HeaderProto.SGuildEnterAcceptReq();

        public CS_GUILD_ENTER_ACCEPT_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4224;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4225 with an SGuildEnterAcceptAck payload named Ack.
	/// </summary>
	public class SC_GUILD_ENTER_ACCEPT_ACK: CMessage  {
		public HeaderProto.SGuildEnterAcceptAck m_Ack = new HeaderProto.SGuildEnterAcceptAck();

        public SC_GUILD_ENTER_ACCEPT_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4225;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4226 and no members.
	/// </summary>
	public class CS_GUILD_ENTER_CLEAR_REQ: CMessage  {
        public CS_GUILD_ENTER_CLEAR_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4226;
	}

	/// <summary>
	/// Id 4227 with an SGuildEnterClearAck payload.
	/// </summary>
	public class SC_GUILD_ENTER_CLEAR_ACK: CMessage  {
		public HeaderProto.SGuildEnterClearAck m_Ack = new HeaderProto.SGuildEnterClearAck();

        public SC_GUILD_ENTER_CLEAR_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4227;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4228 with an SGuildSearchReq payload, in the same request shape as the others.
	/// </summary>
	public class CS_GUILD_SEARCH_REQ: CMessage  {
		public HeaderProto.SGuildSearchReq m_Req = new HeaderProto.SGuildSearchReq();

        public CS_GUILD_SEARCH_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4228;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4229 with an SGuildSearchAck payload at index 0.
	/// </summary>
	public class SC_GUILD_SEARCH_ACK: CMessage  {
		public HeaderProto.SGuildSearchAck m_Ack = new HeaderProto.SGuildSearchAck();

        public SC_GUILD_SEARCH_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4229;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4230 with an SGuildSetPositionReq payload named Req.
	/// </summary>
	public class CS_GUILD_SET_POSITION_REQ: CMessage  {
		public HeaderProto.SGuildSetPositionReq m_Req = new HeaderProto.SGuildSetPositionReq();

        public CS_GUILD_SET_POSITION_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4230;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4231 with an SGuildSetPositionAck payload named Ack.
	/// </summary>
	public class SC_GUILD_SET_POSITION_ACK: CMessage  {
		public HeaderProto.SGuildSetPositionAck m_Ack = new HeaderProto.SGuildSetPositionAck();

        public SC_GUILD_SET_POSITION_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4231;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4232 with an SGuildKickoutReq payload.
	/// </summary>
	public class CS_GUILD_KICKOUT_REQ: CMessage  {
		public HeaderProto.SGuildKickoutReq m_Req = new HeaderProto.SGuildKickoutReq();

        public CS_GUILD_KICKOUT_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4232;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4233 with an SGuildKickoutAck payload.
	/// </summary>
	public class SC_GUILD_KICKOUT_ACK: CMessage  {
		public HeaderProto.SGuildKickoutAck m_Ack = new HeaderProto.SGuildKickoutAck();

        public SC_GUILD_KICKOUT_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4233;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4234 with an SGuildPresidentImpeachReq payload, described and returned at index 0.
	/// </summary>
	public class CS_GUILD_PRESIDENT_IMPEACH_REQ: CMessage  {
		public HeaderProto.SGuildPresidentImpeachReq m_Req = new HeaderProto.SGuildPresidentImpeachReq();

        public CS_GUILD_PRESIDENT_IMPEACH_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4234;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4235 with an SGuildPresidentImpeachAck payload.
	/// </summary>
	public class SC_GUILD_PRESIDENT_IMPEACH_ACK: CMessage  {
		public HeaderProto.SGuildPresidentImpeachAck m_Ack = new HeaderProto.SGuildPresidentImpeachAck();

        public SC_GUILD_PRESIDENT_IMPEACH_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4235;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4236 with an SGuildQuickAddReq payload. The same payload type appears again in
	/// SC_GUILD_QUICKADD_REQ.
	/// </summary>
	public class CS_GUILD_QUICKADD_REQ: CMessage  {
		public HeaderProto.SGuildQuickAddReq m_Req = new HeaderProto.SGuildQuickAddReq();

        public CS_GUILD_QUICKADD_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4236;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4237 with an SGuildQuickAddAck payload, a type shared with CS_GUILD_QUICKADD_ACK.
	/// </summary>
	public class SC_GUILD_QUICKADD_ACK: CMessage  {
		public HeaderProto.SGuildQuickAddAck m_Ack = new HeaderProto.SGuildQuickAddAck();

        public SC_GUILD_QUICKADD_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4237;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Carries the same HeaderProto.SGuildQuickAddReq type as CS_GUILD_QUICKADD_REQ but under id
	/// 4238 instead of 4236. The two classes differ only in their id, not in payload type or
	/// description.
	/// </summary>
	public class SC_GUILD_QUICKADD_REQ: CMessage  {
		public HeaderProto.SGuildQuickAddReq m_Req = new HeaderProto.SGuildQuickAddReq();

        public SC_GUILD_QUICKADD_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4238;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Shares SGuildQuickAddAck with SC_GUILD_QUICKADD_ACK and differs from it only by id, 4239
	/// versus 4237.
	/// </summary>
	public class CS_GUILD_QUICKADD_ACK: CMessage  {
		public HeaderProto.SGuildQuickAddAck m_Ack = new HeaderProto.SGuildQuickAddAck();

        public CS_GUILD_QUICKADD_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4239;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// A bare request with id 4240.
	/// </summary>
	public class CS_GUILD_PRAY_INFO_REQ: CMessage  {
        public CS_GUILD_PRAY_INFO_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4240;
	}

	/// <summary>
	/// Id 4241. Its payload type is SGuildPrayInfo, although the field is named m_Ack.
	/// </summary>
	public class SC_GUILD_PRAY_INFO_ACK: CMessage  {
		public HeaderProto.SGuildPrayInfo m_Ack = new HeaderProto.SGuildPrayInfo();

        public SC_GUILD_PRAY_INFO_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4241;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4242 with an SGuildPrayReq payload named Req.
	/// </summary>
	public class CS_GUILD_PRAY_REQ: CMessage  {
		public HeaderProto.SGuildPrayReq m_Req = new HeaderProto.SGuildPrayReq();

        public CS_GUILD_PRAY_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4242;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4243 with an SGuildPrayAck payload named Ack.
	/// </summary>
	public class SC_GUILD_PRAY_ACK: CMessage  {
		public HeaderProto.SGuildPrayAck m_Ack = new HeaderProto.SGuildPrayAck();

        public SC_GUILD_PRAY_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4243;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Carries an SGuildSelfInfo payload under id 4250. Its description names the member Ack, like
	/// the response classes.
	/// </summary>
	public class SC_GUILD_SELF_INFO: CMessage  {
		public HeaderProto.SGuildSelfInfo m_Ack = new HeaderProto.SGuildSelfInfo();

        public SC_GUILD_SELF_INFO() {
            id = static_id;
        }
        public static ushort static_id = 4250;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4253 with an SGuildDayActivityReq payload at index 0.
	/// </summary>
	public class CS_GUILD_DAY_ACTIVITY_REQ: CMessage  {
		public HeaderProto.SGuildDayActivityReq m_Req = new HeaderProto.SGuildDayActivityReq();

        public CS_GUILD_DAY_ACTIVITY_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4253;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4254 with an SGuildDayActivityAck payload at index 0.
	/// </summary>
	public class SC_GUILD_DAY_ACTIVITY_ACK: CMessage  {
		public HeaderProto.SGuildDayActivityAck m_Ack = new HeaderProto.SGuildDayActivityAck();

        public SC_GUILD_DAY_ACTIVITY_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4254;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Ack";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Ack;
            default:
                return 0;
            }
        }
	}

	/// <summary>
	/// Id 4255 with an SGuildDayActivityGiftReq payload named Req.
	/// </summary>
	public class CS_GUILD_DAY_ACTIVITY_GIFT_REQ: CMessage  {
		public HeaderProto.SGuildDayActivityGiftReq m_Req = new HeaderProto.SGuildDayActivityGiftReq();

        public CS_GUILD_DAY_ACTIVITY_GIFT_REQ() {
            id = static_id;
        }
        public static ushort static_id = 4255;

        public override MemberInfo[] GetDesc() {
            MemberInfo[] mia = new MemberInfo[1];

            mia[0].name = "Req";
            mia[0].type = MemberInfo.MIType.eMessage;
            mia[0].size = 0; // variable size
            mia[0].count = 0;

            return mia;
        }

        public override object GetMemberValue(int idx) {
            switch (idx) {
            case 0: return this.m_Req;
            default:
                return 0;
            }
        }
	}

	public partial class SC_GUILD_DAY_ACTIVITY_GIFT_ACK: CMessage  {
		/// <summary>
		/// Initialized inline like the other payloads, so the field is non-null on every new
		/// instance.
		/// </summary>
		public HeaderProto.SGuildDayActivityGiftAck m_Ack = new HeaderProto.SGuildDayActivityGiftAck();

        /// <summary>
        /// Stamps id 4256, the highest message id assigned in this file.
        /// </summary>
        public SC_GUILD_DAY_ACTIVITY_GIFT_ACK() {
            id = static_id;
        }
        public static ushort static_id = 4256;
	}
}
