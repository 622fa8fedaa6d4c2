/*
 * Drives one pet slot card in the battle arrangement panel. Refresh_pet_icon_ui takes a pet
 * database id and stores it in m_uuDBID, then redraws the lock, add marker, icon, stars, name,
 * level, element and grade from sdNewPetMgr data. m_uuDBID doubles as the slot state:
 * ulong.MaxValue means locked, 0 means empty, and any other value is a pet. A click reads that
 * state along with the panel's static deck index and selected pet id, then sends a set-battle-pet
 * request. That request goes through the panel in the party lobby menu and straight through
 * sdPetMsg otherwise. Pressing nudges the icon, and the icon's atlas arrives later through an
 * asynchronous load callback.
 */
using UnityEngine;


public class sdUIPetWarSelectCard : MonoBehaviour
{
    /// <summary>
    /// Slot position sent with every set-battle-pet request from this card; the deck is not stored
    /// here but read from sdUIPetWarPnl.m_current_deck_idx at click time.
    /// </summary>
    public int m_slot_idx;
    public int iEnableLevel;
    public GameObject bg;
    public GameObject icon;
    public GameObject txtName;
    public GameObject star0;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;
    public GameObject effect;
    public GameObject tpBg;
    public GameObject tpNum;
    public GameObject m_go_lock;
    public GameObject m_go_add;
    public GameObject elementObject;
    public UISprite m_sp_grade;
    public UILabel m_lb_level;
    public UISprite m_sp_border;

    /// <summary>
    /// Slot state read by OnClick and, within this class, written only by Refresh_pet_icon_ui:
    /// ulong.MaxValue is a locked slot and is also the value before any refresh, 0 is an empty
    /// slot, and anything else is an id looked up in sdNewPetMgr.
    /// </summary>
    public ulong m_uuDBID = ulong.MaxValue;

    //onclick事件
    private void OnClick()
    {
        // A locked slot only shows text 6540 and sends nothing; both empty and filled slots fall
        // through to the request branches below.
        if (this.m_uuDBID == ulong.MaxValue)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6540"), MSGCOLOR.Yellow);
        }
        else
        {
            // The deck index is the panel's static current deck, so the request targets whichever
            // deck the panel shows, not one remembered by the card.
            sdUIPetWarPnl petWarPnl = UIMgr.Get<sdUIPetWarPnl>(eUI.PET_ARRANGE);
            int _deck_index = sdUIPetWarPnl.m_current_deck_idx;
            // The two branches keep the same decision table and differ only in how the request is
            // sent: through the panel's SET_BATTLE_PET_REQ in the party lobby menu, through
            // sdPetMsg directly elsewhere.
            if (petWarPnl.isPartyLobbyMenu())
            {
                int _slot_idx = petWarPnl.Get_slot_by_dbid_fromcopydata(_deck_index, m_uuDBID);

                // With no pet selected in the panel (m_uuSelectID 0) a click means remove: an
                // empty slot has nothing to remove and only shows text 5562, while a filled slot
                // sends id 0.
                if (sdUIPetWarPnl.m_uuSelectID == 0)
                {
                    if (m_uuDBID == 0)
                    {
                        //弹卸下提示
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5562").ToString(), MSGCOLOR.Yellow);
                    }
                    else
                    {
                        //发送卸下协议
                        petWarPnl.SET_BATTLE_PET_REQ(_deck_index, m_slot_idx, 0);
                    }
                }
                else
                {
                    // With a pet selected, its id is sent for this slot whether the slot is empty
                    // or filled, so the same call both fills and replaces.
                    petWarPnl.SET_BATTLE_PET_REQ(_deck_index, m_slot_idx, sdUIPetWarPnl.m_uuSelectID);
                }
            }
            else
            {
                int _slot_idx = Singleton<sdNewPetMgr>.Instance.Get_slot_by_dbid(_deck_index, m_uuDBID);

                // Same rule as the lobby branch above, with the request sent through sdPetMsg.
                if (sdUIPetWarPnl.m_uuSelectID == 0)
                {
                    if (m_uuDBID == 0)
                    {
                        //弹卸下提示
                        Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5562").ToString(), MSGCOLOR.Yellow);
                    }
                    else
                    {
                        //发送卸下协议
                        sdPetMsg.Send_CS_SET_BATTLE_PET_REQ(_deck_index, m_slot_idx, 0);
                    }
                }
                else
                {
                    sdPetMsg.Send_CS_SET_BATTLE_PET_REQ(_deck_index, m_slot_idx, sdUIPetWarPnl.m_uuSelectID);
                }
            }
        }
    }


    /// <summary>
    /// Offsets the icon by (+10, +10) while held and snaps it to (0, 0, 0) on release. bIsMove
    /// keeps repeated press-down events from stacking offsets. Because release resets to zero
    /// rather than to the prior spot, the icon's resting localPosition is assumed to be the origin.
    /// </summary>
    private void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (!this.bIsMove)
            {
                this.icon.transform.localPosition = new Vector3(this.icon.transform.localPosition.x + 10f, this.icon.transform.localPosition.y + 10f, this.icon.transform.localPosition.z);
                this.bIsMove = true;
            }
        }
        else
        {
            if (this.bIsMove)
            {
                this.icon.transform.localPosition = Vector3.zero;
                this.bIsMove = false;
            }
        }
    }




    /// <summary>
    /// True while the pressed offset is applied; Refresh_pet_icon_ui clears it together with the
    /// icon position, so a refresh during a press does not leave the icon shifted.
    /// </summary>
    private bool bIsMove = false;



    /// <summary>
    /// Must run before a click does anything useful, since it sets m_uuDBID. Lock and add markers
    /// are decided first from the id alone. For locked or empty ids the icon and effect are hidden
    /// and the method returns, leaving stars, name, level and grade as the previous pet set them.
    /// If sdNewPetMgr has no entry for the id it also returns early, with the widgets unchanged
    /// from the previous refresh.
    /// </summary>
    public void Refresh_pet_icon_ui(ulong _uuID)
    {
        this.bIsMove = false;
        this.icon.transform.localPosition = Vector3.zero;

        this.m_uuDBID = _uuID;

        if (this.m_uuDBID == ulong.MaxValue)
        {
            this.m_go_lock.SetActive(true);
            this.m_go_add.SetActive(false);
        }
        else
        {
            this.m_go_lock.SetActive(false);

            if (this.m_uuDBID == 0)
            {
                this.m_go_add.SetActive(true);
            }
            else
            {
                this.m_go_add.SetActive(false);
            }

        }


        if (this.m_uuDBID == 0 || this.m_uuDBID == ulong.MaxValue)
        {
            if (this.icon)
            {
                this.icon.SetActive(false);
                

            }
            if (this.effect)
            {
                this.effect.SetActive(false);
            }
            return;
        }


        sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID);
        if (petProperty == null)
        {
            return;
        }

        if (this.icon)
        {
            // The sprite name is set now but the matching atlas arrives later through OnSetAtlas,
            // so until then the name resolves against whatever atlas the icon already holds.
            this.icon.GetComponent<UISprite>().spriteName = petProperty.Icon;
            sdConfDataMgr.Instance().LoadItemAtlas(petProperty.IconItemId, OnSetAtlas);
            this.icon.SetActive(true);
        }

        // Tupo is used as the star count; see SetPetStar for the 0..5 layout.
        this.SetPetStar(petProperty.Tupo);




        //名称
        if (this.txtName)
        {
            sdNewPetMgr.SetLabelColorByAbility(petProperty.Ability, this.txtName);
            this.txtName.GetComponent<UILabel>().text = petProperty.Name;
        }

        if (this.effect)
        {
            this.effect.SetActive(false);
        }

        if (this.m_lb_level)
        {
            this.m_lb_level.text = "Lv." + petProperty.Level.ToString();
        }


        if (this.tpBg)
        {
            this.tpBg.SetActive(false);
        }

        if (this.elementObject != null)
        {
            UISprite sprite_ele = this.elementObject.GetComponent<UISprite>();
            if (sprite_ele != null)
            {
                // The element sprite is looked up with argument 1 and switched on each refresh;
                // the locked and empty path above does not hide it again.
                sprite_ele.spriteName = petProperty.get_element_sprite_name(1);
                sprite_ele.gameObject.SetActive(true);
            }
        }


        // Grade is passed unshifted; SetPetGrade does its own minus-one mapping.
        int _grade = petProperty.Grade;
        this.SetPetGrade(_grade);
    }


    /// <summary>
    /// Load callback for the icon atlas. this == null uses Unity's overloaded comparison, which is
    /// true once the component has been destroyed, so a load finishing after the card is gone does
    /// nothing. A null or non-atlas object leaves the current atlas in place.
    /// </summary>
    private void OnSetAtlas(ResLoadParams param, Object obj)
    {
        if (this == null)
        {
            return ;
        }

        UIAtlas atlas_asset = obj as UIAtlas;
        if (atlas_asset != null && this.icon != null)
        {
            this.icon.GetComponent<UISprite>().atlas = atlas_asset;
        }
    }

    
    /// <summary>
    /// Maps grade 1..5 to pet_grade_b, a, s, ss, sss through nGrade - 1; for example nGrade 3 gives
    /// index 2 and pet_grade_s. Any other grade logs an error and still assigns the bare prefix
    /// pet_grade_. The border sprite comes from config using the unshifted nGrade. Both sprites are
    /// assigned without null checks, so m_sp_grade and m_sp_border must be set.
    /// </summary>
    private void SetPetGrade(int nGrade)
    {
        int grade = nGrade - 1;

        string _grade = string.Empty;
        switch (grade)
        {
            case 0:
                _grade = "b";
                break;
            case 1:
                _grade = "a";
                break;
            case 2:
                _grade = "s";
                break;
            case 3:
                _grade = "ss";
                break;
            case 4:
                _grade = "sss";
                break;
            default:
                Debug.LogError("GRADE ERROR !! grade =" + grade);
                break;
        }

        _grade = "pet_grade_" + _grade;

        this.m_sp_grade.spriteName = _grade;

        string _border = sdConfDataMgr.Instance().Get_pet_border_sprite_id(nGrade);
        this.m_sp_border.spriteName = _border;
    }


    /// <summary>
    /// Lays out 0..5 stars centred on star0.x + 70 with a 35-unit pitch. star0 is never moved and
    /// acts as the anchor, so odd counts use whole steps and even counts half steps. 1 star sits at
    /// +70, 2 at +52.5 and +87.5, 3 at +35, +70, +105, 4 at +17.5 through +122.5, and 5 at 0
    /// through 140. Counts above 5 or below 0 reach the last branch and look like 5. Only x
    /// changes. If any star is unassigned nothing is changed.
    /// </summary>
    public void SetPetStar(int _colorStar)
    {
        if (star0 == null || star1 == null || star2 == null || star3 == null || star4 == null)
        {
            return;
        }
        // Every star gets the same sprite name before the count is applied, so sprite changes made
        // elsewhere are undone on each call.
        star0.GetComponent<UISprite>().spriteName = "xx";
        star1.GetComponent<UISprite>().spriteName = "xx";
        star2.GetComponent<UISprite>().spriteName = "xx";
        star3.GetComponent<UISprite>().spriteName = "xx";
        star4.GetComponent<UISprite>().spriteName = "xx";
        float fValue = 35f;
        if (_colorStar == 0)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
            star4.SetActive(false);
        }
        else if (_colorStar == 1)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(false);
            star4.SetActive(false);

            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (_colorStar == 2)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 1.5f,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2.5f,
                star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (_colorStar == 3)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 1,
                star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 3,
                star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (_colorStar == 4)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 0.5f,
                star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 1.5f,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2.5f,
                star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 3.5f,
                star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (_colorStar == 5)
        {
            star0.SetActive(true);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 1,
                star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 3,
                star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 4,
                star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
        }
        else
        {
            star0.SetActive(true);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 1,
                star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 2,
                star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 3,
                star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fValue * 4,
                star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
        }
    }


    /// <summary>
    /// Refresh_pet_icon_ui switches the effect off, so a highlight shown before a refresh is lost;
    /// call this after refreshing. Does nothing when no effect object is assigned.
    /// </summary>
    public void ShowIconEffect(bool bShow)
    {
        if (bShow)
        {
            if (this.effect)
            {
                this.effect.SetActive(true);
            }
        }
        else
        {
            if (this.effect)
            {
                this.effect.SetActive(false);
            }
        }
    }
}
