/*
 * Renders one reward slot (icon, quality border, frame and count) and opens a tooltip when the
 * slot is clicked. SetInfo first looks the id up in the owned-item manager and falls back to the
 * item template table. SetTempInfo works from templates only and also draws the three currency ids
 * with fixed sprites. Pet items of the Jieb and Zhup subclasses use the pet atlas, while other
 * items request the item atlas asynchronously and OnSetAtlas applies it. OnClick repeats the
 * owned, pet and template split to choose a tip.
 */
using System;
using UnityEngine;

public class sdSweepResultIcon : MonoBehaviour {

    /// <summary>
    /// Ids 1 to 3 are currencies. SetTempInfo draws them from the common atlas, and OnClick shows
    /// no tip for them.
    /// </summary>
    private const UInt64 ITEM_GOLD = 1;
    private const UInt64 ITEM_DIAMOND = 2;
    private const UInt64 ITEM_DIAMOND_BIND = 3;

    /// <summary>
    /// Last id passed to SetInfo or SetTempInfo, which OnClick reads to pick the tip.
    /// </summary>
    public UInt64 itemId;
    public int showId;

	public UISprite icon;
	public UISprite bg;
    public UISprite colorbg;
    public UILabel count;
    public UISprite petBg;

    /// <summary>
    /// Callback for LoadItemAtlas. A loaded object that is not a UIAtlas leaves the current atlas
    /// in place.
    /// </summary>
    private void OnSetAtlas(ResLoadParams param, UnityEngine.Object obj)
    {
        UIAtlas atlas = obj as UIAtlas;
        if (atlas != null)
        {
            icon.atlas = atlas;
        }
    }

    private void OnSetPetAtlas()
    {
        icon.atlas = sdConfDataMgr.Instance().PetAtlas;
    }

    private void OnClick()
    {
        if (itemId == ITEM_GOLD)
        {
            return;
        }

        if (itemId == ITEM_DIAMOND)
        {
            return;
        }
        if (itemId == ITEM_DIAMOND_BIND)
        {
            return;
        }
		
		// An id known to the owned-item manager gets the Item tip; otherwise the id is treated as
		// a template id.
		sdGameItem gameItem = sdGameItemMgr.Instance.getItem(itemId);
		if (gameItem != null) {
			sdUICharacter.Instance.ShowTip(TipType.Item, itemId, 0);
		} else {
			sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)itemId);
			if (prop != null) {
                if (prop.Class == common.ItemClass.ItemClass_Pet) 
                {
                    if (prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Jieb || prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Zhup) 
                    {
                        // Expend is passed as the pet template id, the same value SetInfo gives to
                        // GetPetTemplate.
                        sdUIPetControl.Instance.ActivePetBigTipPnl(null, (uint)prop.Expend, 0, 1, PetTipPanel.TipsSource.OnlyShow);
                    }
                    else {
                        sdUICharacter.Instance.ShowTip(TipType.TempItem, itemId, 0);
                    }
                }
                else {
                    sdUICharacter.Instance.ShowTip(TipType.TempItem, itemId, 0);
                }
			}
		}
    }

    public void SetInfo(UInt64 id, int num)
    {
        itemId = id;

        showId = (int)id;

        // Counts of 0 or 1 show no number, so 1 leaves the label blank while 5 shows "5".
        if (num > 1)
        {
            count.text = num.ToString();
        }
        else
        {
            count.text = string.Empty;
        }

        // Cleared first so a reused slot does not keep the pet frame from a previous item.
        petBg.spriteName = string.Empty;

        sdGameItem gameItem = sdGameItemMgr.Instance.getItem(id);
        if (gameItem == null)
        {
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)id);
            if (prop != null)
            {
                if (prop.Class == common.ItemClass.ItemClass_Pet && (prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Jieb || prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Zhup))
                {
                    // The icon comes from the pet template. The atlas is set now if already
                    // loaded, or later through OnSetPetAtlas.
                    sdPetProperty petProp = sdConfDataMgr.Instance().GetPetTemplate((uint)prop.Expend);
                    icon.spriteName = petProp.Icon;
                    if (sdConfDataMgr.Instance().PetAtlas != null)
                    {
                        icon.atlas = sdConfDataMgr.Instance().PetAtlas;
                    }
                    else
                    {
                        sdConfDataMgr.Instance().LoadPetAtlas(new EventDelegate(OnSetPetAtlas));
                    }

                    if (prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Zhup)
                    {
                        petBg.spriteName = "IconFrame0-cp";
                    }

                    colorbg.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(prop.Quility);

					return;
                }
				else {
					bg.spriteName = "IconFrame0";
					icon.spriteName = prop.IconPath;
					// The sprite name is set before the atlas arrives, and OnSetAtlas assigns the
					// atlas when loading completes.
					sdConfDataMgr.Instance().LoadItemAtlas(prop.IconID, OnSetAtlas);

					colorbg.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(prop.Quility);

					return;
				}
            }

            // Reached for ids with no template, which leave the icon blank.
            Clear();
        }
        else
        {
            // For an owned item, the passed id is only used for lookup; its templateID drives the
            // sprites and border.
            sdItemProperty gameItemProp = sdConfDataMgr.Instance().GetItemById(gameItem.templateID);
            bg.spriteName = "IconFrame0";
            icon.spriteName = gameItemProp.IconPath;
            sdConfDataMgr.Instance().LoadItemAtlas(gameItemProp.IconID, OnSetAtlas);

            colorbg.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(gameItemProp.Quility);
        }
    }

	public void SetTempInfo(UInt64 id, uint num)
	{
		itemId = id;

		showId = (int)id;
        // Border quality used by the shared lines at the end. The currency branches set it to the
        // fixed values 1, 4 and 3.
        int quality = 0;
        if (id == ITEM_GOLD)
        {
            icon.atlas = sdConfDataMgr.Instance().commonAtlas;
            icon.spriteName = "icon_jinb";
            quality = 1;
        }
        else if (id == ITEM_DIAMOND)
        {
            icon.atlas = sdConfDataMgr.Instance().commonAtlas;
            icon.spriteName = "icon_xz";
            quality = 4;
        }
        else if (id == ITEM_DIAMOND_BIND)
        {
            icon.atlas = sdConfDataMgr.Instance().commonAtlas;
            icon.spriteName = "icon_xzb";
            quality = 3;
        }
        else
        {
            sdItemProperty prop = sdConfDataMgr.Instance().GetItemById((int)id);
            if (prop == null)
            {
                Clear();
                return;
            }

            petBg.spriteName = string.Empty;
            // Only pets of the Jieb and Zhup subclasses return early here; other pet items fall
            // through to the generic item display.
            if (prop.Class == common.ItemClass.ItemClass_Pet)
            {
                if (prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Jieb || prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Zhup)
                {
                    sdPetProperty petProp = sdConfDataMgr.Instance().GetPetTemplate((uint)prop.Expend);
                    icon.spriteName = petProp.Icon;
                    if (sdConfDataMgr.Instance().PetAtlas != null)
                    {
                        icon.atlas = sdConfDataMgr.Instance().PetAtlas;
                    }
                    else
                    {
                        sdConfDataMgr.Instance().LoadPetAtlas(new EventDelegate(OnSetPetAtlas));
                    }

                    if (prop.SubClass == (uint)common.ItemSubClass.ItemClass_Pet_Zhup)
                    {
                        petBg.spriteName = "IconFrame0-cp";
                    }
                    else
                    {
                        bg.spriteName = "IconFrame0";
                    }

                    // The border uses the pet template's Ability instead of the item quality, and
                    // returning here skips the count label below.
                    colorbg.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(petProp.Ability);

                    return;
                }
            }

            bg.spriteName = "IconFrame0";
            icon.spriteName = prop.IconPath;
            sdConfDataMgr.Instance().LoadItemAtlas(prop.IconID, OnSetAtlas);
            quality = prop.Quility;
        }

		// Unlike SetInfo, the count is always written here, so a count of 1 shows "1".
		count.text = num.ToString();
        colorbg.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(quality);
	}

	/// <summary>
	/// Blanks the icon, border and frame, while count and petBg keep their current values.
	/// </summary>
	private void Clear()
	{
		icon.spriteName = string.Empty;
		colorbg.spriteName = string.Empty;
		bg.spriteName = string.Empty;
	}
}
