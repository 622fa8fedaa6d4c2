/*
 * Builds the reward cards on a result panel. Start lays out MAX_CNT_P_CARD (4) normal cards from
 * the first template under the first reward root. SetInfo lays out one premium card for each
 * non-null entry in the message and stores it by slot, so Open_premium_card and
 * Open_premium_card_all can flip them later. create_card places each card off to the right and
 * tweens it into a row spaced fGapWidth apart, with staggered start delays. The static State is
 * shared by every instance, and setting it to premium_opening_other_card moves it straight on to
 * done.
 */
using UnityEngine;

public class sdJiesuanWnd_secPanel : MonoBehaviour {
    int MAX_CNT_P_CARD = 4;

    const float fGapWidth = 250.0f;

    public GameObject m_CardTemplate_0;
    public GameObject m_CardTemplate_1;

    public GameObject m_GO_Reward_0;
    public GameObject m_GO_Reward_1;

    public enum eState
    {
        normal_ready = 0,
        normal_opening,

        premium_ready,
        premium_opening_my_card,
        premium_opening_other_card,

        done,
    };
    /// <summary>
    /// Static, so the value outlives any one panel; Start puts it back to normal_ready.
    /// </summary>
    private static eState m_State = eState.normal_ready;
    public static eState State
    {
        set
        {
            m_State = value;
            switch (m_State)
            {
                case eState.premium_opening_other_card:
                    // This re-enters the setter once; done matches no case, so the recursion stops
                    // there.
                    State = eState.done;
                    break;
            }
        }
        get
        {
            return m_State;
        }
    }
    GameObject create_card(GameObject _template, GameObject _go_root, int _idx, float _start_delay)
    {
        GameObject go_new = null;
        // Slot 0 turns the template object itself into the first card, and later slots are clones
        // of it, so they copy its name, parent and position as already changed.
        if (0 == _idx)
            go_new = _template;
        else
            go_new = Instantiate(_template) as GameObject;
        go_new.name = _idx.ToString();
        go_new.transform.parent = _go_root.transform;
        go_new.transform.localScale = Vector3.one;

        Vector3 tp_v3 = new Vector3();

        tp_v3 = _template.transform.localPosition;
        // The start point is 1200 units plus one gap per index to the right of the template's
        // current position, so the card slides in from the right.
        tp_v3.x += 1200 + _idx * fGapWidth;
        go_new.transform.localPosition = tp_v3;

        TweenPosition tp_tween_p = go_new.GetComponent<TweenPosition>();
        tp_tween_p.from = tp_v3;
        // Only x is offset from the tween's own target, and y and z match the start, so the motion
        // is horizontal; for example, card 2 ends 500 units further right than the template's
        // target.
        tp_tween_p.to.x += _idx * fGapWidth;
        tp_tween_p.to.y = tp_v3.y;
        tp_tween_p.to.z = tp_v3.z;
        // Cards start one after another 0.2 s apart; with Start's 1.0 s base, card 3 begins at 1.6
        // s.
        tp_tween_p.delay = _start_delay + 0.2f * _idx;

        return go_new;
    }

    // Use this for initialization
    void Start () {
        State = eState.normal_ready;

        for( int tp_idx = 0; tp_idx < MAX_CNT_P_CARD; ++tp_idx)
        {
            GameObject go_new = create_card(m_CardTemplate_0, m_GO_Reward_0, tp_idx, 1.0f);

            sdTreasureBtn go_cat = go_new.GetComponent<sdTreasureBtn>();
            // Group 0 marks normal cards; SetInfo gives premium cards group 1.
            go_cat.m_Group_id = 0;
        }

        Debug.Log("sdJiesuanWnd_secPanel started.");
	}

    public void DoActivate()
    {

        gameObject.SetActive(true);
        Debug.Log("DoActivate called.");
        
    }

    void OnEnable ()
    {
        Debug.Log ("OnEnabled called.");
    }

    void OnDisable()
    {
        Debug.Log ("OnDisabled called.");
    }


    /// <summary>
    /// Indexed by message slot; a slot whose entry was null stays null.
    /// </summary>
    sdTreasureBtn[] m_premium_cards = new sdTreasureBtn[4];
    public void SetInfo(CliProto.SC_TREASURE_CHEST_NTF msg)
    {
        for (int i = 0; i < MAX_CNT_P_CARD; i++) // for each possible premium card
        {
            // The message array must hold at least MAX_CNT_P_CARD entries.
            CliProto.SLevelPremiumCardInfo tp_c_info = msg.m_PremiumCardInfo[i];
            if (null == tp_c_info)
                continue;

            // The slot index is kept even when earlier slots were skipped, so a missing card
            // leaves a gap in the row.
            GameObject go_new = create_card(m_CardTemplate_1, m_GO_Reward_1, i, 1.2f);

            sdTreasureBtn tp_sc_info = go_new.GetComponent<sdTreasureBtn>();
            tp_sc_info.m_Group_id = 1;

            string tp_image = EyeGlobal.Get_string_from_byte(tp_c_info.m_Image);
            tp_sc_info.set_info((int)tp_c_info.m_Item.m_TemplateId, tp_c_info.m_Item.m_Num, tp_c_info.m_CostType, tp_c_info.m_Cost, tp_image);

            m_premium_cards[i] = tp_sc_info;
        }
    }

    public void Open_premium_card (int _idx, int _item_id, int _cnt )
    {
        // An index at or above MAX_CNT_P_CARD is logged and ignored.
        if( _idx >= MAX_CNT_P_CARD)
        {
            Debug.LogError("Open_premium_card idx error = " + _idx);
            return;
        }

        m_premium_cards[_idx].flip(_item_id, _cnt);
    }

    public void Open_premium_card_all( )
    {
        for (int tp_c_idx = 0; tp_c_idx < MAX_CNT_P_CARD; tp_c_idx++)
        {
            m_premium_cards[tp_c_idx].flip_auto();
        }
    }
}
