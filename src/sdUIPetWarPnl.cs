/*
 * Drives the pet deck arrangement panel: six deck slots show the pets of the shown deck, and a
 * pooled grid of bag cards lists owned pets, with called pets first. Show picks one of two modes
 * by whether the party lobby window is active. In normal mode the four book tabs are live and deck
 * activation goes to the server at once. In lobby mode the team book is edited on a local copy of
 * the pet book, which is sent only when the accept button is pressed. Awake must run before any
 * refresh, because it builds the slot and card pools that the refresh methods walk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdUIPetWarPnl : CBaseUI
{
    /// <summary>
    /// Number of decks per book, so valid deck indices are 0 to 2; the next and previous buttons
    /// clamp to this range.
    /// </summary>
    private const int m_iDeck_idx_max = 3;
    /// <summary>
    /// Index of the deck shown in the slots. It is static, so it is visible outside this instance,
    /// and it is reset to the book's active deck whenever a book is picked.
    /// </summary>
    public static int m_current_deck_idx;
    private int m_iBagType;
    /// <summary>
    /// Id of the bag card chosen for placing. Every bag refresh and every deselect sets it to 0.
    /// </summary>
    public static ulong m_uuSelectID = ulong.MaxValue;
    public UILabel m_lb_current_deck;
    public GameObject m_go_using_deck_mark;
    public GameObject m_go_sub_desc;
    public UIScrollView m_UIScrollView_bag;
    public UIGrid m_UIGrid_bag;
    public GameObject m_PetWarCard_template;
    public GameObject m_slot_template;
    private sdRadioButton[] m_rb_tab;
    /// <summary>
    /// Child object names of the book tabs, in the same order as m_rb_tab; OnClick_Radio_tab maps
    /// each name to a book type.
    /// </summary>
    private string[] m_str_radio_tab = new string[]
    {
        "rb_normal",
        "rb_team",
        "rb_pvp",
        "rb_skyrank"
    };
    /// <summary>
    /// Pool of bag card scripts keyed by creation index. Awake sizes it once to the bag count at
    /// that moment; refreshes only rebind these cards and never add or remove any.
    /// </summary>
    private Hashtable m_hashtable_pet_bag = new Hashtable();
    private sdUIPetWarSelectCard[] m_arranged_slot = new sdUIPetWarSelectCard[6];
    private GameObject btn_accept;
    /// <summary>
    /// Local copy of the current book used in lobby mode. Edits go here and are sent as a whole by
    /// OnClick_PetChangeAccept. It stays null until CopyPetBookData first runs.
    /// </summary>
    private HeaderProto.SBattlePetBook petbook_copydata;

    public override eUI Get_ui_type()
    {
        return eUI.PET_ARRANGE;
    }

    /// <summary>
    /// Turns on every sort flag before the mode setup, so the bag sorts that follow use all flags.
    /// The top bar is then set up per mode, and the matching mode is activated before a final bag
    /// re-sort.
    /// </summary>
    public override void Show()
    {
        string baseTitle = EyeLocale.GetLocalText("31");

        sdTownTopUI.ThisComponent().Show();

        sdUIPetSortPnl sortPanel = UIMgr.Get<sdUIPetSortPnl>(eUI.PET_SORTING);
        if (sortPanel)
        {
            sortPanel.setAllFlagOn();
        }

        if (isPartyLobbyMenu())
        {
            Debug.Log("SyncPanel exist");
            sdTownTopUI.ThisComponent().SetInfo(true, baseTitle, false, false, false);
            ActivePetWarPnl_SyncParty();
        }
        else
        {
            sdTownTopUI.ThisComponent().SetInfo(true, baseTitle);
            ActivePetWarPnl();
        }

        WndAni.ShowWndAniImm(base.gameObject, "bg_grey");
        Refresh_pet_bag_by_sorting();
    }

    /// <summary>
    /// In lobby mode this sends ready status 2 when the main character's DBID matches the first
    /// team entry, otherwise 0, and returns to the lobby window. Outside lobby mode it refreshes
    /// the pet display of the stage window, or failing that the tower window.
    /// </summary>
    public override void Hide()
    {
        if (isPartyLobbyMenu())
        {
            Debug.Log("SyncPanel exist");
            sdTownTopUI.ThisComponent().Hide();

            if (Singleton<sdGlobalDatabase>.Instance.mainChar.DBID == Singleton<sdTeamMgr>.Instance.teamerInfo[0].m_Role.m_BaseInfo.m_DBID)
            {
                sdTeamMsg.send_CS_TEAM_READYSTATUS_NTF(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID, 2);
            }
            else
            {
                sdTeamMsg.send_CS_TEAM_READYSTATUS_NTF(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID, 0);
            }
            Singleton<sdUICharacter>.Instance.Show_SyncPartyLobby_Wnd();
        }
        else
        {
            Debug.Log("SyncPanel not exist");
            sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);

            StageWnd stageWnd = UIMgr.Get<StageWnd>(eUI.STAGE);
            if (stageWnd)
            {
                stageWnd.Refresh_my_pet();
            }
            else
            {
                sdUIFmTowerWnd sdFmTowerWnd = UIMgr.Get<sdUIFmTowerWnd>(eUI.PVP_DEMON);
                if (sdFmTowerWnd)
                {
                    sdFmTowerWnd.Refresh_my_pet();
                }
            }
        }

        // Runs on both exit paths.
        Singleton<sdNewPetMgr>.Instance.ClearPetRedPoint(NewInfoType.Type_NewPet);

        HomeUI.CloseWindow();

        sdGameLevel.instance.isChangeUIShaderDir = true;
        WndAni.HideWndAni(base.gameObject, true, "w_black", 0.2f);

        sdUILoading.ActiveSmallLoadingUI(false, 10f);
    }

    private void ExitPetWarPnlToLobby()
    {
        UIMgr.Hide(eUI.PET_ARRANGE);
    }

    /// <summary>
    /// Returning false keeps the panel open. That happens only in lobby mode with unsent changes: a
    /// confirm box is shown, and its confirm callback hides the panel itself. Every other case
    /// returns true.
    /// </summary>
    public override bool Back()
    {
        if (isPartyLobbyMenu())
        {
            if (isChangedPetArrangement())
            {
                Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(EyeLocale.GetLocalText("6624"), new sdMsgBox.OnConfirm(ExitPetWarPnlToLobby), null, 0, -710f);
                return false;
            }
        }
        else
        {

        }
        return true;
    }

    private void Awake()
    {
        // 편성 슬롯 6개의 슬롯팩 생성
        Transform deckSlotRoot = EyeUtil.FindChild(base.transform, "deck_slot");
        // Templates are deactivated first so clones start inactive; slot clones are then turned on
        // while bag cards stay off.
        m_slot_template.SetActive(false);
        for (int i = 0; i < 6; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_slot_template) as GameObject;
            // Slot parents are found by the names slot_0 to slot_5. Each clone gets zero offset
            // and unit scale after reparenting so it sits exactly on its parent.
            Transform parentSlot = EyeUtil.FindChild(deckSlotRoot, "slot_" + i);
            go.transform.parent = parentSlot;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);

            sdUIPetWarSelectCard uiPetWarSelectCard = go.GetComponent<sdUIPetWarSelectCard>();
            uiPetWarSelectCard.m_slot_idx = i;
            // Each slot starts empty by being drawn with id 0.
            uiPetWarSelectCard.Refresh_pet_icon_ui(0uL);
            m_arranged_slot[i] = uiPetWarSelectCard;
        }

        //라디오 버튼 이벤트 등록
        int count = m_str_radio_tab.Length;
        m_rb_tab = new sdRadioButton[count];
        for (int i = 0; i < count; ++i)
        {
            GameObject rb_go = EyeUtil.FindChild(base.gameObject, m_str_radio_tab[i]);
            m_rb_tab[i] = rb_go.GetComponent<sdRadioButton>();
            UIEventListener.Get(rb_go).onClick = OnClick_Radio_tab;
        }

        // Looked up once here; only the two Active methods show or hide it.
        btn_accept = base.transform.FindChild("btnPetChangeAccept").gameObject;

        List<SPetSmallClass> petBagList = Singleton<sdNewPetMgr>.Instance.m_petBagList;
        m_PetWarCard_template.SetActive(false);
        int petCount = petBagList.Count;
        for (int i = 0; i < petCount; ++i)
        {
            GameObject go = UnityEngine.Object.Instantiate(m_PetWarCard_template) as GameObject;
            sdUIPetWarCard uiPetWarCard = go.GetComponent<sdUIPetWarCard>();

            go.transform.parent = m_UIGrid_bag.transform;
            go.transform.localPosition = Vector3.zero;
            // Cards take the template's scale rather than unit scale.
            go.transform.localScale = m_PetWarCard_template.transform.localScale;
            go.SetActive(false);

            // Keys use the running table count, so the i-th card gets key i.
            m_hashtable_pet_bag.Add(m_hashtable_pet_bag.Count, uiPetWarCard);
        }
    }

    private void OnDestroy()
    {
        // Slot objects are only dereferenced here, while pooled card objects are destroyed and the
        // table emptied.
        for (int i = 0; i < 6; ++i)
        {
            m_arranged_slot[i] = null;
        }

        foreach (DictionaryEntry de in m_hashtable_pet_bag)
        {
            sdUIPetWarCard data_script = de.Value as sdUIPetWarCard;
            if (data_script != null)
            {
                UnityEngine.Object.Destroy(data_script.gameObject);
            }
        }
        m_hashtable_pet_bag.Clear();
    }

    /// <summary>
    /// A name that matches no tab is ignored.
    /// </summary>
    private void OnClick_Radio_tab(GameObject _go)
    {
        if (_go.name == "rb_normal")
        {
            Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL);
        }
        else if (_go.name == "rb_team")
        {
            Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM);
        }
        else if (_go.name == "rb_pvp")
        {
            Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_PVP);
        }
        else if (_go.name == "rb_skyrank")
        {
            Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_SKYRANK);
        }
    }

    /// <summary>
    /// Makes _book_type the current book, jumps to that book's active deck, and shows the extra
    /// description only for the normal book. In lobby mode the book is recopied before the slots
    /// read it, so every entry into lobby mode starts from the manager's current decks.
    /// </summary>
    private void Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE _book_type)
    {
        Singleton<sdNewPetMgr>.Instance.Set_current_book(_book_type);
        m_current_deck_idx = Singleton<sdNewPetMgr>.Instance.Get_using_deck_idx(_book_type);

        if (_book_type == HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL)
        {
            m_go_sub_desc.SetActive(true);
        }
        else
        {
            m_go_sub_desc.SetActive(false);
        }

        if (isPartyLobbyMenu())
        {
            CopyPetBookData();
        }

        Refresh_arranged_team();
        Refresh_pet_bag_by_current_deck();
    }

    /// <summary>
    /// Normal mode opens on the normal book with the first tab selected and the accept button
    /// hidden.
    /// </summary>
    public void ActivePetWarPnl()
    {
        Refresh_pet_bag_by_sorting();
        Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_NORMAL);

        for (int i = 0; i < m_rb_tab.Length; ++i)
        {
            m_rb_tab[i].gameObject.SetActive(true);
            if (i == 0)
            {
                m_rb_tab[i].Active(true);
            }
            else
            {
                m_rb_tab[i].Active(false);
            }
        }

        if (btn_accept != null) btn_accept.SetActive(false);
    }

    /// <summary>
    /// Lobby mode locks to the team book, hides every tab so the book cannot change, and shows the
    /// accept button.
    /// </summary>
    public void ActivePetWarPnl_SyncParty()
    {
        Refresh_pet_bag_by_sorting();
        Refresh_pet_war_pnl_by_book_type(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM);

        for (int i = 0; i < m_rb_tab.Length; ++i)
        {
            m_rb_tab[i].gameObject.SetActive(false);
        }

        if (btn_accept != null) btn_accept.SetActive(true);
    }

    /// <summary>
    /// Rebinds the pooled cards in sort order: called pets fill the first cards and every remaining
    /// card is bound to 0, so uncalled pets get no card here. Example: with 5 cards and 3 called
    /// pets, cards 1 to 3 show those pets and cards 4 and 5 get 0. If there are more called pets
    /// than cards, the extra pets are dropped once MoveNext returns false.
    /// </summary>
    public void Refresh_pet_bag_by_sorting()
    {
        #region 펫인벤에서 현재 상단 우측 버튼 조건에 따라 참전, 미참전 펫 분리 배치
        List<SPetSmallClass> petBagList = Singleton<sdNewPetMgr>.Instance.m_petBagList;

        sdUIPetSortPnl sortPanel = UIMgr.Get<sdUIPetSortPnl>(eUI.PET_SORTING);
        if (sortPanel)
        {
            // When a sort panel exists it decides the order; otherwise the manager's list order is
            // kept.
            petBagList = sortPanel.sortPetList(petBagList);
        }

        // 참전된 펫 우선 정렬
        List<SPetSmallClass> petBagCalledList = petBagList.FindAll(p => p.bIsCalled == true);
        // One enumerator serves both loops, so the filling loop continues exactly after the last
        // called pet.
        IDictionaryEnumerator ide = m_hashtable_pet_bag.GetEnumerator();
        int petBagCount = petBagCalledList.Count;
        for (int i = 0; i < petBagCount; ++i)
        {
            SPetSmallClass p_small_data = petBagCalledList[i];
            if (ide.MoveNext() == true)
            {
                sdUIPetWarCard uiPetWarCard = ide.Value as sdUIPetWarCard;
                uiPetWarCard.Refresh_data(p_small_data.uuPetDBID);
            }
        }
        // 비워진 슬롯 꽉꽉 채워넣기
        while (ide.MoveNext() == true)
        {
            sdUIPetWarCard uiPetWarCard = ide.Value as sdUIPetWarCard;
            uiPetWarCard.Refresh_data(0uL);
        }
        #endregion

        // Cards were rebound, so the selection and the slot effects are cleared.
        m_uuSelectID = 0uL;

        Show_arrange_icon_effect(false);

        // The grid is laid out again before the scroll view is reset, so the reset uses the new
        // layout.
        m_UIGrid_bag.Reposition();
        m_UIScrollView_bag.ResetPosition();
    }

    /// <summary>
    /// Rebinds each card to the id it already holds, so its look reflects the current deck. Cards
    /// whose id fails sdNewPetMgr.Is_available are left untouched.
    /// </summary>
    public void Refresh_pet_bag_by_current_deck()
    {
        #region 펫인벤에서 현재 우측 버튼 '팀' 선택에 따라 참전 미참전 펫 색분리 해주기

        IDictionaryEnumerator ide = m_hashtable_pet_bag.GetEnumerator();
        while (ide.MoveNext())
        {
            sdUIPetWarCard uiPetWarCard = ide.Value as sdUIPetWarCard;
            ulong petDBID = uiPetWarCard.m_uuDBID;
            if (sdNewPetMgr.Is_available(petDBID))
            {
                uiPetWarCard.Refresh_data(petDBID);
            }
        }
        #endregion

        m_uuSelectID = 0uL;

        Show_arrange_icon_effect(false);
    }

    /// <summary>
    /// 펫 가방UI에서 선택된 1개를 제외한 나머지는 SelectCanvas를 비활성화
    /// </summary>
    public void OnSelectOneCard(ulong uuDBID)
    {
        // Passing 0 changes no card and turns the slot effects off. For a nonzero id, the matching
        // card is selected and stored while all others are deselected. If no card matches,
        // m_uuSelectID keeps its old value and the effects go off.
        bool isSelect = false;
        if (uuDBID != 0uL)
        {
            foreach (DictionaryEntry de in m_hashtable_pet_bag)
            {
                sdUIPetWarCard uiPetWarCard = de.Value as sdUIPetWarCard;
                if (uiPetWarCard.m_uuDBID == uuDBID)
                {
                    uiPetWarCard.SetSelect(true);

                    m_uuSelectID = uuDBID;
                    isSelect = true;
                }
                else
                {
                    uiPetWarCard.SetSelect(false);
                }
            }
        }

        Show_arrange_icon_effect(isSelect);
    }

    public void OnResetCardSelected()
    {
        // Only cards bound to a pet are deselected; then the stored selection and the effects are
        // cleared.
        foreach (DictionaryEntry de in m_hashtable_pet_bag)
        {
            sdUIPetWarCard uiPetWarCard = de.Value as sdUIPetWarCard;
            if (uiPetWarCard.m_uuDBID != 0uL)
            {
                uiPetWarCard.SetSelect(false);
            }
        }
        m_uuSelectID = 0uL;

        Show_arrange_icon_effect(false);
    }

    public void Show_arrange_icon_effect(bool _is_show)
    {
        // 편성 슬롯 6개
        for (int i = 0; i < 6; ++i)
        {
            // Empty slots are skipped, so only slots holding a pet get the effect.
            sdUIPetWarSelectCard arranged_slot = m_arranged_slot[i];
            if (arranged_slot)
            {
                if (arranged_slot.m_uuDBID != ulong.MaxValue) // 비어져 있지 않다.
                {
                    arranged_slot.ShowIconEffect(_is_show);
                }
            }
        }
    }

    public void openPetSortPnl()
    {
        UIMgr.Show(eUI.PET_SORTING);
    }

    #region 당장의 덱을 사용 덱으로 지정하기
    /// <summary>
    /// Makes the shown deck the active one. Lobby mode changes only the copy; otherwise the server
    /// is notified and the manager is updated locally. If the shown deck is already active, a
    /// message is shown and nothing changes.
    /// </summary>
    public void OnClick_using_this_deck()
    {
        if (isPartyLobbyMenu())
        {
            int using_deck_idx = Get_using_deck_idx_fromcopydata();
            if (m_current_deck_idx == using_deck_idx)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6623"), Color.yellow);
                return;
            }
            Set_using_deck_idx_fromcopydata(m_current_deck_idx);
        }
        else
        {
            HeaderProto.EBATTLE_PET_BOOK_TYPE current_book = Singleton<sdNewPetMgr>.Instance.Get_current_book();
            int using_deck_idx = Singleton<sdNewPetMgr>.Instance.Get_using_deck_idx(current_book);
            if (m_current_deck_idx == using_deck_idx)
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6623"), Color.yellow);
                return;
            }

            sdPetMsg.Send_CS_SET_PET_DECK_ACTIVITY_NTF(current_book, m_current_deck_idx);

            Singleton<sdNewPetMgr>.Instance.Set_using_deck_idx(current_book, m_current_deck_idx);
        }

        Refresh_using_mark();
    }
    #endregion

    public void OnClick_next_deck()
    {
        // From deck 2 the index becomes 3, is put back to 2, and the method returns without any
        // refresh.
        m_current_deck_idx += 1;
        if (m_current_deck_idx >= m_iDeck_idx_max)
        {
            m_current_deck_idx = m_iDeck_idx_max - 1;
            return;
        }

        Refresh_arranged_team();
        Refresh_pet_bag_by_current_deck();
    }

    public void OnClick_prev_deck()
    {
        // From deck 0 the index becomes -1, is put back to 0, and nothing is refreshed.
        m_current_deck_idx -= 1;
        if (m_current_deck_idx < 0)
        {
            m_current_deck_idx = 0;
            return;
        }

        Refresh_arranged_team();
        Refresh_pet_bag_by_current_deck();
    }

    public void OnClick_recommend()
    {
        UIMgr.Show(eUI.PET_RECOMMEND);
    }

    /// <summary>
    /// 서버에서 내려오는 펫 정보에서 슬롯 결과가 펫 편성 영역에 보여저야한다.
    /// </summary>
    public void Refresh_arranged_team()
    {
        // 설정
        m_lb_current_deck.text = string.Format(EyeLocale.GetLocalText("6526"), m_current_deck_idx + 1);

        // The label shows the index plus one, so deck 0 reads as 1. The deck comes from the copy
        // in lobby mode and from the manager otherwise. When no deck is returned, the slots keep
        // their previous icons.
        sdNewPetMgr.CSlots deck_data = null;

        HeaderProto.EBATTLE_PET_BOOK_TYPE current_book = Singleton<sdNewPetMgr>.Instance.Get_current_book();

        for (int i = 0; i < 6; ++i)
        {
            sdUIPetWarSelectCard arranged_slot = m_arranged_slot[i];

            if (isPartyLobbyMenu())
            {
                deck_data = Get_deck_fromcopydata(m_current_deck_idx);
            }
            else
            {
                deck_data = Singleton<sdNewPetMgr>.Instance.Get_deck(current_book, m_current_deck_idx);
            }

            if ((deck_data != null) && (arranged_slot))
            {
                ulong dbid = deck_data._slot[i];
                arranged_slot.Refresh_pet_icon_ui(dbid);
            }
        }

        // The shown deck may have changed, so the active-deck mark is updated last.
        Refresh_using_mark();
    }

    private void Refresh_using_mark()
    {
        // The active deck is read from the copy in lobby mode and from the current book otherwise;
        // the mark shows only when it equals the shown deck.
        int using_deck_idx = 0;
        if (isPartyLobbyMenu())
        {
            using_deck_idx = Get_using_deck_idx_fromcopydata();
        }
        else
        {
            using_deck_idx = Singleton<sdNewPetMgr>.Instance.Get_using_deck_idx(Singleton<sdNewPetMgr>.Instance.Get_current_book());
        }
        if (m_current_deck_idx == using_deck_idx)
        {
            m_go_using_deck_mark.SetActive(true);
        }
        else
        {
            m_go_using_deck_mark.SetActive(false);
        }
    }

    // 파티로비 펫 편성 관련 ==================================================================================================

    /// <summary>
    /// 파티로비에서 펫 편성패널을 호출했느지 확인
    /// </summary>
    public bool isPartyLobbyMenu()
    {
        // Lobby mode means the lobby window exists and is itself active; the state of its parents
        // is not checked.
        return (Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd != null && Singleton<sdUICharacter>.Instance.m_SyncPartyLobbyWnd.gameObject.activeSelf) ? true : false;
    }

    private sdNewPetMgr.CSlots Get_deck_fromcopydata(int _deck_idx)
    {
        if (_deck_idx >= m_iDeck_idx_max)
        {
            Debug.LogError("Get_deck() deck idx ERROR!!  idx = " + _deck_idx);
        }
        // Builds a CSlots whose slots are the copy's pet ids for that deck, and returns null when
        // no copy exists yet.
        sdNewPetMgr.CSlots deck_data = new sdNewPetMgr.CSlots();
        if (petbook_copydata == null) return null;
        deck_data._slot = petbook_copydata.m_BPetDecks[_deck_idx].m_PetUID;
        return deck_data;
    }

    public void Set_using_deck_idx_fromcopydata(int _deck_idx)
    {
        // Changes only the copy; nothing is sent until accept.
        petbook_copydata.m_ActivityDeckID = _deck_idx;
    }

    private int Get_using_deck_idx_fromcopydata()
    {
        return petbook_copydata.m_ActivityDeckID;
    }

    // 원본 카피본 처리..
    public void CopyPetBookData()
    {
        // Fills the copy from the manager's current book: active deck, deck count 3, book type,
        // and the six pet ids of each of the three decks. The object is reused across calls, and a
        // deck the manager does not return keeps the ids it already had.
        if (petbook_copydata == null)
        {
            petbook_copydata = new HeaderProto.SBattlePetBook();
        }
        petbook_copydata.m_ActivityDeckID = Singleton<sdNewPetMgr>.Instance.Get_using_deck_idx(Singleton<sdNewPetMgr>.Instance.Get_current_book());
        petbook_copydata.m_Count = m_iDeck_idx_max;

        petbook_copydata.m_Type = (int)Singleton<sdNewPetMgr>.Instance.Get_current_book();

        for (int i = 0; i < 3; ++i)
        {
            if (petbook_copydata.m_BPetDecks[i] == null)
                petbook_copydata.m_BPetDecks[i] = new HeaderProto.SBattlePetDeck();

            petbook_copydata.m_BPetDecks[i].m_ID = i;

            sdNewPetMgr.CSlots deckData = Singleton<sdNewPetMgr>.Instance.Get_deck(Singleton<sdNewPetMgr>.Instance.Get_current_book(), i);
            if (deckData != null)
            {
                for (int a = 0; a < 6; ++a)
                {
                    petbook_copydata.m_BPetDecks[i].m_PetUID[a] = deckData._slot[a];
                }
            }
        }
    }

    public int Get_slot_by_dbid_fromcopydata(int _deck_idx, ulong _dbid)
    {
        // Returns the slot holding _dbid in the copied deck. It returns MAX_SLOT_SIZE when the id
        // is 0 or not found, and -1 when there is no copy. Example: ids {7,0,9,0,0,0} with _dbid 9
        // give 2.
        if (_dbid == 0uL)
        {
            return sdNewPetMgr.DEFINE.MAX_SLOT_SIZE;
        }
        sdNewPetMgr.CSlots deck_data = Get_deck_fromcopydata(_deck_idx);
        if (deck_data == null)
        {
            return -1;
        }
        int find_idx = sdNewPetMgr.DEFINE.MAX_SLOT_SIZE;
        for (int i = 0; i < 6; ++i)
        {
            if (_dbid == deck_data._slot[i])
            {
                find_idx = i;
                break;
            }
        }
        return find_idx;
    }


    public void SET_BATTLE_PET_REQ(int _deck_idx, int _slot_idx, ulong _dbid)
    {
        // The book type is read only for the log line; the id is written straight into the copy,
        // and then the slots and bag are redrawn.
        HeaderProto.EBATTLE_PET_BOOK_TYPE current_book = Singleton<sdNewPetMgr>.Instance.Get_current_book();

        petbook_copydata.m_BPetDecks[_deck_idx].m_PetUID[_slot_idx] = _dbid;
        EyeUtil.Log("SET_BATTLE_PET_REQ book = " + current_book + ",deck = " + _deck_idx + ",pos = " + _slot_idx + ",  dbid =" + _dbid);

        Refresh_arranged_team();
        Refresh_pet_bag_by_current_deck();
    }

    public void OnClick_PetChangeAccept()
    {
        // The whole copy is sent, with a notice, only when a difference is found.
        if (isChangedPetArrangement())
        {
            sdPetMsg.Send_CS_TEAM_CHANGE_PET_NTF(petbook_copydata);
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6626"), Color.yellow);
        }
        else
        {
            Debug.Log("덱 정보의 수정사항이 없습니다.");
        }
    }

    public bool isChangedPetArrangement()
    {
        // First compares the copy's active deck with the team book's. Then it compares the six ids
        // of each deck the manager returns for the current book and reports true at the first
        // mismatch. Decks the manager does not return are skipped.
        if (Get_using_deck_idx_fromcopydata() != Singleton<sdNewPetMgr>.Instance.Get_using_deck_idx(HeaderProto.EBATTLE_PET_BOOK_TYPE.PET_BOOK_TEAM))
        {
            return true;
        }

        for (int i = 0; i < 3; ++i)
        {
            sdNewPetMgr.CSlots deckData = Singleton<sdNewPetMgr>.Instance.Get_deck(Singleton<sdNewPetMgr>.Instance.Get_current_book(), i);
            if (deckData != null)
            {
                for (int a = 0; a < 6; ++a)
                {
                    if (petbook_copydata.m_BPetDecks[i].m_PetUID[a] != deckData._slot[a])
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
