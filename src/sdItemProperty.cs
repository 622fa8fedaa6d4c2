/*
 * Holds one item's table data as public fields whose defaults are zero, null or empty strings. Get
 * and Set reach 42 stat fields, Str through MoneyPer, by property id: the id is cast to
 * HeaderProto.EProperty and switched onto a field. All other fields are read and written directly.
 * An id without a case reads as 0 and is ignored on write, and no range check is made.
 */
using static HeaderProto;


public class sdItemProperty
{
    public int ID = 0;
    /// <summary>
    /// ShowName, IconPath and the other string fields without an initializer start as null, unlike
    /// the tmp string fields and Element, which start empty.
    /// </summary>
    public string ShowName;
    public int ItemObjType = 0;
    public int Class = 0;
    public int SubClass = 0;
    public int Character = 0;
    public int Expend = 0;
    public int Quility = 0;
    public int Level = 0;
    public int Value = 0;
    public int BindType = 0;
    public int Count = 0;
    public int MaxNum = 0;
    public int ExistTime = 0;
    public int NeedJob = 0;
    public int NeedLevel = 0;
    public int MaxUp = 0;
    public int NeedSex = 0;
    public int SetID = 0;
    public int MainType = 0;
    /// <summary>
    /// The fields from Str through MoneyPer are the ones Get and Set map. A field added to this
    /// range is not reachable by id until both switches gain a case for it.
    /// </summary>
    public int Str = 0;
    public int Int = 0;
    public int Dex = 0;
    public int Sta = 0;
    public int Fai = 0;
    public int MaxHP = 0;
    public int MaxSP = 0;
    public int HPTick = 0;
    public int SPTick = 0;
    public int AtkDmgMin = 0;
    public int AtkDmgMax = 0;
    public int Def = 0;
    public int IceAtt = 0;
    public int FireAtt = 0;
    public int PoisonAtt = 0;
    public int ThunderAtt = 0;
    public int IceDef = 0;
    public int FireDef = 0;
    public int PoisonDef = 0;
    public int ThunderDef = 0;
    public int Pierce = 0;
    public int Hit = 0;
    public int Dodge = 0;
    public int Cri = 0;
    public int Flex = 0;
    public int CriDmg = 0;
    public int CriDmgDef = 0;
    public int BodySize = 0;
    public int AttSize = 0;
    public int AttSpeedModPer = 0;
    public int MoveSpeedModPer = 0;
    public int PiercePer = 0;
    public int HitPer = 0;
    public int DodgePer = 0;
    public int CriPer = 0;
    public int FlexPer = 0;
    public int AttSpeed = 0;
    public int MoveSpeed = 0;
    public int MaxEP = 0;
    public int MaxAP = 0;
    public int ExpPer = 0;
    public int MoneyPer = 0;
    public int Up1 = 0;
    public int Up2 = 0;
    public int Up3 = 0;
    public int EffectID1 = 0;
    public int EffectID2 = 0;
    public int EffectID3 = 0;
    public int RandomMin = 0;
    public int RandomMax = 0;
    public int HoleMin = 0;
    public int HoleMax = 0;
    public int HolePos = 0;
    public int UpMin = 0;
    public int UpMax = 0;
    public int CanUse = 0;
    public int UseNum = 0;
    public int CoolDownTime = 0;
    public int SetTime = 0;
    public int UseCondition = 0;
    public int Effect = 0;
    public int IntExtra1 = 0;
    public int IntExtra2 = 0;
    public int IntExtra3 = 0;
    public int IntExtra4 = 0;
    /// <summary>
    /// StringExtra1 to StringExtra4 are declared as int.
    /// </summary>
    public int StringExtra1 = 0;
    public int StringExtra2 = 0;
    public int StringExtra3 = 0;
    public int StringExtra4 = 0;
    public string IconPath;
    public string Filename;
    public string FilenameW;
    public string FilePart;
    public string Description;
    public int SoundMat = 0;
    public int IconID = 0;
    public string EventUse;
    public string EventAddBag;
    public int UpBaseExp = 0;
    public int UpBaseMoney = 0;
    public int SuitID = 0;
    public int DropID = 0;
    public int GatherCostCount = 0;
    public int GatherItemID = 0;
    public int GatherCount = 0;
    public int GenItemID = 0;
    public int GenItemCount = 0;
    public string GetID;
    public int ItemExp = 0;
    public int ItemMoney = 0;
    public int UpGroup = 0;
    public int PetExp = 0;
    public int UseCostItemID = 0;
    public int UseCostItemNum = 0;
    public int SapFront_Up = 0;
    public int SapFront_SapID = 0;
    public int SapFront_RDDrop = 0;
    public int SapFront_RDDropPer = 0;
    public int SapFront_RDDrop2 = 0;
    public int SapFront_RDDrop2Per = 0;
    public int EquipFront_EquipMoney = 0;
    public int EquipFront_UnEquipMoney = 0;
    public string EventUp;
    public int MainBase = 0;

    public int TempCount = 0;

    /// <summary>
    /// The tmp fields start as 0 or empty strings, and neither Get nor Set touches them.
    /// </summary>
    public int tmpIconID = 0;
    public string tmpShowName = string.Empty;
    public string tmpIconPath = string.Empty;

    /// <summary>
    /// A plain switch with exact matching. For example, passing the int value of
    /// EProperty.PROPERTY_Dex returns Dex, while an id with no case returns 0, which cannot be told
    /// apart from a stored zero.
    /// </summary>
    public int Get(int id)
    {
        // The cast accepts any int. C# rejects duplicate case labels, so the 42 listed members
        // have distinct values and each id reaches at most one field.
        switch ((HeaderProto.EProperty)id)
        {
            // Str is read through PROPERTY_BaseBegin, not a member named after it, and Set uses
            // the same label.
            case EProperty.PROPERTY_BaseBegin: return this.Str;
            case EProperty.PROPERTY_Int: return this.Int;
            case EProperty.PROPERTY_Dex: return this.Dex;
            case EProperty.PROPERTY_Sta: return this.Sta;
            case EProperty.PROPERTY_Fai: return this.Fai;
            // MaxHP is reached through PROPERTY_BaseMax here and in Set.
            case EProperty.PROPERTY_BaseMax: return this.MaxHP;
            case EProperty.PROPERTY_MaxSP: return this.MaxSP;
            case EProperty.PROPERTY_HPTick: return this.HPTick;
            case EProperty.PROPERTY_SPTick: return this.SPTick;
            case EProperty.PROPERTY_AtkDmgMin: return this.AtkDmgMin;
            case EProperty.PROPERTY_AtkDmgMax: return this.AtkDmgMax;
            case EProperty.PROPERTY_Def: return this.Def;
            case EProperty.PROPERTY_IceAtt: return this.IceAtt;
            case EProperty.PROPERTY_FireAtt: return this.FireAtt;
            case EProperty.PROPERTY_PoisonAtt: return this.PoisonAtt;
            case EProperty.PROPERTY_ThunderAtt: return this.ThunderAtt;
            case EProperty.PROPERTY_IceDef: return this.IceDef;
            case EProperty.PROPERTY_FireDef: return this.FireDef;
            case EProperty.PROPERTY_PoisonDef: return this.PoisonDef;
            case EProperty.PROPERTY_ThunderDef: return this.ThunderDef;
            case EProperty.PROPERTY_Pierce: return this.Pierce;
            case EProperty.PROPERTY_Hit: return this.Hit;
            case EProperty.PROPERTY_Dodge: return this.Dodge;
            case EProperty.PROPERTY_Cri: return this.Cri;
            case EProperty.PROPERTY_Flex: return this.Flex;
            case EProperty.PROPERTY_CriDmg: return this.CriDmg;
            case EProperty.PROPERTY_CriDmgDef: return this.CriDmgDef;
            case EProperty.PROPERTY_BodySize: return this.BodySize;
            case EProperty.PROPERTY_AttSize: return this.AttSize;
            // AttSpeedModPer is reached through PROPERTY_TableBaseMax here and in Set.
            case EProperty.PROPERTY_TableBaseMax: return this.AttSpeedModPer;
            case EProperty.PROPERTY_MoveSpeedModPer: return this.MoveSpeedModPer;
            case EProperty.PROPERTY_PiercePer: return this.PiercePer;
            case EProperty.PROPERTY_HitPer: return this.HitPer;
            case EProperty.PROPERTY_DodgePer: return this.DodgePer;
            case EProperty.PROPERTY_CriPer: return this.CriPer;
            case EProperty.PROPERTY_FlexPer: return this.FlexPer;
            case EProperty.PROPERTY_AttSpeed: return this.AttSpeed;
            case EProperty.PROPERTY_MoveSpeed: return this.MoveSpeed;
            case EProperty.PROPERTY_MaxEP: return this.MaxEP;
            case EProperty.PROPERTY_MaxAP: return this.MaxAP;
            case EProperty.PROPERTY_ExpPer: return this.ExpPer;
            case EProperty.PROPERTY_MoneyPer: return this.MoneyPer;
        }

        return 0;
    }

    /// <summary>
    /// Mirrors Get with the same case list. An unmatched id leaves every field unchanged, and
    /// values are stored as given, without clamping.
    /// </summary>
    public void Set(int id, int val)
    {
        // Keep this switch in step with Get; a case added to only one of them makes a set-then-get
        // round trip lose the value.
        switch ((HeaderProto.EProperty)id)
        {
            case EProperty.PROPERTY_BaseBegin: { this.Str = val; break; }
            case EProperty.PROPERTY_Int: { this.Int = val; break; }
            case EProperty.PROPERTY_Dex: { this.Dex = val; break; }
            case EProperty.PROPERTY_Sta: { this.Sta = val; break; }
            case EProperty.PROPERTY_Fai: { this.Fai = val; break; }
            case EProperty.PROPERTY_BaseMax: { this.MaxHP = val; break; }
            case EProperty.PROPERTY_MaxSP: { this.MaxSP = val; break; }
            case EProperty.PROPERTY_HPTick: { this.HPTick = val; break; }
            case EProperty.PROPERTY_SPTick: { this.SPTick = val; break; }
            case EProperty.PROPERTY_AtkDmgMin: { this.AtkDmgMin = val; break; }
            case EProperty.PROPERTY_AtkDmgMax: { this.AtkDmgMax = val; break; }
            case EProperty.PROPERTY_Def: { this.Def = val; break; }
            case EProperty.PROPERTY_IceAtt: { this.IceAtt = val; break; }
            case EProperty.PROPERTY_FireAtt: { this.FireAtt = val; break; }
            case EProperty.PROPERTY_PoisonAtt: { this.PoisonAtt = val; break; }
            case EProperty.PROPERTY_ThunderAtt: { this.ThunderAtt = val; break; }
            case EProperty.PROPERTY_IceDef: { this.IceDef = val; break; }
            case EProperty.PROPERTY_FireDef: { this.FireDef = val; break; }
            case EProperty.PROPERTY_PoisonDef: { this.PoisonDef = val; break; }
            case EProperty.PROPERTY_ThunderDef: { this.ThunderDef = val; break; }
            case EProperty.PROPERTY_Pierce: { this.Pierce = val; break; }
            case EProperty.PROPERTY_Hit: { this.Hit = val; break; }
            case EProperty.PROPERTY_Dodge: { this.Dodge = val; break; }
            case EProperty.PROPERTY_Cri: { this.Cri = val; break; }
            case EProperty.PROPERTY_Flex: { this.Flex = val; break; }
            case EProperty.PROPERTY_CriDmg: { this.CriDmg = val; break; }
            case EProperty.PROPERTY_CriDmgDef: { this.CriDmgDef = val; break; }
            case EProperty.PROPERTY_BodySize: { this.BodySize = val; break; }
            case EProperty.PROPERTY_AttSize: { this.AttSize = val; break; }
            case EProperty.PROPERTY_TableBaseMax: { this.AttSpeedModPer = val; break; }
            case EProperty.PROPERTY_MoveSpeedModPer: { this.MoveSpeedModPer = val; break; }
            case EProperty.PROPERTY_PiercePer: { this.PiercePer = val; break; }
            case EProperty.PROPERTY_HitPer: { this.HitPer = val; break; }
            case EProperty.PROPERTY_DodgePer: { this.DodgePer = val; break; }
            case EProperty.PROPERTY_CriPer: { this.CriPer = val; break; }
            case EProperty.PROPERTY_FlexPer: { this.FlexPer = val; break; }
            case EProperty.PROPERTY_AttSpeed: { this.AttSpeed = val; break; }
            case EProperty.PROPERTY_MoveSpeed: { this.MoveSpeed = val; break; }
            case EProperty.PROPERTY_MaxEP: { this.MaxEP = val; break; }
            case EProperty.PROPERTY_MaxAP: { this.MaxAP = val; break; }
            case EProperty.PROPERTY_ExpPer: { this.ExpPer = val; break; }
            case EProperty.PROPERTY_MoneyPer: { this.MoneyPer = val; break; }
        }
    }

    /// <summary>
    /// Declared after the methods, starts empty, and is not reached by Get or Set.
    /// </summary>
    public string Element = string.Empty;
}
