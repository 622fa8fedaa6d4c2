/*
 * Stage-selection window. Show restores the last campaign, difficulty and stage from
 * sdUICharacter, builds the map panel (loading and instantiating its prefab on first use) and
 * caches the reward and pet-slot widgets. Pressing a stage stores its level data, fills rewards,
 * cost and pet slots, and requests the rank list. Pressing Start asks for buff confirmation, then
 * applies a two-second repeat guard and checks energy and special-stage access before sending the
 * level request to the server. Update watches a global flag and, once it is set, switches straight
 * to the current stage's scene on the client. Hide closes every map and returns the player to
 * town.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using static CliProto;
using static HeaderProto;

public class StageWnd : CBaseUI
{
    /// <summary>
    /// Number of drop slots, matching the LabelDrop/bt_dropout1..3 children looked up in
    /// InitStageWnd.
    /// </summary>
    private const int MAX_REWARD_ITEM_COUNT = 3;
    /// <summary>
    /// Also the count of pet_slot_0..5 children and the length of both slot arrays.
    /// </summary>
    private const int MAX_PET_SLOT = 6;					//펫 확장가능 최대수.
    // Stage 스크롤을 위한 인스턴스
    public GameObject m_StagePrefabPos;

    /// <summary>
    /// Instance of the current StageMap prefab under m_StagePrefabPos. It is set when an existing
    /// clone is found, or right after LoadMapWnd instantiates one.
    /// </summary>
    private GameObject m_MapPanel;
    /// <summary>
    /// Looked up in InitStageWnd; SetRewardItem skips it when it is null.
    /// </summary>
    private UILabel m_RewardExpLabel;
    /// <summary>
    /// Real time of the last accepted start attempt; StartGame compares against it to reject
    /// repeated presses.
    /// </summary>
    private float m_LastHitTime;

    // Start버튼 비용
    public UILabel m_StageCost;

    // 스테이지 정보
    private sdLevelProperty curStageInfo;

    // 랭커 목록
    public StageRankPanel m_RankPanel;

    // 버프 목록
    public StageBuffPanel m_BuffPanel;

    /// <summary>
    /// Rebuilt in InitStageWnd with one entry per drop slot, where index i maps to bt_dropout(i+1).
    /// </summary>
    public List<RewardInfo> m_RewardList = new List<RewardInfo>();

    /// <summary>
    /// Head widgets for the pet slots, filled only when an sp_pet child exists; entries left null
    /// are skipped by Refresh_my_pet.
    /// </summary>
    private sdUIPetHead[] m_Pet_slot = new sdUIPetHead[MAX_PET_SLOT];
    /// <summary>
    /// Frame sprites per pet slot, written by Open_slot; null entries are skipped.
    /// </summary>
    private UISprite[] m_spPet_slot_mark = new UISprite[MAX_PET_SLOT];
    public StageWnd()
    {

    }
    public override eUI Get_ui_type()
    {
        return eUI.STAGE;
    }
    /// <summary>
    /// Order matters: InitStageWnd must run before Refresh_my_pet, because it fills the pet-slot
    /// arrays that the refresh writes into.
    /// </summary>
    public override void Show()
    {
        base.Show();
        sdGameLevel.instance.worldmapCamera.SetActive(true);

        InitStageWnd(Singleton<sdUICharacter>.Instance.iLastCampaignID, Singleton<sdUICharacter>.Instance.iCampaignDifficulty, Singleton<sdUICharacter>.Instance.iActiveIdx);
        sdTownTopUI.ThisComponent().SetInfo(true, MapWnd.GetMapName(Singleton<sdUICharacter>.Instance.iLastCampaignID));

        Singleton<sdNewPetMgr>.Instance.Set_current_book(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL);
        Refresh_my_pet();
    }
    /// <summary>
    /// Only stores the three values. Show reads the same sdUICharacter fields, so they take effect
    /// the next time the window is shown.
    /// </summary>
    public override void Refresh(ResLoadParams _param)
    {
        Singleton<sdUICharacter>.Instance.iLastCampaignID = (int)_param.userdata0;
        Singleton<sdUICharacter>.Instance.iCampaignDifficulty = (int)_param.userdata1;
        Singleton<sdUICharacter>.Instance.iActiveIdx = (int)_param.userdata2;
    }
    /// <summary>
    /// OnClose also deactivates this window's GameObject. After that, the top bar and world map
    /// camera are turned off and the player is flagged as back in town.
    /// </summary>
    public override void Hide()
    {
        OnClose();
        sdTownTopUI.ThisComponent().SetInfo(false, String.Empty);
        sdGameLevel.instance.worldmapCamera.SetActive(false);

        Singleton<sdUICharacter>.Instance.IsTown = true;
    }
    public override bool Back()
    {
        return true;
    }
    void Start()
    {
    }
    void Update()
    {
        // Polled every frame; when the global flag equals 1, the window jumps directly into the
        // current stage's scene. curStageInfo must be set by then, since its ID and ShowName are
        // read directly.
        bool bTuituPanel = Singleton<sdGlobalDatabase>.Instance.TuituAck == 1 ? true : false;
        if (bTuituPanel)
        {
            // Cleared first so the switch fires once per flag rather than on every frame.
            Singleton<sdGlobalDatabase>.Instance.TuituAck = 0;
            string MapCode = String.Empty;
            string MapScene = String.Empty;
            // Linear search for the current stage's entry; if none matches, both strings stay
            // empty.
            for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
            {
                if (sdLevelInfo.levelInfos[i].ID == curStageInfo.ID)
                {
                    string MapPath = sdLevelInfo.levelInfos[i].Scene;
                    // The bundle name is the scene path plus the suffix, e.g. path Levels/Forest
                    // gives Levels/Forest.unity.unity3d.
                    MapCode = MapPath + ".unity.unity3d";
                    int index = MapPath.LastIndexOf("/");
                    // The scene name is the text after the last slash, so Levels/Forest gives
                    // Forest. With no slash, LastIndexOf returns -1 and the whole path is kept.
                    MapScene = MapPath.Substring(index + 1);
                    break;
                }
            }
            sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.None, curStageInfo.ShowName,null,String.Empty,String.Empty);
            sdUICharacter.SwitchSceneOnlyClient(MapCode, MapScene);
        }

        // When EyeUtil.__DebugKeyUp reports Escape, the window is deactivated directly without
        // going through Hide.
        if (EyeUtil.__DebugKeyUp(KeyCode.Escape))
        {
            this.gameObject.SetActive(false);
        }


    }
    /// <summary>
    /// Runs on every Show, so the widget lookups are repeated each time. Clearing m_RewardList
    /// first keeps it at exactly three entries.
    /// </summary>
    public void InitStageWnd(int _levelID, int _difficulty, int _selectedStage = -1)
    {
        Debug.Log("StageWnd - InitStageWnd");

        // 맵 초기화
        LoadMap(_levelID, _difficulty, _selectedStage);

        // reward list
        m_RewardList.Clear();

        for (int i = 0; i < MAX_REWARD_ITEM_COUNT; ++i)
        {
            RewardInfo info = new RewardInfo();

            // Drop slots are named from 1, so loop index 0 maps to bt_dropout1.
            info.rewardIcon = transform.FindChild("LabelDrop/bt_dropout" + (i + 1)).GetComponent<sdItemIcon>();
            info.rewardName = transform.FindChild("LabelDrop/bt_dropout" + (i + 1) + "/name").GetComponent<UILabel>();
            info.rewardCount = transform.FindChild("LabelDrop/bt_dropout" + (i + 1) + "/count").GetComponent<UILabel>();

            m_RewardList.Add(info);
        }

        Transform tPet = this.transform.FindChild("sp_pet");
        if (tPet != null)
        {
            for (int i = 0; i < MAX_PET_SLOT; ++i)
            {
                // Pet slots are named from 0, unlike the drop slots: pet_slot_0 to pet_slot_5.
                Transform slot = EyeUtil.FindChild(tPet, "pet_slot_" + i);
                m_Pet_slot[i] = EyeUtil.FindChild(slot, "$PetHead").GetComponent<sdUIPetHead>();
                m_spPet_slot_mark[i] = EyeUtil.FindChild(slot, "sp_mark").GetComponent<UISprite>();
            }
        }
        // EXP reward label
        m_RewardExpLabel = transform.FindChild("LabelDrop/Exp/value_label").GetComponent<UILabel>();

    }

    /// <summary>
    /// Reuses an already-instantiated map panel if one is present. Otherwise it requests the
    /// prefab, and LoadMapWnd calls back into this method after instantiating it, so the second
    /// pass takes the first branch.
    /// </summary>
    public void LoadMap(int _levelID, int _difficulty, int _selectedStage = -1)
    {
        Debug.Log("_levelID :" + _levelID);

        // Instantiate names copies with a (Clone) suffix, and this lookup relies on that to find a
        // map created by LoadMapWnd.
        Transform mapPanel = m_StagePrefabPos.transform.FindChild("StageMap_" + _levelID + "(Clone)");
        if (mapPanel != null)
        {
            m_MapPanel = mapPanel.gameObject;

            MapWnd mapWnd = m_MapPanel.GetComponent<MapWnd>();
            if (mapWnd != null)
            {
                mapWnd.InitMapwnd(_levelID, _difficulty, _selectedStage);
                mapWnd.gameObject.SetActive(true);
            }
        }
        else
        {
            // The level, difficulty and selected stage ride along in the params so the callback
            // can repeat this call with the same arguments.
            ResLoadParams resParams = new ResLoadParams();
            resParams.info = "MapPanel";
            resParams.userdata0 = _levelID;
            resParams.userdata1 = _difficulty;
            resParams.userdata2 = _selectedStage;

            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Home/Stage/StageMap_" + _levelID + ".prefab", LoadMapWnd, resParams);

        }


    }

    /// <summary>
    /// Resource-load callback. A null object only logs an error and leaves any previous map panel
    /// in place.
    /// </summary>
    private void LoadMapWnd(ResLoadParams param, UnityEngine.Object obj)
    {
        Debug.Log("StageWnd - LoadMapWnd");

        if (obj == null)
        {
            string msg = "Load FAILED = " + param.info;
            Debug.LogError(msg);
            return;
        }

        // Only the MapPanel request tag is handled; other tags are ignored.
        if (param.info == "MapPanel")
        {
            m_MapPanel = Instantiate(obj) as GameObject;
            // Parenting under m_StagePrefabPos puts the new map where the next LoadMap lookup
            // searches for it. Scale and position are then reset to fit the parent.
            m_MapPanel.transform.parent = m_StagePrefabPos.transform;
            m_MapPanel.transform.localScale = Vector3.one;
            m_MapPanel.transform.localPosition = new Vector3(0, 0, 0);

            LoadMap((int)param.userdata0, (int)param.userdata1, (int)param.userdata2);
        }


    }

    /// <summary>
    /// The steps run in this order because SetRewardItem and SetStageCost both read curStageInfo,
    /// which SetCurStageInfo sets first.
    /// </summary>
    public void OnStageBtnPress(int _stageID)
    {
        Debug.Log("StageWnd - OnStageBtnPress");

        // Stage Info
        SetCurStageInfo(_stageID);

        // Stage Reward
        SetRewardItem();

        Refresh_my_pet();

        // Stage Cost
        SetStageCost(_stageID);
        // Rank List
        sdRankLisrMsg.Send_CS_STAGE_RANK_LIST_REQ(_stageID);
    }

    /// <summary>
    /// GetComponentsInChildren returns only active transforms by default, the root included. So
    /// this hides every visible StageMap_ child, and maps already inactive are simply not visited.
    /// </summary>
    public void OnClose()
    {
        Debug.Log("StageWnd - OnClose");
        if (m_StagePrefabPos != null)
        {
            Transform[] trMaps = m_StagePrefabPos.GetComponentsInChildren<Transform>();

            foreach (Transform map in trMaps)
            {
                if (map.name.Contains("StageMap_"))
                {
                    map.gameObject.SetActive(false);
                }
            }
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// With a buff selected, the player must confirm first, and StartGame runs as the OK callback;
    /// otherwise the game starts at once.
    /// </summary>
    public void OnStartBtnPress()
    {
        if (null != m_BuffPanel &&
            m_BuffPanel.m_CurSelectedbuff != 0)
        {
            Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6769"), StartGame, null, 0, -710f);
        }
        else
        {
            StartGame();
        }

    }

    /// <summary>
    /// Repeat guard: a call within two seconds of the last accepted one returns early. For example,
    /// a last hit at 10.0 and now 11.5 gives 1.5, which is under 2.0, so the call is dropped.
    /// </summary>
    private void StartGame()
    {
        // 중복 터치 막기
        if (Time.realtimeSinceStartup - m_LastHitTime < 2.0f)
            return;

        Debug.Log("StageWnd - game start");

        // The timestamp is set before the later checks. A press rejected for a missing stage or
        // low energy therefore also blocks retries for two seconds.
        m_LastHitTime = Time.realtimeSinceStartup;

        // 스테이지 정보 check
        if (curStageInfo == null)
        {
            Debug.LogError("Curretn stage info is null");
            return;
        }
                
        // An energy cost above the character's current EP opens the purchase panel instead of
        // starting the stage.
        if (curStageInfo.Energy > Singleton<sdGlobalDatabase>.Instance.mainChar.Property.EP)
        {
            Singleton<BuyActionPanel>.Instance.OpenPanel();
            return;
        }
        
        // special level에 대한 체크
        bool bIsSpecialStage = Singleton<eyeLevelMgr>.Instance.IsSpecialLevel(curStageInfo.ID);

        // isSpecialStageStart shows the player a message itself when it returns false.
        if (bIsSpecialStage && !isSpecialStageStart())
            return;
                
        //Send To Server
        Singleton<sdNewPetMgr>.Instance.OnEnterLevel();	//펫정보 갱신.

        CS_LEVEL_REQ p = new CS_LEVEL_REQ();
        p.m_LevelBattleType = 0;
        p.m_LevelID = (uint)curStageInfo.ID;
        // The stored difficulty is one lower than the UI value, e.g. campaign difficulty 1 becomes
        // 0.
        Singleton<sdGlobalDatabase>.Instance.LevelDifficulty = Singleton<sdUICharacter>.Instance.iCampaignDifficulty-1;
        sdLevelInfo.SetCurLevelId((int)p.m_LevelID);

        //사용하기로 선택한 버프 
        if(null!= m_BuffPanel)
        {
            // Without a buff panel, the request keeps its default buff ID.
            p.m_BuffID = (uint)m_BuffPanel.m_CurSelectedbuff;
        }

        // The current level ID is recorded locally right after the send call.
        SDNetGlobal.SendMessageWaitRecv(p, 2007);

        Singleton<sdUICharacter>.Instance.iCurrentLevelID = (int)p.m_LevelID;
    }

    /// <summary>
    /// Fills up to three drop slots from curStageInfo.Drop, plus the EXP label; does nothing when
    /// no stage is selected.
    /// </summary>
    private void SetRewardItem()
    {
        if (curStageInfo == null)
            return;

        // Takes the smaller of the drop count and three. With 2 drops this gives 2, so slot index
        // 2 is hidden; with 5 drops it gives 3, and the extra drops are not shown.
        int nDropMax = 3 > curStageInfo.Drop.Length ? curStageInfo.Drop.Length : MAX_REWARD_ITEM_COUNT;

        for (int i = 0; i < MAX_REWARD_ITEM_COUNT; ++i)
        {
            // A drop ID of 0, or a slot past nDropMax, is empty, so its icon is hidden and its text cleared.
            if (i < nDropMax && curStageInfo.Drop[i] != 0)
            {
                // Guards against m_RewardList holding fewer than three entries, e.g. before
                // InitStageWnd has run.
                if (m_RewardList.Count > i)
                {
                    m_RewardList[i].rewardIcon.gameObject.SetActive(true);

                    // item icon
                    m_RewardList[i].rewardIcon.SetInfo((ulong)(uint)curStageInfo.Drop[i], 1);

                    // item name
                    m_RewardList[i].rewardName.text = GetItemNameByTemplateID((uint)curStageInfo.Drop[i]);

                    // item count
                    m_RewardList[i].rewardCount.text = String.Empty;
                }
            }
            else
            {
                if (m_RewardList.Count > i)
                {
                    m_RewardList[i].rewardIcon.gameObject.SetActive(false);
                    m_RewardList[i].rewardName.text = String.Empty;
                    m_RewardList[i].rewardCount.text = String.Empty;
                }
            }
        }

        // EXP 보상 수치 보여주기
        if (m_RewardExpLabel != null)
        {
            m_RewardExpLabel.text = curStageInfo.Experience.ToString();
        }
    }

    /// <summary>
    /// Called from Show and on each stage press. It binds each slot's equipped pet DB ID to its
    /// head widget, then sets the slot frames by main-character level.
    /// </summary>
    public void Refresh_my_pet()
    {
        for (int slot_idx = 0; slot_idx < MAX_PET_SLOT; ++slot_idx)
        {
            //장착중인 펫.
            UInt64 pet_dbid = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(slot_idx);
            if (m_Pet_slot != null && null != m_Pet_slot[slot_idx])
            {
                m_Pet_slot[slot_idx].SetPetHead(pet_dbid, false);
            }
        }

        // Level stays 0 without a main character, so slots 1 to 5 are passed as closed.
        int _level = 0;
        sdMainChar mChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
        if (mChar != null)
        {
            _level = mChar.Level;
        }

        // When the IsLevelValid check fails, every slot is passed false. Otherwise slot 0 is
        // passed true, slot 1 from level 10 and slots 2 to 5 from level 20; e.g. level 15 passes
        // true for slots 0 and 1 only.
        if (sdWorldMapPath.IsLevelValid(12011) == false)	//오픈 안되어있으면.
        {
            for (int slot_idx = 0; slot_idx < MAX_PET_SLOT; slot_idx++)
            {
                Open_slot(slot_idx, false);
            }
        }
        else	//펫 슬롯 오픈상태.
        {
            Open_slot(0, true);

            if (_level < 10)
                Open_slot(1, false);
            else
                Open_slot(1, true);

            if (_level < 20)
            {
                for (int slot_idx = 2; slot_idx < MAX_PET_SLOT; slot_idx++)
                {
                    Open_slot(slot_idx, false);
                }
            }
            else
            {
                for (int slot_idx = 2; slot_idx < MAX_PET_SLOT; slot_idx++)
                {
                    Open_slot(slot_idx, true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the stage's energy cost, the same value StartGame compares against EP.
    /// </summary>
    private void SetStageCost(int _stageID)
    {
        if (m_StageCost != null && curStageInfo != null)
        {
            m_StageCost.text = curStageInfo.Energy.ToString();
        }
    }

    /// <summary>
    /// Stage ID 0 clears both the selection and the saved level. Any other ID is looked up, and a
    /// null result for an unknown ID is stored and saved as-is, so later steps see no stage.
    /// </summary>
    private void SetCurStageInfo(int _stageID)
    {
        if (_stageID == 0)
        {
            curStageInfo = null;
            Singleton<eyeLevelMgr>.Instance.ClearLevel(sdGameLevel.LevelType.None);
            return;
        }

        curStageInfo = GetDungeonInfo(_stageID);
        Singleton<eyeLevelMgr>.Instance.SaveLevel(sdGameLevel.LevelType.None, curStageInfo);

    }

    public void SetRankList()
    {
        if (m_RankPanel != null)
        {
            m_RankPanel.SetStageRankList();
        }
    }

    /// <summary>
    /// Linear search that skips null entries. The first match wins, and it returns null when no ID
    /// matches.
    /// </summary>
    sdLevelProperty GetDungeonInfo(int _ID)
    {
        sdLevelProperty result = null;
        foreach (var tmp in sdLevelInfo.levelInfos)
        {
            if (tmp == null)
                continue;

            if (tmp.ID == _ID)
            {
                result = tmp;
                break;
            }
        }

        return result;
    }

    /// <summary>
    /// Prefixes the item name with a colour tag chosen by item quality, so the text reads
    /// [hex]Name.
    /// </summary>
    private string GetItemNameByTemplateID(uint templateID)
    {
        sdItemProperty item = sdConfDataMgr.Instance().GetItemById((int)templateID);
        string hexColor = sdConfDataMgr.Instance().GetColorHex(sdConfDataMgr.Instance().GetItemQuilityColor(item.Quility));

        return string.Format("[{0}]{1}", hexColor, item.ShowName);
    }

    private void Open_slot(int _idx, bool _is_open)
    {
        if (m_spPet_slot_mark != null && null != m_spPet_slot_mark[_idx])
        {
            m_spPet_slot_mark[_idx].spriteName = "petframe2";
        }
    }


    /// <summary>
    /// Returns true when eyeLevelMgr reports the special stage open. Otherwise it shows a localized
    /// message line and logs a warning before returning false. It reads curStageInfo, so it is only
    /// reached after StartGame's null check.
    /// </summary>
    private bool isSpecialStageStart()
    {
        bool bIsOpen = Singleton<eyeLevelMgr>.Instance.IsSpecialStageOpen(curStageInfo.ID);

        if (bIsOpen)
            return true;

        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6771"));

        Debug.LogWarning("Special stage is not open");

        return false;
    }
}
