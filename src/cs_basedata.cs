/*
 * Holds action settings as public fields and copies them through a chain of virtual Clone
 * overrides. Each override builds an instance of its own class and fills it through a protected
 * copy helper. Each subclass helper calls the base helper first, so inherited fields are set
 * before the subclass adds its own. The skill and summon records also let callers read and write a
 * subset of fields by numeric id, through Get and Set switches that box or unbox the value. The
 * file ends with an empty actor subclass and a holder for a list of sdGameMonster.
 */
using System.Collections.Generic;


/// <summary>
/// Base record shared by the skill, buff and summon action types. It does no validation: any value
/// a loader or caller writes is kept as given.
/// </summary>
public class sdBaseAction
{

	
	public sdBaseAction(){}
	
		/// <summary>
		/// Called through an sdBaseAction reference, this returns the copy built by the most
		/// derived override. A caller that needs subclass fields must cast the result back. This
		/// version builds a plain sdBaseAction and copies only the base fields.
		/// </summary>
		public virtual sdBaseAction Clone()
		{
			sdBaseAction act = new sdBaseAction();
			InternalCopy(act);
			return act;
		}
		
		/// <summary>
		/// Overwrites every base field of act with the values from this. Ints and bytes are copied
		/// by value; strings are shared, which is harmless because they are immutable. Each
		/// non-null int array is copied into a new array, so changing an element in the copy leaves
		/// the source unchanged. When a source array is null, the target field is not touched. It
		/// stays null for an instance just made by Clone, but keeps its old array if act was used
		/// before.
		/// </summary>
		protected void InternalCopy(sdBaseAction act)
		{
			act.dwTemplateID = this.dwTemplateID;
			act.strName = this.strName;
			act.byShape = this.byShape;
			act.byDamegePro = this.byDamegePro;
			act.byJob = this.byJob;
			act.dwCostSP = this.dwCostSP;
			act.dwIgnoreAction = this.dwIgnoreAction;
			act.byTargetType = this.byTargetType;
			act.dwHitPer = this.dwHitPer;
			act.dwCriticalPer = this.dwCriticalPer;
			act.dwCriticalDmgPer = this.dwCriticalDmgPer;
			act.wAoeAimNum = this.wAoeAimNum;
			act.nAoeArea = this.nAoeArea;
			act.byAoeCenterType = this.byAoeCenterType;
			act.nAoeCenterData = this.nAoeCenterData;
			act.byAoeAreaType = this.byAoeAreaType;
			act.nAoeAreaData = this.nAoeAreaData;
			act.byIgnoreDef = this.byIgnoreDef;
			act.dwIgnoreDefendAmount = this.dwIgnoreDefendAmount;
			act.dwDamagePer = this.dwDamagePer;
			// The element-by-element loop gives the same result as the Array.Clone calls below: a
			// new array of the same length with the same values. For example, {10,20,30,40}
			// becomes a separate {10,20,30,40}.
			if( this.naMoreDamagePer_MONSTER_BODY_TYPE_max_ != null)
			{
				act.naMoreDamagePer_MONSTER_BODY_TYPE_max_ = new int[this.naMoreDamagePer_MONSTER_BODY_TYPE_max_.Length];
				for(int i=0;i< this.naMoreDamagePer_MONSTER_BODY_TYPE_max_.Length;++i)
				{
					act.naMoreDamagePer_MONSTER_BODY_TYPE_max_[i] = this.naMoreDamagePer_MONSTER_BODY_TYPE_max_[i];
				}				
			}
			act.bySkillEffect = this.bySkillEffect;
			act.dwDirectDmgMin = this.dwDirectDmgMin;
			act.dwDirectDmgMax = this.dwDirectDmgMax;
			if( this.dwDmg_10_ != null)
			{
				act.dwDmg_10_ = (int[])this.dwDmg_10_.Clone();
			}
			if( this.dwAtkPowerPer_10_ != null)
			{
				act.dwAtkPowerPer_10_ = (int[])this.dwAtkPowerPer_10_.Clone();
			}
			if( this.sSkillEffect_8_ != null)
			{
				act.sSkillEffect_8_ = (int[])this.sSkillEffect_8_.Clone();
			}
			if( this.sSkillEffectHitPoint_8_ != null)
			{
				act.sSkillEffectHitPoint_8_ = (int[])this.sSkillEffectHitPoint_8_.Clone();
			}
			act.ParentID = this.ParentID;			
		}
		
		public int dwTemplateID;
		public string strName;
		
		public byte byShape;
		public byte byDamegePro;
		public byte byJob;
		
		public int dwCostSP;
		public int dwIgnoreAction;
		
		public int byTargetType;
		public int dwHitPer;
		public int dwCriticalPer;
		public int dwCriticalDmgPer;
		
		public int wAoeAimNum;
		public int nAoeArea;
		public int byAoeCenterType;
		public int nAoeCenterData;
		
		public int byAoeAreaType;
		public int nAoeAreaData;
		
		public int byIgnoreDef;
		public int dwIgnoreDefendAmount;
		public int dwDamagePer;
		/// <summary>
		/// One array serves all four body-type ids in the Get and Set methods below. Its length is
		/// whatever the loader or Set supplied; nothing here fixes it to a size.
		/// </summary>
		public int[] naMoreDamagePer_MONSTER_BODY_TYPE_max_;
		
		public int bySkillEffect;
		public int dwDirectDmgMin;
		public int dwDirectDmgMax;
		
		/// <summary>
		/// Get returns these arrays themselves, not single elements, so a caller who edits the
		/// returned array is editing this record.
		/// </summary>
		public int[] dwDmg_10_;
		public int[] dwAtkPowerPer_10_;
		public int[] sSkillEffect_8_;
		
		public int[] sSkillEffectHitPoint_8_;
		public int ParentID;
}


/// <summary>
/// Adds timing, effect, audio and camera fields to the base record. Its Clone copies both the base
/// layer and this layer.
/// </summary>
public class sdBaseSkillAction : sdBaseAction
{
	
	
	public sdBaseSkillAction(){}
	
		public override sdBaseAction Clone()
		{
			sdBaseSkillAction act = new sdBaseSkillAction();
			InternalCopySkillAction(act);
			return act;
		}
		
		/// <summary>
		/// Calls InternalCopy first so the base fields are in place, then copies this layer. The
		/// int arrays hitPoint, EffectStartTime, EffectLifeTime and AudioStartTime are cloned into
		/// new arrays. The string arrays EffectAnchor, EffectFile and AudioConf are assigned by
		/// reference, so the copy and the source share them. Replacing an element in one therefore
		/// shows in the other.
		/// </summary>
		protected void InternalCopySkillAction(sdBaseSkillAction act)
		{
			InternalCopy(act);
			
			act.HealRatio = this.HealRatio;
			act.Description = this.Description;
			if( this.hitPoint != null)
			{
				act.hitPoint = (int[])this.hitPoint.Clone();
			}
			// Unlike the int arrays around it, this string array is assigned, not cloned: after
			// the copy, both records point to one array.
			if( this.EffectAnchor != null)
			{
				act.EffectAnchor = this.EffectAnchor;
			}
			if( this.EffectStartTime != null)
			{
				act.EffectStartTime = (int[])this.EffectStartTime.Clone();
			}
			if( this.EffectFile != null)
			{
				act.EffectFile = this.EffectFile;
			}
			if(this.EffectLifeTime != null )
			{
				act.EffectLifeTime = (int[])this.EffectLifeTime.Clone();
			}
			act.SkillTimerTrigger = this.SkillTimerTrigger;
			act.SkillTimerInterval = this.SkillTimerInterval;
			act.MoveSpeed = this.MoveSpeed;
			act.MoveBeginTime = this.MoveBeginTime;
			act.MoveEndTime = this.MoveEndTime;
			act.shakeCamera = this.shakeCamera;
			act.ShakeLevel = this.ShakeLevel;
			
			if( this.AudioConf != null)
			{
				act.AudioConf = this.AudioConf;
			}
			if( this.AudioStartTime != null)
			{
				act.AudioStartTime = (int[])this.AudioStartTime.Clone();
			}
			
			act.CastDistance = this.CastDistance;
			act.SelfEffect = this.SelfEffect;
			act.SelfEffectLife = this.SelfEffectLife;
			
			act.ExplosionEffect = this.ExplosionEffect;
			act.ExplosionEffectLife = this.ExplosionEffectLife;
			
			act.HitEffect = this.HitEffect;
			act.HitEffectRotate = this.HitEffectRotate;
			act.HitEffectLife = this.HitEffectLife;
			act.HitDummy = this.HitDummy;
			
			act.animation = this.animation;
			
			act.Enable = this.Enable;
			act.CalcDamage = this.CalcDamage;	
			
			act.ZoomInStartTime = this.ZoomInStartTime;
			act.ZoomInEndTime = this.ZoomInEndTime;
			act.ZoomInLevel = this.ZoomInLevel;			
		}
		
		public int HealRatio;
		public string Description;
		public int[] hitPoint;
		public string[] EffectAnchor;
		public int[] EffectStartTime;
		public string[] EffectFile;
		public int[] EffectLifeTime;
		public int SkillTimerTrigger;
		public int SkillTimerInterval;
		public int MoveSpeed;
		public int MoveBeginTime;
		public int MoveEndTime;
		public byte shakeCamera;
		public int ShakeLevel;
		public string[] AudioConf;
		public int[] AudioStartTime;
		public int CastDistance;
		public string SelfEffect;
		public int SelfEffectLife;
		public string ExplosionEffect;
		public int ExplosionEffectLife;		
		public string HitEffect;
		public int HitEffectRotate;
		public int HitEffectLife;
		public byte HitDummy;
		public string animation;
		public byte Enable;
		public byte CalcDamage;
		
		public int ZoomInStartTime;
		public int ZoomInEndTime;
		public int ZoomInLevel;
	}
	
	/// <summary>
	/// The most derived skill record. It is the only type here whose Get and Set are keyed by
	/// HeaderProto.ESkillActionPro.
	/// </summary>
	public class sdSkillAction : sdBaseSkillAction
	{

	public sdSkillAction(){}
	
		/// <summary>
		/// Its own fields are copied inline after InternalCopySkillAction, with no protected
		/// helper. A class derived from this one cannot reuse that copying except by calling this
		/// Clone. BreakState is an int array assigned by reference, so the clone shares it with the
		/// source.
		/// </summary>
		public override sdBaseAction Clone()
		{
			sdSkillAction act = new sdSkillAction();
			
			InternalCopySkillAction(act);
			
			act.WeaponHitType = this.WeaponHitType;
			act.BreakState = this.BreakState;
			
			act.EndTime = this.EndTime;
			act.ShowAlarm = this.ShowAlarm;
			act.AlertMsg = this.AlertMsg;
			act.AlertTime = this.AlertTime;
			
			act.MsgBox = this.MsgBox;
			act.AlertSound = this.AlertSound;
			
			return act;			
		}
	
	
	
		/// <summary>
		/// Reads a field by numeric id. The id is cast to HeaderProto.ESkillActionPro and matched.
		/// Scalars come back as boxed ints and arrays as the array reference itself. Any id without
		/// a case returns null through the final return, including values outside the enum. The
		/// caller must unbox with the exact type: (int)Get(id) for scalar ids and (int[])Get(id)
		/// for array ids.
		/// </summary>
		public object Get(int id)
	{
		switch((HeaderProto.ESkillActionPro)id)
		{
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CostSP:
		{
			return dwCostSP;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreAction:
		{
			return dwIgnoreAction;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_TargetType:
		{
			return byTargetType;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_HitPer:
		{
			return dwHitPer;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CriticalPer:
		{
			return dwCriticalPer;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CriticalDmgPer:
		{
			return dwCriticalDmgPer;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeAimNum:
		{
			return wAoeAimNum;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AoeCenterType:
		{
			return byAoeCenterType;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeCenterData:
		{
			return nAoeCenterData;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AoeAreaType:
		{
			return byAoeAreaType;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeAreaData:
		{
			return nAoeAreaData;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreDef:
		{
			return byIgnoreDef;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreDefendAmount:
		{
			return dwIgnoreDefendAmount;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DamagePer:
		{
			return dwDamagePer;
		}
		break;
		// All four body-type ids return the same whole array, not one slot of it. For example,
		// Get(small) and Get(boss) give the same reference, and the caller has to pick the
		// element.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_small:
		{
			return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_middle:
		{
			return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_big:
		{
			return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_boss:
		{
			return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_SkillEffect:
		{
			return bySkillEffect;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DirectDmgMin:
		{
			return dwDirectDmgMin;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DirectDmgMax:
		{
			return dwDirectDmgMax;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_Dmg:
		{
			return dwDmg_10_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AtkPowerPer:
		{
			return dwAtkPowerPer_10_;
		}
		break;
		// These eight self-effect ids are recognised but give null, the same as an unknown id. Set
		// has no case for them, so writes with these ids are dropped.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf0:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf1:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf2:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf3:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf4:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf5:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf6:
		{
			return null;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffectSelf7:
		{
			return null;
		}
		break;
		// All eight skill-effect ids return the whole sSkillEffect_8_ array, in the same way as
		// the body-type ids above.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect0:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect1:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect2:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect3:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect4:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect5:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect6:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect7:
		{
			return sSkillEffect_8_;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_HealRatio:
		{
			return this.HealRatio;
		}
		break;
		// The byte field is widened to int before boxing, so callers unbox every scalar id as int.
		// For example, a stored byte 1 comes back as a boxed int 1.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CalcDamage:
		{
			return (int)this.CalcDamage;
		}
		break;
		}
		return null;
	}

	/// <summary>
	/// Writes a field by numeric id, mirroring Get. Scalar ids unbox val with (int), which needs a
	/// boxed int exactly. A boxed byte, short or long throws InvalidCastException, and null throws
	/// NullReferenceException. Array ids accept null and store the given array itself, not a copy,
	/// so later changes by the caller show in this record. Ids with no case, including the
	/// self-effect ids, are ignored.
	/// </summary>
	public void Set(int id,object val)
	{
		switch((HeaderProto.ESkillActionPro)id)
		{
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CostSP:
		{
			dwCostSP = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreAction:
		{
			dwIgnoreAction = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_TargetType:
		{
			byTargetType = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_HitPer:
		{
			dwHitPer = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CriticalPer:
		{
			dwCriticalPer = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CriticalDmgPer:
		{
			dwCriticalDmgPer = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeAimNum:
		{
			wAoeAimNum = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AoeCenterType:
		{
			byAoeCenterType = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeCenterData:
		{
			nAoeCenterData = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AoeAreaType:
		{
			byAoeAreaType = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_oeAreaData:
		{
			nAoeAreaData = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreDef:
		{
			byIgnoreDef = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_IgnoreDefendAmount:
		{
			dwIgnoreDefendAmount = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DamagePer:
		{
			dwDamagePer = (int)val;
		}
		break;
		// Any of the four body-type ids replaces the whole shared array. Setting through the small
		// id therefore also changes what the boss id returns.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_small:
		{
			naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_middle:
		{
			naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_big:
		{
			naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_MoreDamagePer_BODY_TYPE_boss:
		{
			naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_SkillEffect:
		{
			bySkillEffect = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DirectDmgMin:
		{
			dwDirectDmgMin = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_DirectDmgMax:
		{
			dwDirectDmgMax = (int)val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_Dmg:
		{
			dwDmg_10_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_AtkPowerPer:
		{
			dwAtkPowerPer_10_ = (int[])val;
		}
		break;
		// As with the body-type ids, each of the eight skill-effect ids replaces the single
		// sSkillEffect_8_ array.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect0:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect1:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect2:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect3:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect4:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect5:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect6:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_skillEffect7:
		{
			sSkillEffect_8_ = (int[])val;
		}
		break;
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_HealRatio:
		{
			this.HealRatio = (int)val;
		}
		break;
		// The value is unboxed as int, then narrowed to byte. In the default unchecked context
		// only the low eight bits survive: 300 becomes 44 and -1 becomes 255. Get then returns 44
		// or 255.
		case HeaderProto.ESkillActionPro.SKILL_ACTION_PRO_CalcDamage:
		{
			this.CalcDamage = (byte)((int)val);
		}
		break;
		}
	}
	
	/// <summary>
	/// These fields are copied by Clone but have no Get or Set id.
	/// </summary>
	public string WeaponHitType;
	public int[] BreakState;
	public int EndTime;
	public int ShowAlarm;
	public string AlertMsg;
	public int AlertTime;
	public string MsgBox;
	public string AlertSound;
}


/// <summary>
/// Buff record: the base fields plus one BreakState int. Here BreakState is a single int, while
/// sdSkillAction's BreakState is an int array.
/// </summary>
public class sdBuffAction : sdBaseAction
{

	public sdBuffAction(){}
	
	
		/// <summary>
		/// Copies the base fields through InternalCopy, then BreakState by value, so the clone is
		/// fully independent.
		/// </summary>
		public override sdBaseAction Clone()
		{
			sdBuffAction act = new sdBuffAction();
			
			InternalCopy(act);
			
			act.BreakState = this.BreakState;
			
			return act;			
		}

	public int BreakState;
	}
	
	/// <summary>
	/// Summon record. It derives straight from sdBaseAction, so fields it shares by name with
	/// sdBaseSkillAction are declared again here and are separate members.
	/// </summary>
	public class sdSummonAction : sdBaseAction
	{

	public sdSummonAction(){}
	
		/// <summary>
		/// Delegates to InternalCopySummon, which a derived class can call to reuse this copying.
		/// </summary>
		public override sdBaseAction Clone()
		{
			sdSummonAction act = new sdSummonAction();
			
			InternalCopySummon(act);
			
			return act;			
		}
	
	
		/// <summary>
		/// Calls InternalCopy first for the base fields. Every field added here is an int, a byte
		/// or a string, so plain assignment yields a copy that shares no mutable state with the
		/// source beyond the base arrays, which InternalCopy already cloned.
		/// </summary>
		protected void InternalCopySummon(sdSummonAction act)
		{
			InternalCopy(act);
			
			act.Mode = this.Mode;
			act.PeriodTime = this.PeriodTime;
			act.Count = this.Count;
			act.Description = this.Description;
			act.MoveSpeed = this.MoveSpeed;
			act.LifeTime = this.LifeTime;
			
			act.shakeCamera = this.shakeCamera;
			act.ShakeLevel = this.ShakeLevel;
			act.AudioConf = this.AudioConf;
			
			act.SummonEffect = this.SummonEffect;
			act.ExplosionEffect = this.ExplosionEffect;
			act.ExplosionEffectLife = this.ExplosionEffectLife;
			act.ExplosionAudioConf = this.ExplosionAudioConf;
			act.ExplosionAudioStartTime = this.ExplosionAudioStartTime;
			act.HitEffect = this.HitEffect;
			act.HitEffectLife = this.HitEffectLife;
			act.HitDummy = this.HitDummy;
			act.WeaponHitType = this.WeaponHitType;
			act.DelayDamage = this.DelayDamage;
			act.CalcDamage = this.CalcDamage;
			act.BindNode = this.BindNode;
			
			act.High = this.High;
			act.MaxCount = this.MaxCount;
		}
		
		/// <summary>
		/// Same scheme as the skill Get, but keyed by HeaderProto.ESummonObjectPro and covering a
		/// different subset. It reaches nAoeArea, Mode, PeriodTime, Count, MoveSpeed, LifeTime and
		/// MaxCount. dwCostSP, dwIgnoreAction, byAoeCenterType, nAoeCenterData and the direct
		/// damage bounds cannot be read through it. Unmatched ids return null.
		/// </summary>
		public object Get(int id)
		{
			switch((HeaderProto.ESummonObjectPro)id)
			{
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_TargetType:
			{
				return byTargetType;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_HitPer:
			{
				return dwHitPer;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CriticalPer:
			{
				return dwCriticalPer;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CriticalDmgPer:
			{
				return dwCriticalDmgPer;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAimNum:
			{
				return wAoeAimNum;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Mode:
			{
				return Mode;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_PeriodTime:
			{
				return PeriodTime;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Count:
			{
				return Count;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeArea:
			{
				return nAoeArea;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAreaType:
			{
				return byAoeAreaType;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAreaData:
			{
				return nAoeAreaData;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_IgnoreDef:
			{
				return byIgnoreDef;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_IgnoreDefendAmount:
			{
				return dwIgnoreDefendAmount;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_DamagePer:
			{
				return dwDamagePer;
			}
			break;
			// As in the skill Get, the four body-type ids all return the one shared array.
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Small:
			{
				return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Middle:
			{
				return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Big:
			{
				return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Boss:
			{
				return naMoreDamagePer_MONSTER_BODY_TYPE_max_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_SkillEffect:
			{
				return bySkillEffect;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Dmg:
			{
				return dwDmg_10_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AtkPowerPer:
			{
				return dwAtkPowerPer_10_;
			}
			break;
			// The eight skill-effect ids all return the whole sSkillEffect_8_ array, not one
			// element.
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect0:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect1:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect2:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect3:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect4:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect5:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect6:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect7:
			{
				return sSkillEffect_8_;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_MoveSpeed:
			{
				return MoveSpeed;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_LifeTime:
			{
				return LifeTime;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CalcDamage:
			{
				return (int)CalcDamage;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_MaxCount:
			{
				return MaxCount;
			}
			break;
			}
			return null;
		}
	
		/// <summary>
		/// Mirror of the summon Get, with the same unboxing rules as the skill Set: scalar ids need
		/// a boxed int, and array ids store the caller's array without copying. Unmatched ids are
		/// ignored silently.
		/// </summary>
		public void Set(int id,object val)
		{
			switch((HeaderProto.ESummonObjectPro)id)
			{
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_TargetType:
			{
				byTargetType = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_HitPer:
			{
				dwHitPer = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CriticalPer:
			{
				dwCriticalPer = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CriticalDmgPer:
			{
				dwCriticalDmgPer = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAimNum:
			{
				wAoeAimNum = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Mode:
			{
				Mode = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_PeriodTime:
			{
				PeriodTime = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Count:
			{
				Count = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeArea:
			{
				nAoeArea = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAreaType:
			{
				byAoeAreaType = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AoeAreaData:
			{
				nAoeAreaData = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_IgnoreDef:
			{
				byIgnoreDef = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_IgnoreDefendAmount:
			{
				dwIgnoreDefendAmount = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_DamagePer:
			{
				dwDamagePer = (int)val;
			}
			break;
			// Each of the four body-type ids replaces the single shared array.
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Small:
			{
				naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Middle:
			{
				naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Big:
			{
				naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_BodyType_Boss:
			{
				naMoreDamagePer_MONSTER_BODY_TYPE_max_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_SkillEffect:
			{
				bySkillEffect = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Dmg:
			{
				dwDmg_10_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_AtkPowerPer:
			{
				dwAtkPowerPer_10_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect0:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect1:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect2:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect3:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect4:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect5:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect6:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_Skilleffect7:
			{
				sSkillEffect_8_ = (int[])val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_MoveSpeed:
			{
				this.MoveSpeed = (int)val;
			}
			break;
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_LifeTime:
			{
				this.LifeTime = (int)val;
			}
			break;			
			// Narrowed from int to byte as in the skill Set, so 300 is stored as 44.
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_CalcDamage:
			{
				this.CalcDamage = (byte)((int)val);
			}
			break;			
			case HeaderProto.ESummonObjectPro.SUMMONOBJECT_PRO_MaxCount:
			{
				this.MaxCount = (int)val;
			}
			break;			
			}
		}
		
		public int Mode;
		public int PeriodTime;
		public int Count;
		public string Description;
		public int MoveSpeed;
		public int LifeTime;
		public byte shakeCamera;
		public int ShakeLevel;
		/// <summary>
		/// Here AudioConf is a single string, while sdBaseSkillAction's AudioConf is a string
		/// array. Code that moves values between the two record types cannot assign one to the
		/// other directly.
		/// </summary>
		public string AudioConf;
		public string SummonEffect;
		public string ExplosionEffect;
		public int ExplosionEffectLife;
		public string ExplosionAudioConf;
		public int ExplosionAudioStartTime;
		public string HitEffect;
		public int HitEffectLife;
		public byte HitDummy;
		public string WeaponHitType;
		public int DelayDamage;
		public byte CalcDamage;
		public string BindNode;
		public int High;
		public int MaxCount;
	}
	
	/// <summary>
	/// Declares no fields, and its Start and Update bodies are empty, so whatever it does comes
	/// from sdGameActor.
	/// </summary>
	public class sdSummonObject : sdGameActor
	{
	public sdSummonObject(){}
	
	
	
	
		// Use this for initialization
		void Start () 
		{
		}
		
		// Update is called once per frame
		void Update () 
		{
		}
	
	}
	
/// <summary>
/// Groups monsters in a list. The list is created when the object is constructed, so a new instance
/// starts with an empty, non-null list. The field is public, though, and a caller can replace it or
/// set it to null.
/// </summary>
public class AreaMonster{
	public AreaMonster(){}
	public List<sdGameMonster> monsters = new List<sdGameMonster>();	
}
