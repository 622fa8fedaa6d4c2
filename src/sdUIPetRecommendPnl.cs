/*
 * Lets the player pick an element filter and a ranking rule, then refills the occupied slots of
 * the current pet deck with the best-ranked pets. Awake clones one filter button per element key.
 * Show resets the selection to the first button and clicks the default attribute radio button.
 * OnClick_element and the OnClick_standard, attack and defence handlers only store the choice in
 * m_selected_element and m_selected_attribute. OnClick_accept reads those fields: it ranks pets
 * through sort_pet_list_by_selected_rule into m_list_sorted_dbid, then sends one set-pet request
 * per occupied slot.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class sdUIPetRecommendPnl : CBaseUI
{
    public UIGrid m_grid_element;
    public GameObject m_go_element_template;
    public sdRadioButton m_btn_default_attribute;

    /// <summary>
    /// Each key becomes one button named "element_" + key. OnClick_element reads the text after the
    /// first '_', so a key must not contain '_'. The key "All" turns off element filtering in the
    /// sort.
    /// </summary>
    private string[] m_str_element_key = new string[]
    {
        "All",
        "Fire",
        "Water",
        "Wood",
        "Dark",
        "Light"
    };
    private GameObject m_go_default_element;
    private List<UISprite> m_list_btns_element;
    /// <summary>
    /// Set only by OnClick_element. Show sets it to "All" through the default button.
    /// </summary>
    private string m_selected_element = string.Empty;

    private eType_attribute m_selected_attribute;

    /// <summary>
    /// Pet DBIDs in descending rank from the last sort. Entry i goes to the i-th occupied deck
    /// slot.
    /// </summary>
    private List<ulong> m_list_sorted_dbid;


    void Awake()
    {
        // The template stays hidden so that only its clones show in the grid.
        m_go_element_template.SetActive(false);

        m_list_btns_element = new List<UISprite>();

        m_list_sorted_dbid = new List<ulong>();

        for (int i = 0; i < m_str_element_key.Length; ++i)
        {
            GameObject go_add = Instantiate(m_go_element_template) as GameObject;

            go_add.name = "element_" + m_str_element_key[i];
            // After reparenting, local position and scale are reset so every clone starts
            // identical; Reposition below then lays them out.
            go_add.transform.parent = m_grid_element.transform;
            go_add.transform.localPosition = Vector3.zero;
            go_add.transform.localScale = Vector3.one;
            go_add.SetActive(true);

            UIEventListener.Get(go_add).onClick = OnClick_element;

            UISprite go_sprite = go_add.GetComponent<UISprite>();

            // The first button (the "All" key) is kept as the default for Show, and its sprite is
            // named "All". Other buttons use key + "2", e.g. "Fire2".
            if (i == 0)
            {
                m_go_default_element = go_add;
                go_sprite.spriteName = "All";
            }
            else
            {
                go_sprite.spriteName = m_str_element_key[i] + "2";
            }

            m_list_btns_element.Add(go_sprite);
        }

        m_grid_element.Reposition();
    }

    void OnDestroy()
    {
        m_list_btns_element.Clear();
    }

    public override eUI Get_ui_type()
    {
        return eUI.PET_RECOMMEND;
    }

    public override void Show()
    {
        base.Show();

        // Resets the filter to the default button on every Show.
        OnClick_element(m_go_default_element);

        m_btn_default_attribute.OnClick();
    }

    void sort_pet_list_by_selected_rule()
    {
        // A fresh list, so ids from an earlier accept never carry over.
        m_list_sorted_dbid = new List<ulong>();

        List<Pet_data_for_sorting> list_all_pet = new List<Pet_data_for_sorting>();

        Dictionary<ulong, sdPetProperty> dict_my_pet = Singleton<sdNewPetMgr>.Instance.GetPetList();
        // With "All" every pet is copied. Otherwise only pets whose Element equals the selected
        // key are kept.
        if (m_selected_element.Equals("All"))
        {
            foreach (KeyValuePair<ulong, sdPetProperty> data in dict_my_pet)
            {

                Pet_data_for_sorting pet_data = new Pet_data_for_sorting();
                pet_data.pProperty = data.Value;

                list_all_pet.Add(pet_data);
            }
        }
        else
        {
            var query = from data in dict_my_pet
                        where data.Value.Element.Equals(m_selected_element)
                        select new { property = data.Value };

            foreach (var pet in query)
            {
                Pet_data_for_sorting pet_data = new Pet_data_for_sorting();
                pet_data.pProperty = pet.property;

                list_all_pet.Add(pet_data);
            }
        }

        // Defence rank mixes both stats through config weights divided by 10000. For example,
        // weights 5000 and 2000 give def_scale 0.5 and hp_scale 0.2, so Def 100 and MaxHP 1000
        // give 50 + 200 = 250.
        float hp_scale = sdConfDataMgr.Instance().m_Score.MaxHP / 10000f;
        float def_scale = sdConfDataMgr.Instance().m_Score.Def / 10000f;

        foreach (Pet_data_for_sorting pet in list_all_pet)
        {
            sdPetProperty pet_info = pet.pProperty;
            pet.score = sdConfDataMgr.Instance().GetPetScore(pet_info.DBID);

            pet.attack_value = pet_info.AtkDmgMax;
            float d = pet_info.Def * def_scale;
            float h = pet_info.MaxHP * hp_scale;
            pet.defence_value = d + h;
        }

        // LINQ orderby is stable, so pets with equal keys keep the dictionary's enumeration order.
        switch (m_selected_attribute)
        {
            case eType_attribute.standard:
                var standard_query = from data in list_all_pet
                                     orderby data.score descending
                                     select new { dbid = data.pProperty.DBID };

                foreach (var id in standard_query)
                {
                    ulong dbid = id.dbid;

                    m_list_sorted_dbid.Add(dbid);
                }
                break;
            case eType_attribute.attack:
                var attack_query = from data in list_all_pet
                                   orderby data.attack_value descending
                                   select new { dbid = data.pProperty.DBID };

                foreach (var id in attack_query)
                {
                    ulong dbid = id.dbid;

                    m_list_sorted_dbid.Add(dbid);
                }
                break;
            case eType_attribute.defence:
                var defence_query = from data in list_all_pet
                                    orderby data.defence_value descending
                                    select new { dbid = data.pProperty.DBID };

                foreach (var id in defence_query)
                {
                    ulong dbid = id.dbid;

                    m_list_sorted_dbid.Add(dbid);
                }
                break;
        }

        for (int inx = 0; inx < list_all_pet.Count; ++inx )
        {
            list_all_pet[inx] = null;
        }
        list_all_pet.Clear();
    }

    /// <summary>
    /// Returns 0 when there are fewer ranked pets than the index. For example, with 3 ranked pets,
    /// index 4 gives 0.
    /// </summary>
    ulong get_sortend_dbid(int _slot_idx)
    {
        if (_slot_idx >= m_list_sorted_dbid.Count)
        {
            return 0;
        }

        return m_list_sorted_dbid[_slot_idx];
    }

    public void OnClick_element(GameObject _go)
    {
        // "element_Fire" splits into {"element", "Fire"}, so element becomes "Fire".
        string[] sub = _go.name.Split('_');
        string element = sub[1];
        m_selected_element = element;

        // The clicked button is drawn at full alpha and all the others at 0.3.
        for (int i = 0; i < m_list_btns_element.Count; ++i)
        {
            UISprite go_sprite = m_list_btns_element[i];

            if (_go == go_sprite.gameObject)
            {
                go_sprite.alpha = 1f;
            }
            else
            {
                go_sprite.alpha = 0.3f;
            }
        }
    }

    public void OnClick_standard()
    {
        m_selected_attribute = eType_attribute.standard;
    }

    public void OnClick_attack()
    {
        m_selected_attribute = eType_attribute.attack;
    }

    public void OnClick_defence()
    {
        m_selected_attribute = eType_attribute.defence;
    }

    public void OnClick_accept()
    {
        Debug.Log("select element = " + m_selected_element + "/ attr =" + m_selected_attribute);

        UIMgr.Hide(eUI.PET_RECOMMEND);

        List<int> list_deck_slot_fill = new List<int>();

        HeaderProto.EBATTLE_PET_BOOK_TYPE book = Singleton<sdNewPetMgr>.Instance.Get_current_book();
        int deck_idx = sdUIPetWarPnl.m_current_deck_idx;
        
        var slots = Singleton<sdNewPetMgr>.Instance.Get_deck(book, deck_idx);
        // Six slots are checked, and ulong.MaxValue marks an empty one. Empty slots are skipped,
        // so only slots that already hold a pet are refilled.
        for (int i = 0; i < 6; ++i)
        {
            if (slots._slot[i] == ulong.MaxValue)
            {
                continue;
            }

            list_deck_slot_fill.Add(i);
        }

        sort_pet_list_by_selected_rule();

        // Rank i goes to the i-th occupied slot. For example, with slots 0, 2 and 5 filled and two
        // matching pets, slot 0 gets the first pet, slot 2 the second, and slot 5 gets 0.
        for (int i = 0; i < list_deck_slot_fill.Count; ++i )
        {
            ulong dbid = get_sortend_dbid(i);
            int slot_inx = list_deck_slot_fill[i];
            
            sdUIPetWarPnl panelPetWar = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
            // In the party lobby menu the request goes through the war panel. Otherwise it is sent
            // directly as a message.
            if (panelPetWar != null && panelPetWar.isPartyLobbyMenu() )
            {
                panelPetWar.SET_BATTLE_PET_REQ(deck_idx, slot_inx, dbid);
            }
            else
            {
                sdPetMsg.Send_CS_SET_BATTLE_PET_REQ(deck_idx, slot_inx, dbid);
            }
        }
                
    }

    public void OnClick_cancel()
    {
        UIMgr.Hide(eUI.PET_RECOMMEND);
    }

    /// <summary>
    /// Ranking rules. The field holding this rule starts at standard (0) until a handler sets it.
    /// </summary>
    private enum eType_attribute
    {
        standard = 0,
        attack,
        defence
    } ;

    /// <summary>
    /// Holds one pet together with its three sort keys, which are filled in just before ranking.
    /// </summary>
    public class Pet_data_for_sorting
    {
        public sdPetProperty    pProperty;
        public int              score;
        public int              attack_value;
        public float            defence_value;
    }
}
