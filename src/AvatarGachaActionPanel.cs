/*
 * Drives the avatar gacha reveal scene as a chain of timed takes. Each Take_ method sets m_state,
 * starts a clip or tween on the props, and schedules the next take by name through PlayScene.
 * PlayScene wraps MonoBehaviour.Invoke and records the pending names in m_InvokeSceneList.
 * InitProbs resets the room and starts at Take_0001; SceneHub, called from outside, moves the
 * sequence on from states such as Take_002, and clip lengths time the later takes until Take_0008
 * fades to black and reveals the drawn item on a cloned main character. resultIndex picks which
 * entry of the gacha panel's m_templatelist is shown, Next steps through up to ten entries, and
 * ShowResult ends the sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 此類用作抽取時期的動作面板
/// </summary>
public class AvatarGachaActionPanel : MonoBehaviour
{
    /// <summary>
    /// 子物件
    /// </summary>
    public Camera m_camera;
    /// <summary>
    /// Scene props addressed by index. [0] plays the closet clips, [1] is shown when the curtain is
    /// held open, [2] parents every cloned avatar, and [3] is the character whose transform
    /// InitProbs stores in m_lenaTrans. [4], [5] and [6] are toggled around the reveal. The code
    /// indexes up to [6], so the array needs at least seven entries.
    /// </summary>
    public GameObject[] m_props;
    /// <summary>
    /// Pickup props. In single-pick mode ShowItem indexes them from 0 to 9, and otherwise by
    /// m_PickIndex, so ten entries are needed.
    /// </summary>
    public GameObject[] m_ItemProps;
    public GameObject[] m_closeCurtain;
    public GameObject[] m_openCurtain;
    /// <summary>
    /// The reveal takes switch on entries 0 to 4 by index, while the reset loops skip null entries.
    /// </summary>
    public GameObject[] m_light;

    public GameObject avatar;
    public Transform m_lenaTrans;
    public Material m_roomMat;
    public Material m_fadeMat;

    public List<GameObject> avatars = new List<GameObject>();

    public AvatarGachaActionUI avatarUI;
    public AvatarGachaPanel m_avatarPanel;
    public GameObject m_avatarPanelObj;

    /// <summary>
    /// 動畫用
    /// </summary>
    public TweenPosition m_lenaPosition;
    public TweenPosition m_curtainPosition;
    public TweenPosition m_cameraPosition;    
    public TweenColor m_roomColor;
    public TweenAlpha m_fadeAlpha;
    public TweenFOV m_fov;

    /// <summary>
    /// 動畫類型的參數
    /// </summary>
    private string[] m_AniState = new string[] { 
        "gacha2_lena_close01", 
        "gacha2_lena_emotion01",
        "gacha2_lena_emotion02",
        "gacha2_lena_holding01", 
        "gacha2_lena_open01", 
        "gacha2_lena_pickup01", 
        "gacha2_lena_pickupcombo01", 
        "gacha2_lena_searching01", 
        "gacha2_lena_walk01" };

    private string[] m_curtainState = new string[] { 
        "avatagacha_room_curtain_stay",
        "avatagacha_room_curtain_open",
        "avatagacha_room_curtain_openstay",
        "avatagacha_room_curtain_close" };

    private string[] m_closetState = new string[] {
        "avatagacha_room_idle01", 
        "avatagacha_room_open01",
        "atagacha_room_close01"
    };

    private string[] m_avatarPoseState = new string[] {
        "base_hero_pose01", 
        "base_hero_pose02",
        "base_hero_pose03"
    };

    /// <summary>
    /// Used as the walk tween duration in seconds, not as a speed, so a larger value makes the walk
    /// slower.
    /// </summary>
    private float m_lenaWalkSpeed = 1.0f;
    /// <summary>
    /// Duration in seconds of the fade to black in Take_0008, the delay before Take_0008_1, and the
    /// room darkening tween.
    /// </summary>
    private float m_curtainFallSpeed = 1.5f;

    /// <summary>
    /// Next pickup prop to show in multi-pick mode. ShowItem uses it and then increments it, and
    /// InitProbs resets it to 0.
    /// </summary>
    public int m_PickIndex = 0;

    /// <summary>
    /// 是否一抽模式
    /// </summary>
    public bool isPickOneMode;

    public bool isTouchTake003;
    public bool isTouchTake004;

    /// <summary>
    /// 狀態
    /// </summary>
    public AvatarGachaState m_state;

    /// <summary>
    /// 抽取結果的index
    /// </summary>
    public int resultIndex = 0;

    public sdMainChar manikin;

    public sdItemProperty m_itemPro;
    public GameObject m_lower;

    /// <summary>
    /// Names of takes scheduled through PlayScene that have not run yet. Each take removes its own
    /// name on entry, and CancelInvokeList cancels and clears whatever remains.
    /// </summary>
    public List<string> m_InvokeSceneList = new List<string>();

    /// <summary>
    /// Set by Skip and Next so that the guarded takes from Take_0003_1 to Take_0007 return at once
    /// when a pending Invoke fires. Take_0001 clears it.
    /// </summary>
    public bool isSkip = false;

    /// <summary>
    /// Init
    /// </summary>
    void Start()
    {
        // Removes the town interaction object, found by its clone name, when this scene starts, if
        // one exists.
        GameObject interactionObject = GameObject.Find("TownInteraction(Clone)");
        if (interactionObject != null)
        {
            Destroy(interactionObject);
        }
    }

    void OnGUI()
    {
    }

    void FixedUpdate()
    {
        // Runs every fixed step, so the face material and the layer change are applied again to
        // whatever avatar is current, including one just created by CreateAvatar.
        if (avatar != null)
        {
            SetAvatarFace(avatar);
            EyeUtil.ChangeLayer(avatar, "USequencer");
        }

        // Applies to an item whose Class, SubClass and Character are 4, 1 and 52, when the manikin
        // has an avatar and at least two item meshes, none named lower. The child named lower is
        // then looked up once, cached in m_lower, and hidden on each step.
        if (m_itemPro != null && manikin != null && m_itemPro.Class == 4 &&
            m_itemPro.SubClass == 1 && m_itemPro.Character == 52 &&
            manikin.m_avatar != null && manikin.m_itemMeshList.Count >= 2 && 
            !manikin.m_itemMeshList.Contains("lower"))
        {
            if (m_lower == null)
            {
                m_lower = EyeUtil.FindChild(manikin.gameObject, "lower");
            }

            if (m_lower != null)
            {
                m_lower.SetActive(false);
            }
        }

        // While in Take_004 or Take_004_1, button 1 is shown unless a skip is in progress. Setting
        // isSkip hides it on the next fixed step.
        switch (m_state)
        {
            case AvatarGachaState.Take_004:
            case AvatarGachaState.Take_004_1:
                if (avatarUI != null)
                {
                    if (isSkip == false)
                    {
                        avatarUI.m_ButtonObjects[1].SetActive(true);
                    }
                    else
                    {
                        avatarUI.m_ButtonObjects[1].SetActive(false);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 當指定動畫播完後執行
    /// </summary>
    public void SceneHub()
    {
        // Called when a clip ends, and only four states have a follow-up; any other state does
        // nothing. From Take_002 it starts the swipe wait, and from Take_007 it schedules the fade
        // after 0.6 seconds.
        switch (m_state)
        {
            case AvatarGachaState.Take_002:
                Take_0003();
                break;
            case AvatarGachaState.Take_005:
                Take_0006();
                break;
            case AvatarGachaState.Take_006:
                avatarUI.m_ButtonObjects[1].SetActive(false);
                Take_0007();
                break;
            case AvatarGachaState.Take_007:
                PlayScene("Take_0008", 0.6f);
                break;
        }
    }

    /// <summary>
    /// 顯示抽取後的UI
    /// </summary>
    /// <param name="state"></param>
    public void PlayUI(AvatarGachaActionUI.AvatarGachaUIState state)
    {
        // Fetches the action UI lazily on first use, so callers need not have set avatarUI.
        if (avatarUI == null)
        {
            avatarUI = sdUICharacter.Instance.GetAvatarGachaActionUI();
        }

        avatarUI.PlayUI(state);

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitProbs()
    {
        // The shader direction settings are applied even when the early return below is taken.
        sdGameLevel.instance.isChangeUIShaderDir = true;
        sdGameLevel.instance.UIShaderDirPos = new Vector3(0, 0, 10);

        // The sequence is already idling in Take_001, so a second call neither restarts it nor
        // resets the props.
        if (m_state == AvatarGachaState.Take_001)
        {
            return;
        }

        if (avatarUI != null)
        {
            avatarUI.ShowAvaterName(string.Empty, string.Empty);
        }

        m_fov.enabled = false;
        m_PickIndex = 0;
        resultIndex = 0;

        // The gacha window stays hidden while the action scene plays, and Take_0001 fetches and
        // hides it again.
        m_avatarPanelObj = sdUICharacter.Instance.GetAvatarGachaWnd().gameObject;

        if (m_avatarPanelObj != null)
        {
            m_avatarPanelObj.SetActive(false);
        }

        m_lenaTrans = m_props[3].transform;
        sdUICharacter.Instance.ShowAvatarGachaActionWnd();
        m_state = AvatarGachaState.Init;
        m_fadeAlpha.enabled = false;
        // Camera and colours go back to their start values. The alpha tween from 1 to 0 with zero
        // duration puts the fade overlay straight to transparent.
        m_camera.transform.localPosition = new Vector3(0, 1.12f, 3.09f);
        m_roomColor.color = EyeUtil.ConvertColor(186, 186, 186, 255);
        m_fadeMat.color = EyeUtil.ConvertColor(0, 0, 0, 0);
        TwAlpha(m_fadeAlpha, 1.0f, 0.0f, 0.0f);
        isTouchTake003 = false;
        isTouchTake004 = false;

        //動畫道具先歸零
        for (int i = 0; i < 6; i++)
        {
            // Only props 0 to 5 are reset here. Prop 6 is left as it was, and Take_0001 turns it
            // on.
            if (m_props[i] != null)
            {
                m_props[i].SetActive(false);
            }
        }

        for (int i = 0; i < m_ItemProps.Length; i++)
        {
            m_ItemProps[i].SetActive(false);
        }


        for (int i = 0; i < m_closeCurtain.Length; i++)
        {
            m_closeCurtain[i].SetActive(false);
        }

        for (int i = 0; i < m_openCurtain.Length; i++)
        {
            m_openCurtain[i].SetActive(false);
        }

        for (int i = 0; i < m_light.Length; i++)
        {
            if (m_light[i] != null)
            {
                m_light[i].SetActive(false);
            }
        }

        // The previous draw's avatar is destroyed before Take_0001 starts idling.
        if (avatar != null)
        {
            Destroy(avatar);
        }

        Take_0001();
    }

    /// <summary>
    /// 移除執行序中已執行過的場景
    /// </summary>
    /// <param name="scene"></param>
    private void RemoveInvokeSceneItem(string scene)
    {
        // Removes only the first matching name, so a take scheduled twice keeps one entry until
        // its second run.
        for (int i = 0; i < m_InvokeSceneList.Count; i++)
        {
            if (m_InvokeSceneList[i] == scene)
            {
                m_InvokeSceneList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// 移除所有場景
    /// </summary>
    private void CancelInvokeList()
    {
        // CancelInvoke by name stops every pending Invoke of that method on this component. The
        // list is then emptied to match.
        for (int i = 0; i < m_InvokeSceneList.Count; i++)
        {
            CancelInvoke(m_InvokeSceneList[i]);
        }

        m_InvokeSceneList.Clear();
    }

    /// <summary>
    /// 怠機
    /// </summary>
    private void Take_0001()
    {
        // Idle take: the closet loops and the character is hidden, then Take_0002 is scheduled
        // after 2 seconds.
        RemoveInvokeSceneItem("Take_0001");
        m_avatarPanelObj = sdUICharacter.Instance.GetAvatarGachaWnd().gameObject;
        m_avatarPanelObj.SetActive(false);

        isSkip = false;

        for (int i = 0; i < m_light.Length; i++)
        {
            if (m_light[i] != null)
            {
                m_light[i].SetActive(false);
            }
        }
        // Props 6 and 5 on with 4 off is the arrangement before the reveal, and Take_0008_2 swaps
        // 5 and 4.
        m_props[6].SetActive(true);
        m_props[5].SetActive(true);
        m_props[4].SetActive(false);

        if (avatarUI != null)
        {
            PlayUI(AvatarGachaActionUI.AvatarGachaUIState.AllHide);
        }
        
        m_state = AvatarGachaState.Take_001;
        m_props[3].SetActive(false);
        m_props[0].SetActive(true);
        PlayCloset(ClosetState.Idle);
        PlayScene("Take_0002", 2.0f);
    }

    private void Take_0002()
    {
        // The walk tween carries the character from x 2.5 to x 0 over m_lenaWalkSpeed seconds. The
        // state Take_002 lets the next SceneHub call start Take_0003.
        RemoveInvokeSceneItem("Take_0002");
        m_state = AvatarGachaState.Take_002;
        m_props[3].SetActive(true);
        PlayLena(AvatarGachaAniState.Walking);
    }

    /// <summary>
    /// 沉默，等待玩家點擊
    /// </summary>
    public void Take_0003()
    {
        RemoveInvokeSceneItem("Take_0002");
        // The panel must already hold the draw results, because single-pick mode is derived from
        // the size of its template list.
        m_avatarPanel = UIMgr.Get<AvatarGachaPanel>(eUI.GACHA_AVATAR);
        //此處取得抽取到的結果是否為一抽模式，抽取到的結果來判斷
        isPickOneMode = CheckOnePickMode();
        PlayUI(AvatarGachaActionUI.AvatarGachaUIState.ShowSwipe);

        if (!isPickOneMode)
        {
            //將取得到的抽獎結果放到UI面板供玩家點擊
            avatarUI.SetResultIcon(m_avatarPanel.m_templatelist);
        }

        // Replays the configured camera tween from its from value to its to value over one second.
        TwPosition(m_cameraPosition, m_cameraPosition.from, m_cameraPosition.to, 1.0f);
        m_state = AvatarGachaState.Take_003;
        PlayLena(AvatarGachaAniState.Holding);
    }

    public void Take_0003_1()
    {
        // Take_0003_1 is started from outside. The Open clip's length decides when Take_0004 runs,
        // so searching begins as soon as the closet-opening clip finishes.
        RemoveInvokeSceneItem("Take_0003_1");
        if (isSkip == true)
        {
            return;
        }

        //進場
        PlayLena(AvatarGachaAniState.Open);
        PlayCloset(ClosetState.Open);
    }

    /// <summary>
    /// 開始搜尋
    /// </summary>
    public void Take_0004()
    {
        RemoveInvokeSceneItem("Take_0004");
        if (isSkip == true)
        {
            return;
        }

        // The Searching clip's length schedules Take_0004_1.
        m_state = AvatarGachaState.Take_004;
        PlayLena(AvatarGachaAniState.Searching);
    }

    /// <summary>
    /// 搜索過後顯示結果
    /// </summary>
    public void Take_0004_1()
    {
        RemoveInvokeSceneItem("Take_0004_1");
        if (isSkip == true)
        {
            return;
        }

        // Single-pick plays the single pickup clip and multi-pick plays the combo. Both schedule
        // Take_0005 after their own clip length.
        if (isPickOneMode)
        {
            PlayLena(AvatarGachaAniState.Pickup);
        }
        else
        {
            PlayLena(AvatarGachaAniState.PickupCombo);
        }
    }

    /// <summary>
    /// 結果顯示退場
    /// </summary>
    public void Take_0005()
    {
        RemoveInvokeSceneItem("Take_0005");
        if (isSkip == true)
        {
            return;
        }

        // Hides the pickup props shown by ShowItem before the closet closes. PlayLena with Close
        // schedules Take_0005_1 once the close clip ends.
        for (int i = 0; i < m_ItemProps.Length; i++)
        {
            m_ItemProps[i].SetActive(false);
        }

        m_state = AvatarGachaState.Take_005;
        PlayCloset(ClosetState.Close);
        PlayLena(AvatarGachaAniState.Close);
    }

    public void FallCurtain()
    {
        // Activates the held-open curtain prop, then starts the closing curtain clips in the same
        // call.
        avatarUI.m_ButtonObjects[1].SetActive(false);
        PlayCurtain(CurtainState.OpenStay);
        PlayCurtain(CurtainState.Close);
    }

    public void Take_0005_1()
    {
        RemoveInvokeSceneItem("Take_0005_1");
        if (isSkip == true)
        {
            return;
        }

        // Reached through Invoke after the close clip, and forwards to the walk-out take.
        Take_0006();
    }

    /// <summary>
    /// 主角往左走
    /// </summary>
    public void Take_0006()
    {
        RemoveInvokeSceneItem("Take_0006");
        if (isSkip == true)
        {
            return;
        }

        // WalkingLeft schedules Take_0008 after 0.6 seconds and darkens the room while the
        // character walks out.
        m_state = AvatarGachaState.Take_006;
        PlayLena(AvatarGachaAniState.WalkingLeft);
    }

    /// <summary>
    /// 主角離開
    /// </summary>
    public void Take_0007()
    {
        if (isSkip == true)
        {
            return;
        }

        // Only records the state. SceneHub schedules Take_0008 from Take_007.
        m_state = AvatarGachaState.Take_007;
    }
    /// <summary>
    /// 黑幕
    /// </summary>
    public void Take_0008()
    {
        // Fades alpha from 0 to 1 over 1.5 seconds and schedules Take_0008_1 for when the fade
        // ends. This take and the ones after it do not check isSkip, so Skip and Next enter the
        // sequence here to reveal the next item.
        m_state = AvatarGachaState.Take_008;
        TwAlpha(m_fadeAlpha, 0.0f, 1.0f, m_curtainFallSpeed);
        PlayScene("Take_0008_1", m_curtainFallSpeed);
    }

    /// <summary>
    /// 開始打光
    /// </summary>
    public void Take_0008_1()
    {
        // Lifts the black to 0.65 over one second and lights 0, 1 and 4. Take_0008_2 follows 1.5
        // seconds later.
        TwAlpha(m_fadeAlpha, 1.0f, 0.65f, 1.0f);
        m_light[0].SetActive(true);
        m_light[1].SetActive(true);
        m_light[4].SetActive(true);
        PlayScene("Take_0008_2", 1.5f);
    }

    public void Take_0008_2()
    {
        // An alpha tween from 0 to 0 holds the overlay transparent for two seconds. Take_0008_4
        // turns on light 3 after 0.2 seconds and Take_0008_3 shows the buttons after 1 second,
        // both timed from here. PlayCurtain with Open destroys every tracked avatar and clones a
        // new one to wear the drawn item.
        TwAlpha(m_fadeAlpha, 0.0f, 0.0f, 2.0f);
        manikin = CreateAvatar();
        m_light[2].SetActive(true);
        PlayScene("Take_0008_4", 0.2f);
        m_props[5].SetActive(false);
        m_props[4].SetActive(true);
        PlayCurtain(CurtainState.Open);
        PlayScene("Take_0008_3", 1.0f);
    }

    public void Take_0008_2_skip()
    {
        // Skip's way into the reveal. It darkens the room over m_curtainFallSpeed and starts
        // Take_0008 after one second.
        TwAlpha(m_fadeAlpha, 0.0f, 0.0f, 1.0f);

        TwColor(m_roomColor, EyeUtil.ConvertColor(186, 186, 186, 255), EyeUtil.ConvertColor(50, 50, 50, 255), m_curtainFallSpeed);
        PlayScene("Take_0008", 1.0f);
    }

    /// <summary>
    /// 上場顯示物件
    /// </summary>
    private void Take_0008_4()
    {
        m_light[3].SetActive(true);
    }

    public void Take_0008_3()
    {
        // If avatarUI was not set yet, it is only fetched here and no buttons are shown on this
        // call.
        if (avatarUI == null)
        {
            avatarUI = sdUICharacter.Instance.GetAvatarGachaActionUI();
        }
        else
        {
            avatarUI.m_ButtonObjects[1].SetActive(false);

            // Multi-pick shows buttons 2 and 3 only while resultIndex is below 10, so they stay
            // hidden after Result sets it to 10. Single-pick shows buttons 0 and 4, the same pair
            // ShowResult shows.
            if (!isPickOneMode)
            {
                if (resultIndex < 10)
                {
                    avatarUI.m_ButtonObjects[2].SetActive(true);
                    avatarUI.m_ButtonObjects[3].SetActive(true);
                }
            }
            else
            {
                avatarUI.m_ButtonObjects[0].SetActive(true);
                avatarUI.m_ButtonObjects[4].SetActive(true);
            }
        }
    }

    public void Take_0009()
    {
        // Turns the character to face front at local x 1.5, shows it again, and plays the emotion
        // clip once.
        m_state = AvatarGachaState.Take_009;
        PlayLena(AvatarGachaAniState.Emotion_ThumbUp);
    }

    /// <summary>
    /// 顯示內物種
    /// </summary>
    public void ShowItem()
    {
        // Random.Range with int arguments excludes the upper bound, so rnd is 0 to 9. Multi mode
        // replaces it with m_PickIndex so the props appear in order; for example, the third call
        // shows prop 2 and leaves m_PickIndex at 3. The pickup clip plays on whichever prop was
        // shown.
        int rnd = UnityEngine.Random.Range(0, 10);

        if (isPickOneMode)
        {
            m_ItemProps[rnd].SetActive(true);
        }
        else
        {
            rnd = m_PickIndex;
            m_ItemProps[m_PickIndex].SetActive(true);
            m_PickIndex++;
        }

        sdConfDataMgr.Instance().OnModelPlayAnm(m_ItemProps[rnd], "avatagacha_room_pickup01", false);
    }
    #region 開關幕時的處理
    /// <summary>
    /// 開關幕
    /// </summary>
    /// <param name="state"></param>
    private void PlayCurtain(CurtainState state)
    {
        float time = 0.0f;
        switch (state)
        {
            case CurtainState.OpenStay:
                m_props[1].SetActive(true);
                break;
            case CurtainState.Open:
                // resultIndex picks the drawn entry, so m_templatelist must hold more than
                // resultIndex entries. For example, after three Next calls entry 3 is built into a
                // game item, and its config is kept in m_itemPro for FixedUpdate.
                sdGameItem gameItem = GetSdGameItem((int)m_avatarPanel.m_templatelist[resultIndex].templateID);
                m_itemPro = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);

                avatarUI.m_ButtonObjects[1].SetActive(false);

                // Every avatar created so far is destroyed before a fresh clone is made for this
                // result.
                for (int i = 0; i < avatars.Count; i++)
                {
                    Destroy(avatars[i]);
                }

                avatars.Clear();
                manikin = CreateAvatar();
                // The closet and character are hidden, and prop 2, which holds the avatar, is
                // shown for the reveal.
                m_props[0].SetActive(false);
                m_props[2].SetActive(true);
                m_props[3].SetActive(false);

                if (m_avatarPanel != null)
                {
                    // The state becomes Result and the drawn item is put on the new clone. If the
                    // suit table is missing, the method returns before any name is shown.
                    sdUICharacter.Instance.PlayAudio("$UI_sound/avatar_get.ogg", 1.0f);
                    m_state = AvatarGachaState.Result;
                    SetItem(manikin, gameItem);
                    sdHashtable suitConf = sdConfDataMgr.Instance().GetTable("dmdssuitconfig.suits");

                    if (suitConf == null)
                    {
                        return;
                    }

                    string suitName = string.Empty;
                    // A missing suit leaves suitName empty, but the item name is still shown.
                    sdHashtable suit = (sdHashtable)suitConf[gameItem.suitId];

                    if (suit != null)
                    {
                        suitName = suit["Name"].ToString();
                    }

                    string itemName = sdConfDataMgr.Instance().GetItemById(gameItem.templateID).ShowName;

                    if (itemName != null)
                    {
                        avatarUI.ShowAvaterName(itemName, suitName);
                    }
                }
                break;
            case CurtainState.Stay:
                break;
            case CurtainState.Close:
                CloseCurtain();
                break;
        }
    }

    private void CloseCurtain()
    {
        // Each closing curtain object is activated and plays its close clip once.
        for (int i = 0; i < m_closeCurtain.Length; i++)
        {
            m_closeCurtain[i].SetActive(true);
            sdConfDataMgr.Instance().OnModelPlayAnm(m_closeCurtain[i], "avatagacha_room_curtain_01_close", false);
        }
    }

    private void OpenCurtain()
    {
        for (int i = 0; i < m_openCurtain.Length; i++)
        {
            m_openCurtain[i].SetActive(true);
        }
    }
    #endregion

    /// <summary>
    /// 衣櫥
    /// </summary>
    /// <param name="state"></param>
    private void PlayCloset(ClosetState state)
    {
        switch (state)
        {
            case ClosetState.Idle:
                // Idle loops while Open and Close play once. The enum value indexes m_closetState
                // directly, so the order of ClosetState must match that array.
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[0], m_closetState[(int)state], true);
                break;
            case ClosetState.Open:
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[0], m_closetState[(int)state], false);
                break;
            case ClosetState.Close:
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[0], m_closetState[(int)state], false);
                break;
        }
    }
    
    /// <summary>
    /// 角色動畫播放
    /// </summary>
    /// <param name="state"></param>
    private void PlayLena(AvatarGachaAniState state)
    {
        // Timed clips read their own length first, so the next take is invoked exactly when the
        // clip ends. Walking and Holding loop and schedule nothing, so they wait for an outside
        // call. The enum value indexes m_AniState, so its order must match that array.
        float time = 0.0f;
        switch (state)
        {
            case AvatarGachaAniState.Walking:
                SetLenaDirection(LenaDirection.Right);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], true);
                TwPosition(m_lenaPosition, new Vector3(2.5f, 0.1f, 0.0f), new Vector3(0.0f, 0.1f, 0.0f), m_lenaWalkSpeed);
                break;
            case AvatarGachaAniState.Open:
                time = GetAnimationClipTime(m_props[3], m_AniState[(int)state]);
                PlayScene("Take_0004", time);
                SetLenaDirection(LenaDirection.Back);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
            case AvatarGachaAniState.Searching:
                time = GetAnimationClipTime(m_props[3], m_AniState[(int)state]);
                PlayScene("Take_0004_1", time);
                SetLenaDirection(LenaDirection.Back);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
            case AvatarGachaAniState.Pickup:
                time = GetAnimationClipTime(m_props[3], m_AniState[(int)state]);
                PlayScene("Take_0005", time);
                SetLenaDirection(LenaDirection.Back);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
            case AvatarGachaAniState.PickupCombo:
                time = GetAnimationClipTime(m_props[3], m_AniState[(int)state]);
                PlayScene("Take_0005", time);
                SetLenaDirection(LenaDirection.Back);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
            case AvatarGachaAniState.Holding:
                SetLenaDirection(LenaDirection.Back);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], true);
                break;
            case AvatarGachaAniState.Close:
                // Close hides button 1 and schedules Take_0005_1 after the close clip.
                avatarUI.m_ButtonObjects[1].SetActive(false);
                SetLenaDirection(LenaDirection.Back);
                time = GetAnimationClipTime(m_props[3], m_AniState[(int)state]);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                PlayScene("Take_0005_1", time);
                break;
            case AvatarGachaAniState.WalkingLeft:
                // Uses walk clip index 8 explicitly and walks from x 0 to x 2.5 at y 0.16, against
                // 0.1 on the way in. Meanwhile the room colour goes from grey 186 to 50 over 1.5
                // seconds. Take_0008 is scheduled at 0.6 seconds, before the one-second walk ends.
                SetLenaDirection(LenaDirection.Left);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[8], true);
                PlayScene("Take_0008", 0.6f);
                TwPosition(m_lenaPosition, new Vector3(0f, 0.16f, 0.0f), new Vector3(2.5f, 0.16f, 0.0f), m_lenaWalkSpeed);

                TwColor(m_roomColor, EyeUtil.ConvertColor(186, 186, 186, 255), EyeUtil.ConvertColor(50, 50, 50, 255), m_curtainFallSpeed);
                break;
            case AvatarGachaAniState.Emotion_ThumbUp:
                SetLenaDirection(LenaDirection.Front);
                m_lenaTrans.transform.localPosition = new Vector3(1.5f, 0.0f, 0.0f);
                m_props[3].SetActive(true);
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
            default:
                sdConfDataMgr.Instance().OnModelPlayAnm(m_props[3], m_AniState[(int)state], false);
                break;
        }
    }

    /// <summary>
    /// 播放場景，更新invoke
    /// </summary>
    /// <param name="scene"></param>
    /// <param name="time"></param>
    private void PlayScene(string scene, float time)
    {
        // The name must match a method on this component, because Invoke looks it up by name.
        // Recording it first lets CancelInvokeList cancel it later.
        m_InvokeSceneList.Add(scene);
        Invoke(scene, time);
    }

    /// <summary>
    /// 角色轉向
    /// </summary>
    /// <param name="dir"></param>
    private void SetLenaDirection(LenaDirection dir)
    {
        // Yaw in degrees around the local y axis: Right is -90, Left 90, Front 0 and Back -180.
        switch (dir)
        {
            case LenaDirection.Left:
                m_lenaTrans.localEulerAngles = new Vector3(0, 90, 0);
                break;
            case LenaDirection.Right:
                m_lenaTrans.localEulerAngles = new Vector3(0, -90, 0);
                break;
            case LenaDirection.Front:
                m_lenaTrans.localEulerAngles = new Vector3(0, 0, 0);
                break;
            case LenaDirection.Back:
                m_lenaTrans.localEulerAngles = new Vector3(0, -180, 0);
                break;
        }
    }

    /// <summary>
    /// 取得指定動畫片段長度
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="clipName"></param>
    /// <returns></returns>
    private float GetAnimationClipTime(GameObject obj, string clipName)
    {
        float time = 0.0f;

        // Returns 0 when the object has no Animation component, and the next take is then invoked
        // with no delay.
        Animation ani = obj.GetComponent<Animation>();

        if (ani != null)
        {
            AnimationState state = ani[clipName];
            time = state.clip.length;
        }

        return time;
    }

    #region Tween

    /// <summary>
    /// 移動動畫
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="duration"></param>
    /// <param name="isPlayForward"></param>
    private void TwPosition(TweenPosition tween, Vector3 from, Vector3 to, float duration, bool isPlayForward = true)
    {
        // ResetToBeginning restarts the tween from the new from value even if it has run before.
        // PlayForward goes from the from value to the to value, and PlayReverse goes the other
        // way.
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.ResetToBeginning();

        if (isPlayForward)
        {
            tween.PlayForward();
        }
        else
        {
            tween.PlayReverse();
        }
    }

    /// <summary>
    /// 顏色動畫
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="duration"></param>
    /// <param name="isPlayForward"></param>
    private void TwColor(TweenColor tween, Color from, Color to, float duration, bool isPlayForward = true)
    {
        // Enabled first so that a tween InitProbs switched off plays again.
        tween.enabled = true;
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.ResetToBeginning();

        if (isPlayForward)
        {
            tween.PlayForward();
        }
        else
        {
            tween.PlayReverse();
        }
    }

    /// <summary>
    /// 透明度動畫
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="duration"></param>
    /// <param name="isPlayForward"></param>
    private void TwAlpha(TweenAlpha tween, float from, float to, float duration, bool isPlayForward = true)
    {
        tween.enabled = true;
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.ResetToBeginning();

        if (isPlayForward)
        {
            tween.PlayForward();
        }
        else
        {
            tween.PlayReverse();
        }
    }

    /// <summary>
    /// 視角動畫
    /// </summary>
    /// <param name="tween"></param>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <param name="duration"></param>
    /// <param name="isPlayForward"></param>
    private void TwFov(TweenFOV tween, int from, int to, float duration, bool isPlayForward = true)
    {
        tween.enabled = true;
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.ResetToBeginning();

        if (isPlayForward)
        {
            tween.PlayForward();
        }
        else
        {
            tween.PlayReverse();
        }
    }


    #endregion

    #region Avatar物件資訊建置
    /// <summary>
    /// 取得sdGameItem資料
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    private sdGameItem GetSdGameItem(int _id)
    {
        // Builds a level-1 item with count 1 from the template id alone, using the id as the
        // instance id as well. Returns null when the config has no such template.
        sdGameItem data = new sdGameItem();
        data.instanceID = (ulong)_id;
        data.templateID = _id;
        data.upLevel = 1;
        data.count = 1;
        data.upExp = 0;
        data.isLock = false;
        data.gemNum = 0;
        data.iRDNum = 0;
        data.iRDNum2 = 0;

        sdItemProperty item = sdConfDataMgr.Instance().GetItemById(data.templateID);
        if (item == null)
        {
            return null;
        }
        data.mdlPath = item.Filename;
        data.femalemdlPath = item.FilenameW;
        data.mdlPartName = item.FilePart;
        data.anchorNodeName = sdGameActor.WeaponDummy(item.Character);
        data.itemClass = item.Class;
        data.subClass = item.SubClass;
        data.level = item.Level;
        data.quility = item.Quility;
        data.equipPos = item.Character;
        data.suitId = item.SuitID;
        data.isGem = false;
        // A CanUse of exactly 1 and a Value above 0 set the two flags; any other values give
        // false.
        data.canUse = item.CanUse == 1 ? true : false;
        data.canSell = item.Value > 0 ? true : false;
        data.maxUpLevel = item.MaxUp;
        return data;
    }

    private List<sdGameItem> GetSuitItemList(int _suitID)
    {
        // Returns an empty list when the suit is missing. Keys Item1.ItemID to Item6.ItemID are
        // read, and int.Parse throws on a non-numeric value. Templates missing from the config are
        // skipped with a warning, so the list can hold fewer than six items.
        List<sdGameItem> os_Items = new List<sdGameItem>();

        sdHashtable suitData = sdConfDataMgr.Instance().GetSuit(_suitID);
        if (suitData == null)
        {
            Debug.LogError("(VALLELIA)AvatarGachaPanel:GetSuitItemList.table is null");
            return os_Items;
        }

        for (int idx = 1; idx <= 6; idx++)
        {
            string _key = string.Format("Item{0}.ItemID", idx);
            int _id = int.Parse(suitData[_key].ToString());

            sdGameItem gameItem = GetSdGameItem(_id);
            if (gameItem == null)
            {
                Debug.LogWarning("Not Create sdGameItem = " + _id);
                continue;
            }
            os_Items.Add(gameItem);
        }
        return os_Items;
    }
    #endregion

    #region Avatar角色顯示相關
    public sdMainChar CreateAvatar()
    {
        // Clones the main character as a display model under prop 2, with a fixed local offset, a
        // 90 degree tilt and a scale of 1.14.
        avatar = Instantiate(Singleton<sdGlobalDatabase>.Instance.mainChar.gameObject) as GameObject;
        avatar.transform.parent = m_props[2].transform;
        avatar.transform.localPosition = new Vector3(0.0f, -0.1f, 0.44f);
        avatar.transform.localEulerAngles = new Vector3(90.0f, 0.0f, 0.0f);
        avatar.transform.localScale = new Vector3(1.14f, 1.14f, 1.14f);

        CharacterController controller = avatar.GetComponent<CharacterController>();
        // The clone's CharacterController and AudioListener are turned off, since Unity expects
        // only one active AudioListener in a scene.
        controller.enabled = false;

        AudioListener listener = avatar.GetComponent<AudioListener>();
        listener.enabled = false;

        sdMainChar mainManikin = avatar.GetComponent<sdMainChar>();

        // Gender is copied from the source, so SetItem picks the male or female model path.
        mainManikin.Gender = Singleton<sdGlobalDatabase>.Instance.mainChar.Gender;

        mainManikin.ShowManekin();
        EyeUtil.ChangeLayer(avatar, "USequencer");
        // avatarUI must be set before this is called, and it receives the clone as its target.
        avatarUI.m_Target = avatar;

        // The pose starts 0.4 seconds later through CR_ShowPose. The clone is tracked in avatars
        // so PlayCurtain and Result can destroy it.
        StartCoroutine("CR_ShowPose", avatar);

        avatars.Add(avatar);

        return mainManikin;
    }

    private IEnumerator CR_ShowPose(GameObject avatar)
    {
        yield return new WaitForSeconds(0.4f);
        ShowAvatarPose(avatar, true);
    }

    //隨機顯示avatar的展示動作
    public void ShowAvatarPose(GameObject avatar, bool isLoop = false)
    {
        if (avatar != null)
        {
            Animation ani = avatar.GetComponentInChildren<Animation>();
            // Random.Range(0, 3) gives 0, 1 or 2. The same index picks the clip from
            // avatarUI.m_avatarAniClips and its name from m_avatarPoseState, so both need three
            // entries.
            int rnd = UnityEngine.Random.Range(0, 3);

            ani.AddClip(avatarUI.m_avatarAniClips[rnd], m_avatarPoseState[rnd]);

            string clipName = m_avatarPoseState[rnd];

            if (ani != null)
            {
                AnimationState aniState = ani[clipName];

                if (aniState != null)
                {
                    // Layer 11 places the pose above clips on lower layers, because legacy
                    // Animation gives higher layers precedence when blending.
                    aniState.layer = 11;

                    if (!isLoop)
                    {
                        aniState.wrapMode = WrapMode.Once;
                    }
                    else
                    {
                        aniState.wrapMode = WrapMode.Loop;
                    }
                    

                    ani.Play(clipName);
                }
            }

            // Showing a pose also swaps the curtains, turning the closing ones off and the opening
            // ones on.
            for (int i = 0; i < m_closeCurtain.Length; i++)
            {
                m_closeCurtain[i].SetActive(false);
            }

            OpenCurtain();
        }
    }
    #endregion

    #region 武器配件顯示

    /// <summary>
    /// 設置裝備
    /// </summary>
    /// <param name="actor"></param>
    /// <param name="item"></param>
    public void SetItem(sdMainChar actor, sdGameItem item)
    {
        // The detailed item line is logged only when the resource-check flag is on.
        if (EyeGlobal.m_isLoggingResourceCheck)
        {           
            Debug.LogError("[SetItem] : " + item.anchorNodeName + " - " + item.templateID + " : " + item.mdlPartName);
        }

        // Gender 0 uses mdlPath, and every other value uses femalemdlPath.
        if (actor.Gender == 0)
        {
            actor.changeAvatar(item.mdlPath, item.mdlPartName, item.anchorNodeName, item.templateID);
        }
        else
        {
            actor.changeAvatar(item.femalemdlPath, item.mdlPartName, item.anchorNodeName, item.templateID);
        }
    }

    #endregion

    /// <summary>
    /// 檢查是否為一抽
    /// </summary>
    /// <returns></returns>
    public bool CheckOnePickMode()
    {
        // True only when the panel exists and holds exactly one result. A missing panel counts as
        // multi-pick.
        if (m_avatarPanel != null && m_avatarPanel.m_templatelist.Count == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 略過
    /// </summary>
    public void Skip()
    {
        // isSkip is set first, so any take still pending from Invoke does nothing when it fires.
        // The pending names themselves are not cancelled.
        isSkip = true;

        if (avatar != null)
        {
            Destroy(avatar);
        }

        for (int i = 0; i < avatarUI.m_ButtonObjects.Length; i++)
        {
            avatarUI.m_ButtonObjects[i].SetActive(false);
        }

        for (int i = 0; i < m_openCurtain.Length; i++)
        {
            m_openCurtain[i].SetActive(false);
        }


        if (avatar != null)
        {
            Destroy(avatar);
        }

        if (avatarUI != null)
        {
            avatarUI.ShowAvaterName(string.Empty, string.Empty);
        }

        for (int i = 0; i < m_light.Length; i++)
        {
            if (m_light[i] != null)
            {
                m_light[i].SetActive(false);
            }
        }

        m_props[0].SetActive(false);

        PlayUI(AvatarGachaActionUI.AvatarGachaUIState.Hide);
        // A zero duration snaps the camera to the tween's end position.
        TwPosition(m_cameraPosition, m_cameraPosition.from, m_cameraPosition.to, 0.0f);

        // The curtain closes and the character is hidden before Take_0008_2_skip darkens the room
        // and rejoins the reveal at Take_0008.
        FallCurtain();
        CloseCurtain();

        m_props[3].SetActive(false);
        Take_0008_2_skip();
    }

    /// <summary>
    /// 點擊結果，關閉幕
    /// </summary>
    public void Result()
    {
        // Setting resultIndex to 10 ends the per-item loop, so Take_0008_3 will not offer the
        // multi-pick buttons again. ShowResult follows one second after the curtain starts
        // closing.
        resultIndex = 10;

        for (int i = 0; i < avatarUI.m_ButtonObjects.Length; i++)
        {
            avatarUI.m_ButtonObjects[i].SetActive(false);
        }

        for (int i = 0; i < avatars.Count; i++)
        {
            Destroy(avatars[i]);
        }

        avatars.Clear();

        if (avatar != null)
        {
            Destroy(avatar);
        }

        if (avatarUI != null)
        {
            avatarUI.ShowAvaterName(string.Empty, string.Empty);
        }

        for (int i = 0; i < m_light.Length; i++)
        {
            if (m_light[i] != null)
            {
                m_light[i].SetActive(false);
            }
        }

        m_props[2].SetActive(false);

        CloseCurtain();

        PlayScene("ShowResult", 1f);
    }

    public void Next()
    {
        // Uses the same teardown as Skip, but hides prop 2 and continues with the next entry
        // instead of darkening the room.
        isSkip = true;

        if (avatar != null)
        {
            Destroy(avatar);
        }

        for (int i = 0; i < avatarUI.m_ButtonObjects.Length; i++)
        {
            avatarUI.m_ButtonObjects[i].SetActive(false);
        }

        for (int i = 0; i < m_openCurtain.Length; i++)
        {
            m_openCurtain[i].SetActive(false);
        }


        if (avatar != null)
        {
            Destroy(avatar);
        }

        if (avatarUI != null)
        {
            avatarUI.ShowAvaterName(string.Empty, string.Empty);
        }

        for (int i = 0; i < m_light.Length; i++)
        {
            if (m_light[i] != null)
            {
                m_light[i].SetActive(false);
            }
        }

        m_props[2].SetActive(false);


        //每十張結算
        resultIndex++;
        
        CloseCurtain();

        // After the increment, a step from 9 to 10 runs ShowResult. A step from 0 to 1 replays
        // Take_0008 and reveals m_templatelist[1], so there are at most ten reveals whatever the
        // list size.
        if (resultIndex < 10)
        {
            Take_0008();
        }
        else
        {
            ShowResult();
        }
    }

    public void ShowResult()
    {
        // Sets the state to Result, disables the UI's spin collider, and shows icons for every
        // drawn template. Buttons 0 and 4 are the same pair single-pick mode shows.
        avatarUI.m_ButtonObjects[1].SetActive(false);
        m_state = AvatarGachaState.Result;
        avatarUI.m_spinCollider.enabled = false;
        avatarUI.ShowResultUI();
        avatarUI.SetResultIcon(m_avatarPanel.m_templatelist);

        m_props[6].SetActive(false);
        m_light[2].SetActive(true);

        avatarUI.m_ButtonObjects[0].SetActive(true);
        avatarUI.m_ButtonObjects[4].SetActive(true);
    }

    public void SetAvatarFace(GameObject manakin)
    {
        // Loads the skin2 texture from Resources on each call. It also takes the manikin shader
        // from the UI window named $AvatarGachaActionWnd when that window exists.
        GameObject face = EyeUtil.FindChild(this.gameObject, "face");
        Texture texForGirl = Resources.Load("skin2") as Texture;
        GameObject wnd = GameObject.Find("$AvatarGachaActionWnd");
        Shader shader = null;
        if (wnd != null)
        {
            AvatarGachaActionUI script = wnd.GetComponent<AvatarGachaActionUI>();

            shader = script.m_manikinShader;
        }

        if (face != null)
        {
            Renderer renderer = face.GetComponent<Renderer>();
            if (renderer != null)
            {
                // renderer.materials returns this renderer's own material instances, so the
                // changes below do not touch shared materials.
                Material[] materials = renderer.materials;

                for (int i = 0; i < materials.Length; i++)
                {
                    // Only materials whose name contains face get the shader, when one was found,
                    // and the texture.
                    if (materials[i].name.Contains("face"))
                    {
                        if (shader != null)
                        {
                            materials[i].shader = shader;
                        }
                        materials[i].mainTexture = texForGirl;
                    }
                }
            }
        }
    }

    public void OnConfirm()
    {
        // goToNext is set before the provide request is sent with the stored server index.
        Singleton<sdMallManager>.Instance.goToNext = AfterPick.AvatarClose;
        sdMallMsg.Send_CS_SHOP_GATCHA_PROVIDE_REQ(EyeGlobal.m_avatarServerIdex);
    }

    public void ShowContinueButton()
    {
    }
}
