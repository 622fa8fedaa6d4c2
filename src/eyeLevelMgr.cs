/*
 * Manages scene switching on the client. A table of sdLevelProperty records keyed by level type
 * feeds SwitchScene, which turns a record's Scene path into an asset bundle path and a level name
 * for BundleGlobal. LoadScene instead reads the scene type stored in sdGlobalDatabase, picks
 * either a fixed bundle or a party dungeon from the team scenes config, and hooks onLoadEnd to
 * sdGameLevel.notifyLevelStart. onLoadEnd then reports the main character's entry position to the
 * server with CS_ENTERSCENE. The remaining methods look up level properties by ID and test them
 * against season events from eyeSeasonEventMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eyeLevelMgr : Singleton<eyeLevelMgr>
{
    /// <summary>
    /// Keyed by level type with an initial capacity of 22. A type that was never saved is absent,
    /// while ClearLevel keeps the key and stores a null value.
    /// </summary>
    private Dictionary<sdGameLevel.LevelType, sdLevelProperty> m_dicLevel = new Dictionary<sdGameLevel.LevelType, sdLevelProperty>(22);

    /// <summary>
    /// Uses the dictionary indexer, so a type never passed to SaveLevel throws
    /// KeyNotFoundException, whereas a cleared type returns null.
    /// </summary>
    public sdLevelProperty GetLevel(sdGameLevel.LevelType level)
    {
        return m_dicLevel[level];
    }

    /// <summary>
    /// Overwrites any record already stored for the type.
    /// </summary>
    public void SaveLevel(sdGameLevel.LevelType level, sdLevelProperty pro)
    {
        m_dicLevel[level] = pro;
    }

    public void ClearLevel(sdGameLevel.LevelType level)
    {
        m_dicLevel[level] = null;
    }



    /// <summary>
    /// Proceeds only when the database's TuituAck equals 1 and a non-null record is stored.
    /// Resetting TuituAck to 0 before loading means a repeated call does nothing until it is set
    /// back to 1.
    /// </summary>
    public void SwitchScene(sdGameLevel.LevelType level)
    {
        if (Singleton<sdGlobalDatabase>.Instance.TuituAck != 1) return;

        // This is an indexer lookup, so an unsaved type throws here rather than reaching the null
        // check below.
        sdLevelProperty property = m_dicLevel[level];

        if (property == null)
        {
            Debug.LogError("Current level type is null : " + level.ToString());
            return;
        }

        Singleton<sdGlobalDatabase>.Instance.TuituAck = 0;
        string path = string.Empty;
        string name = string.Empty;

        // Example: Scene "Level/guidemap/Foo/$Foo" gives the path
        // "Level/guidemap/Foo/$Foo.unity.unity3d" and the name "$Foo". With no slash, LastIndexOf
        // returns -1 and the name is the whole Scene string.
        path = property.Scene + ".unity.unity3d";
        int pos = property.Scene.LastIndexOf("/");
        name = property.Scene.Substring(pos + 1);

        // Shows the loading UI with the record's ShowName before the bundle load starts.
        sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.None, property.ShowName);
        SwitchSceneOnlyClient(path, name);
    }

    /// <summary>
    /// Bundle load entry used by SwitchScene. For "$SelectRole" it only resets the head-display
    /// flag; for other levels it changes the flag and releases the UI only when EyeGlobal reports
    /// the current map as the world map.
    /// </summary>
    public void SwitchSceneOnlyClient(string bundlePath, string levelName)
    {
        // 전장 이외의 지역에선 head 위에 플레이어 이름과 명예등급을 표시하지 않도록 한다.
        if ( levelName == "$SelectRole" )
            sdActorMsg.DisappearFlag = (byte)0;
        else
        {
            if ( EyeGlobal.IsWorldMap("now") )
            {
                sdActorMsg.send_CS_DISAPPEAR_FLAG_NTF(true);
                Singleton<UIControlManager>.Instance.ReleaseUI();
            }
        }

        Singleton<BundleGlobal>.Instance.StartLoadBundleLevel(bundlePath, levelName);
    }



    /// <summary>
    /// Linear search of sdLevelInfo.levelInfos that returns the first record whose ID matches, or
    /// null when none does.
    /// </summary>
    public sdLevelProperty GetLevelProperty(int iLevel)
    {
        for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
        {
            if (sdLevelInfo.levelInfos[i].ID == iLevel)
                return sdLevelInfo.levelInfos[i];
        }
        return null;
    }

    /// <summary>
    /// Both values are cast to uint, so the default SceneID of -1 is sent as 4294967295.
    /// </summary>
    public void SendLevelRequest(SEVER_LEVEL Type, int SceneID = -1)
    {
        CliProto.GSPKG_SWITCHSCENE_REQ msg = new CliProto.GSPKG_SWITCHSCENE_REQ();
        msg.m_SceneTemplateID = (uint)Type;
        msg.m_SceneID = (uint)SceneID;

        SDNetGlobal.SendMessage(msg);
    }

    /// <summary>
    /// True only for a known level whose SID is non-zero.
    /// </summary>
    public bool IsSpecialLevel(int iLevel)
    {
        sdLevelProperty levelprop_special = Singleton<eyeLevelMgr>.Instance.GetLevelProperty(iLevel);
        if (levelprop_special != null && 0 != levelprop_special.SID)
            return true;

        return false;
    }

    /// <summary>
    /// True only when the level's SID is non-zero, equals the m_EventValue of the team season event
    /// config, and IsActiveSeasonEvent reports that event as active. bTemp is always true, so the
    /// last test simply requires isActiveEvent.
    /// </summary>
    public bool IsSpecialPartyDungeonOpen(int iLevel)
    {
        bool bTemp = true;
        sdLevelProperty levelprop_special = Singleton<eyeLevelMgr>.Instance.GetLevelProperty(iLevel);
        System.TimeSpan _leftTime;

        bool isActiveEvent = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Team, out _leftTime);
        HeaderProto.SSeasonEventConfig eventConfig = Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo(HeaderProto.ESeasonEventType.ESeasonEventType_Team);

        if (levelprop_special != null && eventConfig != null && levelprop_special.SID != 0
            && levelprop_special.SID == eventConfig.m_EventValue && bTemp == isActiveEvent)
            return true;

        return false;
    }


    /// <summary>
    /// Same test as IsSpecialPartyDungeonOpen, but against the stage season event.
    /// </summary>
    public bool IsSpecialStageOpen(int iLevel)
    {
        bool bTemp = true;
        sdLevelProperty levelprop_special = Singleton<eyeLevelMgr>.Instance.GetLevelProperty(iLevel);
        System.TimeSpan _leftTime;

        bool isActiveEvent = Singleton<eyeSeasonEventMgr>.Instance.IsActiveSeasonEvent(HeaderProto.ESeasonEventType.ESeasonEventType_Stage, out _leftTime);
        HeaderProto.SSeasonEventConfig eventConfig = Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo(HeaderProto.ESeasonEventType.ESeasonEventType_Stage);
        
        if (levelprop_special != null && eventConfig != null && levelprop_special.SID != 0
            && levelprop_special.SID == eventConfig.m_EventValue && bTemp == isActiveEvent)
            return true;

        return false;
    }



    /// <summary>
    /// Chooses the scene from sdGlobalDatabase.SceneType. Types 0 and 4 load nothing, the listed
    /// types load fixed bundles, and any other type is looked up as a party dungeon.
    /// </summary>
    public void LoadScene()
    {
        uint levelID  = Singleton<sdGlobalDatabase>.Instance.SceneId;
        uint levelType = Singleton<sdGlobalDatabase>.Instance.SceneType;

   

        switch (levelType)
        {
            case 0: //MENU
                break;
            // Types 1 and 2 both load the world map and set the current level ID to 1000.
            case 1:
            case 2:
                sdUICharacter.Instance.iCurrentLevelID = 1000;
                // Each loading branch subscribes onLoadEnd, so CS_ENTERSCENE is sent once
                // sdGameLevel signals the level start.
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/worldmap_3/$worldmap_3.unity.unity3d", "$worldmap_3");
                break;
            case 3:
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/Abattoir_3/$Abattoir_3.unity.unity3d", "$Abattoir_3");
                break;
            case 4:
                break;
            // Tutorial scene: sets the current level ID to 1 and reports the tutorial start to
            // EyeSDK after the load is requested.
            case 5:
                sdUICharacter.Instance.iCurrentLevelID = 1;
                sdGameLevel.notifyLevelStart += onLoadEnd;
                string path = string.Format("Level/guidemap/Tutorial_1/{0}.unity.unity3d", "$Tutorial_1");
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel(path, "$Tutorial_1");

                EyeSDK.SendEventOfAdjust(eAdjustName.Tutorial_Start);
                break;
            // Types 10 to 12 mark the next level as PVP_Sync before loading; type 90 marks it as
            // Guild.
            case 10:
                sdGameLevel.NextLevelType = sdGameLevel.LevelType.PVP_Sync;
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/Abattoir/$Abattoir_1.unity.unity3d", "$Abattoir_1");
                break;
            case 11:
                sdGameLevel.NextLevelType = sdGameLevel.LevelType.PVP_Sync;
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/Abattoir_2/$Abattoir_2.unity.unity3d", "$Abattoir_2");
                break;
            case 12:
                sdGameLevel.NextLevelType = sdGameLevel.LevelType.PVP_Sync;
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/Tower/SealTower_1F/$SealTower_1F.unity.unity3d", "$SealTower_1F");
                break;
            case 90:
                sdGameLevel.NextLevelType = sdGameLevel.LevelType.Guild;
                sdGameLevel.notifyLevelStart += onLoadEnd;
                Singleton<BundleGlobal>.Instance.StartLoadBundleLevel("Level/guidemap/GuildScene/$GuildScene.unity.unity3d", "$GuildScene");
                break;
            default:
                LoadPartyDungeonScene(levelType);
                break;
        }
    }

    /// <summary>
    /// Walks the team scenes table until an entry's SceneResourceID equals SceneType, then makes
    /// that entry's LevelID current and loads the Scene of its level property. Nothing is loaded
    /// when the table is null or no entry matches.
    /// </summary>
    public void LoadPartyDungeonScene(uint SceneType)
    {
        sdHashtable kTable = sdConfDataMgr.Instance().GetTeamScenesList();
        if (kTable == null)
        {
            return;
        }

        // The enumerator advances once per counter step, so at most Count entries are visited.
        // Each key is parsed back to int to index the table.
        System.Collections.IDictionaryEnumerator dicEnumerator = kTable.KeyTable.GetEnumerator();
        for (int i = 0; i < kTable.Count; i++)
        {
            if (dicEnumerator.MoveNext())
            {
                int key = int.Parse(dicEnumerator.Key.ToString());
                sdHashtable kValue = kTable[key] as sdHashtable;
                if ((int)kValue["SceneResourceID"] == SceneType)
                {
                    int LevelID = (int)kValue["LevelID"];
                    sdUICharacter.Instance.iCurrentLevelID = LevelID;
                    sdGameLevel.notifyLevelStart += onLoadEnd;
                    string bundlePath = GetLevelProperty(LevelID).Scene;
                    string name = string.Empty;
                    if (null == bundlePath || string.Empty == bundlePath)
                    {
                        Debug.LogError("Can't find Scene Load Path");
                        return;
                    }
                    // The name starts at the first '$'. For example, Scene
                    // "Level/Dungeon/D1/$D1_a" gives the name "$D1_a" and the bundle
                    // "Level/Dungeon/D1/$D1_a.unity.unity3d".
                    int lastIndex = bundlePath.IndexOf("$");
                    name = bundlePath.Substring(lastIndex);

                    bundlePath += ".unity.unity3d";
                    Singleton<BundleGlobal>.Instance.StartLoadBundleLevel(bundlePath, name);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Runs through notifyLevelStart. mainChar must be set by then, because the entry position and
    /// facing are read from its transform.
    /// </summary>
    public void onLoadEnd()
    {
        EyeUtil.Log("onLoadEnd CS_ENTERSCENE");

        if (null != Singleton<sdGlobalDatabase>.Instance.mainChar)
        {
            Debug.Log("MainChar Pos : " + Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position);
        }

        CliProto.CS_ENTERSCENE msg = new CliProto.CS_ENTERSCENE();

        msg.m_SceneId = Singleton<sdGlobalDatabase>.Instance.SceneId;

        msg.m_NetworkState = (byte)SDNetGlobal.NetworkStatus;
        msg.m_Error = 0;

        Vector3 enterPosition = Singleton<sdGlobalDatabase>.Instance.mainChar.transform.position;

        // Coordinates are scaled by 1000 and truncated toward zero, so x = 12.3456 is sent as
        // 12345.
        msg.m_EnterPos.m_X = (int)(enterPosition.x * 1000);
        msg.m_EnterPos.m_Y = (int)(enterPosition.y * 1000);
        msg.m_EnterPos.m_Z = (int)(enterPosition.z * 1000);
        msg.m_EnterPos.m_Orientation = sdActorMsg.ClientDirection2Server(Singleton<sdGlobalDatabase>.Instance.mainChar.transform.forward);

        //时间同步
        Singleton<sdGlobalDatabase>.Instance.mLocalBeginTime = (ulong)System.DateTime.UtcNow.Ticks;
        // mLocalNow starts equal to the begin time, both in UTC DateTime ticks, and both are set
        // before the message is sent.
        Singleton<sdGlobalDatabase>.Instance.mLocalNow = Singleton<sdGlobalDatabase>.Instance.mLocalBeginTime;

        SDNetGlobal.SendMessage(msg);
    }
}
