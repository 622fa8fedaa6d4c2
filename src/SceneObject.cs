/*
 * Holds the numeric stats of scene actors as public fields: a shared base class, a player subclass
 * filled from two server messages, and a monster subclass. Stats can be read and written by a
 * protocol property id through the Get/Set switches, or read by field name through reflection.
 * Cloning follows one pattern: each class's Clone creates an instance of its own type and calls a
 * copy helper. Each subclass helper runs the base InternalClone before copying its own fields, so
 * a clone made through a base reference keeps its derived type and all copied values.
 */
using System.Reflection;

/// <summary>
/// Plain stat container with no validation or clamping: every field is public and any code may
/// write any value, so ranges such as HP not exceeding MaxHP are kept, if at all, by callers.
/// </summary>
public class sdActorProperty
{
	public int	Str;			// 基础力量
	
	public int	Int;			// 基础智力
	
	public int	Dex;			// 基础敏捷
	
	public int	Sta;			// 基础体质
	
	public int	Fai;			// 基础信仰
	
	public int	MaxHP;			// 基础HP上限
	
	public int	MaxSP;			// 基础SP上限
	
	public int	HPTick;			// 基础HP恢复
	
	public int	SPTick;			// 基础SP恢复
	
	public int	AtkDmgMin;		// 最小物理攻击
	
	public int	AtkDmgMax;		// 最大物理攻击
	
	public int	Def;			// 物理防御
	
	public int	IceAtt;			// 冰攻击
	
	public int	FireAtt;		// 火攻击
	
	public int	PoisonAtt;		// 毒攻击
	
	public int	ThunderAtt;		// 电攻击
	
	public int	IceDef;			// 冰防
	
	public int	FireDef;		// 火防
	
	public int	PoisonDef;		// 毒防
	
	public int	ThunderDef;		// 电防
	
	public int	Pierce;			// 贯通
	
	public int	Hit;			// 命中
	
	public int	Dodge;			// 闪避
	
	public int	Cri;			// 会心
	
	public int	Flex;			// 会避
	
	public int	CriDmg;			// 会伤
	
	public int	CriDmgDef;		// 会抵
	
	public int	BodySize;		// 身体大小
	
	public int	AttSize;		// 攻击范围
	
	/**【表格属性】*/
	public int	AttSpeedModPer;		// 攻速修正百分比
	
	public int	MoveSpeedModPer;	// 移速修正百分比
	
	public int	PiercePer;			// 贯通百分比
	
	public int	HitPer;				// 命中概率
	
	public int	DodgePer;			// 闪避概率
	
	public int	CriPer;				// 会心概率
	
	public int	FlexPer;			// 会避概率
	
	public int	AttSpeed;			// 攻击速度
	
	public int	MoveSpeed;      	// 移动速度
	
	public int	MaxEP;				// EP上限
	
	public int	MaxAP;				// 角色AP上限(=1000)
	
	public int	ExpPer;				// Exp修正百分比
	
	public int	MoneyPer;			// 金钱修正百分比
	
	/**【当前属性】*/
	public int HP;				// 当前HP
	
	public int SP;				// 当前SP
	
	public int	HurtOtherModify;			//攻击修正
			
	public int	PhysicsModify;				//物理伤害修正
	
	public int	IceModify;					//冰修正
	
	public int	FireModify;					//火修正
	
	public int	PoisonModify;				//毒修正
	
	public int	ThunderModify;				//电修正			
	
	public int	StayModify;					//束缚修正
	
	public int	HoldModify;					//魂水修正
	
	public int	StunModify;					//昏迷修正
	
	public int	BeHurtModify;				//防御修正
	
	public int	HitSPTick;
	
	/// <summary>
	/// Element starts non-null, while Name has no initializer and stays null until an Init or a
	/// clone assigns it.
	/// </summary>
	public string Element = string.Empty;

    /// <summary>
    /// Fire, Water, Wood, Light and Dark start at 100; nothing in this file changes them except
    /// cloning, so they remain 100 unless other code writes them.
    /// </summary>
    public int Fire = 100;
	
	public int Water = 100;
	
	public int Wood = 100;
	
	public int Light = 100;
	
	public int Dark = 100;

    /// <summary>
    /// EP has no case in Get or Set, so it can be read only directly or by name through
    /// NameToMemberValue.
    /// </summary>
    public int EP;
	
	/*角色其它属性*/
	public int	Level; //等级
	
	public int	BaseJob;	//基础职业
	
	/// <summary>
	/// Job is a byte, so NameToMemberValue("Job") returns 0 even when a job is set, because the
	/// boxed value is a Byte, not an Int32.
	/// </summary>
	public byte	Job; //职业
	
	public int	Sex; //性别
	
	public int	BodyType; // 体型
	
	/// <summary>
	/// The ulong ids cannot be read through Get or NameToMemberValue; NameToMemberValue returns 0
	/// for them.
	/// </summary>
	public ulong	ObjID;	//地图对象ID
	
	public ulong	DBID;   //数据库ID
	
	public int	RoleIndex; //角色位置
	
	public ulong	DigitID;	//显示ID
	
    public string Name;
	
	/// <summary>
	/// Casts the raw id to HeaderProto.EProperty and returns the matching field. Any id without a
	/// case returns 0, so a 0 result cannot tell an unknown id from a stored zero.
	/// </summary>
	public int Get(int id)
    {
		switch ((HeaderProto.EProperty)id ) {
			// Some enum names that look like range markers act as ids for the first field of a
			// group: BaseBegin reads Str, BaseMax reads MaxHP and TableBaseMax reads
			// AttSpeedModPer. Set uses the same mapping, and the two switches must be kept in step
			// when a case is added.
			case HeaderProto.EProperty.PROPERTY_BaseBegin:
				return Str;
			case HeaderProto.EProperty.PROPERTY_Int:
				return Int;
			case HeaderProto.EProperty.PROPERTY_Dex:
				return Dex;
			case HeaderProto.EProperty.PROPERTY_Sta:
				return Sta;
			case HeaderProto.EProperty.PROPERTY_Fai:
				return Fai;
			case HeaderProto.EProperty.PROPERTY_BaseMax:
				return MaxHP;
			case HeaderProto.EProperty.PROPERTY_MaxSP:
				return MaxSP;
			case HeaderProto.EProperty.PROPERTY_HPTick:
				return HPTick;
			case HeaderProto.EProperty.PROPERTY_SPTick:
				return SPTick;
			case HeaderProto.EProperty.PROPERTY_AtkDmgMin:
				return AtkDmgMin;
			case HeaderProto.EProperty.PROPERTY_AtkDmgMax:
				return AtkDmgMax;
			case HeaderProto.EProperty.PROPERTY_Def:
				return Def;
			case HeaderProto.EProperty.PROPERTY_IceAtt:
				return IceAtt;
			case HeaderProto.EProperty.PROPERTY_FireAtt:
				return FireAtt;
			case HeaderProto.EProperty.PROPERTY_PoisonAtt:
				return PoisonAtt;
			case HeaderProto.EProperty.PROPERTY_ThunderAtt:
				return ThunderAtt;
			case HeaderProto.EProperty.PROPERTY_IceDef:
				return IceDef;
			case HeaderProto.EProperty.PROPERTY_FireDef:
				return FireDef;
			case HeaderProto.EProperty.PROPERTY_PoisonDef:
				return PoisonDef;
			case HeaderProto.EProperty.PROPERTY_ThunderDef:
				return ThunderDef;
			case HeaderProto.EProperty.PROPERTY_Pierce:
				return Pierce;
			case HeaderProto.EProperty.PROPERTY_Hit:
				return Hit;
			case HeaderProto.EProperty.PROPERTY_Dodge:
				return Dodge;
			case HeaderProto.EProperty.PROPERTY_Cri:
				return Cri;
			case HeaderProto.EProperty.PROPERTY_Flex:
				return Flex;
			case HeaderProto.EProperty.PROPERTY_CriDmg:
				return CriDmg;
			case HeaderProto.EProperty.PROPERTY_CriDmgDef:
				return CriDmgDef;
			case HeaderProto.EProperty.PROPERTY_BodySize:
				return BodySize;
			case HeaderProto.EProperty.PROPERTY_AttSize:
				return AttSize;
			case HeaderProto.EProperty.PROPERTY_TableBaseMax:
				return AttSpeedModPer;
			case HeaderProto.EProperty.PROPERTY_MoveSpeedModPer:
				return MoveSpeedModPer;
			case HeaderProto.EProperty.PROPERTY_PiercePer:
				return PiercePer;
			case HeaderProto.EProperty.PROPERTY_HitPer:
				return HitPer;
			case HeaderProto.EProperty.PROPERTY_DodgePer:
				return DodgePer;
			case HeaderProto.EProperty.PROPERTY_CriPer:
				return CriPer;
			case HeaderProto.EProperty.PROPERTY_FlexPer:
				return FlexPer;
			case HeaderProto.EProperty.PROPERTY_AttSpeed:
				return AttSpeed;
			case HeaderProto.EProperty.PROPERTY_MoveSpeed:
				return MoveSpeed;
			case HeaderProto.EProperty.PROPERTY_MaxEP:
				return MaxEP;
			case HeaderProto.EProperty.PROPERTY_MaxAP:
				return MaxAP;
			case HeaderProto.EProperty.PROPERTY_ExpPer:
				return ExpPer;
			case HeaderProto.EProperty.PROPERTY_MoneyPer:
				return MoneyPer;
			case HeaderProto.EProperty.PROPERTY_HP:
				return HP;
			case HeaderProto.EProperty.PROPERTY_SP:
				return SP;
			case HeaderProto.EProperty.PROPERTY_MakeDmg:
				return HurtOtherModify;
			case HeaderProto.EProperty.PROPERTY_MakeAtt:
				return PhysicsModify;
			case HeaderProto.EProperty.PROPERTY_MakeIce:
				return IceModify;
			case HeaderProto.EProperty.PROPERTY_MakeFire:
				return FireModify;
			case HeaderProto.EProperty.PROPERTY_MakePoison:
				return PoisonModify;
			case HeaderProto.EProperty.PROPERTY_MakeThunder:
				return ThunderModify;
			case HeaderProto.EProperty.PROPERTY_MakeShufu:
				return StayModify;
			case HeaderProto.EProperty.PROPERTY_MakeHunshui:
				return HoldModify;
			case HeaderProto.EProperty.PROPERTY_MakeHunmi:
				return StunModify;
			case HeaderProto.EProperty.PROPERTY_MakeDef:
				return BeHurtModify;
			case HeaderProto.EProperty.PROPERTY_HitSPTick:
				return HitSPTick;
			// Ids for fields such as EP, Level, Job or the element values also reach this branch,
			// since they have no case.
			default:
				break;
		}

        return 0;
	}
	
	/// <summary>
	/// Writes the field chosen by the same id mapping as Get, with no range checks; for example, HP
	/// can be set above MaxHP. An id with no case is ignored and no field changes.
	/// </summary>
	public void Set(int id, int val)
    {
		switch ((HeaderProto.EProperty)id )
        {
			case HeaderProto.EProperty.PROPERTY_BaseBegin:
				Str=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Int:
				Int=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Dex:
				Dex=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Sta:
				Sta=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Fai:
				Fai=val;
				break;
			case HeaderProto.EProperty.PROPERTY_BaseMax:
				MaxHP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MaxSP:
				MaxSP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_HPTick:
				HPTick=val;
				break;
			case HeaderProto.EProperty.PROPERTY_SPTick:
				SPTick=val;
				break;
			case HeaderProto.EProperty.PROPERTY_AtkDmgMin:
				AtkDmgMin=val;
				break;
			case HeaderProto.EProperty.PROPERTY_AtkDmgMax:
				AtkDmgMax=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Def:
				Def=val;
				break;
			case HeaderProto.EProperty.PROPERTY_IceAtt:
				IceAtt=val;
				break;
			case HeaderProto.EProperty.PROPERTY_FireAtt:
				FireAtt=val;
				break;
			case HeaderProto.EProperty.PROPERTY_PoisonAtt:
				PoisonAtt=val;
				break;
			case HeaderProto.EProperty.PROPERTY_ThunderAtt:
				ThunderAtt=val;
				break;
			case HeaderProto.EProperty.PROPERTY_IceDef:
				IceDef=val;
				break;
			case HeaderProto.EProperty.PROPERTY_FireDef:
				FireDef=val;
				break;
			case HeaderProto.EProperty.PROPERTY_PoisonDef:
				PoisonDef=val;
				break;
			case HeaderProto.EProperty.PROPERTY_ThunderDef:
				ThunderDef=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Pierce:
				Pierce=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Hit:
				Hit=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Dodge:
				Dodge=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Cri:
				Cri=val;
				break;
			case HeaderProto.EProperty.PROPERTY_Flex:
				Flex=val;
				break;
			case HeaderProto.EProperty.PROPERTY_CriDmg:
				CriDmg=val;
				break;
			case HeaderProto.EProperty.PROPERTY_CriDmgDef:
				CriDmgDef=val;
				break;
			case HeaderProto.EProperty.PROPERTY_BodySize:
				BodySize=val;
				break;
			case HeaderProto.EProperty.PROPERTY_AttSize:
				AttSize=val;
				break;
			case HeaderProto.EProperty.PROPERTY_TableBaseMax:
				AttSpeedModPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MoveSpeedModPer:
				MoveSpeedModPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_PiercePer:
				PiercePer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_HitPer:
				HitPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_DodgePer:
				DodgePer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_CriPer:
				CriPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_FlexPer:
				FlexPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_AttSpeed:
				AttSpeed=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MoveSpeed:
				MoveSpeed=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MaxEP:
				MaxEP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MaxAP:
				MaxAP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_ExpPer:
				ExpPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MoneyPer:
				MoneyPer=val;
				break;
			case HeaderProto.EProperty.PROPERTY_HP:
				HP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_SP:
				SP=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeDmg:
				HurtOtherModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeAtt:
				PhysicsModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeIce:
				IceModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeFire:
				FireModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakePoison:
				PoisonModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeThunder:
				ThunderModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeShufu:
				StayModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeHunshui:
				HoldModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeHunmi:
				StunModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_MakeDef:
				BeHurtModify=val;
				break;
			case HeaderProto.EProperty.PROPERTY_HitSPTick:
				HitSPTick=val;
				break;
			default:
				break;
		}
	}
	
    /// <summary>
    /// Copied by InternalClone. sdMonsterProperty declares its own Line, which hides this one for
    /// code that goes through a monster-typed reference.
    /// </summary>
    public int Line;
	
	/// <summary>
	/// 把名字转成成员变量的值
	/// </summary>
	public int NameToMemberValue(string n)
	{
		// GetType returns the runtime type, so public fields declared in subclasses are found too;
		// for example, "AP" works on a player instance. Only public fields match, so a property
		// such as AllCash returns 0, and the name must match the field exactly.
		FieldInfo temp = this.GetType().GetField(n);
		if(temp == null) return 0;
		
		object my = temp.GetValue(this);
		// Only fields whose boxed value is exactly Int32 are returned. byte, uint, ulong and
		// string fields all give 0; for example, Job = 10 yields 0.
		if(my != null && my.GetType() == typeof(System.Int32))
		return (int)my;
		return 0;
	}

	#region Clone
	/// <summary>
	/// 克隆对象
	/// </summary>
	public virtual sdActorProperty Clone()
	{
		// Creates a base-typed copy. Subclasses override this method so that the clone keeps the
		// subclass type.
		sdActorProperty pPro = new sdActorProperty();
		
		InternalClone(pPro);

		return pPro;
	}

	/// <summary>
	/// 内部克隆方法
	/// </summary>
	protected void InternalClone(sdActorProperty pro)
	{
		// Copies each field declared in this class onto pro, one assignment at a time. A field
		// added to sdActorProperty must also be added here, or clones will hold its default value.
		// Subclass copy helpers call this first.
		pro.Str			= Str;			// 基础力量
		pro.Int			= Int;			// 基础智力
		pro.Dex			= Dex;			// 基础敏捷
		pro.Sta			= Sta;			// 基础体质
		pro.Fai			= Fai;			// 基础信仰
		pro.MaxHP		= MaxHP;		// 基础HP上限
		pro.MaxSP		= MaxSP;		// 基础SP上限
		pro.HPTick		= HPTick;		// 基础HP恢复
		pro.SPTick		= SPTick;		// 基础SP恢复

		pro.AtkDmgMin	= AtkDmgMin;	// 最小物理攻击
		pro.AtkDmgMax	= AtkDmgMax;	// 最大物理攻击
		pro.Def			= Def;			// 物理防御
		pro.IceAtt		= IceAtt;		// 冰攻击
		pro.FireAtt		= FireAtt;		// 火攻击
		pro.PoisonAtt	= PoisonAtt;	// 毒攻击
		pro.ThunderAtt	= ThunderAtt;	// 电攻击
		pro.IceDef		= IceDef;		// 冰防
		pro.FireDef		= FireDef;		// 火防
		pro.PoisonDef	= PoisonDef;	// 毒防
		pro.ThunderDef	= ThunderDef;	// 电防
		pro.Pierce		= Pierce;		// 贯通
		pro.Hit			= Hit;			// 命中
		pro.Dodge		= Dodge;		// 闪避
		pro.Cri			= Cri;			// 会心
		pro.Flex		= Flex;			// 会避
		pro.CriDmg		= CriDmg;		// 会伤
		pro.CriDmgDef	= CriDmgDef;	// 会抵

		pro.BodySize	= BodySize;		// 身体大小
		pro.AttSize		= AttSize;		// 攻击范围
		
		pro.AttSpeedModPer		= AttSpeedModPer;		// 攻速修正百分比
		pro.MoveSpeedModPer		= MoveSpeedModPer;		// 移速修正百分比
		pro.PiercePer			= PiercePer;			// 贯通百分比
		pro.HitPer				= HitPer;				// 命中概率
		pro.DodgePer			= DodgePer;				// 闪避概率
		pro.CriPer				= CriPer;				// 会心概率
		pro.FlexPer				= FlexPer;				// 会避概率
		pro.AttSpeed			= AttSpeed;				// 攻击速度
		pro.MoveSpeed			= MoveSpeed;			// 移动速度
		pro.MaxEP				= MaxEP;				// EP上限
		pro.MaxAP				= MaxAP;				// 角色AP上限(=1000)
		pro.ExpPer				= ExpPer;				// Exp修正百分比
		pro.MoneyPer			= MoneyPer;				// 金钱修正百分比
		
		// Current HP, SP and EP are copied as they are and are not reset to their maxima, unlike
		// in the player Init methods.
		pro.HP			= HP;		// 当前HP
		pro.SP			= SP;		// 当前SP
		pro.EP			= EP;		// 当前EP

		pro.Level		= Level;	//等级
		pro.Job			= Job;		//职业
		pro.BaseJob		= BaseJob;	//基础职业
		pro.Sex			= Sex;		//性别
		pro.BodyType	= BodyType;	// 体型
		
		pro.ObjID		= ObjID;
		pro.DBID		= DBID;
		pro.RoleIndex	= RoleIndex;
		pro.DigitID		= DigitID;
		// String fields are assigned by reference, so the clone shares the same string objects;
		// this is harmless because strings are immutable.
		pro.Name		= Name;

		pro.HitSPTick		= HitSPTick;
		pro.HurtOtherModify	= HurtOtherModify;	//攻击修正
		pro.PhysicsModify	= PhysicsModify;	//物理伤害修正
		pro.IceModify		= IceModify;		//冰修正
		pro.FireModify		= FireModify;		//火修正
		pro.PoisonModify	= PoisonModify;		//毒修正
		pro.ThunderModify	= ThunderModify;	//电修正
		pro.StayModify		= StayModify;		//束缚修正
		pro.HoldModify		= HoldModify;		//魂水修正
		pro.StunModify		= StunModify;		//昏迷修正
		pro.BeHurtModify	= BeHurtModify;		//防御修正
		pro.Element			= Element;
		pro.Fire = Fire;
		pro.Water = Water;
		pro.Wood = Wood;
		pro.Light = Light;
		pro.Dark = Dark;
		// Assigns the base-class Line; through this sdActorProperty parameter, a monster's hiding
		// Line is not reached here.
		pro.Line = Line;
	}
	#endregion
}

/// <summary>
/// 玩家属性
/// </summary>
public class sdPlayerProperty : sdActorProperty
{
	public byte	HairStyle;            //发型
	
	public byte	SkinColor;            //皮肤颜色
	
	public byte	FaceType;		// 脸型
	
	/// <summary>
	/// Current AP is kept only on players. Its cap, MaxAP, lives in the base class and is filled by
	/// both Init methods.
	/// </summary>
	public int	AP;	
	
	public int	NewCoin1;
	
	public int	NewCoin2;
	
	public int	NewCoin3;
	
	public int	NewCoin4;
	
	public int	NewCoin5;
	
	public int	MilitaryLevel;
	
	public byte WithHat;
	
	public byte	WithAvatar;
	
	/// <summary>
	/// Money amounts are unsigned. AllCash adds Cash and NonCash, but NonMoney is not part of that
	/// sum.
	/// </summary>
	public uint	NonMoney;
	
	public uint NonCash;
	
	public uint Cash;

	public ulong	Experience;
	
	public int	TotalAttack;
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(CliProto.SC_SELF_BASE_PRO prop)
	{
		// Overwrites stats and identity fields from the SC_SELF_BASE_PRO message. Fields the
		// message does not carry, such as HairStyle and SkinColor, keep their earlier values, so
		// calling this on a reused object leaves those untouched.
		Str = prop .m_Str ;
		Int	= prop .m_Int ;
		Dex	= prop .m_Dex ;
		Sta	= prop .m_Sta ;
		Fai	= prop .m_Fai ;
		MaxHP = prop .m_MaxHP ;
		MaxSP = prop .m_MaxSP ;
		HPTick = prop .m_HPTick ;
		SPTick = prop .m_SPTick ;
		AtkDmgMin = prop .m_AtkDmgMin ;
		AtkDmgMax = prop .m_AtkDmgMax ;
		Def = prop .m_Def ;
		IceAtt = prop .m_IceAtt ;
		FireAtt = prop .m_FireAtt ;
		PoisonAtt = prop .m_PoisonAtt ;
		ThunderAtt = prop .m_ThunderAtt ;
		IceDef = prop .m_IceDef ;
		FireDef = prop .m_FireDef ;
		PoisonDef = prop .m_PoisonDef ;
		ThunderDef = prop .m_ThunderDef ;
		Pierce = prop .m_Pierce ;
		Hit = prop .m_Hit ;
		Dodge = prop .m_Dodge ;
		Cri = prop .m_Cri ;
		Flex = prop .m_Flex ;
		CriDmg = prop .m_CriDmg ;
		CriDmgDef = prop .m_CriDmgDef ;
		BodySize = prop .m_BodySize ;
		AttSize = prop .m_AttSize ;
		AttSpeedModPer = prop .m_AttSpeedModPer ;
		MoveSpeedModPer = prop .m_MoveSpeedModPer ;
		PiercePer = prop .m_PiercePer ;
		HitPer = prop .m_HitPer ;
		DodgePer = prop .m_DodgePer ;
		CriPer = prop .m_CriPer ;
		FlexPer = prop .m_FlexPer ;
		AttSpeed = prop .m_AttSpeed ;
		MoveSpeed = prop .m_MoveSpeed ;
		MaxEP = prop .m_MaxEP ;
		MaxAP = prop .m_MaxAP ;
		ExpPer = prop .m_ExpPer ;
		MoneyPer = prop .m_MoneyPer ;

		// Current HP and SP start at their maxima, so these lines must stay after the MaxHP and
		// MaxSP assignments. If they moved above them, a fresh object would take a previous or
		// zero max; for example, a message with MaxHP 500 yields HP 500 only in this order.
		HP = MaxHP;		// 当前HP
		SP = MaxSP; 	// 当前SP
		// EP is taken from the message rather than filled to MaxEP, unlike HP and SP.
		EP = prop.m_EP; // 当前EP

		//角色其它属性
		Level = prop .m_Level ;  //等级
		Job = prop .m_Job ;     //职业
		BaseJob = prop .m_BaseJob ;  //基础职业
		Sex = prop .m_Sex ;     //性别
		ObjID = prop .m_ObjID ;    //地图对象ID
		DBID = prop .m_DBID ;       //数据库ID
		RoleIndex = prop .m_RoleIndex ;  //角色位置
		DigitID = prop .m_DigitID ;
		// Decodes the name bytes as UTF-8 and trims trailing NUL padding, so "Ann" followed by
		// zero bytes becomes "Ann". A null m_Name makes GetString throw.
		Name = System.Text.Encoding.UTF8.GetString(prop.m_Name).TrimEnd('\0');

		AP = prop .m_AP ;
		NewCoin1 = prop .m_NewCoin1 ;
		NewCoin2 = prop .m_NewCoin2 ;
		NewCoin3 = prop .m_NewCoin3 ;
		NewCoin4 = prop .m_NewCoin4 ;
		NewCoin5 = prop .m_NewCoin5 ;
		MilitaryLevel = prop .m_MilitaryLevel ;
		WithHat = prop .m_WithHat ;
		WithAvatar = prop .m_WithAvatar ;
		NonMoney = prop .m_NonMoney ;
		NonCash = prop .m_NonCash ;
		Cash = prop .m_Cash ;
		
		Experience = (ulong)prop.m_Experience;
		
		// HitSPTick is set only for Job 1 (15) and Job 10 (10). For any other job it keeps its
		// earlier value, which is 0 on a new object and stays 15 if an object first set up for Job
		// 1 is initialised again with another job.
		if (Job == 1)
		{
			HitSPTick = 15;
		}
		
		if (Job == 10)
		{
			HitSPTick = 10;
		}
		
		TotalAttack = prop.m_TotalAttack;
	}
	
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void Init(HeaderProto.SRoleBaseInfo prop)
	{
		// Does the same stat mapping from HeaderProto.SRoleBaseInfo, but sets HairStyle and
		// SkinColor and leaves ObjID, RoleIndex, DigitID, the NewCoin fields, NonMoney, NonCash,
		// Cash and Experience unchanged, so those keep whatever the object held before.
		Str = prop.m_Str ;
		Int	= prop.m_Int ;
		Dex	= prop.m_Dex ;
		Sta	= prop.m_Sta ;
		Fai	= prop.m_Fai ;
		MaxHP = prop.m_MaxHP ;
		MaxSP = prop.m_MaxSP ;
		HPTick = prop.m_HPTick ;
		SPTick = prop.m_SPTick ;
		AtkDmgMin = prop.m_AtkDmgMin ;
		AtkDmgMax = prop.m_AtkDmgMax ;
		Def = prop.m_Def ;
		IceAtt = prop.m_IceAtt ;
		FireAtt = prop.m_FireAtt ;
		PoisonAtt = prop.m_PoisonAtt ;
		ThunderAtt = prop.m_ThunderAtt ;
		IceDef = prop.m_IceDef ;
		FireDef = prop.m_FireDef ;
		PoisonDef = prop.m_PoisonDef ;
		ThunderDef = prop.m_ThunderDef ;
		Pierce = prop.m_Pierce ;
		Hit = prop.m_Hit ;
		Dodge = prop.m_Dodge ;
		Cri = prop.m_Cri ;
		Flex = prop.m_Flex ;
		CriDmg = prop.m_CriDmg ;
		CriDmgDef = prop.m_CriDmgDef ;
		BodySize = prop.m_BodySize ;
		AttSize = prop.m_AttSize ;
		AttSpeedModPer = prop.m_AttSpeedModPer ;
		MoveSpeedModPer = prop.m_MoveSpeedModPer ;
		PiercePer = prop.m_PiercePer ;
		HitPer = prop.m_HitPer ;
		DodgePer = prop.m_DodgePer ;
		CriPer = prop.m_CriPer ;
		FlexPer = prop.m_FlexPer ;
		AttSpeed = prop.m_AttSpeed ;
		MoveSpeed = prop.m_MoveSpeed ;
		MaxEP = prop.m_MaxEP ;
		MaxAP = prop.m_MaxAP ;
		ExpPer = prop.m_ExpPer ;
		MoneyPer = prop.m_MoneyPer ;

		// As in the other Init, HP and SP are filled to the maxima assigned just above, and EP
		// comes from the message.
		HP = MaxHP;		// 当前HP
		SP = MaxSP; 	// 当前SP
		EP = prop.m_EP;	// 当前EP

		//角色其它属性
		Level = prop.m_Level ;  //等级
		Job = prop.m_Job ;     //职业
		BaseJob = prop.m_BaseJob ;  //基础职业
		Sex = prop.m_Sex ;     //性别
		DBID = prop.m_DBID ;       //数据库ID
		Name = System.Text.Encoding.UTF8.GetString(prop.m_Name).TrimEnd('\0');

		AP = prop.m_AP ;
		MilitaryLevel = prop.m_MilitaryLevel ;
		WithHat = prop.m_WithHat ;
		WithAvatar = prop.m_WithAvatar ;
		
		HairStyle = prop.m_HairStyle;
		SkinColor = prop.m_SkinColor;
		
		if (Job == 1)
		{
			HitSPTick = 15;
		}
		
		if (Job == 10)
		{
			HitSPTick = 10;
		}
		
		// The message field is narrowed to int with an explicit cast.
		TotalAttack = (int)prop.m_Attack;
	}

	#region Clone
	/// <summary>
	/// 克隆对象
	/// </summary>
	public override sdActorProperty Clone()
	{
		// Returns the base type, so callers that need player fields must cast the result to
		// sdPlayerProperty.
		sdPlayerProperty pPro = new sdPlayerProperty();
		
		InternalCopyPlayer(pPro);

		return pPro;
	}
	
	protected void InternalCopyPlayer(sdPlayerProperty pro)
	{
		// The base copy runs first, then the player fields; adding a player field means adding it
		// below.
		InternalClone(pro);

        pro.AP = AP;
        pro.NewCoin1 = NewCoin1;
        pro.NewCoin2 = NewCoin2;
        pro.NewCoin3 = NewCoin3;
        pro.NewCoin4 = NewCoin4;
        pro.NewCoin5 = NewCoin5;
        pro.MilitaryLevel = MilitaryLevel;
        pro.WithHat = WithHat;
        pro.WithAvatar = WithAvatar;
        pro.NonMoney = NonMoney;
        pro.NonCash = NonCash;
        pro.Cash = Cash;
        pro.Experience = Experience;

        pro.HairStyle=HairStyle;
        pro.SkinColor=SkinColor;
		pro.TotalAttack = TotalAttack;
	}
	#endregion

    public uint AllCash
    {
        // Sum of two uint values; in the default unchecked context a total above uint.MaxValue
        // wraps. For example, Cash 4,000,000,000 plus NonCash 400,000,000 gives 105,032,704.
        get { return Cash + NonCash; }
    }
}

/// <summary>
/// 怪物属性
/// </summary>
public class sdMonsterProperty : sdActorProperty
{
	public int[]    DeathEffect;           //死亡触发效果
	public int[]    DeathHitPoint;         //死亡特效的HitPoint
	public int[]    sSkillEffectHitPoint; //技能特效的HitPoint
	
	public int	TemplateID;
	
	public byte	Ability;		// 怪物：技能发动能力　80%以上(8)为发动
	
	public int	DfSkill;		// Defence Skill 防御技能
	
	/// <summary>
	/// The 0~100 range in the field comments is not enforced anywhere in this file.
	/// </summary>
	public int	KnockDownDef;	// 击倒防御 0~100
	
	public int	KnockFlyDef;	// 击飞防御 0~100
	
	public int	KnockBackDef;	// 击退防御 0~100
    
	public int	EyeSize;		// 视野
	
	public int	ChaseSize;		// 追逐范围
	
	public int	Skill1;			// 技能等级
	
	public int	Skill2;			// 技能等级
	
	public int	Skill3;			// 技能等级
	
	public int	Skill4;			// 技能等级
	
	public int	Skill5;			// 技能等级
	
	public int	Skill6;			// 技能等级
	
	public int	Skill7;			// 技能等级
	
	public int	Skill8;			// 技能等级
	
	public int	Skill9;			// 技能等级
	
	public int	Skill10;		// 技能等级
	
	public int	DropMoney; 		// 怪物掉的money
	
	public int	DropExp;		// 怪物掉的exp
	
	/// <summary>
	/// ai
	/// </summary>
	public int	AIID;
	
	/// <summary>
	/// Speed is separate from the inherited MoveSpeed, and the clone copies both.
	/// </summary>
	public int  Speed;
	
	public int	BeatPriority;	// PK的优先级，数字越大优先级越高
	
	public int	DisappearTime;  // used by dynamic object only (when used as SceneObject refers to ObjectSummonNPC).
	
	// Hp bar individual control
	public int	HPBarNum;
	
	public int	HPBarHeight;
	/// <summary>
	/// DropID
	/// </summary>
	public int DropID;
	
    /// <summary>
    /// This Line hides sdActorProperty.Line, so a monster has two Line fields: code using a
    /// monster-typed reference sees this one, and code using a base-typed reference sees the
    /// inherited one.
    /// </summary>
    public int  Line;
	public void Init(byte[] data)
	{
	}
	
	#region Clone
	/// <summary>
	/// 克隆对象
	/// </summary>
	public override sdActorProperty Clone()
	{
		// Returns the base type like the other overrides; a cast to sdMonsterProperty is needed to
		// reach monster fields.
		sdMonsterProperty pPro = new sdMonsterProperty();
		
		InternalCopyMonster(pPro);

		return pPro;
	}
	
	protected void InternalCopyMonster(sdMonsterProperty pro)
	{
		// The base fields, including the inherited Line, are copied first; the monster-specific
		// fields follow.
		InternalClone(pro);

		pro.AIID		= AIID;
        pro.TemplateID = TemplateID;
		pro.Ability		= Ability;
		pro.DfSkill		= DfSkill;
		pro.KnockDownDef= KnockDownDef;
		pro.KnockFlyDef	= KnockFlyDef;
		pro.KnockBackDef= KnockBackDef;
		pro.EyeSize		= EyeSize;
		pro.ChaseSize	= ChaseSize;

		pro.Skill1	= Skill1;
		pro.Skill2	= Skill2;
		pro.Skill3	= Skill3;
		pro.Skill4	= Skill4;
		pro.Skill5	= Skill5;
		pro.Skill6	= Skill6;
		pro.Skill7	= Skill7;
		pro.Skill8	= Skill8;
		pro.Skill9	= Skill9;
		pro.Skill10	= Skill10;

		pro.DropMoney 	= DropMoney;
		pro.DropExp	= DropExp;
		
		pro.AIID	= AIID;
		pro.Speed	= Speed;
		pro.BeatPriority = BeatPriority;

		pro.DisappearTime = DisappearTime;

		pro.HPBarNum = HPBarNum;
		pro.HPBarHeight = HPBarHeight;
		
		pro.DropID = DropID;
		
		// Copies the monster's own hiding Line; the inherited Line was already copied by
		// InternalClone, so both values carry over.
		pro.Line = Line;
	}
	#endregion
}
