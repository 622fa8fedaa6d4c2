/*
 * Declares message types whose layout is described by a table, for one role's base stats, pets,
 * pet records and gather entries. Each type's GetDesc returns one MemberInfo per member, giving
 * its name, value type, byte width and array count. Where GetMemberValue is defined, it returns
 * the value for the member at the same index. So entry i of the table names and types the value
 * that GetMemberValue(i) hands back, and the two must stay in the same order. Types that have a
 * static_id copy it into id when constructed. Array members are allocated at the length their
 * table entry states, and nested entries are themselves CMessage types with their own tables.
 */
using UnityEngine;

public partial class CliProto
{
	public partial class SC_SELF_BASE_PRO : CMessage
	{
		/// <summary>
		/// Builds a new 68-entry table on every call, so callers can change the result without
		/// touching later calls. Fields are set directly on elements of the new array, which works
		/// only because MemberInfo elements are values. An array of class references would start as
		/// nulls and throw here. The size follows the type: 8 for the 64-bit kinds, 4 for eInt and
		/// eUInt, and 1 for eByte. Count is 0 for single values and holds the element count for
		/// arrays.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			// The length must be the highest index plus one. Adding a member means growing this
			// number, adding its entry, and adding a matching case in GetMemberValue at the same
			// index.
			MemberInfo[] desc = new MemberInfo[68];
			desc[0].name = "ObjID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			desc[1].name = "DBID";
			desc[1].type = MemberInfo.MIType.eUInt64;
			desc[1].size = 8;
			desc[1].count = 0;
			desc[2].name = "RoleIndex";
			desc[2].type = MemberInfo.MIType.eInt;
			desc[2].size = 4;
			desc[2].count = 0;
			desc[3].name = "DigitID";
			desc[3].type = MemberInfo.MIType.eUInt64;
			desc[3].size = 8;
			desc[3].count = 0;
			// Name is the only array in this table: LG_SIG_LEN byte elements of size 1 each, so it
			// adds LG_SIG_LEN to the summed widths.
			desc[4].name = "Name";
			desc[4].type = MemberInfo.MIType.eByte;
			desc[4].size = 1;
			desc[4].count = LG_SIG_LEN;
			desc[5].name = "TotalAttack";
			desc[5].type = MemberInfo.MIType.eInt;
			desc[5].size = 4;
			desc[5].count = 0;
			desc[6].name = "Level";
			desc[6].type = MemberInfo.MIType.eInt;
			desc[6].size = 4;
			desc[6].count = 0;
			// BaseJob, Job and Sex are single bytes, one byte each, not 4-byte ints like the
			// attribute block that follows.
			desc[7].name = "BaseJob";
			desc[7].type = MemberInfo.MIType.eByte;
			desc[7].size = 1;
			desc[7].count = 0;
			desc[8].name = "Job";
			desc[8].type = MemberInfo.MIType.eByte;
			desc[8].size = 1;
			desc[8].count = 0;
			desc[9].name = "Sex";
			desc[9].type = MemberInfo.MIType.eByte;
			desc[9].size = 1;
			desc[9].count = 0;
			// Experience is the only signed 64-bit member of this table. It uses eInt64 with size
			// 8, unlike the eUInt64 identifiers at indexes 0, 1 and 3.
			desc[10].name = "Experience";
			desc[10].type = MemberInfo.MIType.eInt64;
			desc[10].size = 8;
			desc[10].count = 0;
			// Indexes 11 to 13 are unsigned 32-bit (eUInt), so they cannot hold negative values,
			// unlike the signed eInt members around them.
			desc[11].name = "NonMoney";
			desc[11].type = MemberInfo.MIType.eUInt;
			desc[11].size = 4;
			desc[11].count = 0;
			desc[12].name = "NonCash";
			desc[12].type = MemberInfo.MIType.eUInt;
			desc[12].size = 4;
			desc[12].count = 0;
			desc[13].name = "Cash";
			desc[13].type = MemberInfo.MIType.eUInt;
			desc[13].size = 4;
			desc[13].count = 0;
			// Every entry from index 14 through 65 is a 4-byte eInt. That is 52 entries and 208
			// bytes of the summed widths.
			desc[14].name = "HP";
			desc[14].type = MemberInfo.MIType.eInt;
			desc[14].size = 4;
			desc[14].count = 0;
			desc[15].name = "SP";
			desc[15].type = MemberInfo.MIType.eInt;
			desc[15].size = 4;
			desc[15].count = 0;
			desc[16].name = "EP";
			desc[16].type = MemberInfo.MIType.eInt;
			desc[16].size = 4;
			desc[16].count = 0;
			desc[17].name = "MoveSpeed";
			desc[17].type = MemberInfo.MIType.eInt;
			desc[17].size = 4;
			desc[17].count = 0;
			desc[18].name = "AttSpeed";
			desc[18].type = MemberInfo.MIType.eInt;
			desc[18].size = 4;
			desc[18].count = 0;
			desc[19].name = "Str";
			desc[19].type = MemberInfo.MIType.eInt;
			desc[19].size = 4;
			desc[19].count = 0;
			desc[20].name = "Int";
			desc[20].type = MemberInfo.MIType.eInt;
			desc[20].size = 4;
			desc[20].count = 0;
			desc[21].name = "Dex";
			desc[21].type = MemberInfo.MIType.eInt;
			desc[21].size = 4;
			desc[21].count = 0;
			desc[22].name = "Sta";
			desc[22].type = MemberInfo.MIType.eInt;
			desc[22].size = 4;
			desc[22].count = 0;
			desc[23].name = "Fai";
			desc[23].type = MemberInfo.MIType.eInt;
			desc[23].size = 4;
			desc[23].count = 0;
			desc[24].name = "MaxHP";
			desc[24].type = MemberInfo.MIType.eInt;
			desc[24].size = 4;
			desc[24].count = 0;
			desc[25].name = "MaxSP";
			desc[25].type = MemberInfo.MIType.eInt;
			desc[25].size = 4;
			desc[25].count = 0;
			desc[26].name = "HPTick";
			desc[26].type = MemberInfo.MIType.eInt;
			desc[26].size = 4;
			desc[26].count = 0;
			desc[27].name = "SPTick";
			desc[27].type = MemberInfo.MIType.eInt;
			desc[27].size = 4;
			desc[27].count = 0;
			desc[28].name = "AtkDmgMin";
			desc[28].type = MemberInfo.MIType.eInt;
			desc[28].size = 4;
			desc[28].count = 0;
			desc[29].name = "AtkDmgMax";
			desc[29].type = MemberInfo.MIType.eInt;
			desc[29].size = 4;
			desc[29].count = 0;
			desc[30].name = "Def";
			desc[30].type = MemberInfo.MIType.eInt;
			desc[30].size = 4;
			desc[30].count = 0;
			desc[31].name = "IceAtt";
			desc[31].type = MemberInfo.MIType.eInt;
			desc[31].size = 4;
			desc[31].count = 0;
			desc[32].name = "FireAtt";
			desc[32].type = MemberInfo.MIType.eInt;
			desc[32].size = 4;
			desc[32].count = 0;
			desc[33].name = "PoisonAtt";
			desc[33].type = MemberInfo.MIType.eInt;
			desc[33].size = 4;
			desc[33].count = 0;
			desc[34].name = "ThunderAtt";
			desc[34].type = MemberInfo.MIType.eInt;
			desc[34].size = 4;
			desc[34].count = 0;
			desc[35].name = "IceDef";
			desc[35].type = MemberInfo.MIType.eInt;
			desc[35].size = 4;
			desc[35].count = 0;
			desc[36].name = "FireDef";
			desc[36].type = MemberInfo.MIType.eInt;
			desc[36].size = 4;
			desc[36].count = 0;
			desc[37].name = "PoisonDef";
			desc[37].type = MemberInfo.MIType.eInt;
			desc[37].size = 4;
			desc[37].count = 0;
			desc[38].name = "ThunderDef";
			desc[38].type = MemberInfo.MIType.eInt;
			desc[38].size = 4;
			desc[38].count = 0;
			desc[39].name = "Pierce";
			desc[39].type = MemberInfo.MIType.eInt;
			desc[39].size = 4;
			desc[39].count = 0;
			desc[40].name = "Hit";
			desc[40].type = MemberInfo.MIType.eInt;
			desc[40].size = 4;
			desc[40].count = 0;
			desc[41].name = "Dodge";
			desc[41].type = MemberInfo.MIType.eInt;
			desc[41].size = 4;
			desc[41].count = 0;
			desc[42].name = "Cri";
			desc[42].type = MemberInfo.MIType.eInt;
			desc[42].size = 4;
			desc[42].count = 0;
			desc[43].name = "Flex";
			desc[43].type = MemberInfo.MIType.eInt;
			desc[43].size = 4;
			desc[43].count = 0;
			desc[44].name = "CriDmg";
			desc[44].type = MemberInfo.MIType.eInt;
			desc[44].size = 4;
			desc[44].count = 0;
			desc[45].name = "CriDmgDef";
			desc[45].type = MemberInfo.MIType.eInt;
			desc[45].size = 4;
			desc[45].count = 0;
			desc[46].name = "BodySize";
			desc[46].type = MemberInfo.MIType.eInt;
			desc[46].size = 4;
			desc[46].count = 0;
			desc[47].name = "AttSize";
			desc[47].type = MemberInfo.MIType.eInt;
			desc[47].size = 4;
			desc[47].count = 0;
			desc[48].name = "AttSpeedModPer";
			desc[48].type = MemberInfo.MIType.eInt;
			desc[48].size = 4;
			desc[48].count = 0;
			desc[49].name = "MoveSpeedModPer";
			desc[49].type = MemberInfo.MIType.eInt;
			desc[49].size = 4;
			desc[49].count = 0;
			desc[50].name = "PiercePer";
			desc[50].type = MemberInfo.MIType.eInt;
			desc[50].size = 4;
			desc[50].count = 0;
			desc[51].name = "HitPer";
			desc[51].type = MemberInfo.MIType.eInt;
			desc[51].size = 4;
			desc[51].count = 0;
			desc[52].name = "DodgePer";
			desc[52].type = MemberInfo.MIType.eInt;
			desc[52].size = 4;
			desc[52].count = 0;
			desc[53].name = "CriPer";
			desc[53].type = MemberInfo.MIType.eInt;
			desc[53].size = 4;
			desc[53].count = 0;
			desc[54].name = "FlexPer";
			desc[54].type = MemberInfo.MIType.eInt;
			desc[54].size = 4;
			desc[54].count = 0;
			// MaxEP sits here, after the percentage block, not beside MaxHP and MaxSP at 24 and
			// 25. Any consumer must go by index, not by grouping.
			desc[55].name = "MaxEP";
			desc[55].type = MemberInfo.MIType.eInt;
			desc[55].size = 4;
			desc[55].count = 0;
			desc[56].name = "AP";
			desc[56].type = MemberInfo.MIType.eInt;
			desc[56].size = 4;
			desc[56].count = 0;
			desc[57].name = "MaxAP";
			desc[57].type = MemberInfo.MIType.eInt;
			desc[57].size = 4;
			desc[57].count = 0;
			desc[58].name = "ExpPer";
			desc[58].type = MemberInfo.MIType.eInt;
			desc[58].size = 4;
			desc[58].count = 0;
			desc[59].name = "MoneyPer";
			desc[59].type = MemberInfo.MIType.eInt;
			desc[59].size = 4;
			desc[59].count = 0;
			desc[60].name = "NewCoin1";
			desc[60].type = MemberInfo.MIType.eInt;
			desc[60].size = 4;
			desc[60].count = 0;
			desc[61].name = "NewCoin2";
			desc[61].type = MemberInfo.MIType.eInt;
			desc[61].size = 4;
			desc[61].count = 0;
			desc[62].name = "NewCoin3";
			desc[62].type = MemberInfo.MIType.eInt;
			desc[62].size = 4;
			desc[62].count = 0;
			desc[63].name = "NewCoin4";
			desc[63].type = MemberInfo.MIType.eInt;
			desc[63].size = 4;
			desc[63].count = 0;
			desc[64].name = "NewCoin5";
			desc[64].type = MemberInfo.MIType.eInt;
			desc[64].size = 4;
			desc[64].count = 0;
			desc[65].name = "MilitaryLevel";
			desc[65].type = MemberInfo.MIType.eInt;
			desc[65].size = 4;
			desc[65].count = 0;
			// The last two entries are single bytes. Summing all sizes: 16 + 4 + 8 for indexes 0
			// to 3, LG_SIG_LEN for Name, 8, then 3, then 8, then 12, then 208, then 2. That totals
			// 269 bytes plus LG_SIG_LEN.
			desc[66].name = "WithHat";
			desc[66].type = MemberInfo.MIType.eByte;
			desc[66].size = 1;
			desc[66].count = 0;
			desc[67].name = "WithAvatar";
			desc[67].type = MemberInfo.MIType.eByte;
			desc[67].size = 1;
			desc[67].count = 0;
			return desc;
		}
		
		/// <summary>
		/// Returns the member at position idx, boxed as object. The case numbers must mirror the
		/// GetDesc indexes above, or a consumer would pair a name and type with the wrong value.
		/// Any idx outside 0 to 67, including negatives, falls to the default case.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_ObjID;
			    case 1:
			        return this.m_DBID;
			    case 2:
			        return this.m_RoleIndex;
			    case 3:
			        return this.m_DigitID;
			    case 4:
			        // Returns the Name array reference itself. Writing into the returned array
			        // changes this message's data.
			        return this.m_Name;
			    case 5:
			        return this.m_TotalAttack;
			    case 6:
			        return this.m_Level;
			    case 7:
			        return this.m_BaseJob;
			    case 8:
			        return this.m_Job;
			    case 9:
			        return this.m_Sex;
			    case 10:
			        return this.m_Experience;
			    case 11:
			        return this.m_NonMoney;
			    case 12:
			        return this.m_NonCash;
			    case 13:
			        return this.m_Cash;
			    case 14:
			        return this.m_HP;
			    case 15:
			        return this.m_SP;
			    case 16:
			        return this.m_EP;
			    case 17:
			        return this.m_MoveSpeed;
			    case 18:
			        return this.m_AttSpeed;
			    case 19:
			        return this.m_Str;
			    case 20:
			        return this.m_Int;
			    case 21:
			        return this.m_Dex;
			    case 22:
			        return this.m_Sta;
			    case 23:
			        return this.m_Fai;
			    case 24:
			        return this.m_MaxHP;
			    case 25:
			        return this.m_MaxSP;
			    case 26:
			        return this.m_HPTick;
			    case 27:
			        return this.m_SPTick;
			    case 28:
			        return this.m_AtkDmgMin;
			    case 29:
			        return this.m_AtkDmgMax;
			    case 30:
			        return this.m_Def;
			    case 31:
			        return this.m_IceAtt;
			    case 32:
			        return this.m_FireAtt;
			    case 33:
			        return this.m_PoisonAtt;
			    case 34:
			        return this.m_ThunderAtt;
			    case 35:
			        return this.m_IceDef;
			    case 36:
			        return this.m_FireDef;
			    case 37:
			        return this.m_PoisonDef;
			    case 38:
			        return this.m_ThunderDef;
			    case 39:
			        return this.m_Pierce;
			    case 40:
			        return this.m_Hit;
			    case 41:
			        return this.m_Dodge;
			    case 42:
			        return this.m_Cri;
			    case 43:
			        return this.m_Flex;
			    case 44:
			        return this.m_CriDmg;
			    case 45:
			        return this.m_CriDmgDef;
			    case 46:
			        return this.m_BodySize;
			    case 47:
			        return this.m_AttSize;
			    case 48:
			        return this.m_AttSpeedModPer;
			    case 49:
			        return this.m_MoveSpeedModPer;
			    case 50:
			        return this.m_PiercePer;
			    case 51:
			        return this.m_HitPer;
			    case 52:
			        return this.m_DodgePer;
			    case 53:
			        return this.m_CriPer;
			    case 54:
			        return this.m_FlexPer;
			    case 55:
			        return this.m_MaxEP;
			    case 56:
			        return this.m_AP;
			    case 57:
			        return this.m_MaxAP;
			    case 58:
			        return this.m_ExpPer;
			    case 59:
			        return this.m_MoneyPer;
			    case 60:
			        return this.m_NewCoin1;
			    case 61:
			        return this.m_NewCoin2;
			    case 62:
			        return this.m_NewCoin3;
			    case 63:
			        return this.m_NewCoin4;
			    case 64:
			        return this.m_NewCoin5;
			    case 65:
			        return this.m_MilitaryLevel;
			    case 66:
			        return this.m_WithHat;
			    case 67:
			        return this.m_WithAvatar;
			    // The fallback is a boxed int 0, whatever type the caller expected. A caller
			    // therefore cannot tell an out-of-range index from a member whose value is 0
			    // without checking idx against the GetDesc length first.
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// Holds one pet's record. The fields are declared in the same order as the GetDesc indexes,
	/// from DBID at 0 to Skill at 50. It serves as the nested element type of SC_USER_PETS_NTF,
	/// SC_USER_JOIN_PETS, SC_PET_INFO_NTF and SC_PET_SINGLE_ENTER_NTF.
	/// </summary>
	public class SPetInfo : CMessage
	{
		public ulong m_DBID;
		
		public int m_BattlePos;
		
		public uint m_TemplateID;
		
		public int m_Level;
		
		/// <summary>
		/// The only 64-bit signed member, described as eInt64 with size 8 at index 4.
		/// </summary>
		public long m_Experience;
		
		public int m_Up;
		
		public int m_Br;
		
		public int m_Lock;
		
		public int m_HP;
		
		public int m_SP;
		
		public int m_TotalAttack;
		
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
		
		public int m_AttSpeed;
		
		public int m_MoveSpeed;
		
		/// <summary>
		/// Created with the message, so GetMemberValue(49) returns an object, not null, unless a
		/// caller replaces the field.
		/// </summary>
		public HeaderProto.PET_SXITEMS m_Equip = new HeaderProto.PET_SXITEMS();
		
		/// <summary>
		/// Also created up front, so GetMemberValue(50) is non-null by default. Both nested fields
		/// are the last two indexes in the table.
		/// </summary>
		public HeaderProto.SXPSKILLS m_Skill = new HeaderProto.SXPSKILLS();
		
		/// <summary>
		/// A 51-entry table. The 49 fixed-width entries sum to 204 bytes: 8 for DBID, 12 for
		/// BattlePos, TemplateID and Level, 8 for Experience, then 44 four-byte ints from index 5
		/// to 48. Equip and Skill add no fixed width here.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[51];
			desc[0].name = "DBID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			desc[1].name = "BattlePos";
			desc[1].type = MemberInfo.MIType.eInt;
			desc[1].size = 4;
			desc[1].count = 0;
			// TemplateID is unsigned 32-bit (eUInt, size 4), the only unsigned 32-bit member of
			// this table.
			desc[2].name = "TemplateID";
			desc[2].type = MemberInfo.MIType.eUInt;
			desc[2].size = 4;
			desc[2].count = 0;
			desc[3].name = "Level";
			desc[3].type = MemberInfo.MIType.eInt;
			desc[3].size = 4;
			desc[3].count = 0;
			desc[4].name = "Experience";
			desc[4].type = MemberInfo.MIType.eInt64;
			desc[4].size = 8;
			desc[4].count = 0;
			desc[5].name = "Up";
			desc[5].type = MemberInfo.MIType.eInt;
			desc[5].size = 4;
			desc[5].count = 0;
			desc[6].name = "Br";
			desc[6].type = MemberInfo.MIType.eInt;
			desc[6].size = 4;
			desc[6].count = 0;
			desc[7].name = "Lock";
			desc[7].type = MemberInfo.MIType.eInt;
			desc[7].size = 4;
			desc[7].count = 0;
			desc[8].name = "HP";
			desc[8].type = MemberInfo.MIType.eInt;
			desc[8].size = 4;
			desc[8].count = 0;
			desc[9].name = "SP";
			desc[9].type = MemberInfo.MIType.eInt;
			desc[9].size = 4;
			desc[9].count = 0;
			desc[10].name = "TotalAttack";
			desc[10].type = MemberInfo.MIType.eInt;
			desc[10].size = 4;
			desc[10].count = 0;
			desc[11].name = "Str";
			desc[11].type = MemberInfo.MIType.eInt;
			desc[11].size = 4;
			desc[11].count = 0;
			desc[12].name = "Int";
			desc[12].type = MemberInfo.MIType.eInt;
			desc[12].size = 4;
			desc[12].count = 0;
			desc[13].name = "Dex";
			desc[13].type = MemberInfo.MIType.eInt;
			desc[13].size = 4;
			desc[13].count = 0;
			desc[14].name = "Sta";
			desc[14].type = MemberInfo.MIType.eInt;
			desc[14].size = 4;
			desc[14].count = 0;
			desc[15].name = "Fai";
			desc[15].type = MemberInfo.MIType.eInt;
			desc[15].size = 4;
			desc[15].count = 0;
			desc[16].name = "MaxHP";
			desc[16].type = MemberInfo.MIType.eInt;
			desc[16].size = 4;
			desc[16].count = 0;
			desc[17].name = "MaxSP";
			desc[17].type = MemberInfo.MIType.eInt;
			desc[17].size = 4;
			desc[17].count = 0;
			desc[18].name = "HPTick";
			desc[18].type = MemberInfo.MIType.eInt;
			desc[18].size = 4;
			desc[18].count = 0;
			desc[19].name = "SPTick";
			desc[19].type = MemberInfo.MIType.eInt;
			desc[19].size = 4;
			desc[19].count = 0;
			desc[20].name = "AtkDmgMin";
			desc[20].type = MemberInfo.MIType.eInt;
			desc[20].size = 4;
			desc[20].count = 0;
			desc[21].name = "AtkDmgMax";
			desc[21].type = MemberInfo.MIType.eInt;
			desc[21].size = 4;
			desc[21].count = 0;
			desc[22].name = "Def";
			desc[22].type = MemberInfo.MIType.eInt;
			desc[22].size = 4;
			desc[22].count = 0;
			desc[23].name = "IceAtt";
			desc[23].type = MemberInfo.MIType.eInt;
			desc[23].size = 4;
			desc[23].count = 0;
			desc[24].name = "FireAtt";
			desc[24].type = MemberInfo.MIType.eInt;
			desc[24].size = 4;
			desc[24].count = 0;
			desc[25].name = "PoisonAtt";
			desc[25].type = MemberInfo.MIType.eInt;
			desc[25].size = 4;
			desc[25].count = 0;
			desc[26].name = "ThunderAtt";
			desc[26].type = MemberInfo.MIType.eInt;
			desc[26].size = 4;
			desc[26].count = 0;
			desc[27].name = "IceDef";
			desc[27].type = MemberInfo.MIType.eInt;
			desc[27].size = 4;
			desc[27].count = 0;
			desc[28].name = "FireDef";
			desc[28].type = MemberInfo.MIType.eInt;
			desc[28].size = 4;
			desc[28].count = 0;
			desc[29].name = "PoisonDef";
			desc[29].type = MemberInfo.MIType.eInt;
			desc[29].size = 4;
			desc[29].count = 0;
			desc[30].name = "ThunderDef";
			desc[30].type = MemberInfo.MIType.eInt;
			desc[30].size = 4;
			desc[30].count = 0;
			desc[31].name = "Pierce";
			desc[31].type = MemberInfo.MIType.eInt;
			desc[31].size = 4;
			desc[31].count = 0;
			desc[32].name = "Hit";
			desc[32].type = MemberInfo.MIType.eInt;
			desc[32].size = 4;
			desc[32].count = 0;
			desc[33].name = "Dodge";
			desc[33].type = MemberInfo.MIType.eInt;
			desc[33].size = 4;
			desc[33].count = 0;
			desc[34].name = "Cri";
			desc[34].type = MemberInfo.MIType.eInt;
			desc[34].size = 4;
			desc[34].count = 0;
			desc[35].name = "Flex";
			desc[35].type = MemberInfo.MIType.eInt;
			desc[35].size = 4;
			desc[35].count = 0;
			desc[36].name = "CriDmg";
			desc[36].type = MemberInfo.MIType.eInt;
			desc[36].size = 4;
			desc[36].count = 0;
			desc[37].name = "CriDmgDef";
			desc[37].type = MemberInfo.MIType.eInt;
			desc[37].size = 4;
			desc[37].count = 0;
			desc[38].name = "BodySize";
			desc[38].type = MemberInfo.MIType.eInt;
			desc[38].size = 4;
			desc[38].count = 0;
			desc[39].name = "AttSize";
			desc[39].type = MemberInfo.MIType.eInt;
			desc[39].size = 4;
			desc[39].count = 0;
			desc[40].name = "AttSpeedModPer";
			desc[40].type = MemberInfo.MIType.eInt;
			desc[40].size = 4;
			desc[40].count = 0;
			desc[41].name = "MoveSpeedModPer";
			desc[41].type = MemberInfo.MIType.eInt;
			desc[41].size = 4;
			desc[41].count = 0;
			desc[42].name = "PiercePer";
			desc[42].type = MemberInfo.MIType.eInt;
			desc[42].size = 4;
			desc[42].count = 0;
			desc[43].name = "HitPer";
			desc[43].type = MemberInfo.MIType.eInt;
			desc[43].size = 4;
			desc[43].count = 0;
			desc[44].name = "DodgePer";
			desc[44].type = MemberInfo.MIType.eInt;
			desc[44].size = 4;
			desc[44].count = 0;
			desc[45].name = "CriPer";
			desc[45].type = MemberInfo.MIType.eInt;
			desc[45].size = 4;
			desc[45].count = 0;
			desc[46].name = "FlexPer";
			desc[46].type = MemberInfo.MIType.eInt;
			desc[46].size = 4;
			desc[46].count = 0;
			// AttSpeed and MoveSpeed come after the percentage block here. In SC_SELF_BASE_PRO
			// they sit at 17 and 18, so the two tables share member names but not indexes.
			desc[47].name = "AttSpeed";
			desc[47].type = MemberInfo.MIType.eInt;
			desc[47].size = 4;
			desc[47].count = 0;
			desc[48].name = "MoveSpeed";
			desc[48].type = MemberInfo.MIType.eInt;
			desc[48].size = 4;
			desc[48].count = 0;
			// eMessage entries leave size at 0 and count at 0. That marks one nested CMessage
			// whose own GetDesc describes its members.
			desc[49].name = "Equip";
			desc[49].type = MemberInfo.MIType.eMessage;
			desc[49].size = 0;
			desc[49].count = 0;
			desc[50].name = "Skill";
			desc[50].type = MemberInfo.MIType.eMessage;
			desc[50].size = 0;
			desc[50].count = 0;
			return desc;
		}
		
		/// <summary>
		/// Maps idx to the field with the same GetDesc index, boxing value types. Anything outside
		/// 0 to 50 returns boxed int 0.
		/// </summary>
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_DBID;
			    case 1:
			        return this.m_BattlePos;
			    case 2:
			        return this.m_TemplateID;
			    case 3:
			        return this.m_Level;
			    case 4:
			        return this.m_Experience;
			    case 5:
			        return this.m_Up;
			    case 6:
			        return this.m_Br;
			    case 7:
			        return this.m_Lock;
			    case 8:
			        return this.m_HP;
			    case 9:
			        return this.m_SP;
			    case 10:
			        return this.m_TotalAttack;
			    case 11:
			        return this.m_Str;
			    case 12:
			        return this.m_Int;
			    case 13:
			        return this.m_Dex;
			    case 14:
			        return this.m_Sta;
			    case 15:
			        return this.m_Fai;
			    case 16:
			        return this.m_MaxHP;
			    case 17:
			        return this.m_MaxSP;
			    case 18:
			        return this.m_HPTick;
			    case 19:
			        return this.m_SPTick;
			    case 20:
			        return this.m_AtkDmgMin;
			    case 21:
			        return this.m_AtkDmgMax;
			    case 22:
			        return this.m_Def;
			    case 23:
			        return this.m_IceAtt;
			    case 24:
			        return this.m_FireAtt;
			    case 25:
			        return this.m_PoisonAtt;
			    case 26:
			        return this.m_ThunderAtt;
			    case 27:
			        return this.m_IceDef;
			    case 28:
			        return this.m_FireDef;
			    case 29:
			        return this.m_PoisonDef;
			    case 30:
			        return this.m_ThunderDef;
			    case 31:
			        return this.m_Pierce;
			    case 32:
			        return this.m_Hit;
			    case 33:
			        return this.m_Dodge;
			    case 34:
			        return this.m_Cri;
			    case 35:
			        return this.m_Flex;
			    case 36:
			        return this.m_CriDmg;
			    case 37:
			        return this.m_CriDmgDef;
			    case 38:
			        return this.m_BodySize;
			    case 39:
			        return this.m_AttSize;
			    case 40:
			        return this.m_AttSpeedModPer;
			    case 41:
			        return this.m_MoveSpeedModPer;
			    case 42:
			        return this.m_PiercePer;
			    case 43:
			        return this.m_HitPer;
			    case 44:
			        return this.m_DodgePer;
			    case 45:
			        return this.m_CriPer;
			    case 46:
			        return this.m_FlexPer;
			    case 47:
			        return this.m_AttSpeed;
			    case 48:
			        return this.m_MoveSpeed;
			    // Returns the nested message object itself. Changes made through it are visible on
			    // this SPetInfo.
			    case 49:
			        return this.m_Equip;
			    case 50:
			        return this.m_Skill;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// A one-member message holding a single int TID. It is the element type of
	/// SC_PETS_RECORD_NTF's Record array.
	/// </summary>
	public class PET_RECORD : CMessage
	{
		public int m_TID;
		
		/// <summary>
		/// One entry, TID, a 4-byte eInt at index 0, matching the only case in GetMemberValue.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "TID";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_TID;
			    default:
			        return 0;
			}
			
		}
	}

	public class SC_PETS_RECORD_NTF : CMessage
	{
		/// <summary>
		/// Copies the class-wide static_id into the instance id, then allocates the Record array.
		/// </summary>
		public SC_PETS_RECORD_NTF() : base()
		{
			id = static_id;
			// Allocates 1000 slots, which all start as null because PET_RECORD is a class. Code
			// that reads or fills entries must create each PET_RECORD before using it.
			this.m_Record = new CliProto.PET_RECORD[1000];
		}
		
		/// <summary>
		/// Public and not readonly, and read only at construction. Changing it affects messages
		/// created afterwards, not ones that already exist.
		/// </summary>
		public static ushort static_id = 2316;
		
		public ushort m_PetRecordCount;
		
		public CliProto.PET_RECORD[] m_Record;
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			// PetRecordCount is a 2-byte unsigned short (eUShort), the narrowest integer type in
			// these tables after eByte.
			desc[0].name = "PetRecordCount";
			desc[0].type = MemberInfo.MIType.eUShort;
			desc[0].size = 2;
			desc[0].count = 0;
			desc[1].name = "Record";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			// The count of 1000 must equal the length allocated in the constructor. Changing one
			// without the other leaves the table describing a different number of elements than
			// the array holds.
			desc[1].count = 1000;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_PetRecordCount;
			    case 1:
			        // Returns the Record array reference, null slots included, not a copy.
			        return this.m_Record;
			    default:
			        return 0;
			}
			
		}
	}

	public class SC_USER_PETS_NTF : CMessage
	{
		/// <summary>
		/// Sets id from static_id and allocates room for 60 pet entries.
		/// </summary>
		public SC_USER_PETS_NTF() : base()
		{
			id = static_id;
			// Allocates 60 null slots of SPetInfo. Each slot needs a new SPetInfo before its
			// fields can be set.
			this.m_PetsInfo = new CliProto.SPetInfo[60];
		}
		
		public static ushort static_id = 2300;
		
		/// <summary>
		/// MaxPetCount is a 4-byte eInt while PetCount is a 2-byte eUShort. The table entries below
		/// carry those widths, 4 and 2.
		/// </summary>
		public int m_MaxPetCount;
		
		public ushort m_PetCount;
		
		public CliProto.SPetInfo[] m_PetsInfo;
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[3];
			desc[0].name = "MaxPetCount";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "PetCount";
			desc[1].type = MemberInfo.MIType.eUShort;
			desc[1].size = 2;
			desc[1].count = 0;
			desc[2].name = "PetsInfo";
			desc[2].type = MemberInfo.MIType.eMessage;
			desc[2].size = 0;
			// The count of 60 matches the constructor's allocation. Keep the two equal.
			desc[2].count = 60;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_MaxPetCount;
			    case 1:
			        return this.m_PetCount;
			    case 2:
			        return this.m_PetsInfo;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// Carries up to 6 pet entries. Unlike the other array messages here, it declares no static_id
	/// and its constructor does not assign id.
	/// </summary>
	public class SC_USER_JOIN_PETS : CMessage
	{
		public SC_USER_JOIN_PETS() : base()
		{
			// Allocates 6 null SPetInfo slots, matching the count of 6 in GetDesc.
			this.m_PetsInfo = new CliProto.SPetInfo[6];
		}
		
		public ushort m_PetCount;
		
		public CliProto.SPetInfo[] m_PetsInfo;
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "PetCount";
			desc[0].type = MemberInfo.MIType.eUShort;
			desc[0].size = 2;
			desc[0].count = 0;
			desc[1].name = "PetsInfo";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			desc[1].count = 6;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_PetCount;
			    case 1:
			        return this.m_PetsInfo;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// Wraps exactly one SPetInfo as its only member, under static_id 2301.
	/// </summary>
	public class SC_PET_INFO_NTF : CMessage
	{
		public SC_PET_INFO_NTF() : base()
		{
			id = static_id;
		}
		
		public static ushort static_id = 2301;
		
		/// <summary>
		/// Created with the message, so GetMemberValue(0) returns an SPetInfo whose Equip and Skill
		/// are already allocated too.
		/// </summary>
		public CliProto.SPetInfo m_PetInfo = new CliProto.SPetInfo();
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "PetInfo";
			desc[0].type = MemberInfo.MIType.eMessage;
			desc[0].size = 0;
			desc[0].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_PetInfo;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// Has the same single-SPetInfo layout as SC_PET_INFO_NTF and differs only in static_id, 2337.
	/// </summary>
	public class SC_PET_SINGLE_ENTER_NTF : CMessage
	{
		public SC_PET_SINGLE_ENTER_NTF() : base()
		{
			id = static_id;
		}
		
		public static ushort static_id = 2337;
		
		public CliProto.SPetInfo m_PetInfo = new CliProto.SPetInfo();
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "PetInfo";
			desc[0].type = MemberInfo.MIType.eMessage;
			desc[0].size = 0;
			desc[0].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_PetInfo;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// Carries only a 64-bit DBID, the same ulong type as SPetInfo.m_DBID. No other pet fields are
	/// included.
	/// </summary>
	public class SC_PET_SINGLE_LEAVE_NTF : CMessage
	{
		public SC_PET_SINGLE_LEAVE_NTF() : base()
		{
			id = static_id;
		}
		
		public static ushort static_id = 2338;
		
		public ulong m_DBID;
		
		/// <summary>
		/// One eUInt64 entry of size 8 at index 0, matching the single case in GetMemberValue.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[1];
			desc[0].name = "DBID";
			desc[0].type = MemberInfo.MIType.eUInt64;
			desc[0].size = 8;
			desc[0].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_DBID;
			    default:
			        return 0;
			}
			
		}
	}

	/// <summary>
	/// A two-int element, ID and CT, used as the element type of SC_GATHER_INFO_NTF's Gathers
	/// array. It has no id of its own.
	/// </summary>
	public class SC_GATHER_ITEM : CMessage
	{
		public int m_ID;
		
		public int m_CT;
		
		/// <summary>
		/// Two 4-byte eInt entries, 8 bytes in summed widths, with ID at index 0 and CT at index 1.
		/// </summary>
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "ID";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "CT";
			desc[1].type = MemberInfo.MIType.eInt;
			desc[1].size = 4;
			desc[1].count = 0;
			return desc;
		}
		
		public override object GetMemberValue(int idx)
		{
			switch(idx)
			{
			    case 0:
			        return this.m_ID;
			    case 1:
			        return this.m_CT;
			    default:
			        return 0;
			}
			
		}
	}

	public partial class SC_GATHER_INFO_NTF : CMessage
	{
		/// <summary>
		/// Sets id from static_id (2153) and allocates the Gathers array.
		/// </summary>
		public SC_GATHER_INFO_NTF() : base()
		{
			id = static_id;
			// The length comes from MAX_GATHER_ITEM_COUNT. The slots start null because
			// SC_GATHER_ITEM is a class.
			this.m_Gathers = new CliProto.SC_GATHER_ITEM[CliProto.MAX_GATHER_ITEM_COUNT];
		}
		
		public static ushort static_id = 2153;
		
		/// <summary>
		/// Count is a signed 4-byte eInt here, whereas the pet messages use eUShort for their
		/// counts.
		/// </summary>
		public int m_Count;
		
		public CliProto.SC_GATHER_ITEM[] m_Gathers;
		
		public override MemberInfo[] GetDesc()
		{
			MemberInfo[] desc = new MemberInfo[2];
			desc[0].name = "Count";
			desc[0].type = MemberInfo.MIType.eInt;
			desc[0].size = 4;
			desc[0].count = 0;
			desc[1].name = "Gathers";
			desc[1].type = MemberInfo.MIType.eMessage;
			desc[1].size = 0;
			// Uses the same MAX_GATHER_ITEM_COUNT constant as the constructor, so the table and
			// the array length change together when the constant does.
			desc[1].count = MAX_GATHER_ITEM_COUNT;
			return desc;
		}
	}
}
