/*
 * Shows a pet or a game item as one clickable entry for linking into chat, and converts both kinds
 * to and from comma-separated link strings. SetLinkItemPet or SetLinkItemGameItem store the object
 * in the instance fields, clear the other kind, and update the NGUI widgets, the star row and the
 * icon atlas, which may arrive later through a load callback. OnClick then writes a data type and
 * a link string into sdChatMgr's linkTempData and passes the bracketed name to chatBigPanel. Each
 * static builder writes fields in a fixed order that its matching parser reads back from index 1,
 * so each pair must change together.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one link entry whose state is a pet or an item. After either setter runs, the fields of
/// the other kind are null, so OnClick never sees both kinds at once.
/// </summary>
public class sdChatLinkItem : MonoBehaviour
{
    /// <summary>
    /// Set only by SetLinkItemPet. OnClick checks it before the item fields, so while it is
    /// non-null the entry acts as a pet link.
    /// </summary>
    public sdPetProperty m_PetInfo = null;
    /// <summary>
    /// Item shown by SetLinkItemGameItem. It is paired with m_GameItemProp, and OnClick ignores it
    /// unless both are non-null.
    /// </summary>
    public sdGameItem m_GameItem = null;
    /// <summary>
    /// Template data looked up from m_GameItem.templateID. It supplies the icon path, display name
    /// and suit ID, and it stays null when the lookup finds nothing.
    /// </summary>
    public sdItemProperty m_GameItemProp = null;

    /// <summary>
    /// Optional panel that receives the bracketed name when the entry is clicked. A null value
    /// skips that notice, but the link data is still stored in the manager.
    /// </summary>
    public sdChatBigPanel chatBigPanel = null;

    /// <summary>
    /// Frame sprite object. Its UISprite name is set to an IconFrame sprite from pet ability or
    /// item quality, and it is hidden for items of class 3.
    /// </summary>
    public GameObject color;
    public GameObject icon;
    /// <summary>
    /// Marker shown only for an item of class 3 that sdGameItemMgr reports as equipped. Both
    /// setters hide it first, so it never stays on from an earlier use.
    /// </summary>
    public GameObject equip;
    /// <summary>
    /// Suit sprite. Both setters hide it, and only a class-3 item whose suit entry is found shows
    /// it again.
    /// </summary>
    public GameObject tz;

    /// <summary>
    /// Background behind lbLevel. It is always shown for pets, and for items it is shown only when
    /// upLevel is above zero.
    /// </summary>
    public GameObject levelbg;

    /// <summary>
    /// Shows "Lv." plus the level in white for pets, or "+" plus upLevel in green for items.
    /// </summary>
    public GameObject lbLevel;

    /// <summary>
    /// star0's local x is the anchor that every other star is placed from, and star0 itself is
    /// never moved. It is shown only for a count of five or for an out-of-range count.
    /// </summary>
    public GameObject star0;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject star4;

    /// <summary>
    /// Name label, coloured by sdNewPetMgr.SetLabelColorByAbility from pet ability or item quality.
    /// </summary>
    public GameObject lbName;

    /// <summary>
    /// Score label: the localized text for key 5746 followed by the pet's looked-up score or the
    /// item's score field.
    /// </summary>
    public GameObject lbZl;

    private void Update()
    {
    }

    /// <summary>
    /// Builds the link for whichever kind is set and hands it to sdChatMgr.linkTempData. When
    /// neither kind is set, or the item template is missing, the click does nothing. Nothing in
    /// this class calls it.
    /// </summary>
    private void OnClick()
    {
        if (m_PetInfo != null)
        {
            // Pets always use data type 2. The same bracketed name goes into the link string and
            // to the panel.
            Singleton<sdChatMgr>.Instance.linkTempData.m_ChatDataType = 2;
            // The name is wrapped in square brackets, so a pet named Ace gives "[Ace]". This text
            // also becomes the first field of the link string, which the parsers skip.
            string strItemName = "[" + (m_PetInfo.Name) + "]";
            Singleton<sdChatMgr>.Instance.linkTempData.m_ChatUserData = GetPetLinkString(m_PetInfo, strItemName);
            if (chatBigPanel != null)
                chatBigPanel.OnClickChatLinkItem(strItemName);
        }
        else if (m_GameItem != null && m_GameItemProp != null)
        {
            // Item classes 0, 1 and 2 map to data type 1, and class 3 maps to type 3. Any other
            // class leaves the type from the previous click in place.
            if (m_GameItem.itemClass == 0 || m_GameItem.itemClass == 1 || m_GameItem.itemClass == 2)
                Singleton<sdChatMgr>.Instance.linkTempData.m_ChatDataType = 1;
            else if (m_GameItem.itemClass == 3)
                Singleton<sdChatMgr>.Instance.linkTempData.m_ChatDataType = 3;

            string strItemName = "[" + (m_GameItemProp.ShowName) + "]";

            // GetEquipLinkString puts the bracketed name first, which is why GetEquipLinkGameItem
            // starts reading at index 1.
            Singleton<sdChatMgr>.Instance.linkTempData.m_ChatUserData = GetEquipLinkString(m_GameItem, strItemName);
            if (chatBigPanel != null)
                chatBigPanel.OnClickChatLinkItem(strItemName);
        }
    }


    /// <summary>
    /// Fills the entry from a pet. Passing null clears the pet and hides the whole GameObject. The
    /// item fields are cleared first in both cases; otherwise OnClick, finding no pet, would fall
    /// through to an old item.
    /// </summary>
    public void SetLinkItemPet(sdPetProperty prop)
    {
        m_GameItem = null;
        m_GameItemProp = null;

        if (prop == null)
        {
            m_PetInfo = null;
            this.gameObject.SetActive(false);
            return;
        }
        m_PetInfo = prop;

        // Activated before the widgets are written, so an entry that an earlier null call hid
        // becomes visible again when it is reused.
        this.gameObject.SetActive(true);

        //设置隐藏和显示
        SetPetAbility(m_PetInfo.Ability, m_PetInfo.Up);

        // The sprite name is set at once. If the shared pet atlas is not loaded yet, a load is
        // requested and OnSetPetAtlas assigns the atlas from its callback.
        if (icon != null)
        {
            icon.GetComponent<UISprite>().spriteName = m_PetInfo.Icon;
            if (sdConfDataMgr.Instance().PetAtlas != null)
                icon.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().PetAtlas;
            else
                sdConfDataMgr.Instance().LoadPetAtlas(new EventDelegate(OnSetPetAtlas));
        }

        if (lbName != null)
        {
            // The pet's Ability value picks the label colour; the same helper is given item
            // quality in SetLinkItemGameItem.
            sdNewPetMgr.SetLabelColorByAbility(m_PetInfo.Ability, lbName);
            lbName.GetComponent<UILabel>().text = m_PetInfo.Name;
        }

        if (levelbg != null)
        {
            levelbg.SetActive(true);
        }

        if (lbLevel != null)
        {
            // The colour is set to white because SetLinkItemGameItem sets this same label to
            // green, and the entry may be reused for either kind.
            lbLevel.GetComponent<UILabel>().color = Color.white;
            lbLevel.GetComponent<UILabel>().text = "Lv." + m_PetInfo.Level.ToString();
        }

        if (lbZl != null)
        {
            // The score is looked up by DBID through sdConfDataMgr, the same lookup
            // GetPetLinkString writes into the link.
            int psocer = sdConfDataMgr.Instance().GetPetScore(m_PetInfo.DBID);
            lbZl.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5746") + psocer.ToString();
        }

        // The equip and suit markers apply only to items, so a pet entry hides them, including any
        // left visible by an earlier item.
        if (equip != null)
        {
            equip.SetActive(false);
        }

        if (tz != null)
        {
            tz.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the entry from an item instance. Null clears both item fields and hides the
    /// GameObject. The pet field is cleared first because OnClick would otherwise still treat the
    /// entry as a pet.
    /// </summary>
    public void SetLinkItemGameItem(sdGameItem gameitem)
    {
        m_PetInfo = null;

        if (gameitem == null)
        {
            m_GameItem = null;
            m_GameItemProp = null;
            this.gameObject.SetActive(false);
            return;
        }

        m_GameItem = gameitem;
        this.gameObject.SetActive(true);
        // If no template matches templateID, the method returns with the GameObject active and the
        // widgets still showing whatever was set before. OnClick then ignores the entry because
        // m_GameItemProp is null.
        m_GameItemProp = sdConfDataMgr.Instance().GetItemById(m_GameItem.templateID);
        if (m_GameItemProp == null)
            return;

        // The star count follows item quality. Unlike for pets, no star gets the xx2 sprite here.
        SetItemAbility(m_GameItem);

        if (icon != null)
        {
            icon.GetComponent<UISprite>().spriteName = m_GameItemProp.IconPath;
            // An atlas load is requested by IconID on every call, and OnSetItemAtlas assigns the
            // atlas when the loader calls back.
            sdConfDataMgr.Instance().LoadItemAtlas(m_GameItemProp.IconID, OnSetItemAtlas);
        }

        if (lbName != null)
        {
            sdNewPetMgr.SetLabelColorByAbility(m_GameItem.quility, lbName);
            lbName.GetComponent<UILabel>().text = (m_GameItemProp.ShowName);
        }

        if (lbLevel != null)
        {
            // An upLevel of zero or less hides the background and blanks the label; upLevel 3
            // shows "+3" on a visible background.
            if (m_GameItem.upLevel <= 0)
            {
                if (levelbg != null)
                {
                    levelbg.SetActive(false);
                }
                lbLevel.GetComponent<UILabel>().color = Color.green;
                lbLevel.GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                if (levelbg != null)
                {
                    levelbg.SetActive(true);
                }
                lbLevel.GetComponent<UILabel>().color = Color.green;
                lbLevel.GetComponent<UILabel>().text = "+" + m_GameItem.upLevel.ToString();
            }
        }

        // Uses Unity's object truth test, which is false for a null or destroyed reference, unlike
        // the plain null comparisons used for the other widgets.
        if (lbZl)
        {
            lbZl.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5746") + m_GameItem.score.ToString();
        }


        if (equip != null)
        {
            equip.SetActive(false);
        }

        if (tz != null)
        {
            tz.SetActive(false);
        }

        // Class-3 items show no quality frame. They may instead show the equipped marker and a
        // suit sprite.
        if (gameitem.itemClass == 3)
        {
            if (color != null)
            {
                color.SetActive(false);
            }
            // An item rebuilt by GetEquipLinkGameItem carries ulong.MaxValue as instanceID,
            // because the link builder writes that value in place of the real ID.
            bool isEquipped = Singleton<sdGameItemMgr>.Instance.IsItemEquipped(gameitem.instanceID);
            if (isEquipped && equip != null)
            {
                equip.SetActive(true);
            }

            if (tz != null)//显示区域
            {
                // A SuitID of zero or less means no suit sprite. A missing suit entry also leaves
                // tz hidden.
                int suitid = m_GameItemProp.SuitID;

                if (suitid > 0)
                {
                    sdHashtable SuitDataItem = sdConfDataMgr.Instance().GetSuit(suitid);
                    if (SuitDataItem != null)
                    {
                        // The sprite name is the suit's SuitICON value with "2" appended, so a
                        // SuitICON of ab gives ab2.
                        tz.GetComponent<UISprite>().spriteName = SuitDataItem["SuitICON"].ToString() + "2";
                        tz.SetActive(true);
                    }
                }
            }

        }
        else
        {
            // Quality 1 to 5 picks IconFrame1 to IconFrame5. Any other quality falls back to
            // IconFrame1, so quality 0 and quality 6 both give IconFrame1.
            if (color != null)
            {
                UISprite cs = color.GetComponent<UISprite>();
                if (gameitem.quility == 1)
                {
                    cs.spriteName = "IconFrame1";
                }
                else if (gameitem.quility == 2)
                {
                    cs.spriteName = "IconFrame2";
                }
                else if (gameitem.quility == 3)
                {
                    cs.spriteName = "IconFrame3";
                }
                else if (gameitem.quility == 4)
                {
                    cs.spriteName = "IconFrame4";
                }
                else if (gameitem.quility == 5)
                {
                    cs.spriteName = "IconFrame5";
                }
                else
                {
                    cs.spriteName = "IconFrame1";
                }
                // Shown again here because a class-3 item on an earlier use may have hidden it.
                color.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets the frame sprite and lays out star0 to star4 for star count iStar, centring the visible
    /// stars and giving some of them the xx2 sprite according to iUp. The frame part runs whenever
    /// color is set, but the star part returns early unless all five stars are assigned.
    /// </summary>
    public void SetPetAbility(int iStar, int iUp)
    {
        //设置背景框
        if (color != null)
        {
            color.SetActive(true);
            UISprite cs = color.GetComponent<UISprite>();
            // The branch depends on the frame's current sprite name. A name shorter than five
            // characters gets the explicit mapping, where any iStar other than 1 to 4 becomes
            // IconFrame5. A longer name, such as IconFrame2 left by an earlier call, gets
            // "IconFrame" plus iStar directly, so iStar 0 then gives IconFrame0.
            if (cs.spriteName.Length < 5)
            {
                if (iStar == 1)
                {
                    cs.spriteName = "IconFrame1";
                }
                else if (iStar == 2)
                {
                    cs.spriteName = "IconFrame2";
                }
                else if (iStar == 3)
                {
                    cs.spriteName = "IconFrame3";
                }
                else if (iStar == 4)
                {
                    cs.spriteName = "IconFrame4";
                }
                else
                {
                    cs.spriteName = "IconFrame5";
                }
            }
            else
            {
                cs.spriteName = "IconFrame" + iStar;
            }
        }


        if (star0 == null || star1 == null || star2 == null || star3 == null || star4 == null)
        {
            return;
        }

        // Star spacing in local units. Offsets are taken from star0's x, and every layout centres
        // on star0.x + 38: one star at +38; two at +28.5 and +47.5; three at +19, +38 and +57;
        // four from +9.5 to +66.5.
        float fDistance = 19;

        if (iStar == 1)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(false);
            star4.SetActive(false);

            // Only x changes; each star keeps its own y and z.
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);

            star0.GetComponent<UISprite>().spriteName = "xx";
            star1.GetComponent<UISprite>().spriteName = "xx";
            star2.GetComponent<UISprite>().spriteName = "xx";
            star3.GetComponent<UISprite>().spriteName = "xx";
            star4.GetComponent<UISprite>().spriteName = "xx";
        }
        else if (iStar == 2)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            // For two stars, iUp 2 gives the left visible star, star2, the xx2 sprite. Any other
            // iUp leaves every star on xx.
            if (iUp == 2)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 3)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.0f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            // For three stars, iUp 4 marks star1, and iUp 5 marks star1 and star2, counting from
            // the left visible star. Other values mark none.
            if (iUp == 4)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 5)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 4)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 0.5f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3.5f, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
            // For four stars, iUp 7, 8 and 9 mark one, two and three stars rightward from star1.
            // Other values mark none.
            if (iUp == 7)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 8)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else if (iUp == 9)
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx2";
                star2.GetComponent<UISprite>().spriteName = "xx2";
                star3.GetComponent<UISprite>().spriteName = "xx2";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
            else
            {
                star0.GetComponent<UISprite>().spriteName = "xx";
                star1.GetComponent<UISprite>().spriteName = "xx";
                star2.GetComponent<UISprite>().spriteName = "xx";
                star3.GetComponent<UISprite>().spriteName = "xx";
                star4.GetComponent<UISprite>().spriteName = "xx";
            }
        }
        else if (iStar == 5)
        {
            star0.SetActive(true);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.0f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 4f, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
            // For five stars, iUp 11 to 15 mark one to five stars rightward from star0; iUp 13,
            // for example, gives xx2 to star0, star1 and star2. Any other iUp marks none.
            switch (iUp)
            {
                case 11:
                    star0.GetComponent<UISprite>().spriteName = "xx2";
                    star1.GetComponent<UISprite>().spriteName = "xx";
                    star2.GetComponent<UISprite>().spriteName = "xx";
                    star3.GetComponent<UISprite>().spriteName = "xx";
                    star4.GetComponent<UISprite>().spriteName = "xx";
                    break;
                case 12:
                    star0.GetComponent<UISprite>().spriteName = "xx2";
                    star1.GetComponent<UISprite>().spriteName = "xx2";
                    star2.GetComponent<UISprite>().spriteName = "xx";
                    star3.GetComponent<UISprite>().spriteName = "xx";
                    star4.GetComponent<UISprite>().spriteName = "xx";
                    break;
                case 13:
                    star0.GetComponent<UISprite>().spriteName = "xx2";
                    star1.GetComponent<UISprite>().spriteName = "xx2";
                    star2.GetComponent<UISprite>().spriteName = "xx2";
                    star3.GetComponent<UISprite>().spriteName = "xx";
                    star4.GetComponent<UISprite>().spriteName = "xx";
                    break;
                case 14:
                    star0.GetComponent<UISprite>().spriteName = "xx2";
                    star1.GetComponent<UISprite>().spriteName = "xx2";
                    star2.GetComponent<UISprite>().spriteName = "xx2";
                    star3.GetComponent<UISprite>().spriteName = "xx2";
                    star4.GetComponent<UISprite>().spriteName = "xx";
                    break;
                case 15:
                    star0.GetComponent<UISprite>().spriteName = "xx2";
                    star1.GetComponent<UISprite>().spriteName = "xx2";
                    star2.GetComponent<UISprite>().spriteName = "xx2";
                    star3.GetComponent<UISprite>().spriteName = "xx2";
                    star4.GetComponent<UISprite>().spriteName = "xx2";
                    break;
                default:
                    star0.GetComponent<UISprite>().spriteName = "xx";
                    star1.GetComponent<UISprite>().spriteName = "xx";
                    star2.GetComponent<UISprite>().spriteName = "xx";
                    star3.GetComponent<UISprite>().spriteName = "xx";
                    star4.GetComponent<UISprite>().spriteName = "xx";
                    break;
            }
        }
        else
        {
            // Any iStar outside 1 to 5, including 0 or a negative value, shows only star0 at its
            // own unmoved position.
            star0.SetActive(true);
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
            star4.SetActive(false);

            star0.GetComponent<UISprite>().spriteName = "xx";
            star1.GetComponent<UISprite>().spriteName = "xx";
            star2.GetComponent<UISprite>().spriteName = "xx";
            star3.GetComponent<UISprite>().spriteName = "xx";
            star4.GetComponent<UISprite>().spriteName = "xx";
        }
    }

    /// <summary>
    /// Callback for LoadPetAtlas. It reads the shared PetAtlas rather than taking the atlas as an
    /// argument, and does nothing if icon is unset.
    /// </summary>
    void OnSetPetAtlas()
    {
        if (icon != null)
        {
            icon.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().PetAtlas;
        }
    }

    /// <summary>
    /// Uses the same star layout as SetPetAbility, keyed on item quality instead of star count. It
    /// never touches the frame, and it resets every star to xx first, so no star keeps an xx2
    /// sprite from a previous pet.
    /// </summary>
    public void SetItemAbility(sdGameItem gameitem)
    {
        if (gameitem == null)
        {
            return;
        }

        // All five stars must be assigned; otherwise nothing changes, not even the sprite reset
        // below.
        if (star0 == null || star1 == null || star2 == null || star3 == null || star4 == null)
        {
            return;
        }
        star0.GetComponent<UISprite>().spriteName = "xx";
        star1.GetComponent<UISprite>().spriteName = "xx";
        star2.GetComponent<UISprite>().spriteName = "xx";
        star3.GetComponent<UISprite>().spriteName = "xx";
        star4.GetComponent<UISprite>().spriteName = "xx";

        float fDistance = 19;

        // Quality 1 to 5 gives the same offsets as star counts 1 to 5 in SetPetAbility; quality 3,
        // for example, puts star1, star2 and star3 at star0.x + 19, 38 and 57.
        if (gameitem.quility == 1)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(false);
            star4.SetActive(false);

            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (gameitem.quility == 2)
        {
            star0.SetActive(false);
            star1.SetActive(false);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (gameitem.quility == 3)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(false);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.0f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (gameitem.quility == 4)
        {
            star0.SetActive(false);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 0.5f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3.5f, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
        }
        else if (gameitem.quility == 5)
        {
            star0.SetActive(true);
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
            star4.SetActive(true);

            star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 1.0f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
            star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 2f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
            star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 3f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
            star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x + fDistance * 4f, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
        }
        else
        {
            // A quality outside 1 to 5 shows star0 alone.
            star0.SetActive(true);
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
            star4.SetActive(false);
        }
    }

    /// <summary>
    /// Callback for LoadItemAtlas. The loaded object is assigned only when it is a UIAtlas and icon
    /// exists; anything else is ignored.
    /// </summary>
    void OnSetItemAtlas(ResLoadParams param, UnityEngine.Object obj)
    {
        // The cast to UnityEngine.Object uses Unity's overloaded equality, which treats a
        // destroyed component as null, so a load that finishes after this entry is destroyed is
        // dropped.
        if ((UnityEngine.Object)this == null)
            return;
        UIAtlas atlas = obj as UIAtlas;
        if (atlas != null && icon != null)
        {
            icon.GetComponent<UISprite>().atlas = atlas;
        }
    }

    //获取聊天的字符串
    static public string GetEquipLinkString(sdGameItem gameItem, string strName)
    {
        // Builds the item link as comma-joined fields in a fixed order that GetEquipLinkGameItem
        // reads back. Adding, removing or reordering a field here needs the same change there.
        string sLinkData = string.Empty;
        sLinkData += strName + ",";
        sLinkData += gameItem.templateID.ToString() + ",";
        // GetEquipLinkGameItem stores this value, ulong.MaxValue, as the rebuilt item's
        // instanceID.
        sLinkData += ulong.MaxValue.ToString() + ",";//物品uid对于本次交易临时分配出来的，接收方要根据实例属性自己生产新物品
        sLinkData += gameItem.equipPos.ToString() + ",";
        sLinkData += gameItem.bagIndex.ToString() + ",";
        sLinkData += gameItem.count.ToString() + ",";
        sLinkData += gameItem.itemClass.ToString() + ",";
        sLinkData += gameItem.subClass.ToString() + ",";
        sLinkData += gameItem.quility.ToString() + ",";
        sLinkData += gameItem.level.ToString() + ",";
        sLinkData += gameItem.upExp.ToString() + ",";
        sLinkData += gameItem.upLevel.ToString() + ",";
        sLinkData += gameItem.maxUpLevel.ToString() + ",";
        // Each count is written just before its list so the parser can size the array; gemNum 2
        // with gems 5 and 9 writes "2,5,9,".
        sLinkData += gameItem.gemNum.ToString() + ",";
        for (int i = 0; i < gameItem.gemNum; i++)
        {
            sLinkData += gameItem.gemList[i].ToString() + ",";
        }
        sLinkData += gameItem.suitId.ToString() + ",";
        // Booleans go through bool.ToString, which gives True or False, and bool.Parse on the
        // reading side accepts both.
        sLinkData += gameItem.isLock.ToString() + ",";
        sLinkData += gameItem.score.ToString() + ",";
        sLinkData += gameItem.isFormulaItem.ToString() + ",";
        sLinkData += gameItem.hasMaterial.ToString() + ",";
        sLinkData += gameItem.isGem.ToString() + ",";
        sLinkData += gameItem.canUse.ToString() + ",";
        sLinkData += gameItem.isEquip.ToString() + ",";
        sLinkData += gameItem.canSell.ToString() + ",";
        sLinkData += gameItem.makeItemLv.ToString() + ",";
        // The two iRD lists follow the same pattern as the gems: count first, then that many
        // values.
        sLinkData += gameItem.iRDNum.ToString() + ",";
        for (int i = 0; i < gameItem.iRDNum; i++)
        {
            sLinkData += gameItem.iRDList[i].ToString() + ",";
        }
        sLinkData += gameItem.iRDNum2.ToString() + ",";
        for (int i = 0; i < gameItem.iRDNum2; i++)
        {
            sLinkData += gameItem.iRDList2[i].ToString() + ",";
        }

        sLinkData += gameItem.iSpellGrow.ToString() + ",";
        // The last field has no comma after it, so splitting the string gives no empty trailing
        // element.
        sLinkData += gameItem.iRealSpell.ToString();


        return sLinkData;
    }

    //链接物品数据转换成gameitem
    static public sdGameItem GetEquipLinkGameItem(string strLink)
    {
        // Rebuilds an sdGameItem from a link made by GetEquipLinkString. Each field is read only
        // while fields remain, so a short string leaves later fields at the new item's defaults. A
        // field that is present but is not a valid number or boolean makes Parse throw, and
        // nothing here catches it.
        sdGameItem resultItem = new sdGameItem();
        string[] strArray = strLink.Split(new char[] { ',' });
        // Starts at 1 to skip the bracketed display name written first.
        int idx = 0 + 1;
        if (strArray.Length > 0)
        {
            if (idx < strArray.Length)
            {
                resultItem.templateID = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                // This receives the ulong.MaxValue written by the link builder, not a real
                // instance ID.
                resultItem.instanceID = (ulong)ulong.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.equipPos = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.bagIndex = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.count = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.itemClass = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.subClass = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.quility = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.level = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.upExp = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.upLevel = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.maxUpLevel = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.gemNum = int.Parse(strArray[idx]);
                idx++;
            }
            // Clamps the count to the fields left. A claimed 5 gems with only 3 fields remaining
            // becomes 3, and a negative count becomes 0, so the array is never sized from a bad
            // count.
            resultItem.gemNum = Math.Max(0, Math.Min(resultItem.gemNum, strArray.Length - idx));
            resultItem.gemList = new int[resultItem.gemNum];
            for (int i = 0; i < resultItem.gemNum; i++)
            {
                if (idx < strArray.Length)
                {
                    resultItem.gemList[i] = int.Parse(strArray[idx]);
                    idx++;
                }
            }
            if (idx < strArray.Length)
            {
                resultItem.suitId = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.isLock = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.score = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.isFormulaItem = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.hasMaterial = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.isGem = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.canUse = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.isEquip = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.canSell = bool.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.makeItemLv = int.Parse(strArray[idx]);
                idx++;
            }
            //属性数量
            if (idx < strArray.Length)
            {
                resultItem.iRDNum = int.Parse(strArray[idx]);
                idx++;
            }

            // Same clamp as for gems. iRDNum 4 with 10 fields left stays 4, while iRDNum 4 with 2
            // fields left becomes 2.
            resultItem.iRDNum = Math.Max(0, Math.Min(resultItem.iRDNum, strArray.Length - idx));
            resultItem.iRDList = new int[resultItem.iRDNum];
            for (int i = 0; i < resultItem.iRDNum; ++i)
            {
                if (idx < strArray.Length)
                {
                    resultItem.iRDList[i] = int.Parse(strArray[idx]);
                    idx++;
                }
            }

            if (idx < strArray.Length)
            {
                resultItem.iRDNum2 = int.Parse(strArray[idx]);
                idx++;
            }
            // Same clamp again for the second list, using whatever fields remain after the first.
            resultItem.iRDNum2 = Math.Max(0, Math.Min(resultItem.iRDNum2, strArray.Length - idx));
            resultItem.iRDList2 = new int[resultItem.iRDNum2];
            for (int i = 0; i < resultItem.iRDNum2; i++)
            {
                if (idx < strArray.Length)
                {
                    resultItem.iRDList2[i] = int.Parse(strArray[idx]);
                    idx++;
                }
            }
            if (idx < strArray.Length)
            {
                resultItem.iSpellGrow = int.Parse(strArray[idx]);
                idx++;
            }
            // iRealSpell is the final field; any extra fields after it are ignored.
            if (idx < strArray.Length)
            {
                resultItem.iRealSpell = int.Parse(strArray[idx]);
                idx++;
            }
        }
        return resultItem;
    }

    //获取聊天的字符串
    static public string GetPetLinkString(sdPetProperty petProp, string strName)
    {
        // Builds the pet link in the fixed field order read by GetPetLinkProperty. Unlike the item
        // link it ends with a comma, so a full link splits into 33 elements: the name, 31 values
        // and one empty string, which the parser never reaches.
        string sLinkData = string.Empty;
        sLinkData += strName + ",";
        sLinkData += petProp.TemplateID.ToString() + ",";
        sLinkData += petProp.Ability.ToString() + ",";
        sLinkData += petProp.Up.ToString() + ",";
        sLinkData += petProp.MaxUp.ToString() + ",";
        sLinkData += petProp.Tupo.ToString() + ",";
        // The sixth element is the pet score, looked up by DBID. GetPetLinkProperty reads this
        // position into TotalAttack, and DBID itself is not written.
        sLinkData += sdConfDataMgr.Instance().GetPetScore(petProp.DBID).ToString() + ",";
        sLinkData += petProp.BaseJob.ToString() + ",";
        sLinkData += petProp.Level.ToString() + ",";
        sLinkData += petProp.AtkDmgMax.ToString() + ",";
        sLinkData += petProp.Def.ToString() + ",";
        sLinkData += petProp.MaxHP.ToString() + ",";
        sLinkData += petProp.SkillInfo0_SkillID.ToString() + ",";
        sLinkData += petProp.SkillInfo0_GetUpLevel.ToString() + ",";
        sLinkData += petProp.SkillInfo0_SkillType.ToString() + ",";
        sLinkData += petProp.SkillInfo1_SkillID.ToString() + ",";
        sLinkData += petProp.SkillInfo1_GetUpLevel.ToString() + ",";
        sLinkData += petProp.SkillInfo1_SkillType.ToString() + ",";
        sLinkData += petProp.SkillInfo2_SkillID.ToString() + ",";
        sLinkData += petProp.SkillInfo2_GetUpLevel.ToString() + ",";
        sLinkData += petProp.SkillInfo2_SkillType.ToString() + ",";
        sLinkData += petProp.SkillInfo3_SkillID.ToString() + ",";
        sLinkData += petProp.SkillInfo3_GetUpLevel.ToString() + ",";
        sLinkData += petProp.SkillInfo3_SkillType.ToString() + ",";
        sLinkData += petProp.SkillInfo4_SkillID.ToString() + ",";
        sLinkData += petProp.SkillInfo4_GetUpLevel.ToString() + ",";
        sLinkData += petProp.SkillInfo4_SkillType.ToString() + ",";
        // Exactly five Skill entries are written, to match the parser's fixed loop of five.
        for (int i = 0; i < 5; i++)
        {
            sLinkData += petProp.Skill[i].ToString() + ",";
        }

        return sLinkData;
    }

    //链接宠物数据转换成sdpetdata
    static public sdPetProperty GetPetLinkProperty(string strLink)
    {
        // Rebuilds a pet from a link made by GetPetLinkString, reading fields in order from index
        // 1. As in the item parser, a short string stops filling fields, and a field that is not a
        // number makes Parse throw.
        sdPetProperty resultItem = new sdPetProperty();
        string[] strArray = strLink.Split(new char[] { ',' });
        int idx = 0 + 1;
        if (strArray.Length > 0)
        {
            if (idx < strArray.Length)
            {
                // Parsed as uint, so a negative or non-numeric template ID throws.
                resultItem.TemplateID = (uint)uint.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.Ability = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.Up = (int)int.Parse(strArray[idx]);
                idx++;
            }

            if (idx < strArray.Length)
            {
                resultItem.MaxUp = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.Tupo = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                // This slot holds the score value written by GetPetLinkString.
                resultItem.TotalAttack = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.BaseJob = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.Level = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.AtkDmgMax = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.Def = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.MaxHP = (int)int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo0_SkillID = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo0_GetUpLevel = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo0_SkillType = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo1_SkillID = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo1_GetUpLevel = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo1_SkillType = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo2_SkillID = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo2_GetUpLevel = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo2_SkillType = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo3_SkillID = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo3_GetUpLevel = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo3_SkillType = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo4_SkillID = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo4_GetUpLevel = int.Parse(strArray[idx]);
                idx++;
            }
            if (idx < strArray.Length)
            {
                resultItem.SkillInfo4_SkillType = int.Parse(strArray[idx]);
                idx++;
            }
            // Reads up to five skills. When the string runs short, the remaining Skill entries
            // keep whatever the new object started with.
            for (int i = 0; i < 5; i++)
            {
                if (idx < strArray.Length)
                {
                    resultItem.Skill[i] = int.Parse(strArray[idx]);
                    idx++;
                }
            }

            // The name, description, icon, Res, SPD1 and SPD2 are not in the link, so they are
            // copied from the template for TemplateID. If no template is found, they stay at the
            // new object's defaults.
            sdPetProperty petProp = sdConfDataMgr.Instance().GetPetTemplate(resultItem.TemplateID);
            if (petProp != null)
            {
                resultItem.Name = petProp.Name;
                resultItem.Desc = petProp.Desc;
                resultItem.Icon = petProp.Icon;
                resultItem.Res = petProp.Res;
                resultItem.SPD1 = petProp.SPD1;
                resultItem.SPD2 = petProp.SPD2;
            }
        }
        return resultItem;
    }
}
