/*
 * Shows a collection book of pets or avatars as a scrolling grid, switched by two top radio
 * buttons and ordered by group buttons, condition buttons or a popup list. Each sort call asks
 * collecting_data_mgr to rebuild m_List_result, and refresh() turns those strings into pooled icon
 * and header-line objects laid out row by row. Objects come from four per-type queues kept under
 * an inactive pool parent, and each shown object's name holds its pool type so it can be returned.
 * The static selection indices and book type survive a close only when m_isSave is set by the
 * summon buttons. m_isPopupChange blocks the popup callback until a frame has run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CollectingBookUI : CBaseUI
{
    public sdRadioButton m_rb_pet;
    public sdRadioButton m_rb_avatar;

    public GameObject m_tab_pet;
    public GameObject m_tab_avatar;

    public GameObject m_goTemplate_line;
    public GameObject m_goTemplate_pet;
    public GameObject m_goTemplate_avatar;

    public GameObject m_goTemplate_for_drag;
    /// <summary>
    /// Name for the drag strips; they are tracked in their own list and returned with an explicit
    /// pool type, so this name is never parsed as a number.
    /// </summary>
    const string str_t_for_drag = "t_for_drag";
    private const int POOL_SORT_MAX = 4;

    public Transform m_transView_parent;
    public Transform m_transPool_parent;

    /// <summary>
    /// Values double as indices into m_qPool and as the names ("0", "1", "2") written on line, pet
    /// and avatar objects, which return_all_items_to_pool parses back.
    /// </summary>
    private enum ePoolType
    {
        line, pet, avatar, for_drag
    }

    /// <summary>
    /// One queue per ePoolType; the queues are only created in Awake, so nothing may push or pop
    /// before it has run.
    /// </summary>
    private Queue<GameObject>[] m_qPool = new Queue<GameObject>[4];
    /// <summary>
    /// Every header line and icon currently placed in the view, returned to the pools before each
    /// refresh.
    /// </summary>
    private List<GameObject> m_listView = new List<GameObject>();
    private List<GameObject> m_listView_for_drag = new List<GameObject>();

    private List<sdRadioButton> m_SortingBtns_pet = new List<sdRadioButton>();
    private List<sdRadioButton> m_SortingBtns_avatar = new List<sdRadioButton>();

    /// <summary>
    /// Static so the selections outlive this window instance; Hide resets them unless m_isSave is
    /// set.
    /// </summary>
    private static int m_iPet_Idx = 0;
    private static int m_iAvatar_Idx = 0;
    private static col_data.eType m_bookType = col_data.eType.pet;

    /// <summary>
    /// -1 means no popup ordering is chosen and the group buttons decide the order.
    /// </summary>
    private static int m_iPet_Popup_Idx = -1;

    /// <summary>
    /// Set by the summon buttons and cleared again by ShowInfo.
    /// </summary>
    public bool m_isSave = false;

    public override eUI Get_ui_type()
    {
        return eUI.COLLECTING_BOOK;
    }

    public override void Show()
    {
        WndAni.ShowWndAni(gameObject, false, "bg_grey", 0.1f);
        ShowInfo();
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("6427"));
    }

    public override void Hide()
    {
		sdGameLevel.instance.isChangeUIShaderDir = false;

        collecting_data_mgr.Clear_new_pets();
        Singleton<sdNewInfoMgr>.Instance.ClearNewInfo(NewInfoType.Type_CollectingBook);

        // Shown objects go back to the queues first so the loop below destroys them along with the
        // parked ones.
        return_all_items_to_pool();
        __pool_cnt_log("OnClose return_all_items_to_pool");

        for (int pool_idx = 0; pool_idx < 4; ++pool_idx)
        {
            Queue<GameObject> pQ = m_qPool[pool_idx];
            for (int i = pQ.Count; i > 0; --i)
            {
                GameObject deq = pQ.Dequeue() as GameObject;
                DestroyImmediate((Object)deq);
            }
            pQ.Clear();
        }

        WndAni.HideWndAni(gameObject, false, "bg_grey", 0.2f);

        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);

        // Without m_isSave the next opening starts on the pet page with the first group and no
        // popup ordering.
        if (false == m_isSave)
        {
            m_iPet_Idx = 0;
            m_iPet_Popup_Idx = -1;
            m_iAvatar_Idx = 0;
            m_bookType = col_data.eType.pet;
        }
    }

    public override bool Back()
    {
        return true;
    }

    // Use this for initialization
    private void Awake()
    {
        // The queues must exist before ShowInfo calls Create_pool.
        for (int pool_idx = 0; pool_idx < 4; ++pool_idx)
        {
            m_qPool[pool_idx] = new Queue<GameObject>();
        }
        m_listView.Clear();
        m_listView_for_drag.Clear();

        // Objects parked under this inactive parent stay hidden.
        m_transPool_parent.gameObject.SetActive(false);

        // 펫 분류 버튼.
        GameObject grid_btn = EyeUtil.FindChild(this.gameObject, "grid_btn_pet");
        // Buttons are found by the names btn_0 to btn_(childCount-1) and missing names are
        // skipped. set_type uses the number taken from a button's name as an index into this list,
        // so the two match only while the names run from btn_0 without gaps.
        int children = grid_btn.transform.childCount;
        for (int i = 0; i < children; ++i)
        {
            GameObject child = EyeUtil.FindChild(grid_btn, "btn_" + i);
            if (null != child)
            {
                m_SortingBtns_pet.Add(child.GetComponent<sdRadioButton>());
                UIEventListener.Get(child).onClick = OnClick_pet_sort_by_race;
            }
        }

        // 아바타 분류 버튼.
        GameObject grid_btn_avatar = EyeUtil.FindChild(this.gameObject, "grid_btn_avatar");
        children = grid_btn_avatar.transform.childCount;
        for (int i = 0; i < children; ++i)
        {
            GameObject child = EyeUtil.FindChild(grid_btn_avatar, "btn_" + i);
            if (null != child)
            {
                m_SortingBtns_avatar.Add(child.GetComponent<sdRadioButton>());
                UIEventListener.Get(child.gameObject).onClick = OnClick_avatar_sort;
            }
        }

        GameObject top_radio = EyeUtil.FindChild(this.gameObject, "rb_pet");
        UIEventListener.Get(top_radio).onClick = OnClick_top_radio;
        m_go_new_mark_icons_on_pet_radio_btn = EyeUtil.FindChild(top_radio, "sp_new_mark");
        m_go_new_mark_icons_on_pet_radio_btn.SetActive(false);

        GameObject grid_new_marks = EyeUtil.FindChild(this.gameObject, "grid_new_mark_pet");
        // Seven icons, one per pet group id 0 to 6, the ids ShowInfo checks for new pets.
        for (int i = 0; i < 7; ++i)
        {
            GameObject go = EyeUtil.FindChild(grid_new_marks, "sp_new_mark" + i);
            if (go != null)
            {
                m_go_new_mark_icons_on_sort_by_group[i] = go;
            }
        }

        top_radio = EyeUtil.FindChild(this.gameObject, "rb_avatar");
        UIEventListener.Get(top_radio).onClick = OnClick_top_radio;

        GameObject obj = EyeUtil.FindChild(m_tab_pet, "popuplist_etc");
        m_popupList = obj.GetComponent<UIPopupList>();

        m_popupList.Clear();

        // 펫 중요도순 popuplist.
        m_dic_etc_sorting.Add(EyeLocale.GetLocalText("6470"), 0);
        // Keys are the localized labels and values 0 to 4 are condition indices for
        // sorting_by_c_key; Dictionary.Add throws if two labels come out the same.
        m_dic_etc_sorting.Add(EyeLocale.GetLocalText("6428"), 1);
        m_dic_etc_sorting.Add(EyeLocale.GetLocalText("6429"), 2);
        m_dic_etc_sorting.Add(EyeLocale.GetLocalText("Att"), 3);
        m_dic_etc_sorting.Add(EyeLocale.GetLocalText("6430"), 4);
        foreach (KeyValuePair<string, int> item in m_dic_etc_sorting)
        {
            string strKey = item.Key;
            m_popupList.AddItem(strKey);
        }

        // Blocks Callback_popup_change until Update or the coroutine sets the flag.
        m_isPopupChange = false;
    }

    public void Callback_popup_change()
    {
        // Calls made before m_isPopupChange is set are ignored.
        if (!m_isPopupChange)
        {
            return;
        }

        // The selected label is matched against the dictionary keys to find its condition index.
        string comp = m_popupList.value;
        Debug.Log("pet popup selected - id : " + comp);
        foreach (KeyValuePair<string, int> item in m_dic_etc_sorting)
        {
            string strKey = item.Key;
            if (strKey.Equals(comp))
            {
                m_iPet_Popup_Idx = item.Value;
                sorting_by_c_key(item.Value);

                // Popup ordering replaces group ordering, so every pet group button is shown as
                // off.
                for(int i = 0; i < m_SortingBtns_pet.Count; i++)
                {
                    m_SortingBtns_pet[i].Active(false);
                }

                break;
            }
        }
    }

    public void ShowInfo()
    {
        m_isSave = false;

        // Adds five objects to each of the four queues, twenty instantiations per call, so the
        // first refresh needs few new objects.
        for (int type_try_cnt = 0; type_try_cnt < 5; ++type_try_cnt)
        {
            for (int pool_type = 0; pool_type < 4; ++pool_type)
            {
                Create_pool((ePoolType)pool_type);
            }
        }

        if (m_SortingBtns_pet != null &&
            m_SortingBtns_pet.Count > m_iPet_Idx)
        {
            Debug.Log("Show soring pet dictionary by radio button - value : " + m_SortingBtns_pet[m_iPet_Idx].gameObject.name);
        }

        if (m_bookType == col_data.eType.pet)
        {
            if (null != m_popupList)
            {
                var list = m_popupList.items;
                // With the index at -1 any non-null list passes this check.
                if (list != null &&
                    list.Count > m_iPet_Popup_Idx)
                {
                    Debug.Log("Show sorting pet dictionary with uilist - value : " + m_iPet_Popup_Idx);

                    if (m_iPet_Popup_Idx == -1)
                    {
                        // 0 인덱스일 때는 샐릭하게 한 번 펫 타입에서 아바타 타입으로 갔다가 다시 펫 타입으로 오게 변경.
                        Transform lb_name = m_popupList.gameObject.transform.FindChild("lb_name");
                        lb_name.GetComponent<UILabel>().text = list[0];
                        // set_type returns early when the type is unchanged, so m_bookType is
                        // first set to the other type to force a full rebuild of the pet page.
                        m_bookType = col_data.eType.avatar;
                        set_type(col_data.eType.pet);
                    }
                    else
                    {
                        m_bookType = col_data.eType.avatar;
                        set_type(col_data.eType.pet);
                        // After the rebuild, the stored popup choice is applied and its callback
                        // forced by setting the flag first.
                        m_popupList.value = list[m_iPet_Popup_Idx];
                        Transform lb_name = m_popupList.gameObject.transform.FindChild("lb_name");
                        lb_name.GetComponent<UILabel>().text = list[m_iPet_Popup_Idx];

                        m_isPopupChange = true;
                        Callback_popup_change();
                    }
                }
            }
        }
        else
        {
            // Same trick for the avatar page: pretend to be on pets so set_type rebuilds.
            if (m_bookType == col_data.eType.avatar)
            {
                m_bookType = col_data.eType.pet;
                set_type(col_data.eType.avatar);
            }
        }

        // 펫 종류별에 뉴마크 표시
        bool show_new_mark_at_pet_radio_btn = false;
        // The pet radio button shows a new mark if any of groups 0 to 6 has a new pet.
        for (int i = 0; i < 7; ++i)
        {
            GameObject go = m_go_new_mark_icons_on_sort_by_group[i];
            if (go != null)
            {
                if (collecting_data_mgr.Is_new_pet_by_group_id(i))
                {
                    show_new_mark_at_pet_radio_btn = true;
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }

        m_go_new_mark_icons_on_pet_radio_btn.SetActive(show_new_mark_at_pet_radio_btn);

        StartCoroutine(Corutine_active_popupUi());
    }

    private bool m_isPopupChange = false;

    /// <summary>
    /// Runs every frame, so the popup callback is blocked only until the first Update after Awake.
    /// </summary>
    private void Update()
    {
        m_isPopupChange = true;
    }

    public void OnClick_summon_pet()
    {
        // Keeps the current selections through the Hide that follows.
        m_isSave = true;
        Singleton<sdUICharacter>.Instance.ShowPetShop();
    }

    public void OnClick_summon_avatar()
    {
        m_isSave = true;
        Singleton<sdUICharacter>.Instance.ShowAvatarGachaWnd();
    }

    private void OnClick_top_radio(GameObject _go)
    {
        // Picking a top tab resets that type's index to the first button, and for pets also drops
        // the popup ordering.
        if (_go.name == "rb_pet")
        {
            m_iPet_Idx = 0;
            m_iPet_Popup_Idx = -1;
            set_type(col_data.eType.pet);
        }
        else
        {
            m_iAvatar_Idx = 0;
            set_type(col_data.eType.avatar);
        }
    }

    private void set_type(col_data.eType _type)
    {
        // Same type means no change, not even a re-sort; callers that need a rebuild must change
        // m_bookType first.
        if (m_bookType == _type)
        {
            return;
        }
        m_bookType = _type;

        // m_bookType에 따라서 종류 분류 탭 변경
        if (_type == col_data.eType.pet)
        {
            Debug.Log("Refresh pet page");
            m_rb_pet.Active(true);
            m_rb_avatar.Active(false);
            m_tab_pet.SetActive(true);
            m_tab_avatar.SetActive(false);

            // 펫 라디오 버튼 중 하나를 고른다.
            m_SortingBtns_pet[m_iPet_Idx].Active(true);
            for (int i = 0; i < m_SortingBtns_pet.Count; ++i)
            {
                if (i == m_iPet_Idx)
                {
                    continue;
                }

                m_SortingBtns_pet[i].Active(false);
            }

            // The pet page is ordered by group, while the avatar page below is ordered by
            // condition.
            sorting_by_g_key(m_iPet_Idx);
        }
        else
        {
            Debug.Log("Refresh avatar page");
            m_rb_pet.Active(false);
            m_rb_avatar.Active(true);
            m_tab_pet.SetActive(false);
            m_tab_avatar.SetActive(true);
            
            // 아바타 라디오 버튼 중 하나를 고른다.
            m_SortingBtns_avatar[m_iAvatar_Idx].Active(true);
            for (int i = 0; i < m_SortingBtns_avatar.Count; ++i)
            {
                if (i == m_iAvatar_Idx)
                {
                    continue;
                }

                m_SortingBtns_avatar[i].Active(false);
            }

            sorting_by_c_key(m_iAvatar_Idx);
        }
    }

    private void OnClick_pet_sort_by_race(GameObject _go)
    {
        // Button names are btn_N, so "btn_3" gives tmp[1] = "3" and group index 3.
        string[] tmp = _go.name.Split('_');
        int key_idx = int.Parse(tmp[1]);
        m_iPet_Idx = key_idx;
        m_iPet_Popup_Idx = -1;

        // 펫 popuplist 에 text 를 리스트의 첫 번째 것으로 변경.
        if (null != m_popupList)
        {
            var list = m_popupList.items;
            if (list != null)
            {
                Transform lb_name = m_popupList.transform.FindChild("lb_name");
                if (null != lb_name)
                {
                    UILabel uiLabel = lb_name.GetComponent<UILabel>();
                    // Resets the popup's visible text to its first entry, because the group order
                    // now applies.
                    uiLabel.text = list[0];
                }
            }
        }

        sorting_by_g_key(key_idx);
    }

    private void OnClick_avatar_sort(GameObject _go)
    {
        string[] tmp = _go.name.Split('_');
        int key_idx = int.Parse(tmp[1]);
        m_iAvatar_Idx = key_idx;
        sorting_by_c_key(key_idx);
    }

    // C_Key(eType)로 정렬.
    private void sorting_by_c_key(int _key_idx)
    {
        // The manager sorts using the current m_bookType, so it must already be set; refresh then
        // reads m_List_result.
        collecting_data_mgr.do_sort_by_condition(m_bookType, _key_idx);
        refresh();
    }

    private void sorting_by_g_key(int _key_idx)
    {
        collecting_data_mgr.do_sort_by_group(m_bookType, _key_idx);
        refresh();
    }

    private void set_pet_info(int _t_id, col_data.eMark _mark_type, GameObject _go)
    {
        SPetSmallClass pet_info = Singleton<sdNewPetMgr>.Instance.GetPetInfo_byTemplateID(_t_id);
        // An unknown template id is logged and the icon stays in the view without data.
        if (pet_info == null)
        {
            Debug.LogError("petinfo is null t_id = " + _t_id);
            return;
        }

        collecting_icon_pet script = _go.GetComponent<collecting_icon_pet>();
        script.set_data(_t_id, pet_info.bIsCalled, _mark_type, pet_info.uuPetDBID);
        script.m_bookUI = this;
    }

    private void set_avatar_info(int _t_id, col_data.eMark _mark_type, GameObject _go)
    {
        bool getAvatar = false;
        sdGameItem item = Singleton<sdGameItemMgr>.Instance.GetItemByTid(_t_id);
        if (null != item)
        {
            getAvatar = true;
        }

        // An avatar counts as owned when the item manager has an item with this template id;
        // ulong.MaxValue stands for no instance when it does not.
        ulong inst_id = ulong.MaxValue;
        if (getAvatar)
        {
            inst_id = item.instanceID;
        }

        collecting_icon_avatar script = _go.GetComponent<collecting_icon_avatar>();
        script.set_data(_t_id, getAvatar, _mark_type, inst_id);
    }

    /// <summary>
    /// Grid spacing in local units; HEIGHT is negative so each row sits below the last.
    /// </summary>
    public int WIDTH = 110;
    public int HEIGHT = -100;
    public int max_row_x = 8;

    private void refresh()
    {
        Debug.Log("Refresh items");
        return_all_items_to_pool();
        __pool_cnt_log("return_all_items_to_pool before refresh");

        // Entries of the form "1_tid_mark" become icons and any other entry becomes a header line.
        // For example, with max_row_x 8, a header, ten icons and a header give: header at row 0;
        // icons 0 to 7 at row 1, x 0 to 770; icons 8 and 9 at row 2, x 0 and 110; then, because
        // m_idx_x is 2, the second header moves to row 3 at y -300.
        List<string> model = collecting_data_mgr.m_List_result;
        m_idx_x = 0;
        m_idx_y = 0;
        for (int listIndex = 0; listIndex < model.Count; ++listIndex)
        {
            string item_text = model[listIndex];
            string[] tmp = item_text.Split('_');
            bool isItem = false;
            int t_id = 0; ;
            col_data.eMark mark_type = col_data.eMark.sale;
            if (tmp[0].Equals("1")) // 속성이.
            {
                isItem = true;
                t_id = int.Parse(tmp[1]);
                mark_type = (col_data.eMark)int.Parse(tmp[2]);
            }

            GameObject obj = null;
            if (isItem)
            {
                if (m_bookType == col_data.eType.pet)
                {
                    obj = pop_item_from_pool(ePoolType.pet);
                    // "1" and "2" must equal (int)ePoolType.pet and (int)ePoolType.avatar so
                    // return_all_items_to_pool puts the object back in the right queue.
                    obj.name = (1).ToString();
                    set_pet_info(t_id, mark_type, obj);
                }
                else
                {
                    obj = pop_item_from_pool(ePoolType.avatar);
                    obj.name = (2).ToString();
                    set_avatar_info(t_id, mark_type, obj);
                }

                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = new Vector3(m_Initial_item_x + (m_idx_x * WIDTH), m_idx_y * HEIGHT, 0f);
                // Each new icon row gets one drag strip at x 0 on that row's y.
                if (m_idx_x == 0)
                {
                    GameObject line_obj = pop_item_from_pool(ePoolType.for_drag);
                    line_obj.name = str_t_for_drag;
                    line_obj.transform.localScale = Vector3.one;
                    Vector3 mask_iniPos = new Vector3(0f, m_idx_y * HEIGHT, 0f);
                    line_obj.transform.localPosition = mask_iniPos;
                    m_listView_for_drag.Add(line_obj);
                }
                m_idx_x++;
                if (m_idx_x >= max_row_x)
                {
                    m_idx_y++;
                    m_idx_x = 0;
                }
            }
            else
            {
                obj = pop_item_from_pool(ePoolType.line);
                obj.transform.localScale = Vector3.one;
                obj.name = ((int)ePoolType.line).ToString();
                // A partly filled icon row is closed before the header, and the header then takes
                // a row of its own.
                if (m_idx_x != 0)
                {
                    m_idx_y++;
                }
                obj.transform.localPosition = new Vector3(m_Initial_line_x, m_idx_y * HEIGHT, 0f);
                m_idx_x = 0;
                m_idx_y++;

                // Header entries must contain an underscore, because their label text is tmp[1].
                Transform t = obj.transform.FindChild("lb_name");
                UILabel script = t.GetComponent<UILabel>();
                script.text = tmp[1];
            }
            m_listView.Add(obj);
        }

        // update refresh
        UIScrollView uiScrollView = m_transView_parent.GetComponent<UIScrollView>();
        // Scrolls back to the start after the contents change.
        uiScrollView.ResetPosition();

    }

    private void return_all_items_to_pool()
    {
        // m_listView
        for (int i = 0; i < m_listView.Count; ++i)
        {
            GameObject obj = m_listView[i];
            string[] tmp = obj.name.Split('_');
			// A name with no underscore is the pool-type number itself; otherwise the first
			// segment is used.
			if (tmp.Length == 1)
			{
	            int pool_type = int.Parse(obj.name);
	            push_item_to_pool((ePoolType)pool_type, obj);
			}
			else
			{                
                int pool_type = int.Parse(tmp[0]);
				push_item_to_pool((ePoolType)pool_type, obj);
			}
        }
        m_listView.Clear();

        // m_listView_for_drag
        for (int i = 0; i < m_listView_for_drag.Count; ++i)
        {
            GameObject obj = m_listView_for_drag[i];
            // Drag strips go back to their own queue without parsing their names.
            push_item_to_pool(ePoolType.for_drag, obj);
        }
        m_listView_for_drag.Clear();
    }

    private void __pool_cnt_log(string _desc)
    {
    }

    /// <summary>
    /// Builds one object from the matching template and parks it inactive in its queue.
    /// </summary>
    private void Create_pool(ePoolType _type)
    {
        GameObject create_obj = null;
        switch (_type)
        {
            case ePoolType.line:
                create_obj = Object.Instantiate(m_goTemplate_line) as GameObject;
                break;
            case ePoolType.pet:
                create_obj = Object.Instantiate(m_goTemplate_pet) as GameObject;
                break;
            case ePoolType.avatar:
                create_obj = Object.Instantiate(m_goTemplate_avatar) as GameObject;
                break;
            case ePoolType.for_drag:
                create_obj = Object.Instantiate(m_goTemplate_for_drag) as GameObject;
                break;
        }
        push_item_to_pool(_type, create_obj);
    }

    private void push_item_to_pool(ePoolType _type, GameObject _go)
    {
        _go.transform.parent = m_transPool_parent;
        _go.SetActive(false);
        m_qPool[(int)_type].Enqueue(_go);
    }

    private GameObject pop_item_from_pool(ePoolType _type)
    {
        int pool_type = (int)_type;

        // An empty queue gets one new object, so pop never runs out.
        if (m_qPool[pool_type].Count == 0)
        {
            Create_pool(_type);
        }

        GameObject obj = m_qPool[pool_type].Dequeue();
        // Moved under the view parent at local zero and activated; refresh then sets the final
        // scale and position.
        obj.transform.parent = m_transView_parent;
        obj.transform.localPosition = Vector3.zero;
        obj.SetActive(true);

        return obj;
    }


    /// <summary>
    /// X offsets added to icons and header lines; they stay 0 in this class.
    /// </summary>
    private float m_Initial_item_x = 0;
    private float m_Initial_line_x = 0;
    /// <summary>
    /// Layout cursor for refresh: column within the current row and row number.
    /// </summary>
    private int m_idx_x = 0;
    private int m_idx_y = 0;

    private UIPopupList m_popupList = null;

    private Dictionary<string, int> m_dic_etc_sorting = new Dictionary<string, int>();

    /// <summary>
    /// Indexed by pet group id, 0 to 6; entries stay null when an icon is not found.
    /// </summary>
    private GameObject[] m_go_new_mark_icons_on_sort_by_group = new GameObject[7];

    private GameObject m_go_new_mark_icons_on_pet_radio_btn = null;

    IEnumerator Corutine_active_popupUi()
    {
        // Waits for the end of the frame in which ShowInfo ran before it allows popup callbacks.
        yield return new WaitForEndOfFrame();

        m_isPopupChange = true;

        yield return null;
    }
}
