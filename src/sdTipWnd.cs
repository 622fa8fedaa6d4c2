/*
 * Fills the tip window when sdUICharacter.ShowTip opens it, and routes its buttons back to
 * sdUICharacter and the item messages. ShowTip looks the item up in the bag by id unless the type
 * is TempItem, picks a template ID, fills the labels for a skill or an item, and decides which
 * buttons show. m_ItemID and m_TemplateID keep what the buttons act on.
 */
using UnityEngine;

/// <summary>
/// The item tip window: the item's name, text and score, with the buttons its place allows (equip,
/// take off, merge a gem, where to get it); an item linked in chat is not in the bag, so it is
/// handed over here.
/// </summary>
public class sdTipWnd : MonoBehaviour
{
	public static sdGameItem chatLinkGameItem = null;

	public UILabel m_Name;
	public UILabel m_Desc;
	public UILabel m_Score;
	public GameObject m_EquipBtn;
	public GameObject m_UnequipBtn;
	public GameObject m_MergeBtn;
	public GameObject m_GetBtn;
	public GameObject m_TryOnBtn;

	ulong m_ItemID;
	int m_TemplateID;

	public void Clear()
	{
		// Only the static chat-link item is cleared; the labels and buttons keep their values.
		chatLinkGameItem = null;
	}

	public void ShowTip(TipType type, ulong id, bool bShowBtn, int iTemplateID, bool bShowGetBtn)
	{
		sdGameItem item = type == TipType.TempItem ? null : Singleton<sdGameItemMgr>.Instance.getItem(id);
		m_ItemID = item == null ? 0 : id;
		// Template ID order: the bag item's own template, else iTemplateID if nonzero, else id
		// itself. A TempItem shown with id 3001 and iTemplateID 0 uses template 3001.
		m_TemplateID = item != null ? item.templateID : iTemplateID != 0 ? iTemplateID : (int)id;
		sdItemProperty info = sdConfDataMgr.Instance().GetItemById(m_TemplateID);
		// For skill tips id is a skill ID. info is cleared so the Get button stays hidden.
		if (type == TipType.Skill || type == TipType.PassiveSkill)
		{
			sdSkillProperty skill = Singleton<sdGameSkillMgr>.Instance.GetSkill((int)id) ?? sdConfDataMgr.Instance().GetSelfSkill((int)id);
			m_Name.text = skill == null ? string.Empty : skill.strName + " Lv." + skill.byLevel;
			m_Desc.text = skill == null ? string.Empty : skill.Description;
			m_Score.text = string.Empty;
			info = null;
		}
		else
		{
			m_Name.text = info == null ? string.Empty : info.ShowName + (item != null && item.upLevel > 0 ? " +" + item.upLevel : string.Empty);
			m_Desc.text = info == null ? string.Empty : info.Description;
			m_Score.text = item == null ? string.Empty : sdConfDataMgr.Instance().GetShowStr("Score") + " " + sdConfDataMgr.Instance().GetItemScore(item);
		}
		// Gear is any item class up to ItemClass_Adorn, or an avatar. Only gear gets Equip or
		// Unequip, chosen by isEquip.
		bool bGear = item != null && (item.itemClass <= (int)HeaderProto.EItemClass.ItemClass_Adorn || item.itemClass == (int)HeaderProto.EItemClass.ItemClass_Avatar);
		m_EquipBtn.SetActive(bShowBtn && bGear && !item.isEquip);
		m_UnequipBtn.SetActive(bShowBtn && bGear && item.isEquip);
		m_MergeBtn.SetActive(bShowBtn && item != null && item.isGem);
		m_GetBtn.SetActive(bShowGetBtn && info != null && !string.IsNullOrEmpty(info.GetID));
		// Try On shows only for a fashion tip of an item that is not in the bag, and only while
		// lastFashionUid is nonzero.
		m_TryOnBtn.SetActive(type == TipType.Fashion && item == null && Singleton<sdUICharacter>.Instance.lastFashionUid != 0);
	}

	public void OnTryOn()
	{
		OnClose();
		Singleton<sdUICharacter>.Instance.fashionWnd.GetComponent<FashionWnd>().FMallTryOn();
	}

	public void OnEquip()
	{
		sdItemMsg.notifyEquipItem(m_ItemID, 1);
		OnClose();
	}

	public void OnUnequip()
	{
		sdItemMsg.notifyEquipItem(m_ItemID, 0);
		OnClose();
	}

	public void OnMerge()
	{
		sdRoleWnd wnd = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		OnClose();
		if (wnd != null)
		{
			wnd.ShowGemMergeFromTip(m_ItemID);
		}
	}

	public void OnGet()
	{
		Singleton<sdUICharacter>.Instance.ShowSourcePanel(m_TemplateID);
	}

	public void OnClose()
	{
		Singleton<sdUICharacter>.Instance.HideTip(false);
	}
}
