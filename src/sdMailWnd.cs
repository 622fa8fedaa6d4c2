using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The mail box window: a row for each mail with its title, marked while unread or while it holds
/// attachments. A row clicked is read and picked; the get button takes the picked mail's
/// attachments into the bag, get all those of every mail, and the mail's get panel shows what came.
/// </summary>
public class sdMailWnd : CBaseUI
{
	public GameObject m_Item;
	public UIGrid m_Grid;
	public UILabel m_lbTitle;
	public sdMailGetItem m_GetItem;

	List<GameObject> m_Rows = new List<GameObject>();
	ulong m_SelectID = 0;

	public override eUI Get_ui_type()
	{
		return eUI.MAIL;
	}

	public override void Show()
	{
		base.Show();
		m_GetItem.gameObject.SetActive(false);
		Refresh();
	}

	static string Title(HeaderProto.SMailDetail mail)
	{
		return EyeGlobal.get_server_string_by_parameter(Encoding.UTF8.GetString(mail.m_Title).TrimEnd('\0'));
	}

	public void Refresh()
	{
		m_Item.SetActive(false);
		List<HeaderProto.SMailDetail> mails = Singleton<sdMailMgr>.Instance.m_Mails;
		for (int i = 0; i < mails.Count; ++i)
		{
			if (i >= m_Rows.Count)
			{
				GameObject row = Object.Instantiate(m_Item) as GameObject;
				row.name = "mail" + i;
				row.transform.parent = m_Grid.transform;
				row.transform.localScale = Vector3.one;
				UIEventListener.Get(row).onClick = OnClickMail;
				m_Rows.Add(row);
			}
			m_Rows[i].SetActive(true);
			m_Rows[i].transform.FindChild("lb_title").GetComponent<UILabel>().text = Title(mails[i]);
			m_Rows[i].transform.FindChild("sp_new").gameObject.SetActive(mails[i].m_ReadTime == 0);
			m_Rows[i].transform.FindChild("sp_item").gameObject.SetActive(mails[i].m_ItemCount > 0);
		}
		for (int i = mails.Count; i < m_Rows.Count; ++i)
		{
			m_Rows[i].SetActive(false);
		}
		m_Grid.Reposition();
		HeaderProto.SMailDetail select = Singleton<sdMailMgr>.Instance.GetMail(m_SelectID);
		m_lbTitle.text = select == null ? string.Empty : Title(select);
	}

	void OnClickMail(GameObject row)
	{
		HeaderProto.SMailDetail mail = Singleton<sdMailMgr>.Instance.m_Mails[int.Parse(row.name.Substring(4))];
		m_SelectID = mail.m_MailID;
		m_GetItem.gameObject.SetActive(false);
		Singleton<sdMailMgr>.Instance.Send_CS_READ_MAIL_REQ(m_SelectID);
		Refresh();
	}

	public void OnClickGet()
	{
		if (m_SelectID != 0)
		{
			Singleton<sdMailMgr>.Instance.Send_CS_GET_ITEM_FROM_MAIL_REQ(m_SelectID);
		}
	}

	public void OnClickGetAll()
	{
		Singleton<sdMailMgr>.Instance.Send_CS_GET_ALL_MAIL_ITEM_REQ();
	}

	public void ShowGetItem(HeaderProto.SMailDetail mail)
	{
		m_GetItem.gameObject.SetActive(true);
		m_GetItem.SetInfo(mail);
	}
}
