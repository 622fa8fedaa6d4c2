public partial class HeaderProto {
	public partial class SRoleBaseInfo : CMessage {
		/// <summary>
		/// Builds the layout table for SRoleBaseInfo with 67 entries, one per serialized member.
		/// Each entry holds the member's name, primitive type, byte size per element and element
		/// count. Entry i must describe the same member that case i of GetMemberValue returns, so
		/// adding, removing or reordering a member means editing both methods in step.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			// The array length is the member count. Each entry's fields are written straight into
			// its slot without constructing an element first, which relies on MemberInfo being a
			// value type; with a reference type every slot would start null.
			MemberInfo[] array = new MemberInfo[67];
			// DBID is entry 0, an unsigned 64-bit scalar taking 8 bytes. A count of 0 marks a
			// single value, not an array.
			array[0].name = "DBID";
			array[0].type = MemberInfo.MIType.eUInt64;
			array[0].size = 8;
			array[0].count = 0;
			// Name is the only array entry in this table. It is eByte with size 1 and count 32, so
			// it spans 32 one-byte elements, 32 bytes in all, and GetMemberValue hands back m_Name
			// for it as one object.
			array[1].name = "Name";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 32;
			// SkinColor, Sex, HairStyle and FaceType (entries 2 to 5) are each a single byte. The
			// size column must stay equal to the width of the type column: 1 for eByte, 4 for eInt
			// and eUInt, 8 for the 64-bit types.
			array[2].name = "SkinColor";
			array[2].type = MemberInfo.MIType.eByte;
			array[2].size = 1;
			array[2].count = 0;
			array[3].name = "Sex";
			array[3].type = MemberInfo.MIType.eByte;
			array[3].size = 1;
			array[3].count = 0;
			array[4].name = "HairStyle";
			array[4].type = MemberInfo.MIType.eByte;
			array[4].size = 1;
			array[4].count = 0;
			array[5].name = "FaceType";
			array[5].type = MemberInfo.MIType.eByte;
			array[5].size = 1;
			array[5].count = 0;
			// Level is a 4-byte signed int, and BaseJob and Job after it drop back to single
			// bytes. Mixed widths like this are why each entry carries its own size.
			array[6].name = "Level";
			array[6].type = MemberInfo.MIType.eInt;
			array[6].size = 4;
			array[6].count = 0;
			array[7].name = "BaseJob";
			array[7].type = MemberInfo.MIType.eByte;
			array[7].size = 1;
			array[7].count = 0;
			array[8].name = "Job";
			array[8].type = MemberInfo.MIType.eByte;
			array[8].size = 1;
			array[8].count = 0;
			// Attack is eUInt, an unsigned 32-bit value, unlike the signed eInt entries on either
			// side of it.
			array[9].name = "Attack";
			array[9].type = MemberInfo.MIType.eUInt;
			array[9].size = 4;
			array[9].count = 0;
			array[10].name = "PVPWins";
			array[10].type = MemberInfo.MIType.eInt;
			array[10].size = 4;
			array[10].count = 0;
			array[11].name = "PVPRepute";
			array[11].type = MemberInfo.MIType.eInt;
			array[11].size = 4;
			array[11].count = 0;
			// IsOnline is described as a one-byte eByte scalar rather than a separate boolean
			// type.
			array[12].name = "IsOnline";
			array[12].type = MemberInfo.MIType.eByte;
			array[12].size = 1;
			array[12].count = 0;
			array[13].name = "VIPLevel";
			array[13].type = MemberInfo.MIType.eInt;
			array[13].size = 4;
			array[13].count = 0;
			// Experience is the only signed 64-bit entry in this table. NonMoney, NonCash and Cash
			// after it are unsigned 32-bit values.
			array[14].name = "Experience";
			array[14].type = MemberInfo.MIType.eInt64;
			array[14].size = 8;
			array[14].count = 0;
			array[15].name = "NonMoney";
			array[15].type = MemberInfo.MIType.eUInt;
			array[15].size = 4;
			array[15].count = 0;
			array[16].name = "NonCash";
			array[16].type = MemberInfo.MIType.eUInt;
			array[16].size = 4;
			array[16].count = 0;
			array[17].name = "Cash";
			array[17].type = MemberInfo.MIType.eUInt;
			array[17].size = 4;
			array[17].count = 0;
			// HP, SP and EP (entries 18 to 20) are 4-byte signed ints. From here on, every entry
			// through MilitaryLevel at 64 is a 4-byte eInt scalar.
			array[18].name = "HP";
			array[18].type = MemberInfo.MIType.eInt;
			array[18].size = 4;
			array[18].count = 0;
			array[19].name = "SP";
			array[19].type = MemberInfo.MIType.eInt;
			array[19].size = 4;
			array[19].count = 0;
			array[20].name = "EP";
			array[20].type = MemberInfo.MIType.eInt;
			array[20].size = 4;
			array[20].count = 0;
			// MoveSpeed through MoneyPer (entries 21 to 63) list the same stats in the same order
			// as entries 10 to 52 of SDBPET.GetDesc, so an index here is 11 higher than its match
			// there. For example, Def is 34 here and 23 in SDBPET.
			array[21].name = "MoveSpeed";
			array[21].type = MemberInfo.MIType.eInt;
			array[21].size = 4;
			array[21].count = 0;
			array[22].name = "AttSpeed";
			array[22].type = MemberInfo.MIType.eInt;
			array[22].size = 4;
			array[22].count = 0;
			array[23].name = "Str";
			array[23].type = MemberInfo.MIType.eInt;
			array[23].size = 4;
			array[23].count = 0;
			array[24].name = "Int";
			array[24].type = MemberInfo.MIType.eInt;
			array[24].size = 4;
			array[24].count = 0;
			array[25].name = "Dex";
			array[25].type = MemberInfo.MIType.eInt;
			array[25].size = 4;
			array[25].count = 0;
			array[26].name = "Sta";
			array[26].type = MemberInfo.MIType.eInt;
			array[26].size = 4;
			array[26].count = 0;
			array[27].name = "Fai";
			array[27].type = MemberInfo.MIType.eInt;
			array[27].size = 4;
			array[27].count = 0;
			array[28].name = "MaxHP";
			array[28].type = MemberInfo.MIType.eInt;
			array[28].size = 4;
			array[28].count = 0;
			array[29].name = "MaxSP";
			array[29].type = MemberInfo.MIType.eInt;
			array[29].size = 4;
			array[29].count = 0;
			array[30].name = "HPTick";
			array[30].type = MemberInfo.MIType.eInt;
			array[30].size = 4;
			array[30].count = 0;
			array[31].name = "SPTick";
			array[31].type = MemberInfo.MIType.eInt;
			array[31].size = 4;
			array[31].count = 0;
			array[32].name = "AtkDmgMin";
			array[32].type = MemberInfo.MIType.eInt;
			array[32].size = 4;
			array[32].count = 0;
			array[33].name = "AtkDmgMax";
			array[33].type = MemberInfo.MIType.eInt;
			array[33].size = 4;
			array[33].count = 0;
			array[34].name = "Def";
			array[34].type = MemberInfo.MIType.eInt;
			array[34].size = 4;
			array[34].count = 0;
			array[35].name = "IceAtt";
			array[35].type = MemberInfo.MIType.eInt;
			array[35].size = 4;
			array[35].count = 0;
			array[36].name = "FireAtt";
			array[36].type = MemberInfo.MIType.eInt;
			array[36].size = 4;
			array[36].count = 0;
			array[37].name = "PoisonAtt";
			array[37].type = MemberInfo.MIType.eInt;
			array[37].size = 4;
			array[37].count = 0;
			array[38].name = "ThunderAtt";
			array[38].type = MemberInfo.MIType.eInt;
			array[38].size = 4;
			array[38].count = 0;
			array[39].name = "IceDef";
			array[39].type = MemberInfo.MIType.eInt;
			array[39].size = 4;
			array[39].count = 0;
			array[40].name = "FireDef";
			array[40].type = MemberInfo.MIType.eInt;
			array[40].size = 4;
			array[40].count = 0;
			array[41].name = "PoisonDef";
			array[41].type = MemberInfo.MIType.eInt;
			array[41].size = 4;
			array[41].count = 0;
			array[42].name = "ThunderDef";
			array[42].type = MemberInfo.MIType.eInt;
			array[42].size = 4;
			array[42].count = 0;
			array[43].name = "Pierce";
			array[43].type = MemberInfo.MIType.eInt;
			array[43].size = 4;
			array[43].count = 0;
			array[44].name = "Hit";
			array[44].type = MemberInfo.MIType.eInt;
			array[44].size = 4;
			array[44].count = 0;
			array[45].name = "Dodge";
			array[45].type = MemberInfo.MIType.eInt;
			array[45].size = 4;
			array[45].count = 0;
			array[46].name = "Cri";
			array[46].type = MemberInfo.MIType.eInt;
			array[46].size = 4;
			array[46].count = 0;
			array[47].name = "Flex";
			array[47].type = MemberInfo.MIType.eInt;
			array[47].size = 4;
			array[47].count = 0;
			array[48].name = "CriDmg";
			array[48].type = MemberInfo.MIType.eInt;
			array[48].size = 4;
			array[48].count = 0;
			array[49].name = "CriDmgDef";
			array[49].type = MemberInfo.MIType.eInt;
			array[49].size = 4;
			array[49].count = 0;
			array[50].name = "BodySize";
			array[50].type = MemberInfo.MIType.eInt;
			array[50].size = 4;
			array[50].count = 0;
			array[51].name = "AttSize";
			array[51].type = MemberInfo.MIType.eInt;
			array[51].size = 4;
			array[51].count = 0;
			// The entries ending in Per (52 to 58, plus 62 and 63) use the same 4-byte signed type
			// as the raw stats. The table records no scale or unit for them.
			array[52].name = "AttSpeedModPer";
			array[52].type = MemberInfo.MIType.eInt;
			array[52].size = 4;
			array[52].count = 0;
			array[53].name = "MoveSpeedModPer";
			array[53].type = MemberInfo.MIType.eInt;
			array[53].size = 4;
			array[53].count = 0;
			array[54].name = "PiercePer";
			array[54].type = MemberInfo.MIType.eInt;
			array[54].size = 4;
			array[54].count = 0;
			array[55].name = "HitPer";
			array[55].type = MemberInfo.MIType.eInt;
			array[55].size = 4;
			array[55].count = 0;
			array[56].name = "DodgePer";
			array[56].type = MemberInfo.MIType.eInt;
			array[56].size = 4;
			array[56].count = 0;
			array[57].name = "CriPer";
			array[57].type = MemberInfo.MIType.eInt;
			array[57].size = 4;
			array[57].count = 0;
			array[58].name = "FlexPer";
			array[58].type = MemberInfo.MIType.eInt;
			array[58].size = 4;
			array[58].count = 0;
			array[59].name = "MaxEP";
			array[59].type = MemberInfo.MIType.eInt;
			array[59].size = 4;
			array[59].count = 0;
			array[60].name = "AP";
			array[60].type = MemberInfo.MIType.eInt;
			array[60].size = 4;
			array[60].count = 0;
			array[61].name = "MaxAP";
			array[61].type = MemberInfo.MIType.eInt;
			array[61].size = 4;
			array[61].count = 0;
			array[62].name = "ExpPer";
			array[62].type = MemberInfo.MIType.eInt;
			array[62].size = 4;
			array[62].count = 0;
			array[63].name = "MoneyPer";
			array[63].type = MemberInfo.MIType.eInt;
			array[63].size = 4;
			array[63].count = 0;
			array[64].name = "MilitaryLevel";
			array[64].type = MemberInfo.MIType.eInt;
			array[64].size = 4;
			array[64].count = 0;
			// WithHat and WithAvatar close the table as single bytes. With them the entries number
			// 67, matching the array length, so the highest valid index here and in GetMemberValue
			// is 66.
			array[65].name = "WithHat";
			array[65].type = MemberInfo.MIType.eByte;
			array[65].size = 1;
			array[65].count = 0;
			array[66].name = "WithAvatar";
			array[66].type = MemberInfo.MIType.eByte;
			array[66].size = 1;
			array[66].count = 0;
			return array;
		}

		/// <summary>
		/// Returns the current value of the member at position idx in the GetDesc table as an
		/// object. The numbering follows the table exactly, so case 1 returns m_Name for the
		/// 32-byte Name entry and case 66 returns m_WithAvatar.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_DBID;
			case 1:
				return this.m_Name;
			case 2:
				return this.m_SkinColor;
			case 3:
				return this.m_Sex;
			case 4:
				return this.m_HairStyle;
			case 5:
				return this.m_FaceType;
			case 6:
				return this.m_Level;
			case 7:
				return this.m_BaseJob;
			case 8:
				return this.m_Job;
			case 9:
				return this.m_Attack;
			case 10:
				return this.m_PVPWins;
			case 11:
				return this.m_PVPRepute;
			case 12:
				return this.m_IsOnline;
			case 13:
				return this.m_VIPLevel;
			case 14:
				return this.m_Experience;
			case 15:
				return this.m_NonMoney;
			case 16:
				return this.m_NonCash;
			case 17:
				return this.m_Cash;
			case 18:
				return this.m_HP;
			case 19:
				return this.m_SP;
			case 20:
				return this.m_EP;
			case 21:
				return this.m_MoveSpeed;
			case 22:
				return this.m_AttSpeed;
			case 23:
				return this.m_Str;
			case 24:
				return this.m_Int;
			case 25:
				return this.m_Dex;
			case 26:
				return this.m_Sta;
			case 27:
				return this.m_Fai;
			case 28:
				return this.m_MaxHP;
			case 29:
				return this.m_MaxSP;
			case 30:
				return this.m_HPTick;
			case 31:
				return this.m_SPTick;
			case 32:
				return this.m_AtkDmgMin;
			case 33:
				return this.m_AtkDmgMax;
			case 34:
				return this.m_Def;
			case 35:
				return this.m_IceAtt;
			case 36:
				return this.m_FireAtt;
			case 37:
				return this.m_PoisonAtt;
			case 38:
				return this.m_ThunderAtt;
			case 39:
				return this.m_IceDef;
			case 40:
				return this.m_FireDef;
			case 41:
				return this.m_PoisonDef;
			case 42:
				return this.m_ThunderDef;
			case 43:
				return this.m_Pierce;
			case 44:
				return this.m_Hit;
			case 45:
				return this.m_Dodge;
			case 46:
				return this.m_Cri;
			case 47:
				return this.m_Flex;
			case 48:
				return this.m_CriDmg;
			case 49:
				return this.m_CriDmgDef;
			case 50:
				return this.m_BodySize;
			case 51:
				return this.m_AttSize;
			case 52:
				return this.m_AttSpeedModPer;
			case 53:
				return this.m_MoveSpeedModPer;
			case 54:
				return this.m_PiercePer;
			case 55:
				return this.m_HitPer;
			case 56:
				return this.m_DodgePer;
			case 57:
				return this.m_CriPer;
			case 58:
				return this.m_FlexPer;
			case 59:
				return this.m_MaxEP;
			case 60:
				return this.m_AP;
			case 61:
				return this.m_MaxAP;
			case 62:
				return this.m_ExpPer;
			case 63:
				return this.m_MoneyPer;
			case 64:
				return this.m_MilitaryLevel;
			case 65:
				return this.m_WithHat;
			case 66:
				return this.m_WithAvatar;
			}
		
			// Any idx outside 0 to 66, negatives included, falls through to a boxed int 0 instead
			// of throwing. A caller therefore cannot tell a bad index from a member whose value is
			// zero, and unboxing this fallback as any type other than int throws
			// InvalidCastException.
			return 0;
		}
	}
	/// <summary>
	/// SDBPET pairs the public fields below with a 55-entry GetDesc table and a matching
	/// GetMemberValue switch. The fields are declared in table order, from UID at index 0 to SK at
	/// index 54, so a new field should be placed, described and returned at the same position in
	/// all three places.
	/// </summary>
	public class SDBPET : CMessage {
		/// <summary>
		/// Both nested messages are created up front. As a result, entries 53 and 54 return live
		/// objects rather than null, and callers can fill m_EQ and m_SK in place.
		/// </summary>
		public SDBPET () {
			this.m_EQ = new HeaderProto.PET_SXITEMS();
			this.m_SK = new HeaderProto.SXPSKILLS();
		}
		/// <summary>
		/// UID is unsigned 64-bit (eUInt64, size 8) and TID is unsigned 32-bit (eUInt, size 4). The
		/// declared C# type of each field must match the type in its table entry.
		/// </summary>
		public ulong m_UID;
		public uint m_TID;
		public int m_LV;
		/// <summary>
		/// m_EXP is a signed 64-bit long, described as eInt64 with size 8. It is the only 8-byte
		/// signed member of SDBPET.
		/// </summary>
		public long m_EXP;
		public int m_HP;
		public int m_SP;
		/// <summary>
		/// UP, Br and LOCK sit at table entries 6 to 8, between SP and TotalAttack, and are all
		/// 4-byte signed ints.
		/// </summary>
		public int m_UP;
		public int m_Br;
		public int m_LOCK;
		public int m_TotalAttack;
		public int m_MoveSpeed;
		public int m_AttSpeed;
		public int m_Str;
		public int m_Int;
		public int m_Dex;
		public int m_Sta;
		public int m_Fai;
		public int m_MaxHP;
		public int m_MaxSP;
		public int m_HPTick;
		public int m_SPTick;
		public int m_AtkDmgMin;
		public int m_AtkDmgMax;
		public int m_Def;
		public int m_IceAtt;
		public int m_FireAtt;
		public int m_PoisonAtt;
		public int m_ThunderAtt;
		public int m_IceDef;
		public int m_FireDef;
		public int m_PoisonDef;
		public int m_ThunderDef;
		public int m_Pierce;
		public int m_Hit;
		public int m_Dodge;
		public int m_Cri;
		public int m_Flex;
		public int m_CriDmg;
		public int m_CriDmgDef;
		public int m_BodySize;
		public int m_AttSize;
		public int m_AttSpeedModPer;
		public int m_MoveSpeedModPer;
		public int m_PiercePer;
		public int m_HitPer;
		public int m_DodgePer;
		public int m_CriPer;
		public int m_FlexPer;
		public int m_MaxEP;
		public int m_AP;
		public int m_MaxAP;
		public int m_ExpPer;
		public int m_MoneyPer;
		/// <summary>
		/// The last two members are whole nested messages rather than primitives. Their table
		/// entries are eMessage with size 0 and count 0.
		/// </summary>
		public HeaderProto.PET_SXITEMS m_EQ;
		public HeaderProto.SXPSKILLS m_SK;

		/// <summary>
		/// Builds SDBPET's 55-entry layout table. Entries 0 to 52 are primitive scalars with fixed
		/// sizes of 4 or 8 bytes, and entries 53 and 54 describe the two nested messages.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] array = new MemberInfo[55];
			array[0].name = "UID";
			array[0].type = MemberInfo.MIType.eUInt64;
			array[0].size = 8;
			array[0].count = 0;
			array[1].name = "TID";
			array[1].type = MemberInfo.MIType.eUInt;
			array[1].size = 4;
			array[1].count = 0;
			array[2].name = "LV";
			array[2].type = MemberInfo.MIType.eInt;
			array[2].size = 4;
			array[2].count = 0;
			// EXP is entry 3 and the only eInt64 here. The other primitive entries are 4-byte
			// ints, apart from the unsigned 64-bit UID and the unsigned 32-bit TID.
			array[3].name = "EXP";
			array[3].type = MemberInfo.MIType.eInt64;
			array[3].size = 8;
			array[3].count = 0;
			array[4].name = "HP";
			array[4].type = MemberInfo.MIType.eInt;
			array[4].size = 4;
			array[4].count = 0;
			array[5].name = "SP";
			array[5].type = MemberInfo.MIType.eInt;
			array[5].size = 4;
			array[5].count = 0;
			array[6].name = "UP";
			array[6].type = MemberInfo.MIType.eInt;
			array[6].size = 4;
			array[6].count = 0;
			array[7].name = "Br";
			array[7].type = MemberInfo.MIType.eInt;
			array[7].size = 4;
			array[7].count = 0;
			array[8].name = "LOCK";
			array[8].type = MemberInfo.MIType.eInt;
			array[8].size = 4;
			array[8].count = 0;
			array[9].name = "TotalAttack";
			array[9].type = MemberInfo.MIType.eInt;
			array[9].size = 4;
			array[9].count = 0;
			// From MoveSpeed at 10 through MoneyPer at 52, this table repeats the stat block of
			// SRoleBaseInfo.GetDesc, offset by 11. Keeping the two blocks in the same order keeps
			// code that walks them side by side consistent.
			array[10].name = "MoveSpeed";
			array[10].type = MemberInfo.MIType.eInt;
			array[10].size = 4;
			array[10].count = 0;
			array[11].name = "AttSpeed";
			array[11].type = MemberInfo.MIType.eInt;
			array[11].size = 4;
			array[11].count = 0;
			array[12].name = "Str";
			array[12].type = MemberInfo.MIType.eInt;
			array[12].size = 4;
			array[12].count = 0;
			array[13].name = "Int";
			array[13].type = MemberInfo.MIType.eInt;
			array[13].size = 4;
			array[13].count = 0;
			array[14].name = "Dex";
			array[14].type = MemberInfo.MIType.eInt;
			array[14].size = 4;
			array[14].count = 0;
			array[15].name = "Sta";
			array[15].type = MemberInfo.MIType.eInt;
			array[15].size = 4;
			array[15].count = 0;
			array[16].name = "Fai";
			array[16].type = MemberInfo.MIType.eInt;
			array[16].size = 4;
			array[16].count = 0;
			array[17].name = "MaxHP";
			array[17].type = MemberInfo.MIType.eInt;
			array[17].size = 4;
			array[17].count = 0;
			array[18].name = "MaxSP";
			array[18].type = MemberInfo.MIType.eInt;
			array[18].size = 4;
			array[18].count = 0;
			array[19].name = "HPTick";
			array[19].type = MemberInfo.MIType.eInt;
			array[19].size = 4;
			array[19].count = 0;
			array[20].name = "SPTick";
			array[20].type = MemberInfo.MIType.eInt;
			array[20].size = 4;
			array[20].count = 0;
			array[21].name = "AtkDmgMin";
			array[21].type = MemberInfo.MIType.eInt;
			array[21].size = 4;
			array[21].count = 0;
			array[22].name = "AtkDmgMax";
			array[22].type = MemberInfo.MIType.eInt;
			array[22].size = 4;
			array[22].count = 0;
			array[23].name = "Def";
			array[23].type = MemberInfo.MIType.eInt;
			array[23].size = 4;
			array[23].count = 0;
			array[24].name = "IceAtt";
			array[24].type = MemberInfo.MIType.eInt;
			array[24].size = 4;
			array[24].count = 0;
			array[25].name = "FireAtt";
			array[25].type = MemberInfo.MIType.eInt;
			array[25].size = 4;
			array[25].count = 0;
			array[26].name = "PoisonAtt";
			array[26].type = MemberInfo.MIType.eInt;
			array[26].size = 4;
			array[26].count = 0;
			array[27].name = "ThunderAtt";
			array[27].type = MemberInfo.MIType.eInt;
			array[27].size = 4;
			array[27].count = 0;
			array[28].name = "IceDef";
			array[28].type = MemberInfo.MIType.eInt;
			array[28].size = 4;
			array[28].count = 0;
			array[29].name = "FireDef";
			array[29].type = MemberInfo.MIType.eInt;
			array[29].size = 4;
			array[29].count = 0;
			array[30].name = "PoisonDef";
			array[30].type = MemberInfo.MIType.eInt;
			array[30].size = 4;
			array[30].count = 0;
			array[31].name = "ThunderDef";
			array[31].type = MemberInfo.MIType.eInt;
			array[31].size = 4;
			array[31].count = 0;
			array[32].name = "Pierce";
			array[32].type = MemberInfo.MIType.eInt;
			array[32].size = 4;
			array[32].count = 0;
			array[33].name = "Hit";
			array[33].type = MemberInfo.MIType.eInt;
			array[33].size = 4;
			array[33].count = 0;
			array[34].name = "Dodge";
			array[34].type = MemberInfo.MIType.eInt;
			array[34].size = 4;
			array[34].count = 0;
			array[35].name = "Cri";
			array[35].type = MemberInfo.MIType.eInt;
			array[35].size = 4;
			array[35].count = 0;
			array[36].name = "Flex";
			array[36].type = MemberInfo.MIType.eInt;
			array[36].size = 4;
			array[36].count = 0;
			array[37].name = "CriDmg";
			array[37].type = MemberInfo.MIType.eInt;
			array[37].size = 4;
			array[37].count = 0;
			array[38].name = "CriDmgDef";
			array[38].type = MemberInfo.MIType.eInt;
			array[38].size = 4;
			array[38].count = 0;
			array[39].name = "BodySize";
			array[39].type = MemberInfo.MIType.eInt;
			array[39].size = 4;
			array[39].count = 0;
			array[40].name = "AttSize";
			array[40].type = MemberInfo.MIType.eInt;
			array[40].size = 4;
			array[40].count = 0;
			array[41].name = "AttSpeedModPer";
			array[41].type = MemberInfo.MIType.eInt;
			array[41].size = 4;
			array[41].count = 0;
			array[42].name = "MoveSpeedModPer";
			array[42].type = MemberInfo.MIType.eInt;
			array[42].size = 4;
			array[42].count = 0;
			array[43].name = "PiercePer";
			array[43].type = MemberInfo.MIType.eInt;
			array[43].size = 4;
			array[43].count = 0;
			array[44].name = "HitPer";
			array[44].type = MemberInfo.MIType.eInt;
			array[44].size = 4;
			array[44].count = 0;
			array[45].name = "DodgePer";
			array[45].type = MemberInfo.MIType.eInt;
			array[45].size = 4;
			array[45].count = 0;
			array[46].name = "CriPer";
			array[46].type = MemberInfo.MIType.eInt;
			array[46].size = 4;
			array[46].count = 0;
			array[47].name = "FlexPer";
			array[47].type = MemberInfo.MIType.eInt;
			array[47].size = 4;
			array[47].count = 0;
			array[48].name = "MaxEP";
			array[48].type = MemberInfo.MIType.eInt;
			array[48].size = 4;
			array[48].count = 0;
			array[49].name = "AP";
			array[49].type = MemberInfo.MIType.eInt;
			array[49].size = 4;
			array[49].count = 0;
			array[50].name = "MaxAP";
			array[50].type = MemberInfo.MIType.eInt;
			array[50].size = 4;
			array[50].count = 0;
			array[51].name = "ExpPer";
			array[51].type = MemberInfo.MIType.eInt;
			array[51].size = 4;
			array[51].count = 0;
			array[52].name = "MoneyPer";
			array[52].type = MemberInfo.MIType.eInt;
			array[52].size = 4;
			array[52].count = 0;
			// EQ and SK are single nested messages: type eMessage, size 0 and count 0.
			// GetMemberValue returns the objects created in the constructor for these entries.
			array[53].name = "EQ";
			array[53].type = MemberInfo.MIType.eMessage;
			array[53].size = 0;
			array[53].count = 0;
			array[54].name = "SK";
			array[54].type = MemberInfo.MIType.eMessage;
			array[54].size = 0;
			array[54].count = 0;
			return array;
		}

		/// <summary>
		/// Returns the member at position idx in SDBPET's table. Every numeric field here is a
		/// value type, so cases 0 to 52 return boxed copies, and changing one does not change the
		/// message. Cases 53 and 54 return references to the nested messages themselves.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_UID;
			case 1:
				return this.m_TID;
			case 2:
				return this.m_LV;
			case 3:
				return this.m_EXP;
			case 4:
				return this.m_HP;
			case 5:
				return this.m_SP;
			case 6:
				return this.m_UP;
			case 7:
				return this.m_Br;
			case 8:
				return this.m_LOCK;
			case 9:
				return this.m_TotalAttack;
			case 10:
				return this.m_MoveSpeed;
			case 11:
				return this.m_AttSpeed;
			case 12:
				return this.m_Str;
			case 13:
				return this.m_Int;
			case 14:
				return this.m_Dex;
			case 15:
				return this.m_Sta;
			case 16:
				return this.m_Fai;
			case 17:
				return this.m_MaxHP;
			case 18:
				return this.m_MaxSP;
			case 19:
				return this.m_HPTick;
			case 20:
				return this.m_SPTick;
			case 21:
				return this.m_AtkDmgMin;
			case 22:
				return this.m_AtkDmgMax;
			case 23:
				return this.m_Def;
			case 24:
				return this.m_IceAtt;
			case 25:
				return this.m_FireAtt;
			case 26:
				return this.m_PoisonAtt;
			case 27:
				return this.m_ThunderAtt;
			case 28:
				return this.m_IceDef;
			case 29:
				return this.m_FireDef;
			case 30:
				return this.m_PoisonDef;
			case 31:
				return this.m_ThunderDef;
			case 32:
				return this.m_Pierce;
			case 33:
				return this.m_Hit;
			case 34:
				return this.m_Dodge;
			case 35:
				return this.m_Cri;
			case 36:
				return this.m_Flex;
			case 37:
				return this.m_CriDmg;
			case 38:
				return this.m_CriDmgDef;
			case 39:
				return this.m_BodySize;
			case 40:
				return this.m_AttSize;
			case 41:
				return this.m_AttSpeedModPer;
			case 42:
				return this.m_MoveSpeedModPer;
			case 43:
				return this.m_PiercePer;
			case 44:
				return this.m_HitPer;
			case 45:
				return this.m_DodgePer;
			case 46:
				return this.m_CriPer;
			case 47:
				return this.m_FlexPer;
			case 48:
				return this.m_MaxEP;
			case 49:
				return this.m_AP;
			case 50:
				return this.m_MaxAP;
			case 51:
				return this.m_ExpPer;
			case 52:
				return this.m_MoneyPer;
			case 53:
				return this.m_EQ;
			case 54:
				return this.m_SK;
			}
		
			// As in SRoleBaseInfo, any index outside 0 to 54 yields a boxed int 0 rather than an
			// exception.
			return 0;
		}
	}
	/// <summary>
	/// SRSBattlePets holds a fixed group of 6 unsigned 64-bit identifiers, a one-byte count, and a
	/// fixed array of 100 SDBPET slots.
	/// </summary>
	public class SRSBattlePets : CMessage {
		public SRSBattlePets () {
			// The length of 6 matches count 6 in GetDesc entry 0. Changing either number alone
			// would make the table disagree with the actual array.
			this.m_PetUUID = new ulong[6];
			// The 100 slots match count 100 in entry 2. Because SDBPET is a class, only the array
			// is created here and every slot stays null until a pet is assigned to it.
			this.m_Pets = new HeaderProto.SDBPET[100];
		}
		public ulong[] m_PetUUID;
		/// <summary>
		/// m_Count is a single unsigned byte, so it holds 0 to 255, while m_Pets has 100 slots.
		/// </summary>
		public byte m_Count;
		public HeaderProto.SDBPET[] m_Pets;

		/// <summary>
		/// Describes three members. For array entries, size is the width of one element and count
		/// is the element total, so PetUUID takes 6 × 8 = 48 bytes. Pets is eMessage with size 0
		/// and count 100.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] array = new MemberInfo[3];
			array[0].name = "PetUUID";
			array[0].type = MemberInfo.MIType.eUInt64;
			array[0].size = 8;
			array[0].count = 6;
			array[1].name = "Count";
			array[1].type = MemberInfo.MIType.eByte;
			array[1].size = 1;
			array[1].count = 0;
			array[2].name = "Pets";
			array[2].type = MemberInfo.MIType.eMessage;
			array[2].size = 0;
			array[2].count = 100;

			return array;
		}

		/// <summary>
		/// Cases 0 and 2 return the arrays themselves, so writes through the returned object change
		/// this message's data. Case 1 returns a boxed copy of m_Count, and any other index returns
		/// a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_PetUUID;
			case 1:
				return this.m_Count;
			case 2:
				return this.m_Pets;
			}
		
			return 0;
		}
	}
	/// <summary>
	/// SRSBPetBook holds one signed int, Type, and a fixed array of six unsigned 64-bit
	/// identifiers.
	/// </summary>
	public class SRSBPetBook : CMessage {
		public SRSBPetBook () {
			// The array length of 6 must stay equal to count 6 in GetDesc entry 1.
			this.m_PetUID = new ulong[6];
		}
		public int m_Type;
		public ulong[] m_PetUID;

		/// <summary>
		/// The table has two entries: a 4-byte signed Type scalar and a 6-element eUInt64 array of
		/// 8-byte elements.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "Type";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "PetUID";
			array[1].type = MemberInfo.MIType.eUInt64;
			array[1].size = 8;
			array[1].count = 6;
			return array;
		}

		/// <summary>
		/// Index 0 returns a boxed copy of m_Type. Index 1 returns the m_PetUID array itself, so
		/// element writes through it reach the message. Other indexes give a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_Type;
			case 1:
				return this.m_PetUID;
			}
		
			return 0;
		}
	}
	/// <summary>
	/// SRSBPets pairs two signed int counters with two fixed-size arrays of nested messages: 4
	/// SRSBPetBook slots and 100 SDBPET slots.
	/// </summary>
	public class SRSBPets : CMessage {
		public SRSBPets () {
			// Both arrays are sized here to match the counts 4 and 100 in GetDesc. Both element
			// types are classes, so every slot starts null until filled.
			this.m_BPetBooks = new HeaderProto.SRSBPetBook[4];
			this.m_Pets = new HeaderProto.SDBPET[100];
		}
		/// <summary>
		/// BookCnt and PetCnt are 4-byte signed ints. Each is declared, and listed in the table,
		/// just before the array it sits beside.
		/// </summary>
		public int m_BookCnt;
		public HeaderProto.SRSBPetBook[] m_BPetBooks;
		public int m_PetCnt;
		public HeaderProto.SDBPET[] m_Pets;

		/// <summary>
		/// The four entries alternate scalar and array: BookCnt at 0, BPetBooks with count 4 at 1,
		/// PetCnt at 2, and Pets with count 100 at 3. The array entries are eMessage with size 0.
		/// </summary>
		public override MemberInfo[] GetDesc() {
			MemberInfo[] array = new MemberInfo[4];
			array[0].name = "BookCnt";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "BPetBooks";
			array[1].type = MemberInfo.MIType.eMessage;
			array[1].size = 0;
			array[1].count = 4;

			array[2].name = "PetCnt";
			array[2].type = MemberInfo.MIType.eInt;
			array[2].size = 4;
			array[2].count = 0;
			array[3].name = "Pets";
			array[3].type = MemberInfo.MIType.eMessage;
			array[3].size = 0;
			array[3].count = 100;

			return array;
		}

		/// <summary>
		/// Cases 1 and 3 return the live arrays, and cases 0 and 2 return boxed copies of the
		/// counters. An index outside 0 to 3 returns a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_BookCnt;
			case 1:
				return this.m_BPetBooks;
			case 2:
				return this.m_PetCnt;
			case 3:
				return this.m_Pets;
			}
		
			return 0;
		}
	}
	/// <summary>
	/// SBattlePetDeck has the same two-member shape as SRSBPetBook, with ID in place of Type: one
	/// signed int followed by six unsigned 64-bit identifiers.
	/// </summary>
	public class SBattlePetDeck : CMessage {
		public SBattlePetDeck () {
			// The length of 6 matches count 6 in GetDesc entry 1, so the table and the array
			// describe the same number of elements.
			this.m_PetUID = new ulong[6];
		}
		public int m_ID;
		public ulong[] m_PetUID;

		/// <summary>
		/// Describes a 4-byte signed ID scalar followed by a 6-element array of 8-byte unsigned
		/// values.
		/// </summary>
		override public MemberInfo[] GetDesc() {
			MemberInfo[] array = new MemberInfo[2];
			array[0].name = "ID";
			array[0].type = MemberInfo.MIType.eInt;
			array[0].size = 4;
			array[0].count = 0;
			array[1].name = "PetUID";
			array[1].type = MemberInfo.MIType.eUInt64;
			array[1].size = 8;
			array[1].count = 6;

			return array;
		}

		/// <summary>
		/// Index 0 returns a boxed copy of m_ID and index 1 returns the identifier array itself.
		/// Any other index falls back to a boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx) {
			switch (idx) {
			case 0:
				return this.m_ID;
			case 1:
				return this.m_PetUID;
			}
		
			return 0;
		}
	}
	public partial class SBattlePetBook : CMessage {
		/// <summary>
		/// Creates a 3-slot array of decks. SBattlePetDeck is a class, so each slot is null until a
		/// deck object is assigned to it.
		/// </summary>
		public SBattlePetBook () {
			this.m_BPetDecks = new HeaderProto.SBattlePetDeck[3];
		}
		/// <summary>
		/// m_Type, m_ActivityDeckID and m_Count are plain signed ints. Nothing in this constructor
		/// sets them, so each starts at 0.
		/// </summary>
		public int m_Type;
		public int m_ActivityDeckID;
		public int m_Count;
		public HeaderProto.SBattlePetDeck[] m_BPetDecks;
	}
}
