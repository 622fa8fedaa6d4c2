/*
 * Drives a 38-page agreement window found by name under AgreementWnd(Clone). Awake wires the page,
 * quit and close buttons and the grey backdrop; Open sets the mode and resets to page 1; ShowPage
 * shows only the current page. In mode 1, quitting stores agreement "0" and exits, and closing
 * stores "1" and sets LoginUI.m_bAgreementOver. In mode 2 the quit button's collider is off and
 * closing only hides the window.
 */
using UnityEngine;

public class sdAgreementWnd : MonoBehaviour
{
	private UILabel	lb_page;
	
	private GameObject btn_Quit;
	private GameObject btn_Prev;
	private GameObject btn_Next;
	/// <summary>
	/// Static initializers run before instance ones, so this array already gets ms_PageCount's 38
	/// slots.
	/// </summary>
	private GameObject[] m_page = new GameObject[ms_PageCount];
	
	private int m_Index = 1;
	public int m_nType = -1;
	static int ms_PageCount = 38;

	void Awake()
	{
		// GameObject.Find matches only active objects, so the clone must be active when Awake
		// runs.
		GameObject wnd = GameObject.Find("AgreementWnd(Clone)");

		Transform transBG = wnd.transform.FindChild("Sprite_bg");
	
		for (int i = 0; i < ms_PageCount; ++i)
			m_page[i] = transBG.FindChild("page" + (i + 1).ToString()).gameObject;

		btn_Prev = wnd.transform.FindChild("pages/prevpage").gameObject;
		UIEventListener.Get(btn_Prev).onClick = Prev_Click;
		btn_Next = wnd.transform.FindChild("pages/nextpage").gameObject;
		UIEventListener.Get(btn_Next).onClick = Next_Click;
		btn_Quit = wnd.transform.FindChild("Btn_bbswnd_quit").gameObject;
		UIEventListener.Get(btn_Quit).onClick = Quit_Click;

		GameObject btn = wnd.transform.FindChild("Btn_bbswnd_close").gameObject;
		UIEventListener.Get(btn).onClick = Close_Click;

		GameObject sp_Bg = wnd.transform.FindChild("sp_grey").gameObject;
		UIEventListener.Get(sp_Bg).onClick = Close_Click;

		lb_page = wnd.transform.FindChild("pages").GetComponent<UILabel>();
	}

	/// <summary>
	/// Relies on Awake having set btn_Quit; any type other than 1 or 2 leaves the quit button
	/// unchanged.
	/// </summary>
	public void Open(int nType)
	{
		m_Index = 1;
		m_nType = nType;

		if (m_nType == 1)
		{
			btn_Quit.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn";
			btn_Quit.GetComponent<BoxCollider>().enabled = true;
		}
		else if (m_nType == 2)
		{
			btn_Quit.GetComponent<BoxCollider>().enabled = false;
			btn_Quit.transform.FindChild("Background").GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().commonAtlas;
			btn_Quit.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "btn_2d";
		}

		ShowPage();
	}

	void Prev_Click(GameObject obj)
	{
		// Not clamped here; ShowPage hides Prev on page 1 and Next on page 38, which keeps the
		// index in range.
		m_Index--;
		ShowPage();
	}

	void Next_Click(GameObject obj)
	{
		m_Index++;
		ShowPage();
	}

	void Quit_Click(GameObject obj)
	{
		if (m_nType == 1)
		{
			sdConfDataMgr.Instance().SetSetting("agreement", "0");
			Application.Quit();
		}
	}

	void Close_Click(GameObject obj)
	{
		if (m_nType == 1)
		{
			sdConfDataMgr.Instance().SetSetting("agreement", "1");
			LoginUI.m_bAgreementOver = true;
		}

		Singleton<sdUICharacter>.Instance.ShowAgreementWnd(false, 0);
	}

	void ShowPage()
	{
		// Example: index 1 hides Prev, shows Next and labels "1/38".
		btn_Prev.SetActive(m_Index > 1);
		btn_Next.SetActive(m_Index < ms_PageCount);

		lb_page.text = m_Index.ToString() + "/" + ms_PageCount.ToString();

		for (int i = 0; i < ms_PageCount; ++i)
		{
			if (i + 1 == m_Index)
				m_page[i].SetActive(true);
			else
				m_page[i].SetActive(false);
		}
	}
}
