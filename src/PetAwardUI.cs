/*
 * Builds a pet reward event screen from table data. When shown, it reads the current reward event
 * and its mission chain, asks the server for the reward of an active but unfinished step, and
 * fills the title, progress text, next-reward panel and one grid slot per step. The pet id taken
 * from the event's desc2 text drives Load_pet, whose resource load ends in OnLoad placing the pet
 * model under the 3D root, and Hide destroys that model. PetAward_item is the per-slot component
 * that shows an item icon with its count and a finished mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetAwardUI : CBaseUI
{
	/// <summary>
	/// Pet template id parsed from the event's desc2 text; if parsing fails it keeps the value from
	/// the previous refresh. Load_pet and OnClick_pet both read it.
	/// </summary>
	uint m_pet_template_id;
	/// <summary>
	/// Instance created in OnLoad; it is null until a load completes and again after
	/// Destroy_3d_model.
	/// </summary>
	GameObject m_go_pet_model;
	/// <summary>
	/// One entry per mission step in the current chain, rebuilt in full on every refresh.
	/// </summary>
	List<PetAward_item> m_List_award_slot;

	public UILabel m_lb_title;
	public UILabel m_lb_pet_desc;
	public UILabel m_lb_pet_name;
	public UISprite m_sp_pet_grade;
	public UISprite m_sp_pet_element;
	public UILabel m_lb_login_cnt;
    public Transform m_trans_item_list;
    public GameObject m_slot_template;
    public GameObject m_go_next_item_root;
    public GameObject m_go_next_item_finished_root;
    public UILabel m_lb_next_item_name;
    public UILabel m_lb_next_item_cnt;
    public sdItemIcon m_next_item;

    public GameObject m_go_position_3d_model;           // Root GameObject for 3d_model
	/// <summary>
	/// Local offset applied to the pet model inside m_go_position_3d_model.
	/// </summary>
	Vector3 m_pos_of_3d = new Vector3(0.0f, -163.0f, -100.0f);
	public override eUI Get_ui_type()
	{
		return eUI.AWARD_PET;
	}

	public override void Show() 
	{
		base.Show();

		// This flag is raised while the screen is open and lowered again in Hide.
		sdGameLevel.instance.isChangeUIShaderDir = true;

		Refresh_by_table();
	}

	public override void Hide()
	{
		base.Hide();

		Destroy_3d_model();

		sdGameLevel.instance.isChangeUIShaderDir = false;
	}

	void Awake()
	{
		// The template stays hidden so only its clones appear in the grid, and the list must exist
		// before the first Refresh_award_slots.
		m_slot_template.SetActive(false);
		m_List_award_slot = new List<PetAward_item>();
	}


	/// <summary>
	/// Rebuilds the grid. Old slots are detached and destroyed, one clone is added per mission, the
	/// grid is repositioned, and then each slot gets its mission's reward. Slots up to and
	/// including _iFinished_idx show the finished mark: with five missions and index 2, slots 0 to
	/// 2 are marked and slots 3 and 4 are not.
	/// </summary>
	void Refresh_award_slots(ref List<Mission> _list_event_all, int _iFinished_idx)
	{
		int total = _list_event_all.Count;

		// clear
		for(int i =0 ; i < m_List_award_slot.Count; i++)
		{
			// Detaching first takes the slot out of the grid at once, since Unity's Destroy only
			// takes effect later in the frame.
			m_List_award_slot[i].transform.parent = null;
			Destroy(m_List_award_slot[i].gameObject);
			m_List_award_slot[i] = null;
		}
		m_List_award_slot.Clear();

		// add
		for(int i =0 ; i < total; i++)
		{
			GameObject go = Instantiate(m_slot_template) as GameObject;
			go.name = "slot_" + i;
			go.transform.parent = m_trans_item_list;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.SetActive(true);

			PetAward_item papd = go.GetComponent<PetAward_item>();
			m_List_award_slot.Add(papd);
		}
		m_trans_item_list.GetComponent<UIGrid>().Reposition();


		for(int i =0 ; i < m_List_award_slot.Count; i++)
		{
			PetAward_item papd = m_List_award_slot[i];
			Mission mi = _list_event_all[i];

			papd.Set_item(mi.r0_ItemID, mi.r0_Count);
			if(i <= _iFinished_idx)
			{
				papd.Set_finished(true);
			}
			else
			{
				papd.Set_finished(false);
			}
		}
	}


	/// <summary>
	/// Closes the screen when there is no event or no mission list. Otherwise it walks the missions
	/// in order to find the active step, then derives the next reward, the labels, the pet and the
	/// slots from it.
	/// </summary>
	void Refresh_by_table()
	{
		// event info
		ActivityOnline.activityItem ev_temp = Singleton<ActivityOnline>.Instance.Get_ds_girl_reward_event();

		if(ev_temp == null)
		{
			UIMgr.Hide(eUI.AWARD_PET);
			return;
		}

		// mission list
		List<MissionPanel2.MissionInfo> _list_temp = Singleton<ActivityOnline>.Instance.Get_list_of_ds_girl_reward_event();
		if(_list_temp == null || _list_temp.Count == 0)
		{
			UIMgr.Hide(eUI.AWARD_PET);
			return;
		}

		List<Mission> _list_event_all = new List<Mission>();
		Mission mission_active = null;
		Mission mission_next = null;

		// When no mission is active, the index defaults to the last step, so every slot shows as
		// finished. An empty list never reaches here, as the screen closes above.
		int idx_finished = _list_temp.Count - 1;
		for(int i =0 ; i <_list_temp.Count; i++)
		{
			MissionPanel2.MissionInfo mi = _list_temp[i];

			Mission ms = sdConfDataMgr.Instance().m_missionDB[mi.missionId] as Mission;
			EyeUtil.Log(i + "] id=" + ms.MainTaskID + "/para0=" + ms.c0_Para0 + "/" + ms.TaskName + "/ active = " + mi.isActive + "/ finished = " + mi.bFinished + "/next =" + ms.NextMainTaskID);

			// check finished
			if(mi.isActive == true)
			{
				idx_finished = i;
				mission_active = ms;
			
				if(mi.bFinished == false)
				{
					// An active step that is not yet finished sends a reward request to the server
					// during this refresh.
					sdMissionMsg.Send_CS_GET_MAIN_TASK_REWARD_REQ(ms.MainTaskID);
				}
			}

			_list_event_all.Add(ms);
		}

		// process next item
		int next_id = 0;
		// With no active step, the last mission (at idx_finished) supplies the progress text and
		// the next-reward lookup.
		if(mission_active == null)
		{
			mission_active = _list_event_all[idx_finished];
		}
		next_id = mission_active.NextMainTaskID;

		// A NextMainTaskID of 0 ends the chain, so the panel switches to its finished state.
		if(next_id != 0)
		{
			mission_next = sdConfDataMgr.Instance().m_missionDB[next_id] as Mission;			
			Show_next_item(mission_next.r0_ItemID, mission_next.r0_Count);
		}
		else
		{
			Show_next_item(0, 0);
		}

		// refresh 
		string s_login_cnt = string.Format(EyeLocale.GetLocalText("6621"), (mission_active.c0_Para0));
		m_lb_login_cnt.text = s_login_cnt;
		m_lb_title.text = ev_temp.date;

		m_lb_pet_desc.text = mission_active.TaskDecription0;

		// pet info
		string[] temp = ev_temp.desc2.Split('_');
		uint _uPetTemplate = 0;
		if(uint.TryParse(temp[1], out _uPetTemplate) == true)
		{
			m_pet_template_id = _uPetTemplate;
		}
		else
		{
			Debug.LogError("PetAwardUI.Refresh_by_table() / pet id Error !! =" + temp[1]);
		}

		// pet 3d model
        Destroy_3d_model();
        Load_pet();

		// item list
        Refresh_award_slots(ref _list_event_all, idx_finished);

        _list_event_all = null;
		_list_temp = null;
	}


	/// <summary>
	/// A template id of 0 hides the next-item block and shows the finished block instead. Otherwise
	/// the icon is shown with its own count zeroed, and the item name and an x-prefixed count, such
	/// as x5, go to the labels.
	/// </summary>
	void Show_next_item(int _template_id, int _cnt)
	{
		if(_template_id != 0)
		{
			m_go_next_item_root.SetActive(true);
			m_go_next_item_finished_root.SetActive(false);
			m_next_item.SetInfo_by_Tid(_template_id, PanelType.Panel_FBag);
			m_next_item.SetCountNum(0, 0);

			sdItemProperty ip = sdConfDataMgr.Instance().GetItemById(_template_id);			
			m_lb_next_item_name.text = ip.ShowName;
			m_lb_next_item_cnt.text = "x" + _cnt.ToString();
		}
		else
		{
			m_go_next_item_root.SetActive(false);
			m_go_next_item_finished_root.SetActive(true);
		}
	}


    /// <summary>
    /// Works with or without a loaded model and leaves the field null either way.
    /// </summary>
    void Destroy_3d_model()
    {
        if (m_go_pet_model != null)
        {
            Destroy(m_go_pet_model);
        }
        m_go_pet_model = null;
    }

	void Load_pet()
	{
		// If no pet info is found, the labels keep their previous values and no model is loaded.
		sdPetProperty _item = Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID(m_pet_template_id,0,1,0);
		if(_item == null)
		{
			return;
		}

		m_lb_pet_name.text = _item.Name;
		m_sp_pet_grade.spriteName = sdConfDataMgr.Instance().Get_pet_grade_sprite_id(_item.Grade);
		m_sp_pet_element.spriteName = _item.get_element_sprite_name(eElementType.eLemBase);

		// Loads the UI variant of the pet resource: a path such as Pet.prefab becomes
		// Pet_UI.prefab.
		string _picture = _item.Res.Replace (".prefab","_UI.prefab");

		Singleton<sdResourceMgr>.Instance.LoadResourceFast(_picture, OnLoad, null);
	}

	/// <summary>
	/// Callback for the load started in Load_pet; a null object leaves the screen without a model.
	/// </summary>
	void OnLoad(ResLoadParams param, Object obj)
	{
		if(obj == null)
		{
			return;
		}

		m_go_pet_model = Instantiate(obj) as GameObject;
		m_go_pet_model.name = "3d_model";
		m_go_pet_model.transform.parent = m_go_position_3d_model.transform;
		m_go_pet_model.transform.localPosition = m_pos_of_3d;
		
		sdConfDataMgr.Instance().SetModelScale( m_go_pet_model);
		
		m_go_pet_model.SetActive(true);

        // Plays a random animation and the pet's voice once the model exists, just as a tap on the
        // pet does.
        OnClick_pet();			
	}
    

    public void OnClick_pet()
    {
        sdConfDataMgr.Instance().OnModelClickRandomPlayAnm(m_go_pet_model);
        Singleton<sdUICharacter>.Instance.PlayPetVoice(m_pet_template_id, false);
    }



    public void OnClick_close()
    {
        UIMgr.OnClick_Back();
    }


}

/// <summary>
/// Component on each cloned grid slot, driven by Refresh_award_slots.
/// </summary>
public class PetAward_item : MonoBehaviour
{
    public GameObject m_go_finished_mark;
    public sdItemIcon m_item;

    public void Set_item(int _template_id, int _cnt)
    {
        m_item.SetInfo_by_Tid(_template_id, PanelType.Panel_FBag);
        m_item.SetCountNum(_cnt, 0);
    }

    public void Set_finished(bool _is)
    {
        m_go_finished_mark.SetActive(_is);
    }


}
