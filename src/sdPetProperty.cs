/// <summary>
/// Holds a pet's stats, template data and five skill slots, filled from server messages or stored
/// records. Every Init overload copies the combat stats field by field. The pet-info and
/// stored-record overloads also resolve each slot: they start from the template's base skill id and
/// swap in the learned skill whose configured BasePetSkillID matches it. Those overloads read the
/// SkillInfoN template fields but never set them, so the fields must be filled beforehand.
/// GetSkillID and IsSkillLearned gate each slot by comparing quality Up with the slot's unlock
/// level. Clone copies the base stats through InternalClone and the pet fields through
/// InternalCopyPet.
/// </summary>
public class sdPetProperty : sdActorProperty{

    public uint       TemplateID;     // 模板ID
    public int       Ability;      // 天赋
    public int       KnockDownDef;  //击落抗性
    public int       KnockFlyDef;  //击飞抗性
    public int       KnockBackDef;  //击退抗性
    public int       EyeSize;       // 视野范围
    public int       ChaseSize;     // 追击范围
    public int       Coe_AttA;      // 速度计算系数A
    public int       Coe_AttB;      // 速度计算系数B
    public int       Coe_AttC;      // 速度计算系数C
    public int       Coe_DefA;      // 防御力计算系数A
    public int       Coe_DefB;      // 防御力计算系数B
    public int       Coe_DefC;      // 防御力计算系数C
    public int       Coe_HPA;       // 血量计算系数A
    public int       Coe_HPB;       // 血量计算系数B
    public int       Coe_HPC;       // 血量计算系数C
    public string     Desc;         // 简单描述
    public string     SPD1;         // 召唤时说的话
    public string     SPD2;         // 升级时说的话
    public string     Res;                     // 资源
    /// <summary>
    /// Five AI ids; InternalCopyPet hands the clone this same array reference.
    /// </summary>
    public int[]        AIID = new int[5];
    public string     Icon;         // 图标
    public int        IconItemId;   // 图标对应的道具
    public int       FollowDistance;// 默认
    public int       BattleFollowDistance;// 战斗
    public int       Speed;          // 追击速度
    public int       BeatPriority;  // 怪物被打目标优先级
    public int       DisappearTime;  // 消失时间
    public int       HPBarNum;       // 血条数量
    public int       HPBarHeight;    // 血条高度
    public int       FriAIID;        // 跟随AIID
    public int       SellMoney;      // 卖出金币
    public int       GID;      // 图鉴ID
    public int     CanLevelUp;       //  是否可升合体技能级 
    public int     CanMerge;       //  是否可升进化品质    
    public int     ExpBase;          // 基础点数
    public int     ExpCoe;          // 经验点系数初值
    public int     Exp2Coe;          // 经验点系数次值
    public int     MoneyCoe;        // 金币系数
    public int     Crystal;       // 合成所需钻石价格
    public int     UpMoneyCoe;     // 升级金币系数
    public int     Retreat;      // 撤退生命值
    public int     RetreatDetectInterval;// 紧急撤退探测间隔
    public int     RetreatDetectMinDistance;    // 紧急撤退最短间隔
    public int     RetreatElapseTime;   // 不愿意撤退时间
    public int      GetID1;      // 获得途径1
    public int      GetID2;      // 获得途径2
    public int      GetID3;      // 获得途径3
    public int      GetID4;      // 获得途径4
    public int      GetID5;      // 获得途径5
    public int      GetID6;      // 获得途径6
    public int      GetID7;      // 获得途径7
    public int      GetID8;      // 获得途径8    
    public int Up;// 品质
    public int MaxUp; // 最大品质
    
    // 技能信息
    public int SkillInfo0_SkillID;
    /// <summary>
    /// Together with SkillInfo0_SkillID above, each SkillInfoN group holds slot N's base skill id,
    /// the Up quality at which the slot unlocks (checked by GetSkillID and IsSkillLearned), and a
    /// skill type.
    /// </summary>
    public int SkillInfo0_GetUpLevel;
    public int SkillInfo0_SkillType;
    
    public int SkillInfo1_SkillID;
    public int SkillInfo1_GetUpLevel;
    public int SkillInfo1_SkillType;
    
    public int SkillInfo2_SkillID;
    public int SkillInfo2_GetUpLevel;
    public int SkillInfo2_SkillType;
    
    public int SkillInfo3_SkillID;
    public int SkillInfo3_GetUpLevel;
    public int SkillInfo3_SkillType;
    
    public int SkillInfo4_SkillID;
    public int SkillInfo4_GetUpLevel;
    public int SkillInfo4_SkillType;

    public int       Grade;  // 宠物成长等级
    public int       FrameGrade; // 宠物升阶等级
    public int      BattlePos; // 出战位置
    public int      Tupo;     // 突破等级
    public int       Lock;      // 锁定
    public int          TotalAttack;   // 综合战斗力
    public ulong            Experience; //经验
    public bool Active; // 是否上阵
    public long CooldownStart;// 冷却开始时间
    public long CooldownCount;// 冷却时间
    /// <summary>
    /// Resolved skill id for each slot, index 0 to 4, matching the SkillInfoN groups. The
    /// skill-resolving Init overloads and SetSkillForEditor fill it; GetSkillID reads it.
    /// </summary>
    public int[]        Skill = new int[5];
    public bool Enable;
    public int     GEyeSize;      // 视野范围
    public int     GBattleFollowDistance;// 战斗
    public int     GRetreat;      // 撤退生命值
    /// <summary>
    /// Reset to 0 by the self-property Init; no other method here sets it.
    /// </summary>
    public int m_slot_index;
    /// <summary>
    /// Stored by the pet-info Init, which registers its first item with the item manager.
    /// </summary>
    public HeaderProto.PET_SXITEMS equip;

    /// <summary>
    /// Fills the base stats and identity from the player's own property message. HP and SP start
    /// full at MaxHP and MaxSP instead of being read from the message. Skills, template id and
    /// quality keep their previous values.
    /// </summary>
    public void Init(CliProto.SC_SELF_BASE_PRO prop) {        
         Str             = prop.m_Str;
         Int             = prop.m_Int;
         Dex             = prop.m_Dex;
         Sta             = prop.m_Sta;
         Fai             = prop.m_Fai;
         MaxHP           = prop.m_MaxHP;
         MaxSP           = prop.m_MaxSP;
         HPTick          = prop.m_HPTick;
         SPTick          = prop.m_SPTick;
         AtkDmgMin       = prop.m_AtkDmgMin;
         AtkDmgMax       = prop.m_AtkDmgMax;
         Def             = prop.m_Def;
         IceAtt          = prop.m_IceAtt;
         FireAtt         = prop.m_FireAtt;
         PoisonAtt       = prop.m_PoisonAtt;
         ThunderAtt      = prop.m_ThunderAtt;
         IceDef          = prop.m_IceDef;
         FireDef         = prop.m_FireDef;
         PoisonDef       = prop.m_PoisonDef;
         ThunderDef      = prop.m_ThunderDef;
         Pierce          = prop.m_Pierce;
         Hit             = prop.m_Hit;
         Dodge           = prop.m_Dodge;
         Cri             = prop.m_Cri;
         Flex            = prop.m_Flex;
         CriDmg          = prop.m_CriDmg;
         CriDmgDef       = prop.m_CriDmgDef;
         BodySize        = prop.m_BodySize;
         AttSize         = prop.m_AttSize;
         AttSpeedModPer  = prop.m_AttSpeedModPer;
         MoveSpeedModPer = prop.m_MoveSpeedModPer;
         PiercePer       = prop.m_PiercePer;
         HitPer          = prop.m_HitPer;
         DodgePer        = prop.m_DodgePer;
         CriPer          = prop.m_CriPer;
         FlexPer         = prop.m_FlexPer;
         AttSpeed        = prop.m_AttSpeed;
         MoveSpeed       = prop.m_MoveSpeed;
         MaxEP           = prop.m_MaxEP;
         MaxAP           = prop.m_MaxAP;
         ExpPer          = prop.m_ExpPer;
         MoneyPer        = prop.m_MoneyPer;
         HP              = MaxHP;
         SP              = MaxSP;
         EP              = prop.m_EP;
         
         Level           = prop.m_Level;  //等级
         Job        = prop.m_Job;
         BaseJob        = prop.m_BaseJob;
         Sex             = prop.m_Sex;
         ObjID = prop.m_ObjID;
         DBID = prop.m_DBID;
         RoleIndex = prop.m_RoleIndex;
         DigitID = prop.m_DigitID;
        // The name bytes are decoded as UTF-8 and trailing NUL characters are trimmed, so the
        // bytes of "Pet" followed by two zero bytes give "Pet".
        Name    = System.Text.Encoding.UTF8.GetString(prop.m_Name).TrimEnd('\0');
        Experience = (ulong)prop.m_Experience;
        m_slot_index = 0;
    }
    
    
    /// <summary>
    /// Rebuilds Skill from the template base ids plus one level per slot, overwriting anything
    /// Skill held before. skillLevels needs at least five entries, and a level of 1 adds no offset,
    /// so it tries the base id itself.
    /// </summary>
    public void SetSkillForEditor(int[] skillLevels)
    {
        for (int i = 0; i < 5; i++)
        {
            int skillID = 0;
            int upLevel = 0;
            int skillType = 0;
            switch (i)
            {
                case 0:
                {
                    skillID  = SkillInfo0_SkillID;
                    upLevel  = SkillInfo0_GetUpLevel;
                    skillType = SkillInfo0_SkillType;
                } break;
                case 1:
                {
                    skillID  = SkillInfo1_SkillID;
                    upLevel  = SkillInfo1_GetUpLevel;
                    skillType = SkillInfo1_SkillType;
                } break;
                case 2:
                {
                    skillID  = SkillInfo2_SkillID;
                    upLevel  = SkillInfo2_GetUpLevel;
                    skillType = SkillInfo2_SkillType;
                } break;
                case 3:
                {
                    skillID  = SkillInfo3_SkillID;
                    upLevel  = SkillInfo3_GetUpLevel;
                    skillType = SkillInfo3_SkillType;
                } break;
                case 4:
                {
                    skillID  = SkillInfo4_SkillID;
                    upLevel  = SkillInfo4_GetUpLevel;
                    skillType = SkillInfo4_SkillType;
                } break;
                default:
                break;
            }
            Skill[i] = skillID;
        }
        
        // Each slot whose level-adjusted id maps back to its own base id is upgraded;
        // the loop goes on to the next slot. For example, base 1000 with level 3 tries 1002, and it is kept if
        // its BasePetSkillID is 1000. A missing or non-numeric config value makes int.Parse throw.
        for (int i = 0; i < 5; i++)
        {
            int skillID    = Skill[i] + skillLevels[i] - 1;
            int skillBaseID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(skillID, "BasePetSkillID"));
            if (Skill[i] == skillBaseID)
            {
                Skill[i] = skillID;
                continue;
            }
        }
    }
    /// <summary>
    /// Fills the pet from a pet-info message. Stats, template id, level, quality and current HP and
    /// SP come straight from it, and Ability is derived from quality by the pet manager.
    /// </summary>
    public void Init(CliProto.SPetInfo prop) {
        Str             = prop.m_Str;
        Int             = prop.m_Int;
        Dex             = prop.m_Dex;
        Sta             = prop.m_Sta;
        Fai             = prop.m_Fai;
        MaxHP           = prop.m_MaxHP;
        EyeSDK.Log("sdPetProperty Init MaxHP: " + MaxHP);
        MaxSP           = prop.m_MaxSP;
        HPTick          = prop.m_HPTick;
        SPTick          = prop.m_SPTick;
        AtkDmgMin       = prop.m_AtkDmgMin;
        AtkDmgMax       = prop.m_AtkDmgMax;
        Def             = prop.m_Def;
        IceAtt          = prop.m_IceAtt;
        FireAtt         = prop.m_FireAtt;
        PoisonAtt       = prop.m_PoisonAtt;
        ThunderAtt      = prop.m_ThunderAtt;
        IceDef          = prop.m_IceDef;
        FireDef         = prop.m_FireDef;
        PoisonDef       = prop.m_PoisonDef;
        ThunderDef      = prop.m_ThunderDef;
        Pierce          = prop.m_Pierce;
        Hit             = prop.m_Hit;
        Dodge           = prop.m_Dodge;
        Cri             = prop.m_Cri;
        Flex            = prop.m_Flex;
        CriDmg          = prop.m_CriDmg;
        CriDmgDef       = prop.m_CriDmgDef;
        BodySize        = prop.m_BodySize;
        AttSize         = prop.m_AttSize;
        AttSpeedModPer  = prop.m_AttSpeedModPer;
        MoveSpeedModPer = prop.m_MoveSpeedModPer;
        PiercePer       = prop.m_PiercePer;
        HitPer          = prop.m_HitPer;
        DodgePer        = prop.m_DodgePer;
        CriPer          = prop.m_CriPer;
        FlexPer         = prop.m_FlexPer;
        AttSpeed        = prop.m_AttSpeed;
        MoveSpeed       = prop.m_MoveSpeed; 
        DBID            = prop.m_DBID;
        
        BattlePos       = prop.m_BattlePos;
        
        TemplateID      = prop.m_TemplateID;
        Level           = prop.m_Level;
        Experience      = (ulong)prop.m_Experience;
        Up              = prop.m_Up;
        Ability = Singleton<sdNewPetMgr>.Instance.GetPetStarFromUp(prop.m_Up);
        Tupo            = prop.m_Br;
        Lock            = prop.m_Lock;
        HP              = prop.m_HP;
        SP              = prop.m_SP;
        TotalAttack     = prop.m_TotalAttack;
        
        // For each of the five slots, start from the template base id, then take the first learned
        // skill whose configured BasePetSkillID equals that base. Example: base 2000 with learned
        // skills 3005 (base 3000) and 2003 (base 2000) gives 2003; with no match the slot keeps
        // 2000. Every learned skill is looked up once per slot.
        for (int i = 0; i < 5; i++)
        {
            int skillID = 0;
            int upLevel = 0;
            int skillType = 0;
            switch (i)
            {
                case 0:
                {
                    skillID     = SkillInfo0_SkillID;
                    upLevel     = SkillInfo0_GetUpLevel;
                    skillType   = SkillInfo0_SkillType;
                } break;
                case 1:
                {
                    skillID     = SkillInfo1_SkillID;
                    upLevel     = SkillInfo1_GetUpLevel;
                    skillType   = SkillInfo1_SkillType;
                } break;
                case 2:
                {
                    skillID     = SkillInfo2_SkillID;
                    upLevel     = SkillInfo2_GetUpLevel;
                    skillType   = SkillInfo2_SkillType;
                } break;
                case 3:
                {
                    skillID     = SkillInfo3_SkillID;
                    upLevel     = SkillInfo3_GetUpLevel;
                    skillType   = SkillInfo3_SkillType;
                } break;
                case 4:
                {
                    skillID     = SkillInfo4_SkillID;
                    upLevel     = SkillInfo4_GetUpLevel;
                    skillType   = SkillInfo4_SkillType;
                } break;
                default:
                break;
            }
            
            // The base id is written first so that the slot keeps it when no learned skill
            // matches.
            Skill[i] = skillID;       
            for(byte j = 0; j < prop.m_Skill.m_Count; j++)
            {
                int petSkillID = prop.m_Skill.m_Skills[j].m_ID;
                int petSkillBaseID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(petSkillID, "BasePetSkillID"));
                if (skillID == petSkillBaseID)
                {
                    Skill[i] = prop.m_Skill.m_Skills[j].m_ID;
                    break;
                }
            } 
            
        }
        equip = prop.m_Equip;
        // 拷贝把宠物装备插入到玩家身上,同时包括战术效果
        if (equip.m_ItemCount > 0) 
        {
            Singleton<sdGameItemMgr>.Instance.createItem(equip.m_Items[0], 10);
            sdItemMsg.Refresh_SpellBuffForPet(equip.m_Items[0].m_UID, this);
        }
        EyeSDK.Log(string.Format("sdPetProperty Init TemplateID:{0}, equip count:{1}", prop.m_TemplateID, equip.m_ItemCount));
        for (int i = 0; i < equip.m_ItemCount; i++)
        {
            
            EyeSDK.Log(string.Format("sdPetProperty Init num:{0}, UID:{1}, TID:{2}, UP:{3}", i, prop.m_Equip.m_Items[i].m_UID, prop.m_Equip.m_Items[i].m_TID, prop.m_Equip.m_Items[i].m_UP));
        }
    }
    /// <summary>
    /// Fills the pet from a stored pet record with the same skill resolution as the message
    /// overload. The BattlePos parameter is stored in the BattlePos field.
    /// </summary>
    public void Init(HeaderProto.SDBPET prop, int BattlePos) {
        Str             = prop.m_Str;
        Int             = prop.m_Int;
        Dex             = prop.m_Dex;
        Sta             = prop.m_Sta;
        Fai             = prop.m_Fai;
        MaxHP           = prop.m_MaxHP;
        MaxSP           = prop.m_MaxSP;
        HPTick          = prop.m_HPTick;
        SPTick          = prop.m_SPTick;
        AtkDmgMin       = prop.m_AtkDmgMin;
        AtkDmgMax       = prop.m_AtkDmgMax;
        Def             = prop.m_Def;
        IceAtt          = prop.m_IceAtt;
        FireAtt         = prop.m_FireAtt;
        PoisonAtt       = prop.m_PoisonAtt;
        ThunderAtt      = prop.m_ThunderAtt;
        IceDef          = prop.m_IceDef;
        FireDef         = prop.m_FireDef;
        PoisonDef       = prop.m_PoisonDef;
        ThunderDef      = prop.m_ThunderDef;
        Pierce          = prop.m_Pierce;
        Hit             = prop.m_Hit;
        Dodge           = prop.m_Dodge;
        Cri             = prop.m_Cri;
        Flex            = prop.m_Flex;
        CriDmg          = prop.m_CriDmg;
        CriDmgDef       = prop.m_CriDmgDef;
        BodySize        = prop.m_BodySize;
        AttSize         = prop.m_AttSize;
        AttSpeedModPer  = prop.m_AttSpeedModPer;
        MoveSpeedModPer = prop.m_MoveSpeedModPer;
        PiercePer       = prop.m_PiercePer;
        HitPer          = prop.m_HitPer;
        DodgePer        = prop.m_DodgePer;
        CriPer          = prop.m_CriPer;
        FlexPer         = prop.m_FlexPer;
        AttSpeed        = prop.m_AttSpeed;
        MoveSpeed       = prop.m_MoveSpeed;
        
        // Stored records use different field names: m_UID fills DBID, m_TID the template id, m_LV
        // the level and m_UP the quality.
        DBID            = prop.m_UID;
        // The parameter shares the field's name, so the field needs the this. qualifier.
        this.BattlePos  = BattlePos;
        TemplateID      = prop.m_TID;//模板ID
        
        Level           = prop.m_LV;
        Experience      = (ulong)prop.m_EXP;
        
        Up              = prop.m_UP;
        Ability = Singleton<sdNewPetMgr>.Instance.GetPetStarFromUp(prop.m_UP); // 星级
        Tupo            = prop.m_Br;//突破等级
        Lock            = prop.m_LOCK;
        HP              = prop.m_HP;
        SP              = prop.m_SP;
        TotalAttack     = prop.m_TotalAttack;
        
        // Same slot resolution as the pet-info overload, using the record's m_SK skill list
        // instead.
        for (int i = 0; i < 5; i++)
        {
            int skillID = 0;
            int upLevel = 0;
            int skillType = 0;
            switch (i)
            {
                case 0:
                {
                    skillID     = SkillInfo0_SkillID;
                    upLevel     = SkillInfo0_GetUpLevel;
                    skillType   = SkillInfo0_SkillType;
                } break;
                case 1:
                {
                    skillID     = SkillInfo1_SkillID;
                    upLevel     = SkillInfo1_GetUpLevel;
                    skillType   = SkillInfo1_SkillType;
                } break;
                case 2:
                {
                    skillID     = SkillInfo2_SkillID;
                    upLevel     = SkillInfo2_GetUpLevel;
                    skillType   = SkillInfo2_SkillType;
                } break;
                case 3:
                {
                    skillID     = SkillInfo3_SkillID;
                    upLevel     = SkillInfo3_GetUpLevel;
                    skillType   = SkillInfo3_SkillType;
                } break;
                case 4:
                {
                    skillID     = SkillInfo4_SkillID;
                    upLevel     = SkillInfo4_GetUpLevel;
                    skillType   = SkillInfo4_SkillType;
                } break;
                default:
                break;
            }
            
            Skill[i] = skillID;
            for(byte j=0; j<prop.m_SK.m_Count; j++)
            {
                int petSkillID = prop.m_SK.m_Skills[j].m_ID;
                int petSkillBaseID = int.Parse(sdConfDataMgr.Instance().GetPetLearnSkillValueByStringKey(petSkillID, "BasePetSkillID"));
                if (skillID == petSkillBaseID)
                {
                    Skill[i] = prop.m_SK.m_Skills[j].m_ID;
                    break;
                }
            } 
        }
    }
    /// <summary>
    /// Returns slot i's resolved skill, or 0 while quality Up is below that slot's unlock level.
    /// Example: with SkillInfo2_GetUpLevel 3, Up 2 gives 0 and Up 3 gives Skill[2]. An i outside 0
    /// to 4 passes every check and then fails on the array index.
    /// </summary>
    public int GetSkillID(int i)
    {
        if(i==0 && Up < SkillInfo0_GetUpLevel) return 0;
        if(i==1 && Up < SkillInfo1_GetUpLevel) return 0;
        if(i==2 && Up < SkillInfo2_GetUpLevel) return 0;
        if(i==3 && Up < SkillInfo3_GetUpLevel) return 0; 
        if(i==4 && Up < SkillInfo4_GetUpLevel) return 0; 
        return Skill[i];
    }
    
    /// <summary>
    /// Applies the same unlock test as GetSkillID, except that an i outside 0 to 4 returns true
    /// instead of throwing.
    /// </summary>
    public bool IsSkillLearned(int i)
    {
        if(i==0 && Up < SkillInfo0_GetUpLevel) return false;
        if(i==1 && Up < SkillInfo1_GetUpLevel) return false;
        if(i==2 && Up < SkillInfo2_GetUpLevel) return false;
        if(i==3 && Up < SkillInfo3_GetUpLevel) return false;
        if(i==4 && Up < SkillInfo4_GetUpLevel) return false;
        return true;
    }

    /// <summary>
    /// Returns a new sdPetProperty filled by InternalCopyPet, so callers holding an sdActorProperty
    /// get the full pet type back.
    /// </summary>
    public override sdActorProperty Clone()
    {
        sdPetProperty ret = new sdPetProperty();
        InternalCopyPet(ret);
        return ret;
    }
    
    /// <summary>
    /// Copies the base stats first through InternalClone, then each pet-specific field onto pro.
    /// </summary>
    protected void InternalCopyPet(sdPetProperty pro)
    {
        InternalClone(pro);
           pro.TemplateID= TemplateID; // 模板ID
           pro.Ability  = Ability;
           pro.KnockDownDef  =  KnockDownDef ; //击落抗性
           pro.KnockFlyDef  =  KnockFlyDef  ; //击飞抗性
           pro.KnockBackDef  =  KnockBackDef  ; //击退抗性
           pro.EyeSize = EyeSize; // 视野范围
           pro.ChaseSize = ChaseSize; // 追击范围
           pro.Coe_AttA = Coe_AttA; // 速度计算系数A
           pro.Coe_AttB = Coe_AttB; // 速度计算系数B
           pro.Coe_AttC = Coe_AttC; // 速度计算系数C
           pro.Coe_DefA = Coe_DefA; // 防御力计算系数A
           pro.Coe_DefB = Coe_DefB; // 防御力计算系数B
           pro.Coe_DefC = Coe_DefC; // 防御力计算系数C
           pro.Coe_HPA = Coe_HPA; // 血量计算系数A
           pro.Coe_HPB = Coe_HPB; // 血量计算系数B
           pro.Coe_HPC = Coe_HPC; // 血量计算系数C
           pro.Desc = Desc; // 简单描述
           pro.SPD1 = SPD1; // 召唤时说的话
           pro.SPD2 = SPD2; // 升级时说的话
           pro.Res = Res; // 资源
           pro.AIID = AIID;
           pro.Icon = Icon; // 图标
           pro.IconItemId = IconItemId; // 图标对应的道具
           pro.FollowDistance = FollowDistance; // 默认
           pro.BattleFollowDistance = BattleFollowDistance; // 战斗
           pro.Speed = Speed; // 追击速度
           pro.BeatPriority = BeatPriority; // 怪物被打目标优先级
           pro.DisappearTime = DisappearTime; // 消失时间
           pro.HPBarNum = HPBarNum; // 血条数量
           pro.HPBarHeight = HPBarHeight; // 血条高度
           pro.FriAIID = FriAIID; // 跟随AIID
           pro.SellMoney = SellMoney; // 卖出金币
           pro.GID = GID; // 图鉴ID
           pro.CanLevelUp = CanLevelUp;       //  是否可升合体技能级 
           pro.CanMerge = CanMerge;       //  是否可升进化品质    
           pro.ExpBase = ExpBase; // 基础点数
           pro.ExpCoe = ExpCoe; // 经验点系数初值
           pro.Exp2Coe = Exp2Coe; // 经验点系数次值
           pro.MoneyCoe = MoneyCoe; // 金币系数
           pro.Crystal = Crystal; // 合成所需钻石价格
           pro.UpMoneyCoe = UpMoneyCoe; // 升级金币系数
           pro.Retreat = Retreat; // 撤退生命值
           pro.RetreatDetectInterval = RetreatDetectInterval; // 紧急撤退探测间隔
           pro.RetreatDetectMinDistance = RetreatDetectMinDistance; // 紧急撤退最短间隔
           pro.RetreatElapseTime = RetreatElapseTime; // 不愿意撤退时间
           pro.GetID1 = GetID1; // 获得途径1
           pro.GetID2 = GetID2; // 获得途径2
           pro.GetID3 = GetID3; // 获得途径3
           pro.GetID4 = GetID4; // 获得途径4
           pro.GetID5 = GetID5; // 获得途径5
           pro.GetID6 = GetID6; // 获得途径6
           pro.GetID7 = GetID7; // 获得途径7
           pro.GetID8 = GetID8; // 获得途径8    
           pro.Up = Up; // 品质
           pro.MaxUp = MaxUp; // 最大品质
           
           // 技能信息
           pro.SkillInfo0_SkillID = SkillInfo0_SkillID;
           pro.SkillInfo0_GetUpLevel = SkillInfo0_GetUpLevel;
           pro.SkillInfo0_SkillType = SkillInfo0_SkillType;
           
           pro.SkillInfo1_SkillID = SkillInfo1_SkillID;
           pro.SkillInfo1_GetUpLevel = SkillInfo1_GetUpLevel;
           pro.SkillInfo1_SkillType = SkillInfo1_SkillType;
           
           pro.SkillInfo2_SkillID = SkillInfo2_SkillID;
           pro.SkillInfo2_GetUpLevel = SkillInfo2_GetUpLevel;
           pro.SkillInfo2_SkillType = SkillInfo2_SkillType;
           
           pro.SkillInfo3_SkillID = SkillInfo3_SkillID;
           pro.SkillInfo3_GetUpLevel = SkillInfo3_GetUpLevel;
           pro.SkillInfo3_SkillType = SkillInfo3_SkillType;
           
           pro.SkillInfo4_SkillID = SkillInfo4_SkillID;
           pro.SkillInfo4_GetUpLevel = SkillInfo4_GetUpLevel;
           pro.SkillInfo4_SkillType = SkillInfo4_SkillType;

           
           pro.Grade = Grade;
           pro.FrameGrade = FrameGrade;
           pro.BattlePos = BattlePos;
           pro.Tupo = Tupo;
           pro.Lock = Lock;
       
           pro.TotalAttack = TotalAttack;
           pro.Experience = Experience;
           pro.Active = Active;
       
           pro.CooldownStart = CooldownStart;
           pro.CooldownCount = CooldownCount;
       
           pro.Enable = Enable;
           
           // Skill gets a fresh five-element array, so changing the clone's slots leaves this
           // instance's array untouched.
           pro.Skill = new int[]{ 
                    Skill[0], 
                    Skill[1], 
                    Skill[2], 
                    Skill[3], 
                    Skill[4]
                   };
           
           pro.GEyeSize = GEyeSize;
           pro.GBattleFollowDistance = GBattleFollowDistance;
           pro.GRetreat =GRetreat;
    }


    /// <summary>
    /// The + must yield a string here, so this appends the digits of _add_name to Element's text;
    /// for example, "fire" with 2 gives "fire2".
    /// </summary>
    public string get_element_sprite_name(int _add_name)
    {
        string _str_element_id = Element + _add_name;
        return _str_element_id;
    }
}
