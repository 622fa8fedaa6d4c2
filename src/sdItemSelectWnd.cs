using System.Collections;
using UnityEngine;

/// <summary>
/// The popup of the bag's gems, to set one in an item's hole or to pick the gem to merge; a click on
/// one adds it to the selection sdUICharacter hands to the caller.
/// </summary>
public class sdItemSelectWnd : CBaseUI
{
	public sdItemIcon m_Icon;

	public override eUI Get_ui_type()
	{
		return eUI.JEWEL_EQUIP_POPUP;
	}

	public override void Show()
	{
		base.Show();
		foreach (Transform child in m_Icon.transform.parent)
		{
			if (child != m_Icon.transform)
			{
				Destroy(child.gameObject);
			}
		}
		ArrayList gems = new ArrayList();
		foreach (sdGameItem item in Singleton<sdGameItemMgr>.Instance.GetAllItem((int)HeaderProto.EItemPos.ItemPos_Bag).Values)
		{
			if (item.isGem)
			{
				gems.Add(item);
			}
		}
		gems.Sort();
		for (int i = 0; i < gems.Count; ++i)
		{
			GameObject go = Instantiate(m_Icon.gameObject) as GameObject;
			go.name = "item" + i;
			go.transform.parent = m_Icon.transform.parent;
			go.transform.localPosition = m_Icon.transform.localPosition + new Vector3(0f, -120f * i, 0f);
			go.SetActive(true);
			go.GetComponent<sdItemIcon>().SetInfo(((sdGameItem)gems[i]).instanceID);
		}
	}

	public void OnClose()
	{
		UIMgr.Hide(Get_ui_type());
	}
}
