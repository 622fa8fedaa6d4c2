/*
 * Holds the client-side state of the hero ranking arena and runs one PvP fight against a rival.
 * Ranking, challenge-count and worship fields, plus the rival, record, worship and rank lists,
 * hold server data, and the Notify methods raise events for the UI. A fight runs in order:
 * SetRivalInfo builds the rival's property, equipment, skill, pet and guild-buff tables,
 * InitPVPRival hooks death callbacks and loads the rival's pets, and StartPK starts the ready
 * countdown that Update turns into the fight timer. The Kill handlers check whether either side
 * still has a living actor and call PKStop, which freezes both sides and fills the result window.
 * The result reaches the server through Send_SKYRARESULT: 0 for a win, 1 for a loss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;
/// <summary>
/// One entry of the challenge record list; plain data with no behaviour of its own.
/// </summary>
public class pkRecord
{
    public ulong m_DBID;
    public string m_Name;
    public int m_WarType;           // 挑战类型 1 发起挑战 2应战
    public int m_WarResult;         // 0: 成功 1:失败
    public uint m_WarTime;          // 挑战时间（值为无符号整数）
    public int m_Rank;              // 当时的排名
    public int m_Revenge;           // 0 : 不能复仇 1：已经复仇 2：可以复仇
    public pkRecord()
    {
    }
}

public class sdWorldHeroesMgr : Singleton<sdWorldHeroesMgr>
{
    #region 会发出的事件列表
    public RefreshRivalEvent RefreshRival;                          //刷新挑战列表
    public RefreshPkRecordEvent RefreshPkRecord;                    //刷新对战记录
    public RefreshWorshipEvent RefreshWorship;                      //刷新膜拜
    public RefreshRankEvent RefreshRank;                            //刷新排行
    public RefreshShopEvent RefreshShop;                            //刷新商店
    public RefreshBuyTimeEvent RefreshBuyTime;                      //刷新购买挑战次数
    public RankChangeEvent RankChange;                              //刷新排名

    #endregion

    #region 自身属性
    public uint m_Rank;                                             //自己排名
    public uint m_PreRank;                                          //自己昨天排名
    public uint m_pkTimes;                                          //自己剩余挑战次数
    public int  m_boughtpkTimes;                                    //自己已购买挑战次数
    /// <summary>
    /// Starts at 10, and ClearData sets it back to 10; no other code in this class writes it.
    /// </summary>
    public int m_buypkTimes = 10;
    public ulong m_selfWSMoney;                                     //当前已拿膜拜金额
    public uint m_selfWSTime;                                        //当前已拿膜拜时间
    public byte m_byType;                                           //根据等级和转职次数判断是否有战斗力和转职次数排行
    public bool m_bClickRefresh = false;                            //是否点击刷新，已用于判断toggle是否激活
    public bool m_bClickWorship = false;                            //是否点击膜拜，刷新使用
    /// <summary>
    /// 127 is both the initial and the ClearData value; ClickWorship sends whatever index is stored
    /// here, so it has to hold the chosen entry before that call.
    /// </summary>
    public byte m_clickWorshipIndex = 127;                          //当前点击膜拜
    public int m_ChoiceIndex;
    /// <summary>
    /// Index into m_listRival; CreateBasePropertyTable copies hair style and skin colour from that
    /// entry, but only when the index is in range.
    /// </summary>
    public int m_RivalIndex;

    //本场战斗是否显示在战斗结算界面
    public bool m_bShowInJiesuan = false;

    /// <summary>
    /// Written by PKStop as the inverse of its failure flag, so it is true after a win and false
    /// after a loss or timeout.
    /// </summary>
    public bool mbWin;
    #endregion

    #region 请求初始化
    //是否请求挑战列表:第一次才请求
    public bool m_bRequestRival = true;

    //挑战列表
    public List<SRoleRsServerInfo> m_listRival = new List<SRoleRsServerInfo>(5);

    //对战记录
    public List<pkRecord> m_lstPKRecord = new List<pkRecord>(25);

    //膜拜列表
    public List<SRoleRsServerInfo> m_listWorship = new List<SRoleRsServerInfo>(3);

    //膜拜标记
    public List<SKYWORSHIP> m_listWorshipMark = new List<SKYWORSHIP>(3);

    //排行列表
    public List<SRoleRsServerInfo> m_listRank = new List<SRoleRsServerInfo>(10);

    //商店标记
    public Hashtable m_shopMark = new Hashtable(10);

	// 买道具列表
	public int m_nItemIndex = -1;
	#endregion

    protected sdPlayerProperty mPVPBaseProperty;
    public sdPlayerProperty PVPBaseProperty { get { return mPVPBaseProperty; } }
    // 被挑战者装备list
    protected Hashtable mPVPItemProperty;
    public Hashtable PVPItemProperty { get { return mPVPItemProperty; } }
    // 被挑战者技能list
    protected sdHashtable mPVPSkillProperty;
    public sdHashtable PVPSkillProperty { get { return mPVPSkillProperty; } }

    /// <summary>
    /// -1 means no HP value has been pushed yet. InitPVPRival resets it, so the first HP pass for a
    /// new rival always sends, since a real HP sum is never -1.
    /// </summary>
    public int LastHP = -1;

    public sdFightUi m_Fightui;
    /// <summary>
    /// Buff ids taken from the rival's guild techs, rebuilt on each SetRivalInfo call.
    /// </summary>
    protected List<int> mBuffList = new List<int>();
    public List<int> BuffList { get { return mBuffList; } }

    /// <summary>
    /// The rival's battle pets, keyed by pet UID. SetRivalInfo fills it with Enable true;
    /// ActiveAllPet loads each enabled pet and flips it to Enable false, Active true; PKStop
    /// disables all of them. GetPetGroupBuff checks team membership against this table.
    /// </summary>
    protected Dictionary<ulong, sdPetProperty> mPetList = new Dictionary<ulong, sdPetProperty>();

    // 备用的出生点
    private Vector3 mOtherBirthPoint = Vector3.zero;

    /// <summary>
    /// Length of the ready phase in seconds; when it runs out, Update switches to the fight phase
    /// and counts down ms_pkTime, 120 seconds.
    /// </summary>
    public static float ms_ReadyTime = 5.9F;
    public static float ms_pkTime = 120.0F;
    public float m_fCountDown = 0.0F;
    /// <summary>
    /// eCDT_None stops Update from counting; eCDT_pvpReady and eCDT_pvp are the two phases, always
    /// in that order.
    /// </summary>
    public eCountDownType m_eCountDownType = eCountDownType.eCDT_None;

    protected sdOtherPVPChar m_pvpRival = null;
    public sdOtherPVPChar OtherPVPChar { get { return m_pvpRival; } }

    /// <summary>
    /// Pets whose resource load was requested but whose OnLoadPet callback has not yet run.
    /// UpdateFightUI waits for zero before building the HP bar, so the bar's maximum includes every
    /// pet.
    /// </summary>
    private int m_unLoadPetCount = 0;

    /// <summary>
    /// Set when the rival side is wiped out. Update then waits 2 seconds of unscaled time before
    /// sending the win result, and SetRivalInfo clears the flag for a new fight.
    /// </summary>
    private bool m_bDelaySendMsg = false;
    private float m_fDelayCount = 0.0F;

    /// <summary>
    /// Resets only the player's own ranking fields and the rival list; the record, worship, rank
    /// and shop data and any fight state keep their values.
    /// </summary>
    public void ClearData()
    {
        m_listRival.Clear();
        //第一次才请求
        m_bRequestRival = true;

        m_Rank                  = 0;
        m_PreRank               = 0;
        m_pkTimes               = 0;
        m_boughtpkTimes         = 0;
        m_buypkTimes            = 10;
        m_selfWSMoney           = 0;
        m_selfWSTime            = 0;
        m_byType                = 0;
        m_bClickRefresh         = false;
        m_bClickWorship         = false;
        m_clickWorshipIndex     = 127;
        m_bRequestRival         = true;
    }

    void Update()
    {
        if (m_bDelaySendMsg == true)
        {
            // Unscaled time lets this delay elapse even when Time.timeScale is zero or slowed.
            m_fDelayCount += Time.unscaledDeltaTime;
            if (m_fDelayCount >= 2.0F)
            {
                // 已经过了2秒，进行消息的发送
                m_bDelaySendMsg = false;

                ulong idBoss = mPVPBaseProperty.DBID;
                // 0 reports a win here; the timeout and KillMe paths send 1.
                sdWorldHeroMsg.Send_SKYRARESULT(idBoss, 0);
            }
        }

        if (m_eCountDownType == eCountDownType.eCDT_None)
            return;

        // Uses scaled deltaTime, unlike the send delay above, so slowed game time also slows the
        // countdown.
        m_fCountDown -= Time.deltaTime;
        // Ready phase over: the timer is reloaded with ms_pkTime and both fighters have the IDLE
        // debuff state removed. The second countdown display is then hidden and the main one shows
        // the fight time.
        if (m_fCountDown < 0.0F && m_eCountDownType == eCountDownType.eCDT_pvpReady)
        {
            m_fCountDown = ms_pkTime;
            m_eCountDownType = eCountDownType.eCDT_pvp;

            Singleton<sdGlobalDatabase>.Instance.mainChar.RemoveDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);
            m_pvpRival.RemoveDebuffState(ECreatureActionState.CREATURE_ACTION_STATE_IDLE);

            Singleton<sdUICharacter>.Instance.ShowCountDownTime2(false);

            Singleton<sdUICharacter>.Instance.ShowCountDownTime(true, m_fCountDown);
        }

        // Timer ran out during the fight, which counts as a loss. Because the block above has just
        // reloaded the timer, the two blocks can't both fire in one frame.
        if (m_eCountDownType == eCountDownType.eCDT_pvp &&
            m_fCountDown < 0.0F)
        {
            m_eCountDownType = eCountDownType.eCDT_None;
            PKStop(true);

            ulong idBoss = mPVPBaseProperty.DBID;
            sdWorldHeroMsg.Send_SKYRARESULT(idBoss, 1);
        }

        // Runs only while a countdown is active; once PKStop sets the type to None, the early
        // return above also stops HP updates.
        UpdateFightUI();
    }



    /// <summary>
    /// Works in two stages. While m_Fightui is unset and all pets have loaded, it looks up the
    /// "FightUi" object and sets the boss bar's maximum to the rival's max HP plus each pet's; if
    /// the object isn't found, it retries next frame. Otherwise it sums current HP the same way and
    /// pushes the total only when it differs from LastHP. For example, a rival with 1000 max HP and
    /// two pets with 300 each gives a bar maximum of 1600.
    /// </summary>
    private void UpdateFightUI()
    {
        if (null == m_Fightui &&
            m_unLoadPetCount == 0)
        {
            GameObject fightObj = GameObject.Find("FightUi");
            if (null != fightObj)
            {
                m_Fightui = fightObj.GetComponent<sdFightUi>();

                int type = 0;
                int value = 1;
                int maxHp = OtherPVPChar.GetMaxHP();
                for (int index = 0; index < OtherPVPChar.Retainer.Count; index++)
                {
                    sdGameActor petGa = OtherPVPChar.Retainer[index];
                    if (null != petGa)
                    {
                        maxHp += petGa.GetMaxHP();
                    }
                }

                Singleton<sdUICharacter>.Instance.SetMonsterMaxHp(type, maxHp, value, string.Empty);

                if (null != m_Fightui)
                {
                    m_Fightui.ShowMonsterHp();
                    m_Fightui.SetBossName(OtherPVPChar.Name);
                }
            }
        }
        else
        {
            if (null != m_pvpRival)
            {
                int otherHp = m_pvpRival.GetCurrentHP();
                for (int index = 0; index < m_pvpRival.Retainer.Count; index++)
                {
                    sdGameActor petGa = m_pvpRival.Retainer[index];
                    if (null != petGa)
                    {
                        otherHp += petGa.GetCurrentHP();
                    }
                }
                if (LastHP != otherHp)
                {
                    LastHP = otherHp;

                    Hashtable _param = new Hashtable();
                    _param["value"] = otherHp;
                    _param["des"] = string.Empty;

                    Singleton<sdUICharacter>.Instance.SetProperty("MonsterHp", _param);
                }
                // The bar is hidden once the combined HP of rival and pets reaches zero.
                if (0 >= otherHp &&
                    null != m_Fightui)
                {
                    m_Fightui.HideMonsterHp();
                }
            }
        }
    }




    /// <summary>
    /// Called through the rival's NotifyKilled, subscribed in InitPVPRival, or with null from
    /// KillRivalPet. It unsubscribes the dying actor and returns while any rival pet still has HP.
    /// Otherwise it ends the fight as a win: PKStop(false), the HP bar is hidden, Update's 2 second
    /// delayed result send is armed, and VibrateWin is called with 500.
    /// </summary>
    public void KillPVPRival(sdActorInterface actor)
    {
        if (actor != null)
        {
            sdGameActor gameActor = (sdGameActor)actor;
            gameActor.NotifyKilled -= KillPVPRival;
        }

        for (int index = 0; index < m_pvpRival.Retainer.Count; index++)
        {
            sdGameActor petGa = m_pvpRival.Retainer[index];
            if (null != petGa)
            {
                int gikHp = petGa.GetCurrentHP();
                if (gikHp > 0)
                {
                    return;
                }
            }
        }

        m_eCountDownType = eCountDownType.eCDT_None;
        PKStop(false);

        if (null != m_Fightui)
        {
            m_Fightui.HideMonsterHp();
        }

        m_bDelaySendMsg = true;
        m_fDelayCount = 0.0F;

        Singleton<sdUICharacter>.Instance.VibrateWin(500L);
    }

    void OnFightStatistics()
    {
        //激活战斗统计窗口
        Singleton<sdUICharacter>.Instance.ShowDmgPanel();
    }
    /// <summary>
    /// Result window button: closes the window if it exists, returns to the main city and sets
    /// failType to None.
    /// </summary>
    void OnJumpWorldMap()
    {
        if (Singleton<sdUICharacter>.Instance.GetJiesuanWnd() != null)
            Singleton<sdUICharacter>.Instance.GetJiesuanWnd().SetActive(false);

        sdUICharacter.JumpToMainCity();
        Singleton<sdUICharacter>.Instance.failType = FailChooseType.None;
    }

    /// <summary>
    /// Same as OnJumpWorldMap, except that failType is set to PVP_HERO.
    /// </summary>
    void OnContinue()
    {
        if (Singleton<sdUICharacter>.Instance.GetJiesuanWnd() != null)
            Singleton<sdUICharacter>.Instance.GetJiesuanWnd().SetActive(false);

        sdUICharacter.JumpToMainCity();
        Singleton<sdUICharacter>.Instance.failType = FailChooseType.PVP_HERO;
    }

    // 自己的宠物死亡
    public void KillSelfPet(sdActorInterface actor)
    {
        // Only the dying pet's own subscription is removed here.
        if (actor != null)
        {
            sdGameActor gameActor = (sdGameActor)actor;
            gameActor.NotifyKilled -= KillSelfPet;
        }

        // The fight ends only when the main character has no HP and no own pet has any. A living
        // pet becomes the camera's follow target instead, and with no main character nothing
        // happens.
        if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
        {
            if (Singleton<sdGlobalDatabase>.Instance.mainChar.GetCurrentHP() > 0)
            {
                // 自己活着，说明没有死掉
                return;
            }
            else
            {
                // 看看有没有宠物活着
                for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++i)
                {
                    sdGameActor gameActor = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];
                    if (gameActor != null)
                    {
                        int hp = gameActor.GetCurrentHP();
                        if (hp > 0)
                        {
                            sdGameLevel.instance.mainCamera.followActor = gameActor;
                            return;
                        }
                    }
                }

                // 没有宠物、自己也死亡了
                KillMe(null);
            }
        }
    }

    // 对方宠物死亡
    public void KillRivalPet(sdActorInterface actor)
    {
        if (actor != null)
        {
            sdGameActor gameActor = (sdGameActor)actor;
            gameActor.NotifyKilled -= KillRivalPet;
        }

        // A pet death ends the fight only when every rival pet and the rival itself are at zero
        // HP; KillPVPRival(null) then takes the win path without unsubscribing anything more.
        if (null == m_pvpRival)
        {
            Debug.LogError("(DEVLOG)sdWorldHeroesMgr:KillRivalPet.m_pvpRival is null");
            return;
        }

        for (int index = 0; index < m_pvpRival.Retainer.Count; index++)
        {
            sdGameActor petGa = m_pvpRival.Retainer[index];
            if (null != petGa)
            {
                int gikHp = petGa.GetCurrentHP();
                if (gikHp > 0)
                {
                    return;
                }
            }
        }

        if (m_pvpRival.GetCurrentHP() > 0)
        {
            return;
        }

        KillPVPRival(null);
    }

    // 自己死亡
    public void KillMe(sdActorInterface actor)
    {
        // Subscribed on the main character in InitPVPRival, and also called with null from
        // KillSelfPet. A surviving own pet keeps the fight going and takes the camera; the main
        // character's own HP is not checked here.
        if (actor != null)
        {
            sdGameActor gameActor = (sdGameActor)actor;
            gameActor.NotifyKilled -= KillMe;
        }

        // 找一个存活的宠物头上
        for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++i)
        {
            sdGameActor gameActor = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];
            if (gameActor != null)
            {
                int hp = gameActor.GetCurrentHP();
                if (hp > 0)
                {
                    sdGameLevel.instance.mainCamera.followActor = gameActor;
                    return;
                }
            }
        }

        // 没有存活的宠物，结束战斗，通知服务器挑战失败
        m_eCountDownType = eCountDownType.eCDT_None;
        // Loss path: the countdown stops and the server gets result 1 at once, with no 2 second
        // delay like the win path.
        PKStop(true);

        ulong idBoss = mPVPBaseProperty.DBID;
        sdWorldHeroMsg.Send_SKYRARESULT(idBoss, 1);
    }

    /// <summary>
    /// Shared end step for win, loss and timeout. The rival is debuffed before m_pvpRival is set to
    /// null. Once it is null, any OnLoadPet callback still pending returns without spawning its
    /// pet, and HideRivalPetCommonHPBar must run before that point.
    /// </summary>
    private void PKStop(bool bFail)
    {
        if (bFail)
        {
            // 失败的话做一个战力开刷
            UIPopupWWWSingleton<UIPopupWWWManager>.Instance.AddActionCount(eWWWShowType.PVP_DEFEAT);
        }

        if (!bFail)
        {
            // 胜利，加BUFF
            Singleton<sdGlobalDatabase>.Instance.mainChar.AddBuff(52, 0, Singleton<sdGlobalDatabase>.Instance.mainChar);
        }

        HideRivalPetCommonHPBar();

        // Each callback is paired in SetJiesuanInfo with the string key passed just before it; the
        // first key gets a null callback.
        EventDelegate onContinue = new EventDelegate(OnContinue);
        EventDelegate onJWorldMap = new EventDelegate(OnJumpWorldMap);
        EventDelegate onFightStatistics = new EventDelegate(OnFightStatistics);

        m_bShowInJiesuan = true;

        //设置战斗结算回调
        Singleton<sdUICharacter>.Instance.SetJiesuanInfo(
            bFail ? ResultType.RESULT_FAIL : ResultType.RESULT_WIN,
            "jx",
            null,
            "zdtj",
            onFightStatistics,
            true,
            "fhzc",
            onJWorldMap,
            "jxtz",
            onContinue);

        mbWin = !bFail;
        
        Singleton<sdUICharacter>.Instance.ShowCountDownTime2(false);
        Singleton<sdUICharacter>.Instance.ShowCountDownTime(false, 0.0f);

        if (m_pvpRival != null)
        {
            // Both the sdPVPManager handler and the KillPVPRival handler added in InitPVPRival
            // are removed here.
            m_pvpRival.NotifyKilled -= Singleton<sdPVPManager>.Instance.KillPVPRival;
            m_pvpRival.NotifyKilled -= KillPVPRival;
            // Both debuff states are applied to each rival pet and then to the rival, the same
            // pair the main character's side gets below.
            ECreatureActionState[] actionStates = new ECreatureActionState[] { ECreatureActionState.CREATURE_ACTION_STATE_STAY, ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL };
            for (int j = 0; j < actionStates.Length; ++j)
            {
                for (int i = 0; i < m_pvpRival.Retainer.Count; ++i)
                {
                    sdGameActor plrpet = m_pvpRival.Retainer[i];
                    if (plrpet != null)
                    {
                        plrpet.AddDebuffState(actionStates[j]);
                    }
                }
                m_pvpRival.AddDebuffState(actionStates[j]);
            }

            m_pvpRival = null;

            // Every rival pet is marked disabled, so ActiveAllPet would load none of them again
            // until SetRivalInfo rebuilds the table.
            foreach(KeyValuePair<ulong , sdPetProperty> onePet in mPetList)
            {
                sdPetProperty kPet = onePet.Value as sdPetProperty;
                if(null == kPet)
                {
                    continue;
                }

                kPet.Enable = false;
            }


        }
        if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
        {
            // Only the KillMe subscription is removed from the main character. The same two debuff
            // states then go on its pets and on the character, and ClearNoSceneSaveBuff runs last.
            Singleton<sdGlobalDatabase>.Instance.mainChar.NotifyKilled -= KillMe;
            ECreatureActionState[] actionStates = new ECreatureActionState[] { ECreatureActionState.CREATURE_ACTION_STATE_STAY, ECreatureActionState.CREATURE_ACTION_STATE_LIMIT_SKILL };
            for (int j = 0; j < actionStates.Length; ++j)
            {
                for (int i = 0; i < Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer.Count; ++i)
                {
                    sdGameActor plrpet = Singleton<sdGlobalDatabase>.Instance.mainChar.Retainer[i];
                    if (plrpet != null)
                    {
                        plrpet.AddDebuffState(actionStates[j]);
                    }
                }
                Singleton<sdGlobalDatabase>.Instance.mainChar.AddDebuffState(actionStates[j]);
            }
            Singleton<sdGlobalDatabase>.Instance.mainChar.ClearNoSceneSaveBuff();
        }
        // Cleared here as well as by the callers, so a PKStop from any path leaves no countdown
        // running.
        m_eCountDownType = eCountDownType.eCDT_None;
    }

    // 初始化敌人
    public void InitPVPRival(sdOtherPVPChar pvpChar)
    {
        // A null rival returns before any hook is added or any state is reset.
        if (pvpChar == null)
            return;

        // Must follow SetRivalInfo, because ActiveAllPet loads the pets that call put into
        // mPetList. PKStop removes the subscriptions added here.
        m_pvpRival = pvpChar;
        m_pvpRival.OnlyAttackMainChar = false;
        m_pvpRival.NotifyKilled += new NotifyKilledDelegate(KillPVPRival);


        Singleton<sdGlobalDatabase>.Instance.mainChar.NotifyKilled += new NotifyKilledDelegate(KillMe);
        sdGameLevel.instance.FullAutoMode = false;
        // Resetting both makes UpdateFightUI look up the fight UI again and rebuild the HP bar for
        // this rival.
        LastHP = -1;
        m_Fightui = null;

        ActiveAllPet();
    }

    // 初始化基本属性
    public void SetRivalInfo(SRoleRsServerInfo kEnemy)
    {
        // Cancels a delayed result send left over from a previous fight before new rival data
        // replaces the tables.
        m_bDelaySendMsg = false;
        m_fDelayCount = 0.0F;

        mPVPBaseProperty = null;
        mPVPItemProperty = null;
        mPVPSkillProperty = null;

        // CreateBasePropertyTable reads m_RivalIndex, so that index has to point at this rival in
        // m_listRival before the call.
        mPVPBaseProperty = CreateBasePropertyTable(kEnemy.m_BaseInfo);
        mPVPItemProperty = CreateItemPropertyTable(kEnemy.m_Equip);
        // Skill templates are chosen from the table for the rival's job.
        sdHashtable allskill = sdConfDataMgr.Instance().m_vecJobSkillInfo[(int)kEnemy.m_BaseInfo.m_Job];
        mPVPSkillProperty = CreateSkillPropertyTable(kEnemy.m_Skills , allskill);

        mPetList.Clear();
        // 初始化宠物列表
        for (int i = 0; i < kEnemy.m_BattlePets.m_PetCnt; ++i)
        {
            // Each battle pet is cloned from the template for its TID, initialised with its slot
            // index i and given full HP and SP. Pets are keyed by UID, so a repeated UID keeps
            // only the last one.
            HeaderProto.SDBPET kPet = kEnemy.m_BattlePets.m_Pets[i];
            ulong key = kPet.m_UID;
            sdHashtable parsed_pet = sdConfDataMgr.Instance().PetProperty;
            sdPetProperty raw_pet = parsed_pet[(int)kPet.m_TID] as sdPetProperty;
            sdPetProperty p = (sdPetProperty)raw_pet.Clone();
            {
                // 初始值
                if (null != p)
                {
                    p.Init(kPet, i);
                    p.DBID = key;
                    p.MaxHP = kPet.m_MaxHP;
                    p.MaxSP = kPet.m_MaxSP;
                    p.HP = kPet.m_MaxHP;
                    p.SP = kPet.m_MaxSP;

                    p.Enable = true;
                    p.Active = false;
                    mPetList[key] = p;
                }
            }
        }

        mBuffList.Clear();
        sdHashtable _guildtechbuff = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechbuff");
        for (int i = 0; i < kEnemy.m_GuildTech.m_Count; ++i)
        {
            HeaderProto.SRSGuildTech kTech = kEnemy.m_GuildTech.m_GuildTechs[i];
            // Guild tech rows are keyed by tech id times 10000 plus level, e.g. tech 12 at level 3
            // gives 120003; a tech with no matching row adds no buff.
            int index = kTech.m_TechID * 10000 + kTech.m_Level;
            if(!_guildtechbuff.ContainsKey(index))
            {
                continue;
            }
            sdHashtable kTb = _guildtechbuff[index] as sdHashtable;
            int buffid = (int)kTb["BuffId"];
            mBuffList.Add(buffid);
        }
    }

    // 创建基本属性
    protected sdPlayerProperty CreateBasePropertyTable(HeaderProto.SRoleBaseInfo baseInfo)
    {
        sdPlayerProperty property = new sdPlayerProperty();
        property.Init(baseInfo);
        // Hair style and skin colour come from the rival list entry rather than from baseInfo;
        // when the index is out of range, the values set by Init stay.
        if (m_RivalIndex >= 0 && m_RivalIndex < m_listRival.Count)
        {
            property.HairStyle = m_listRival[m_RivalIndex].m_BaseInfo.m_HairStyle;
            property.SkinColor = m_listRival[m_RivalIndex].m_BaseInfo.m_SkinColor;
        }
        return property;
    }

    // 创建装备列表
    protected Hashtable CreateItemPropertyTable(HeaderProto.SRSRoleEquipData equip)
    {
        // Builds one sdGameItem per equipped item, keyed by item UID. Model paths, class, level,
        // quality and slot are filled only when the item config has the TID; otherwise those
        // fields keep their defaults.
        Hashtable itemTable = new Hashtable();
        for (int i = 0; i < equip.m_Count; ++i)
        {
            HeaderProto.SXITEM kItem = equip.m_EquipInfo[i];
            sdGameItem gameItem = new sdGameItem();
            gameItem.templateID = kItem.m_TID;
            gameItem.instanceID = kItem.m_UID;
            gameItem.bagIndex = 0;
            gameItem.count = kItem.m_CT;
            gameItem.upExp = kItem.m_EXP;
            gameItem.upLevel = kItem.m_UP;
            gameItem.gemNum = kItem.m_GEMCount;
            // The gem array is sized by m_GEMCount and holds each gem's TID in order.
            gameItem.gemList = new int[(int)kItem.m_GEMCount];
            for (int j = 0; j < kItem.m_GEMCount; ++j)
            {
                gameItem.gemList[j] = kItem.m_GEM[j].m_TID;
            }

            sdItemProperty itemProperty = sdConfDataMgr.Instance().GetItemById(kItem.m_TID);
            if (null != itemProperty)
            {
                gameItem.mdlPath = itemProperty.Filename;
                gameItem.femalemdlPath = itemProperty.FilenameW;
                gameItem.mdlPartName = itemProperty.FilePart;
                gameItem.anchorNodeName = sdGameActor.WeaponDummy(itemProperty.Character);
                gameItem.itemClass = itemProperty.Class;
                gameItem.subClass = itemProperty.SubClass;
                gameItem.level = itemProperty.NeedLevel;
                gameItem.quility = itemProperty.Quility;
                gameItem.equipPos = itemProperty.Character;
            }
            itemTable[kItem.m_UID] = gameItem;
        }
        return itemTable;
    }

    // 创建技能列表
    protected sdHashtable CreateSkillPropertyTable(HeaderProto.SSkillInfos skillInfos, sdHashtable AllSkill)
    {
        sdHashtable skillTable = new sdHashtable();
        for (int i = 0; i < skillInfos.m_Count; ++i)
        {
            HeaderProto.SSkillInfo kSkill = skillInfos.m_SkillsInfo[i];
            // Integer division maps a skill id to its class, e.g. 10203 gives 102; ids below 100
            // give class 0 and are skipped. A missing class is logged and skipped, while a found
            // one is cloned, marked learned and stored under the full skill id.
            int skillClass = (int)kSkill.m_SkillID / 100;
            if (skillClass == 0)
            {
                continue;
            }

            sdSkillProperty rawSkill = AllSkill[skillClass] as sdSkillProperty;
            if (null == rawSkill)
            {
                Debug.LogError("AllSkill[" + skillClass + "] is null");
            }
            else
            {
                sdSkillProperty skill = rawSkill.Clone();
                skill.IsLearn = 1;
                skillTable[(int)kSkill.m_SkillID] = skill;
            }
        }
        return skillTable;
    }

    // 创建宠物属性
    protected sdPetProperty CreatePetPropertyTable(CliProto.SPetInfo kPetInfo)
    {
        // Like the pet setup in SetRivalInfo, but built from a CliProto.SPetInfo; HP and SP start
        // at their maxima.
        sdHashtable parsed_pet = sdConfDataMgr.Instance().PetProperty;
        sdPetProperty raw_pet = parsed_pet[(int)kPetInfo.m_TemplateID] as sdPetProperty;
        sdPetProperty p = (sdPetProperty)raw_pet.Clone();
        if (null != p)
        {
            p.Init(kPetInfo);
            p.Enable = true;
            p.Active = false;
        }
        p.HP = p.MaxHP;
        p.SP = p.MaxSP;
        return p;
    }

    // 加载所有出战宠物
    protected void ActiveAllPet()
    {
        // Requests each enabled pet's resource with its DBID in userdata0 and counts it in
        // m_unLoadPetCount. Marking it Enable false and Active true means a second call won't
        // request the same pet again.
        m_unLoadPetCount = 0;
        foreach (KeyValuePair<ulong, sdPetProperty> onePet in mPetList)
        {
            sdPetProperty kPet = onePet.Value;
            if (null == kPet)
            {
                continue;
            }

            if (!kPet.Enable)
            {
                continue;
            }

            string resPath = kPet.Res;
            ResLoadParams param = new ResLoadParams();
            param.info = "pet";
            param.userdata0 = kPet.DBID;
            Singleton<sdResourceMgr>.Instance.LoadResource(resPath, new ResLoadDelegate(OnLoadPet), param);

            kPet.Enable = false;
            kPet.Active = true;
            m_unLoadPetCount++;
        }
    }

    // 宠物资源加载完成
    protected void OnLoadPet(ResLoadParams kParam, UnityEngine.Object kObj)
    {
        // Decremented before any early return, so a failed load or a finished fight still lets the
        // count reach zero and UpdateFightUI can proceed.
        m_unLoadPetCount--;
        if (kObj == null)
        {
            return;
        }

        if (m_pvpRival == null)
        {
            return;
        }

        ulong petDBID = (ulong)kParam.userdata0;
        sdPetProperty kPet = GetPetPropertyFromDBID(petDBID);
        if (null == kPet)
        {
            return;
        }

        Vector3 rivalPos = m_pvpRival.transform.position;
        Vector3 bornPos = rivalPos;
        // FollowDistance is stored in thousandths, e.g. 2500 places the pet 2.5 units from the
        // rival.
        float followDistance = kPet.FollowDistance / 1000.0F;
        sdTuiTuLogic.BornPosition(rivalPos, followDistance, ref bornPos);

        GameObject petObj = UnityEngine.Object.Instantiate(kObj, bornPos, Quaternion.identity) as GameObject;
        sdGameMonster monster = petObj.GetComponent<sdGameMonster>();
        if (null != monster)
        {
            monster.templateId = (int)kPet.TemplateID;
            monster.bornLive = true;
            monster.DBID = kPet.DBID;
            monster.Master = m_pvpRival;
            // The pet is set up as part of the rival's side: its Master is the rival, and it joins
            // the rival's Retainer list, which the HP sums and kill checks walk.
            monster.ChangeGroupID(GroupIDType.GIT_MonsterA);
            monster.Init();

            // Group buffs are worked out against the rival's team in mPetList, and each one is
            // added with the pet as its own source.
            List<int> groupBuff = GetPetGroupBuff(monster);
            if (null != groupBuff)
            {
                for (int i = 0; i < groupBuff.Count; ++i)
                {
                    int buffid = groupBuff[i];
                    monster.AddBuff(buffid, 0, monster);
                }
            }

            m_pvpRival.Retainer.Add(monster);
            monster.NotifyKilled += new NotifyKilledDelegate(KillRivalPet);
        }
    }

    // 从宠物表中得到宠物DBID
    public sdPetProperty GetPetPropertyFromDBID(ulong ulDBID)
    {
        // Returns null for an unknown DBID instead of throwing.
        if(!mPetList.ContainsKey(ulDBID))
        {
            return null;
        }
        return mPetList[ulDBID];
    }

    // 这个宠物是否在宠物队列中
    protected bool IsPetInPetTeam(int iPetTid)
    {
        // Matches by template id, so any pet of that template in the rival's team counts.
        foreach(KeyValuePair<ulong , sdPetProperty> onePet in mPetList)
        {
            sdPetProperty kPet = onePet.Value as sdPetProperty;
            if(null == kPet)
            {
                continue;
            }

            int pid = (int)kPet.TemplateID;
            if(pid == iPetTid)
            {
                return true;
            }
        }
        return false;
    }

    // 返回生效的组合id
    public List<int> GetPetGroupBuff(sdGameActor kActor)
    {
        // 检查组合列表
        sdHashtable parsedpetgroup = sdConfDataMgr.Instance().ParsedPetGroupsTable;
        // Returns null only when either config table is missing; otherwise it returns a list of
        // skill ids, which may be empty.
        if (null == parsedpetgroup)
        {
            return null;
        }
        // 检查附加效果列表
        sdHashtable parsedpetsap = sdConfDataMgr.Instance().ParsedPetSapsTable;
        if (null == parsedpetsap)
        {
            return null;
        }

        // A pet is matched only against groups with HasPet set, and any other actor only against
        // groups with HasRole set.
        bool isPet = kActor.GetActorType() == ActorType.AT_Pet;

        // 符合条件的组合列表
        List<int> listGroup = new List<int>();
        for(int i=0;i<parsedpetgroup.Count;++i)
        {
            sdHashtable parsedpet = parsedpetgroup.ValueByIndex(i) as sdHashtable;
            if(null == parsedpet)
            {
                // 不是hashtable炸了吧
                continue;
            }

            if(isPet)
            {
                bool has_pet = ((int)parsedpet["HasPet"] != 0);
                if(!has_pet)
                {
                    // 条件判断，不看了
                    continue;
                }
            }
            else
            {
                bool has_role = ((int)parsedpet["HasRole"] != 0);
                if (!has_role)
                {
                    // 条件判断，不看了
                    continue;
                }
            }

            // 看看符合不
            bool match = true;
            // A group matches when each of its four Data slots is either empty (id 0 or less) or
            // names a template in mPetList. E.g. slots 5, 7, 0, 0 need both templates 5 and 7 in
            // the team.
            for (int j = 1; j <= 4; ++j)
            {
                string petname = "Data" + j.ToString() + ".PetID";
                int petid = (int)parsedpet[petname];
                if(petid > 0 && !IsPetInPetTeam(petid))
                {
                    match = false;
                    break;
                }
            }
            if (match)
            {
                int sapid = (int)parsedpet["SapID"];
                listGroup.Add(sapid);
            }
        }

        List<int> listSkill = new List<int>();
        for (int j = 0; j < listGroup.Count; ++j)
        {
            int sapid = listGroup[j];
            System.Collections.Hashtable sap = parsedpetsap[sapid] as System.Collections.Hashtable;
            if (null == sap)
            {
                continue;
            }
            // Each matched group's sap row adds its positive ids from Skill1 to Skill6, so the
            // same id can appear more than once when two groups share it.
            for (int i = 1; i <= 6; ++i)
            {
                string skillname = "Skill" + i.ToString() + ".SkillID";
                int skillid = (int)sap[skillname];
                if (skillid > 0)
                {
                    listSkill.Add(skillid);
                }
            }
        }

        return listSkill;
    }

    /// <summary>
    /// Stores a spare spawn point; GetOtherBirthPoint returns it, and it stays zero until set.
    /// </summary>
    public void SetOtherBirthPoint(Vector3 value)
    {
        mOtherBirthPoint = value;
    }
    public Vector3 GetOtherBirthPoint()
    {
        return mOtherBirthPoint;
    }

    #region 向外派发的事件
    /// <summary>
    /// Each Notify method raises its event only when a handler is subscribed, so a call with no
    /// listeners does nothing.
    /// </summary>
    public void NotifyRefreshRival()
    {
        if (RefreshRival != null)
        {
            RefreshRival();
        }
    }

    public void NotifyRefreshPkRecord()
    {
        if (RefreshPkRecord != null)
        {
            RefreshPkRecord();
        }
    }

    public void NotifyRefreshWorship()
    {
        if (RefreshWorship != null)
        {
            RefreshWorship();
        }
    }

    public void NotifyRefreshRank()
    {
        if (RefreshRank != null)
        {
            RefreshRank();
        }
    }

    public void NotifyRankChange()
    {
        if (RankChange != null)
        {
            RankChange();
        }
    }

    public void NotifyRefreshShop(HeaderProto.ENotifyState state)
    {
        if(RefreshShop != null)
        {
            RefreshShop(state);
        }
    }

    public void NotifyRefreshBuyTime()
    {
        if(RefreshBuyTime != null)
        {
            RefreshBuyTime();
        }
    }
    #endregion

    public void StartPK()
    {
        // Starts only the ready phase and leaves the rest to Update. Because the phase switch
        // there uses m_pvpRival, this call belongs after InitPVPRival.
        m_eCountDownType = eCountDownType.eCDT_pvpReady;
        m_fCountDown = ms_ReadyTime;
    }

    private void HideRivalPetCommonHPBar()
    {
        // Hides the HP bar over each actor in the rival's Retainer list; PKStop calls this while
        // m_pvpRival is still set.
        if (this.m_pvpRival == null || this.m_pvpRival.Retainer == null)
            return;

        for (int i = 0; i < m_pvpRival.Retainer.Count; ++i)
        {
            m_pvpRival.Retainer[i].ShowHPBar(false);
        }
    }

    public void ClickWorship()
    {
        // Marks the click before sending m_clickWorshipIndex to the server.
        m_bClickWorship = true;
        sdWorldHeroMsg.Send_CS_SKY_RANK_WORSHIP_RPT(m_clickWorshipIndex);
    }

}
