/*
 * A reusable message box. Show fills in the text, button labels and callbacks, and can start a
 * countdown. Update runs the countdown and cancels the box when it ends. Either button closes the
 * box first and then runs its callback.
 */
using UnityEngine;

public class sdMsgBox : MonoBehaviour
{
	public delegate void OnConfirm();

	public delegate void OnCancel();

	public UILabel m_lbText;

	public GameObject m_btnOk;

	public GameObject m_btnCancel;

	public UILabel m_lbOk;

	public UILabel m_lbCancel;

	public UILabel m_lbTime;

	public UISprite[] m_icons;

	private OnConfirm m_onConfirm;

	private OnCancel m_onCancel;

	private float m_fTime;

	private string m_strOk;

	private string m_strCancel;

	private void Awake()
	{
		UIEventListener.Get(m_btnOk).onClick = OnClickOk;
		UIEventListener.Get(m_btnCancel).onClick = OnClickCancel;
		// The prefab's own button texts are kept as defaults for when Show gets an empty label.
		m_strOk = m_lbOk.text;
		m_strCancel = m_lbCancel.text;
	}

	public void Show(string strMsg, OnConfirm onConfirm, OnCancel onCancel, bool bCancel, int iTime, float fZ, string strOk, string strCancel)
	{
		m_onConfirm = onConfirm;
		m_onCancel = onCancel;
		// An iTime of zero means no countdown, since Update returns at once.
		m_fTime = iTime;
		m_lbText.text = strMsg;
		m_lbOk.text = string.IsNullOrEmpty(strOk) ? m_strOk : strOk;
		m_lbCancel.text = string.IsNullOrEmpty(strCancel) ? m_strCancel : strCancel;
		m_lbTime.text = string.Empty;
		m_btnCancel.SetActive(bCancel);
		// Every icon is hidden here, so SetIcon must be called after Show.
		for (int i = 0; i < m_icons.Length; i++)
		{
			m_icons[i].gameObject.SetActive(false);
		}
		Vector3 pos = transform.localPosition;
		// Only the z position changes, to fZ; x and y stay where they were.
		transform.localPosition = new Vector3(pos.x, pos.y, fZ);
		gameObject.SetActive(true);
	}

	public void SetIcon(int index, string strSprite, int x, int y, int width, int height)
	{
		UISprite icon = m_icons[index];
		icon.spriteName = strSprite;
		icon.width = width;
		icon.height = height;
		icon.transform.localPosition = new Vector3(x, y, 0f);
		icon.gameObject.SetActive(true);
	}

	private void Update()
	{
		if (m_fTime <= 0f)
		{
			return;
		}
		m_fTime -= Time.deltaTime;
		// The label rounds up while counting: 2.3 seconds left shows "3".
		m_lbTime.text = ((int)m_fTime + 1).ToString();
		if (m_fTime <= 0f)
		{
			// Time running out acts as a cancel, even when the cancel button is hidden.
			OnClickCancel(m_btnCancel);
		}
	}

	public void OnClickOk(GameObject go)
	{
		// The callback is copied because Close clears it; closing before the call lets the
		// callback open the box again without being undone.
		OnConfirm onConfirm = m_onConfirm;
		Close();
		if (onConfirm != null)
		{
			onConfirm();
		}
	}

	public void OnClickCancel(GameObject go)
	{
		OnCancel onCancel = m_onCancel;
		Close();
		if (onCancel != null)
		{
			onCancel();
		}
	}

	private void Close()
	{
		m_onConfirm = null;
		m_onCancel = null;
		m_fTime = 0f;
		gameObject.SetActive(false);
	}
}
