/*
 * Runs the client side of a tower challenge against other players' characters. It stores the tower
 * status and current stage sent by the server, then requests the stage's killer roles one at a
 * time. From the chosen killer it builds a rival's stats, equipment, skills and pets, and drives
 * the fight until one side dies or the timer runs out. Calls follow the order
 * SetFmTowerInfo/SetFmTowerCurBattleInfo, FmTowerGetKillerDataReq, SetFmTowerKillerList,
 * SetPVPRoleInfo, InitPVPRival, StartPK, TickEnd, while Update counts down, tracks rival HP and
 * steers an arrow. KillPVPRival, KillMe or the timeout in Update end the fight through PKStop.
 */
using UnityEngine;
using System.Collections;
using static CliProto;
using static HeaderProto;
using System.Collections.Generic;

public class sdFmTowerManager : Singleton<sdFmTowerManager> {
    /// <summary>
    /// Arrow effect created after StartPK loads it; UpdateArrowEffect repositions it every frame
    /// while the reference is set, and PKStop drops the reference.
    /// </summary>
    private GameObject m_ArrowEffect;
    /// <summary>
    /// Set by TickEnd when the arrow should appear before its resource has finished loading, so
    /// OnLoadEffect shows it on arrival instead of hiding it.
    /// </summary>
    private bool m_bArrowEffectShow = false;
    /// <summary>
    /// Rival of the current fight, set by InitPVPRival and cleared by PKStop; OnLoadPet and the HP
    /// tracking in Update do nothing for it while it is null.
    /// </summary>
    public sdOtherPVPChar m_pvpRival = null;
    /// <summary>
    /// Found by Update under the name "FightUi" once a rival exists, then used to show and hide the
    /// rival's HP bar.
    /// </summary>
    public sdFightUi m_Fightui = null;

    /// <summary>
    /// Rival stats, equipment and skills built by SetPVPRoleInfo from the selected killer; each is
    /// replaced, not merged, on every selection.
    /// </summary>
    protected sdPlayerProperty mPVPBaseProperty = null;
    protected Hashtable mPVPItemProperty = null;
    protected sdHashtable mPVPSkillProperty = null;

    protected sdPetProperty mActivePet = null;
    /// <summary>
    /// Rival pets keyed by database UID and filled by SetPVPRoleInfo; ActiveAllPet spawns the
    /// enabled entries, and GetPetGroupBuff checks group membership against this team.
    /// </summary>
    protected Dictionary<ulong, sdPetProperty> mPetList = new Dictionary<ulong, sdPetProperty>();

    /// <summary>
    /// Target the guidance arrow points at, set from outside through SetOtherBirthPoint.
    /// </summary>
    protected Vector3 mOtherBirthPoint = Vector3.zero;

    public sdPlayerProperty PVPBaseProperty
    {
        get { return mPVPBaseProperty; }
    }

    public Hashtable PVPItemProperty
    {
        get { return mPVPItemProperty; }
    }

    public sdHashtable PVPSkillProperty
    {
        get { return mPVPSkillProperty; }
    }

    /// <summary>
    /// Seconds left on the active countdown; Update subtracts frame time whenever m_eCountDownType
    /// is not eCDT_None.
    /// </summary>
    public float m_fCountDown;
    /// <summary>
    /// eCDT_pvpReady during the StartPK wait, eCDT_pvp during the fight, eCDT_None when idle or
    /// finished; only the expiry of eCDT_pvp ends the fight in Update.
    /// </summary>
    public eCountDownType m_eCountDownType = eCountDownType.eCDT_None;
    /// <summary>
    /// Set by PKStop: true on a win, false on defeat or timeout.
    /// </summary>
    public bool mbWin;

    /// <summary>
    /// Pre-fight wait in seconds used by StartPK; TickEnd uses ms_pkTime, two minutes, for the
    /// fight itself.
    /// </summary>
    static public float ms_ReadyTime = 5.9f;
    static public float ms_pkTime = 120.0f;

    /// <summary>
    /// Tower status from the server. The counters, buff list and current stage are stored only
    /// while the tower window exists and is active; otherwise only the current tower ID for tasks
    /// is kept and the rest of the message is dropped.
    /// </summary>
    public void SetFmTowerInfo(SC_FMTOWER_INFO_ACK kInfo)
    {
        sdUIFmTowerWnd wnd = UIMgr.Get<sdUIFmTowerWnd>(eUI.PVP_DEMON);
        if(null != wnd && wnd.gameObject.activeSelf)
        {
            m_CurCount = kInfo.m_CurCount;
            m_BuyCount = kInfo.m_BuyCount;
            m_BuyCountLeft = kInfo.m_BuyCountLeft;
            m_Stars = kInfo.m_Stars;
            m_Atk = kInfo.m_Atk;
            // Only the first m_BuffCount entries of m_Buff are read, so the list is rebuilt to
            // exactly that length.
            m_BuffList.Clear();
            for (int i = 0; i < kInfo.m_BuffCount; ++i)
            {
                m_BuffList.Add(kInfo.m_Buff[i]);
            }
            SetFmTowerCurBattleInfo(kInfo.m_Cur);
        }
        else
        {
            m_iCurTowerIDForTask = kInfo.m_Cur.m_TowerID;
        }        
    }

    /// <summary>
    /// Copies the current stage from the server and marks the tower window to start its display
    /// sequence from the beginning.
    /// </summary>
    public void SetFmTowerCurBattleInfo(SFMTowerBattleInfo kInfo)
    {
        m_CurTowerID = kInfo.m_TowerID;
        m_iCurTowerIDForTask = kInfo.m_TowerID;
        // The stage type comes from the tower config by tower ID; an empty value falls back to
        // type 0, and a non-numeric value makes int.Parse throw.
        string strType = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, "TowerType");
        if (strType != string.Empty)
        {
            m_CurTowerType = int.Parse(strType);
        }
        else
        {
            m_CurTowerType = 0;
        }
        m_CurBattleType = kInfo.m_BattleType;
        m_CurBattleRoles.Clear();
        for (int i = 0; i < kInfo.m_BattleRoleCount; ++i)
        {
            sdFmTowerRole tempRole = new sdFmTowerRole();
            tempRole.m_RoleDBID = kInfo.m_BattleRoles[i].m_RoleDBID;
            // Role names arrive as UTF-8 byte arrays padded with NUL characters, which Trim strips
            // from both ends of the decoded string.
            tempRole.m_RoleName = System.Text.Encoding.UTF8.GetString(kInfo.m_BattleRoles[i].m_RoleName).Trim(new char[]{'\0'});
            m_CurBattleRoles.Add(tempRole);
        }
        m_CurKillCount = kInfo.m_Count;
        m_CurTime = kInfo.m_Time;
        m_CurPassed = kInfo.m_Passed;

        // Static step, so it applies to whichever tower window reads it.
        sdUIFmTowerWnd.m_showStep = sdUIFmTowerWnd.fmtWndShowStep.fmtWnd_ShowStep_Begin;
    }

    /// <summary>
    /// Tower counters copied by SetFmTowerInfo; they only change while the tower window is open.
    /// </summary>
    public int m_CurCount;
    public int m_BuyCount;
    public int m_BuyCountLeft;
    public int m_Stars;
    public int m_Atk;

    //当前 
    public int m_LastTowerID;
    public int m_CurTowerID = -1;
    public int m_CurTowerType;
    public int m_CurBattleType;
    public int m_CurKillCount;
    public uint m_CurTime;
    public int m_CurPassed;

    /// <summary>
    /// One entry per role of the current stage; FmTowerGetKillerDataReq requests details for each,
    /// and CreateBasePropertyTable reads a name from it by m_CurSelectPos.
    /// </summary>
    public List<sdFmTowerRole> m_CurBattleRoles = new List<sdFmTowerRole>();               /// 当前关卡的被击杀信息 Tid（根据当前关卡读表）
    
  
    public List<int> m_BuffList = new List<int> ();    // buff list

    /// <summary>
    /// Index of the killer chosen in SetPVPRoleInfo; it selects the BuffID key in OnLoadPet and the
    /// role name in CreateBasePropertyTable.
    /// </summary>
    public int m_CurSelectPos = 0; 
    /// <summary>
    /// Rewards for the chosen killer, read from the tower config in SetPVPRoleInfo.
    /// </summary>
    public int m_iGetFMStar = 0;
    public int m_iGetFMMoney = 0;
    // 排行榜相关
    protected List<stPVPRival> m_Rivallist = new List<stPVPRival>(5);
    protected List<stPVPRival> m_RankList = new List<stPVPRival>(50);
    /// <summary>
    /// Tower ID kept for tasks; unlike m_CurTowerID it is updated even when the tower window is
    /// closed. Starts at 1.
    /// </summary>
    public int m_iCurTowerIDForTask = 1;
    // 排行榜刷新事件
    public delegate void RefreshPKEvent();
    public delegate void RefreshRankListEvent();
    public delegate void RefreshRewardEvent();
    public event RefreshPKEvent RefreshPKData;
    public event RefreshRankListEvent RefreshRankListData;
    public event RefreshRewardEvent RefreshRewardData;

    /// <summary>
    /// Killer details received from the server, in arrival order; SetPVPRoleInfo indexes it by the
    /// chosen position and needs exactly sdUIFmTowerKillWnd.Max_Killer entries.
    /// </summary>
    public List<SRoleRsServerInfo> m_listFmKiller = new List<SRoleRsServerInfo>();
    /// <summary>
    /// Static result of the last fight, set by PKStop.
    /// </summary>
    public static bool bFmTowerFail = false;

    public static int Max_Box_Count = 20;

    public static bool m_isOpenRevengeWindow = false;     /// 复仇是否马上打开

    /// <summary>
    /// 获取镜像杀手数据
    /// </summary>
    public void FmTowerGetKillerDataReq()
    {
        if (null == m_listFmKiller)
        {
            Debug.LogError("Enemy list is null in fm tower");
            return;
        }

        if (null == m_CurBattleRoles)
        {
            Debug.LogError("Enemy info is null in fm tower");
            return;
        }

        if (null != m_listFmKiller)
        {
            m_listFmKiller.Clear();
        }

        for (int i = 0; i < m_CurBattleRoles.Count; ++i)
        {
            sdGuildMsg.Send_CS_ROLE_INF_REQ(m_CurBattleRoles[i].m_RoleDBID, 103, 0);
        }      
    }

    /// <summary>
    /// 获取镜像杀手数据
    /// </summary>
    public void SetFmTowerKillerList(SRoleRsServerInfo item)
    {
        if (null == m_listFmKiller)
        {
            Debug.LogError("SetFmTowerKillerList - enemy list is null");
            return;
        }
        m_listFmKiller.Add(item);
        Debug.Log("SetFmTowerKillerList - Add enemy list - count : " + m_listFmKiller.Count);

        if (sdUIFmTowerKillWnd.Max_Killer == m_listFmKiller.Count)
        {
            StartCoroutine(ShowFmKillWndWnd());
        }
    }

    /// <summary>
    /// 获取镜像杀手数据
    /// </summary>
    public SRoleRsServerInfo GetFmTowerKillerData(ulong uuDBID)
    {
        for (int i = 0; i < m_listFmKiller.Count; ++i)
        {
            if (m_listFmKiller[i].m_BaseInfo.m_DBID == uuDBID)
            {
                return m_listFmKiller[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据角色信息设置角色属性
    /// </summary>
    public void SetPVPRoleInfo(int iCurBattleType)
    {
        if (m_listFmKiller.Count != sdUIFmTowerKillWnd.Max_Killer)
        {
            return;
        }
        
        if (iCurBattleType >= sdUIFmTowerKillWnd.Max_Killer || iCurBattleType < 0)
        {
            return;
        }
        
        SRoleRsServerInfo info = m_listFmKiller[iCurBattleType];
        if (null == info)
        {
            return;
        }

        m_CurSelectPos = iCurBattleType;

        mPVPBaseProperty = null;
        mPVPItemProperty = null;
        mPVPSkillProperty = null;

        mPVPBaseProperty = CreateBasePropertyTable(info.m_BaseInfo);
        mPVPItemProperty = CreateItemPropertyTable(info.m_Equip);
        // Skill templates are looked up in the table of the killer's job, so only that job's
        // skills can be resolved.
        sdHashtable jobSkill = sdConfDataMgr.Instance().m_vecJobSkillInfo[(int)info.m_BaseInfo.m_Job];
        mPVPSkillProperty = CreateSkillPropertyTable(info.m_Skills, jobSkill);

        mActivePet = null;
        mPetList.Clear();

        for (int i = 0; i < info.m_BattlePets.m_PetCnt; ++i)
        {
            SDBPET DBPet = info.m_BattlePets.m_Pets[i];
            // UID values 0 and ulong.MaxValue are treated as empty pet slots and skipped.
            if (DBPet.m_UID != ulong.MaxValue && DBPet.m_UID != 0)
            {
                sdHashtable PetPropertyTable = sdConfDataMgr.Instance().PetProperty;
                sdPetProperty property = PetPropertyTable[(int)DBPet.m_TID] as sdPetProperty;

                // The settings below are applied to the result of Clone, not to the config table
                // entry itself.
                sdPetProperty petProperty = (sdPetProperty)property.Clone();
                petProperty.DBID = (ulong)DBPet.m_UID;
                petProperty.Init(DBPet, i);
                petProperty.MaxHP = DBPet.m_MaxHP;
                petProperty.MaxSP = DBPet.m_MaxSP;
                // Pets start at full HP and SP; Enable marks them for ActiveAllPet to spawn, and
                // Active stays false until then.
                petProperty.HP = petProperty.MaxHP;
                petProperty.SP = petProperty.MaxSP;
                petProperty.Enable = true;
                petProperty.Active = false;

                mPetList[(ulong)DBPet.m_UID] = petProperty;
            }
        }

        // 金钱还有奖杯等
        string strTowerID = string.Empty;
        // Positions 0, 1 and 2 map to the config prefixes TowerBattle1, TowerBattle2 and
        // TowerBattle3; e.g. position 1 reads "TowerBattle2.MFMoney" and "TowerBattle2.Stars". Any
        // other position leaves the prefix empty.
        if (iCurBattleType == 0)
        {
            strTowerID = "TowerBattle1";
        }
        else if (iCurBattleType == 1)
        {
            strTowerID = "TowerBattle2";
        }
        else if (iCurBattleType == 2)
        {
            strTowerID = "TowerBattle3";
        }

        // int.Parse throws if the config value is empty or not numeric.
        m_iGetFMMoney = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, strTowerID + ".MFMoney"));
        m_iGetFMStar = int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, strTowerID + ".Stars"));
    }

    /// <summary>
    /// Initializes stats from the server base info; if the killer is the player's own character,
    /// the name is replaced by the stage role name at m_CurSelectPos.
    /// </summary>
    protected sdPlayerProperty CreateBasePropertyTable(SRoleBaseInfo baseInfo)
    {
        sdPlayerProperty baseProperty = new sdPlayerProperty();
        baseProperty.Init(baseInfo);

        if (baseInfo.m_DBID == Singleton<sdGlobalDatabase>.Instance.mainChar.GetProperty().DBID)
        {
            baseProperty.Name = m_CurBattleRoles[m_CurSelectPos].m_RoleName;
        }

        // Hair style and skin color are taken from the killer list entry indexed by
        // m_CurBattleType, and only when that index is inside the list.
        if (m_CurBattleType >= 0 && m_CurBattleType < m_listFmKiller.Count)
        {
            baseProperty.HairStyle = m_listFmKiller[m_CurBattleType].m_BaseInfo.m_HairStyle;
            baseProperty.SkinColor = m_listFmKiller[m_CurBattleType].m_BaseInfo.m_SkinColor;
        }
        return baseProperty;
    }

    /// <summary>
    /// Creates one sdGameItem per equipped item, keyed by item UID. Fields from the server data are
    /// always set, while model, slot, class, level and quality are filled only when the item
    /// template is found.
    /// </summary>
    protected Hashtable CreateItemPropertyTable(SRSRoleEquipData equip)
    {
        Hashtable itemTable = new Hashtable();
        for (int i = 0; i < equip.m_Count; ++i)
        {
            SXITEM item = equip.m_EquipInfo[i];
            sdGameItem gameItem = new sdGameItem();
            gameItem.templateID = (int)item.m_TID;
            gameItem.instanceID = item.m_UID;
            gameItem.bagIndex = 0;
            gameItem.count = (int)item.m_CT;
            gameItem.upExp = (int)item.m_EXP;
            gameItem.upLevel = (int)item.m_UP;
            gameItem.gemNum = (int)item.m_GEMCount;
            // Gem list length follows m_GEMCount exactly.
            gameItem.gemList = new int[item.m_GEMCount];
            for (int j = 0; j < item.m_GEMCount; ++j)
            {
                gameItem.gemList[j] = (int)item.m_GEM[j].m_TID;
            }

            sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById((int)item.m_TID);
            if (itemProperty != null)
            {
                gameItem.mdlPath = itemProperty.Filename;
                gameItem.femalemdlPath = itemProperty.FilenameW;
                gameItem.mdlPartName = itemProperty.FilePart;
                gameItem.anchorNodeName = sdGameActor.WeaponDummy((int)itemProperty.Character);
                gameItem.itemClass = (int)itemProperty.Class;
                gameItem.subClass = (int)itemProperty.SubClass;
                gameItem.level = (int)itemProperty.NeedLevel;
                gameItem.quility = (int)itemProperty.Quility;
                gameItem.equipPos = (int)itemProperty.Character;
            }

            itemTable[item.m_UID] = gameItem;
        }
        return itemTable;
    }

    /// <summary>
    /// Builds learned copies of the killer's skills. The template ID is the server skill ID divided
    /// by 100: 10203 gives template 102, while the result table stays keyed by the full 10203. IDs
    /// under 100 give 0 and are skipped, as are IDs with no template in AllSkill.
    /// </summary>
    protected sdHashtable CreateSkillPropertyTable(SSkillInfos skillInfos, sdHashtable AllSkill)
    {
        sdHashtable skillTable = new sdHashtable();
        for (int i = 0; i < skillInfos.m_Count; ++i)
        {
            SSkillInfo info = skillInfos.m_SkillsInfo[i];
            int SkillID = (int)info.m_SkillID / 100;
            if (SkillID == 0)
                continue;

            // 获取技能模板
            sdSkillProperty skillProperty = AllSkill[SkillID] as sdSkillProperty;
            if (skillProperty == null)
            {
                Debug.Log("sdFmTowerManager CreateSkillPropertyTable prop is null");
                continue;
            }

            sdSkillProperty newSkillProperty = skillProperty.Clone();
            newSkillProperty.IsLearn = 1;

            skillTable[(int)info.m_SkillID] = newSkillProperty;
        }
        return skillTable;
    }

    /// <summary>
    /// Starts loading the model of every enabled pet, passing its DBID in userdata0 so OnLoadPet
    /// can find its properties. Each pet is switched to disabled and active at once, so a second
    /// call does not spawn it again.
    /// </summary>
    protected void ActiveAllPet()
    {
        foreach (var iter in mPetList)
        {
            sdPetProperty petProperty = iter.Value;
            if (petProperty == null)
            {
                continue;
            }

            if (!petProperty.Enable)
            {
                continue;
            }

            string strPetRes = petProperty.Res;
            ResLoadParams param = new ResLoadParams();
            param.info = "pet";
            param.userdata0 = petProperty.DBID;

            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strPetRes, OnLoadPet, param);

            petProperty.Enable = false;
            petProperty.Active = true;
        }
    }

    /// <summary>
    /// Spawns one rival pet once its resource is loaded, stopping if the load failed, the fight has
    /// ended (m_pvpRival null) or the pet is no longer in mPetList. The pet is placed near the
    /// rival, put in group GIT_MonsterA, given its pet-group buffs and added to the rival's
    /// retainers, so the fight end can kill and freeze it.
    /// </summary>
    protected void OnLoadPet(ResLoadParams kParam, Object kObj)
    {
        if (kObj == null)
        {
            return;
        }

        if (m_pvpRival == null)
        {
            return;
        }

        sdPetProperty property = null;
        ulong DBID = (ulong)kParam.userdata0;

        property = GetPetPropertyFromDBID(DBID);
        if (property == null)
        {
            return;
        }

        Vector3 playerPosition = m_pvpRival.transform.position;
        Vector3 petStartPosition = playerPosition;
        // FollowDistance is stored in thousandths; 1500 gives a spawn distance of 1.5 around the
        // rival.
        float distance = property.FollowDistance / 1000f;
        sdTuiTuLogic.BornPosition(playerPosition, distance, ref petStartPosition);

        GameObject newObj = Object.Instantiate(kObj, petStartPosition, Quaternion.identity) as GameObject;
        sdGameMonster newPet = newObj.GetComponent<sdGameMonster>();
        if (newPet != null)
        {
            newPet.templateId = (int)property.TemplateID;
            newPet.bornLive = true;
            newPet.DBID = property.DBID;
            newPet.Master = m_pvpRival;
            newPet.Init();
            newPet.ChangeGroupID(GroupIDType.GIT_MonsterA);
            newPet.ActiveCommonHPBar(true, Color.red, true ,true ,false);

            //buff 加载
            List<int> petGroupBuffs = GetPetGroupBuff(newPet);
            if(null != petGroupBuffs)
            {
                for (int i = 0; i < petGroupBuffs.Count;++i )
                {
                    int iBuff = petGroupBuffs[i];
                    newPet.AddBuff(iBuff, 0, newPet);
                }
            }

            // 给主角添加另外一个buff
            ulong uuMainDBID = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().DBID;
            ulong uuRivalDBID = m_pvpRival.GetBaseProperty().DBID;

            // When the rival is the player's own character, an extra buff comes from tower config
            // key BuffID1, BuffID2 or BuffID3 for positions 0, 1 and 2; an empty config value adds
            // nothing.
            if (uuMainDBID == uuRivalDBID)
            {
                string strBuffID = string.Empty;

                if (m_CurSelectPos == 0)
                {
                    strBuffID = "BuffID1";
                }
                else if (m_CurSelectPos == 1)
                {
                    strBuffID = "BuffID2";
                }
                else if (m_CurSelectPos == 2)
                {
                    strBuffID = "BuffID3";
                }

                string strValue = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, strBuffID);
                if (strValue != string.Empty)
                {
                    newPet.AddBuff(int.Parse(strValue), 0, newPet);
                }
            }
            m_pvpRival.Retainer.Add(newPet);
        }
    }

    /// <summary>
    /// Returns null instead of throwing when the DBID is not in the rival team.
    /// </summary>
    public sdPetProperty GetPetPropertyFromDBID(ulong ulDBID)
    {
        if (!mPetList.ContainsKey(ulDBID))
        {
            return null;
        }

        return mPetList[ulDBID];
    }

    /// <summary>
    /// Compares template IDs, so any pet of that kind in the rival team counts.
    /// </summary>
    protected bool IsPetInPetTeam(int iPetTid)
    {
        foreach (var iter in mPetList)
        {
            sdPetProperty petProperty = iter.Value;
            if (petProperty == null)
            {
                continue;
            }

            int nPetTid = (int)petProperty.TemplateID;
            if (nPetTid == iPetTid)
            {
                return true;
            }
        }

        return false;
    }

    //获取伙伴组合
    public List<int> GetPetGroupBuff(sdGameActor kActor)
    {
        sdHashtable ParsedPetGroupData = sdConfDataMgr.Instance().ParsedPetGroupsTable;
        if (ParsedPetGroupData == null)
        {
            return null;
        }

        sdHashtable ParsedPetSapsData = sdConfDataMgr.Instance().ParsedPetSapsTable;
        if (ParsedPetSapsData == null)
        {
            return null;
        }

        bool bActorIsPet = (kActor.GetActorType() == ActorType.AT_Pet);
        List<int> petSaps = new List<int>();
        for (int i = 0; i < ParsedPetGroupData.Count; i++)
        {
            sdHashtable PetGroup = ParsedPetGroupData.ValueByIndex(i) as sdHashtable;
            if (PetGroup == null)
            {
                continue;
            }

            if (bActorIsPet)
            {
                bool statisfy = !((int)PetGroup["HasPet"] == 0);
                if (!statisfy)
                {
                    continue;
                }
            }
            else
            {
                bool statisfy = !((int)PetGroup["HasRole"] == 0);
                if (!statisfy)
                {
                    continue;
                }
            }

            bool enable = true;
            for (int j = 1; j <= 4; j++)
            {
                string key = "Data" + j.ToString() + ".PetID";
                int value = (int)PetGroup[key];
                if (value > 0)
                {
                    if (!IsPetInPetTeam(value))
                    {
                        enable = false;
                        break;
                    }
                }
            }

            if (enable)
            {
                int sapID = (int)PetGroup["SapID"];
                petSaps.Add(sapID);
            }
        }

        List<int> petGroupSkills = new List<int>();
        for (int i = 0; i < petSaps.Count; ++i)
        {
            int id = petSaps[i];

            // Saps missing from the config are skipped.
            Hashtable sapConfig = ParsedPetSapsData[id] as Hashtable;
            if (sapConfig == null)
            {
                continue;
            }

            for (int j = 1; j <= 6; ++j)
            {
                string key = "Skill" + j.ToString() + ".SkillID";
                int skillID = (int)sapConfig[key];
                if (skillID > 0)
                {
                    petGroupSkills.Add(skillID);
                }
            }
        }
        return petGroupSkills;
    }

    public void SetOtherBirthPoint(Vector3 value) { mOtherBirthPoint = value; }
    public Vector3 GetOtherBirthPoint() { return mOtherBirthPoint; }

    /// <summary>
    /// Keeps at most four rivals: when a fifth arrives, the entry at index 3 is removed, leaving
    /// the first three plus the newest. Example: A,B,C,D then E gives A,B,C,E.
    /// </summary>
    public void AddRival(stPVPRival rival)
    {
        m_Rivallist.Add(rival);
        if (m_Rivallist.Count >= 5)
        {
            m_Rivallist.RemoveAt(3);
        }
    }

    /// <summary>
    /// Appends without limit or duplicate check; the capacity of 50 only presizes the list.
    /// </summary>
    public void AddRank(stPVPRival rank)
    {
        m_RankList.Add(rank);
    }

    /// <summary>
    /// Each Refresh method raises its event only if it has subscribers.
    /// </summary>
    public void RefreshRankList()
    {
        if (RefreshRankListData != null)
        {
            RefreshRankListData();
        }
    }

    public void RefreshPK()
    {
        if (RefreshPKData != null)
        {
            RefreshPKData();
        }
    }

    public void RefreshReward()
    {
        if (RefreshRewardData != null)
        {
            RefreshRewardData();
        }
    }

    /// <summary>
    /// Returns the list itself, so callers see later adds and clears.
    /// </summary>
    public List<stPVPRival> GetRivallist()
    {
        return m_Rivallist;
    }

    public void ClearRival()
    {
        m_Rivallist.Clear();
    }

    public List<stPVPRival> GetRanklist()
    {
        return m_RankList;
    }

    public void ClearRank()
    {
        m_RankList.Clear();
    }

    /// <summary>
    /// Each frame it runs the countdown, ends the fight on timeout, keeps the rival HP bar in step
    /// and moves the arrow. Nothing happens while no countdown is set, which includes the time
    /// after PKStop.
    /// </summary>
    void Update()
    {
        if (m_eCountDownType == eCountDownType.eCDT_None)
        {
            return;
        }

        // The ready countdown also runs down here, but only the fight countdown triggers anything
        // when it passes zero.
        m_fCountDown -= Time.deltaTime;

        if (m_eCountDownType == eCountDownType.eCDT_pvp)
        {
            // A timeout counts as a defeat: PKStop(true) and result 1, the same as in KillMe.
            if (m_fCountDown < 0)
            {
                m_eCountDownType = eCountDownType.eCDT_None;
                PKStop(true);
                sdFmTowerMsg.Send_CS_FMTOWER_RESULT_REQ(1);
            }
        }

        if (m_Fightui == null)
        {
            GameObject ui = GameObject.Find("FightUi");
            if (ui != null && m_pvpRival != null)
            {
                // The UI gets the rival's max HP with current HP 0 and level 1 before the bar is
                // shown.
                int hp = 0;
                int lv = 1;
                int maxHp = m_pvpRival.GetMaxHP();
                Singleton<sdUICharacter>.Instance.SetMonsterMaxHp(hp, maxHp, lv, string.Empty);
                m_Fightui = ui.GetComponent<sdFightUi>();
                m_Fightui.ShowMonsterHp();
                m_Fightui.SetBossName(m_pvpRival.Name);
            }
        }
        else if (m_pvpRival != null)
        {
            int hp = m_pvpRival.GetCurrentHP();
            // Pushes HP only when it changed; InitPVPRival resets lastHp to -1 so the first frame
            // of a fight always pushes.
            if (lastHp != hp)
            {
                lastHp = hp;
                Hashtable argTable = new Hashtable();
                argTable["value"] = hp;
                argTable["des"] = string.Empty;
                Singleton<sdUICharacter>.Instance.SetProperty("MonsterHp", argTable);
            }

            if (m_pvpRival.GetCurrentHP() <= 0)
            {
                m_Fightui.HideMonsterHp();
            }
        }

        UpdateArrowEffect();
    }

    /// <summary>
    /// Starts a fight against pvpChar: hooks both death events, turns off full auto mode and spawns
    /// the rival pets from mPetList, so SetPVPRoleInfo must have run first. A null rival is
    /// ignored.
    /// </summary>
    public void InitPVPRival(sdOtherPVPChar pvpChar)
    {
        if (pvpChar == null)
        {
            return;
        }

        m_pvpRival = pvpChar;
        m_pvpRival.NotifyKilled += KillPVPRival;
        Singleton<sdGlobalDatabase>.Instance.mainChar.NotifyKilled += KillMe;
        sdGameLevel.instance.FullAutoMode = false;
        lastHp = -1;
        ActiveAllPet();
    }

    private int lastHp = -1;

    /// <summary>
    /// Rival death handler, the player's win: disables rival pets, kills its retainers, stops the
    /// countdown, ends the fight as a win and reports result 0.
    /// </summary>
    public void KillPVPRival(sdActorInterface actor)
    {
        mActivePet = null;
        foreach (var iter in mPetList)
        {
            sdPetProperty petProperty = iter.Value;
            if (petProperty == null)
            {
                continue;
            }

            petProperty.Enable = false;
        }

        for (int i = 0; i < m_pvpRival.Retainer.Count; ++i)
        {
            sdGameActor retainer = m_pvpRival.Retainer[i];
            if (retainer != null)
            {
                // AddHP with the negated current HP brings each retainer to zero.
                int offset = -retainer.GetCurrentHP();
                retainer.AddHP(offset);
            }
        }

        m_eCountDownType = eCountDownType.eCDT_None;
        PKStop(false);

        if (m_Fightui != null)
        {
            m_Fightui.HideMonsterHp();
        }

        sdFmTowerMsg.Send_CS_FMTOWER_RESULT_REQ(0);

        // vibrate 0.5s while winning
        Singleton<sdUICharacter>.Instance.VibrateWin(500);
    }

    /// <summary>
    /// Player death handler: kills the player's retainers the same way, ends the fight as a defeat
    /// and reports result 1.
    /// </summary>
    public void KillMe(sdActorInterface actor)
    {
        for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++i)
        {
            sdGameActor retainer = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];
            if (retainer != null)
            {
                int offset = -retainer.GetCurrentHP();
                retainer.AddHP(offset);
            }
        }

        m_eCountDownType = eCountDownType.eCDT_None;
        PKStop(true);

        sdFmTowerMsg.Send_CS_FMTOWER_RESULT_REQ(1);
    }

    void FightStatistics()
    {
        Singleton<sdUICharacter>.Instance.ShowDmgPanel();
    }

    /// <summary>
    /// Result window buttons: OnBack, JumpWorldMap and OnClickNextTower hide the result window; the
    /// last two also return to the main city, and OnClickNextTower records PVP_DEMON as the fail
    /// choice.
    /// </summary>
    void OnBack()
    {
        if (Singleton<sdUICharacter>.Instance.GetJiesuanWnd() != null)
        {
            Singleton<sdUICharacter>.Instance.GetJiesuanWnd().SetActive(false);
        }
    }

    void JumpWorldMap()
    {
        if (Singleton<sdUICharacter>.Instance.GetJiesuanWnd() != null)
        {
            Singleton<sdUICharacter>.Instance.GetJiesuanWnd().SetActive(false);
        }
        sdUICharacter.JumpToMainCity();
    }

    void OnClickNextTower()
    {
        if (Singleton<sdUICharacter>.Instance.GetJiesuanWnd() != null)
        {
            Singleton<sdUICharacter>.Instance.GetJiesuanWnd().SetActive(false);
        }

        sdUICharacter.JumpToMainCity();
        Singleton<sdUICharacter>.Instance.failType = FailChooseType.PVP_DEMON;
    }

    /// <summary>
    /// Set when PKStop shows the result window.
    /// </summary>
    public bool m_bShowInJiesuan = false;
    /// <summary>
    /// Ends the fight for both outcomes; a win adds buff 52 to the player. Rival pet HP bars are
    /// hidden before m_pvpRival is cleared, since HideRivalPetCommonHPBar needs the rival. The
    /// result window gets the same buttons either way. Both sides and their retainers then get the
    /// STAY and LIMIT_SKILL states, the death handlers are removed so later deaths report nothing,
    /// and the countdown is stopped.
    /// </summary>
    protected void PKStop(bool bFail)
    {
        if (!bFail)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.AddBuff(52, 0, Singleton<sdGlobalDatabase>.Instance.mainChar);
        }

        HideRivalPetCommonHPBar();
        EventDelegate backEventDelegate = new EventDelegate(OnBack);
        EventDelegate goEventDelegate = new EventDelegate(OnClickNextTower);
        EventDelegate fightStaticsDelegate = new EventDelegate(FightStatistics);

        m_bShowInJiesuan = true;
        if (bFail)
        {
            bFmTowerFail = true;
            Singleton<sdUICharacter>.Instance.SetJiesuanInfo(ResultType.Fail, "jx", goEventDelegate,
                "zdtj", fightStaticsDelegate, false,
                "jxtz", backEventDelegate, 
                "fhzc", null);
        }
        else
        {
            bFmTowerFail = false;
            Singleton<sdUICharacter>.Instance.SetJiesuanInfo(ResultType.Success, "jx", goEventDelegate,
               "zdtj", fightStaticsDelegate, false,
               "jxtz", backEventDelegate, "fhzc",
               null);
        }

        mbWin = !bFail;
        Singleton<sdUICharacter>.Instance.ShowCountDownTime2(false, 0, null);
        Singleton<sdUICharacter>.Instance.ShowCountDownTime(false, 0);

        // Dropping the reference stops UpdateArrowEffect from moving the arrow; the object itself
        // is not destroyed here.
        m_ArrowEffect = null;
        if (m_pvpRival != null)
        {
            m_pvpRival.NotifyKilled -= Singleton<sdFmTowerManager>.Instance.KillPVPRival;

            ECreatureActionState[] states = {ECreatureActionState.CREATURE_ACTION_STATE_STAY, 
                                             ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL};

            for (int i = 0; i < states.Length; ++i)
            {
                for (int j = 0; j < m_pvpRival.Retainer.Count; ++j)
                {
                    sdGameActor retainer = m_pvpRival.Retainer[j];
                    if (retainer != null)
                    {
                        retainer.AddDebuffState(states[i]);
                    }
                }
                m_pvpRival.AddDebuffState(states[i]);
            }

            m_pvpRival = null;
            mActivePet = null;
            foreach (var iter in mPetList)
            {
                sdPetProperty petProperty = iter.Value;
                if (petProperty == null)
                {
                    continue;
                }

                petProperty.Enable = false;
            }
        }

        if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
        {
            Singleton<sdGlobalDatabase>.Instance.mainChar.NotifyKilled -= KillMe;

            ECreatureActionState[] states = {ECreatureActionState.CREATURE_ACTION_STATE_STAY, 
                                             ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL};

            for (int i = 0; i < states.Length; ++i)
            {
                for (int j = 0; j < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++j)
                {
                    sdGameActor retainer = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[j];
                    if (retainer != null)
                    {
                        retainer.AddDebuffState(states[i]);
                    }
                }
                Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(states[i]);
            }
        }
        m_eCountDownType = eCountDownType.eCDT_None;
    }

    /// <summary>
    /// Starts the pre-fight wait of ms_ReadyTime seconds and loads the guidance arrow; TickEnd
    /// switches to the fight timer.
    /// </summary>
    public void StartPK()
    {
        m_eCountDownType = eCountDownType.eCDT_pvpReady;
        m_fCountDown = ms_ReadyTime;
        ResLoadParams param = new ResLoadParams();
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("Effect/MainChar/FX_UI/$Fx_Zhixiang/Fx_Zhixiang_002_prefab.prefab", OnLoadEffect, param);
    }

    /// <summary>
    /// Creates the arrow. If TickEnd already asked for it, it is shown at once with a 3 second
    /// lifetime; otherwise it waits hidden for TickEnd.
    /// </summary>
    void OnLoadEffect(ResLoadParams param, Object obj)
    {
        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        m_ArrowEffect = Object.Instantiate(obj) as GameObject;
        if (m_bArrowEffectShow)
        {
            m_ArrowEffect.SetActive(true);
            sdAutoDestory destroy = m_ArrowEffect.AddComponent<sdAutoDestory>();
            destroy.Life = 3.0f;
            m_bArrowEffectShow = false;
        }
        else
        {
            m_ArrowEffect.SetActive(false);
        }
        UpdateArrowEffect();
    }

    /// <summary>
    /// Places the arrow 1.5 units from the player toward mOtherBirthPoint in the horizontal plane
    /// and turns it to face that way. Example: a birth point straight along +Z gives direction
    /// (0,0,1) and no rotation.
    /// </summary>
    void UpdateArrowEffect()
    {
        if (m_ArrowEffect == null)
        {
            return;
        }

        sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;

        Vector3 otherBirthPoint = mOtherBirthPoint;
        Vector3 vArrowDir = otherBirthPoint - mainChar.transform.position;
        // Y is zeroed before normalizing so height differences neither tilt nor shorten the
        // offset; if both points coincide horizontally the direction is zero and the arrow sits on
        // the player.
        vArrowDir.y = 0;
        vArrowDir.Normalize();

        m_ArrowEffect.transform.position = mainChar.transform.position + vArrowDir * 1.5f;

        // Directions almost opposite to +Z use a fixed 180 degree turn about the up axis, since
        // between nearly opposite vectors the turning axis of FromToRotation is not unique.
        if (vArrowDir.z < -0.999f)
        {
            m_ArrowEffect.transform.rotation = Quaternion.AngleAxis(180.0f, new Vector3(0.0f, 1.0f, 0.0f));
        }
        else
        {
            m_ArrowEffect.transform.rotation = Quaternion.FromToRotation(new Vector3(0.0f, 0.0f, 1.0f), vArrowDir);
        }
    }

    /// <summary>
    /// Ends the wait: starts the ms_pkTime fight countdown and shows the arrow for 3 seconds, or
    /// flags it for OnLoadEffect when the arrow has not loaded yet.
    /// </summary>
    public void TickEnd()
    {
        m_fCountDown = ms_pkTime;
        m_eCountDownType = eCountDownType.eCDT_pvp;

        if (m_ArrowEffect != null)
        {
            m_ArrowEffect.SetActive(true);
            sdAutoDestory destroy = m_ArrowEffect.AddComponent<sdAutoDestory>();
            destroy.Life = 3.0f;
            m_bArrowEffectShow = false;
        }
        else
        {
            m_bArrowEffectShow = true;
        }
    }

    /// <summary>
    /// Empties the killer list only; until it is refilled SetPVPRoleInfo returns without building a
    /// rival.
    /// </summary>
    public void Clear()
    {
        m_listFmKiller.Clear();
    }

    /// <summary>
    /// Applies each tower buff in m_BuffList to the player; needs both a loaded level and a player
    /// character, otherwise it only logs.
    /// </summary>
    public void AddBuff()
    {
        if (sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null)
        {
            for (int i = 0; i < m_BuffList.Count; i++)
            {
                Singleton<sdGlobalDatabase>.Instance.mainChar.AddBuff(m_BuffList[i], 0, Singleton<sdGlobalDatabase>.Instance.mainChar);
            }
        }
        else
        {
            Debug.Log("fmTowerManager addbuff error");
        }
    }

    /// <summary>
    /// Hides the HP bars of the rival's retainers; does nothing without a rival or retainer list.
    /// </summary>
    void HideRivalPetCommonHPBar()
    {
        if (m_pvpRival == null || m_pvpRival.Retainer == null)
        {
            return;
        }

        for (int i = 0; i < m_pvpRival.Retainer.Count;++i )
        {
            m_pvpRival.Retainer[i].ShowHPBar(false);
        }
    }

    /// <summary>
    /// Tries up to three times, one second apart, to open the kill window while a small loading UI
    /// is shown, then refreshes its killer list or logs the failure. Example: a window created by
    /// the first call ends the loop after one second.
    /// </summary>
    IEnumerator ShowFmKillWndWnd()
    {
        int iTime = 0;
        sdUILoading.ActiveSmallLoadingUI(true, 10f);
        while ((null == sdUIFmTowerControl.m_UIFmTowerKillWnd) && iTime < 3)
        {
            Singleton<sdUIFmTowerControl>.Instance.ActiveFmTowerKillWnd(null);
            iTime++;
            yield return new WaitForSeconds(1f);
        }

        sdUILoading.ActiveSmallLoadingUI(false, 10f);

        if (null != sdUIFmTowerControl.m_UIFmTowerKillWnd)
        {
            sdUIFmTowerKillWnd wnd = sdUIFmTowerControl.m_UIFmTowerKillWnd.GetComponent<sdUIFmTowerKillWnd>();
            if (null != wnd)
            {
                wnd.ReflashKillersUI();
            }
            else
            {
                Debug.LogError("sdUIFmTowerKillWnd component is null");
            }
        }
        else
        {
            Debug.LogError("sdUIFmTowerKillWnd loading is failed");
        }

        yield return null;
    }
}
