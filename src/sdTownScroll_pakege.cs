/*
 * Builds a cycling horizontal banner strip from downloaded popup entries and moves it each frame.
 * Start filters the popup list, clones the banner template for each entry that has a loaded
 * texture, and lays out one radio dot per grid child. Update alternates between a display pause
 * and a slide that shifts the panel's clip offset and position, enabling the banner beside the
 * current one. A slide or drag ends by resetting the panel; SetCurrentBanner then picks the active
 * banner nearest the clip offset and refreshes the dots.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdTownScroll_pakege : MonoBehaviour
{
	public GameObject m_Banner;

	public UIGrid m_Grid;

	public UIScrollView m_ScrollView;

	private UIPanel m_Panel;

	public float m_fShowTime = 1f;

	public float m_fMoveTime = 1f;

	private float m_fTime;

	private bool m_isMove;

	private float m_fOffest;

	private Vector3 m_vOffest;

	private Vector3 m_vSpeed;

	private Vector2 m_vOffsetSpeed;

	private Vector3 m_vInitLocal;

	private bool m_isDrag;

	private List<UISprite> m_radioBtnList = new List<UISprite>();

	public UISprite m_radioSprite;

	public GameObject m_radioRoot;

	private List<sdTown_pakege> m_bannerList = new List<sdTown_pakege>();

	private List<Transform> m_ChildList;

	private int m_iActivCnt;

	private int m_iCurIdx;

	private Transform m_trsCurPos;

	private Vector2 m_vCurOffset;

	private sdTown_pakege m_curBanner;

	/// <summary>
	/// Keeps the radio dot root visible only while this scroller is enabled.
	/// </summary>
	private void OnEnable()
	{
		if (null != m_radioRoot)
		{
			m_radioRoot.gameObject.SetActive(value: true);
		}
	}

	private void OnDisable()
	{
		if (null != m_radioRoot)
		{
			m_radioRoot.gameObject.SetActive(value: false);
		}
	}

	private void Start()
	{
		// Missing singletons or no downloaded JSON return without hiding the object; m_Panel then
		// stays null, so Update does nothing.
		if (null == Singleton<sdUICharacter>.Instance || null == UIPopupWWWSingleton<UIPopupWWWManager>.Instance || !UIPopupWWWSingleton<UIPopupWWWManager>.Instance.IsThereJson())
		{
			return;
		}
		GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
		WWWPopup_Json popupJson = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.Get_PopupJson();
		if (popupJson == null || null == m_Banner)
		{
			base.gameObject.SetActive(value: false);
			return;
		}
		m_Panel = GetComponent<UIPanel>();
		Init_Pakage(popupJson);
		m_Grid.Reposition();
		m_vInitLocal = base.gameObject.transform.localPosition;
		// The width of one banner is the length of one slide step and the range the clip offset
		// may drift either way.
		m_fOffest = m_Banner.GetComponent<UITexture>().width;
		m_vOffest = new Vector3(m_fOffest, 0f, 0f);
		m_ScrollView.onDragStarted += new UIScrollView.OnDragNotification(DragStart);
		m_ScrollView.onDragFinished += new UIScrollView.OnDragNotification(DragFinish);
		float targetFrameRate = (float)Application.targetFrameRate;
		// Clip offset speed is width divided by move time, and position speed divides by move time
		// once more; width 400 and move time 2 give 200 and 100 per second.
		m_vOffsetSpeed = new Vector2(m_fOffest / m_fMoveTime, 0f);
		m_vSpeed = new Vector3(m_vOffsetSpeed.x / m_fMoveTime, 0f, 0f);
		Init_radioBtn();
	}

	private void Update()
	{
		// With one banner or none the strip never scrolls.
		if (null == m_Panel || m_bannerList.Count <= 1)
		{
			return;
		}
		// The child list is refreshed each frame because banners are shown and hidden.
		// m_vCurOffset holds the offset at frame start, and ActiveNextBanner and SetCurrentBanner
		// read it even after a reset later in the frame.
		m_ChildList = m_Grid.GetChildList();
		m_vCurOffset = m_Panel.clipOffset;
		// While dragging, the scroll view moves the panel; this only keeps a neighbour visible and
		// snaps once the drag passes a full banner width.
		if (m_isDrag)
		{
			DeativeHideBanner();
			ActiveNextBanner();
			return;
		}
		m_fTime += Time.deltaTime;
		// Display phase: wait m_fShowTime seconds, then start sliding with the timer reset.
		if (!m_isMove)
		{
			if (m_fTime > m_fShowTime)
			{
				m_fTime = 0f;
				m_isMove = true;
			}
			return;
		}
		m_Panel.clipOffset += m_vOffsetSpeed * Time.deltaTime;
		m_Panel.transform.localPosition -= m_vSpeed * Time.deltaTime;
		DeativeHideBanner();
		// The neighbour is enabled only while just the current banner is active, so it is placed
		// once per slide; with a positive offset it is the previous index, wrapping from 0 to the
		// last.
		if (GetActiveChild() == 1)
		{
			ActiveNextBanner();
		}
		// After m_fMoveTime seconds the panel is reset and the banner nearest the frame-start
		// offset becomes current: an offset near 400, with the neighbour parked at +400, picks the
		// neighbour over the old banner at 0.
		if (m_fTime > m_fMoveTime)
		{
			m_Panel.clipOffset = Vector2.zero;
			base.gameObject.transform.localPosition = m_vInitLocal;
			SetCurrentBanner();
			m_fTime = 0f;
			m_isMove = false;
		}
	}

	/// <summary>
	/// Keeps only entries whose showPeriod is 20, in their original order; the input list must be
	/// non-null.
	/// </summary>
	private WWWPopup_Json GetTownBannerJson(WWWPopup_Json Popup_Json)
	{
		WWWPopup_Json townBannerJson = new WWWPopup_Json();
		townBannerJson.list = new List<WWWPopup>();
		for (int i = 0; i < Popup_Json.list.Count; i++)
		{
			if (Popup_Json.list[i].showPeriod == 20)
			{
				townBannerJson.list.Add(Popup_Json.list[i]);
			}
		}
		return townBannerJson;
	}

	private void Init_Pakage(WWWPopup_Json Popup_Json)
	{
		WWWPopup_Json townBannerJson = GetTownBannerJson(Popup_Json);
		if (townBannerJson.list == null)
		{
			Debug.LogWarning("Town banner json is null");
			return;
		}
		Debug.Log("Initialize_Pakage total = " + townBannerJson.list.Count);
		m_bannerList.Clear();
		int count = townBannerJson.list.Count;
		// Entries without a loaded texture are skipped. Names and m_iIdx keep the filtered-list
		// index and can have gaps, while positions in m_bannerList stay dense.
		for (int i = 0; i < count; i++)
		{
			WWWPopup popup = townBannerJson.list[i];
			Texture2D texture = UIPopupWWWSingleton<UIPopupWWWManager>.Instance.GetTexture(popup.bgtexturename);
			if (null == texture)
			{
				if (townBannerJson != null && popup != null)
				{
					Debug.LogWarning($"townScroll pakage - bgtexturename is wrong({popup.bgtexturename})");
				}
				continue;
			}
			if (townBannerJson != null && popup != null)
			{
				Debug.Log("townScroll pakage : " + popup.bgtexturename);
			}
			GameObject banner = Object.Instantiate(m_Banner) as GameObject;
			banner.name = i.ToString();
			banner.transform.parent = m_Grid.transform;
			banner.transform.localScale = m_Banner.transform.localScale;
			banner.transform.localPosition = Vector3.zero;
			UITexture component = banner.GetComponent<UITexture>();
			string panelTypeText = popup.PanelType.ToString();
			banner.transform.FindChild("keep_text").gameObject.GetComponent<UILabel>().text = panelTypeText;
			UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetTexture2DToUITexture(component, texture, false);
			// Only the first banner actually added starts active; the rest stay hidden until shown
			// as a neighbour.
			if (m_bannerList.Count == 0)
			{
				banner.SetActive(value: true);
			}
			else
			{
				banner.SetActive(value: false);
			}
			m_Grid.AddChild(banner.transform);
			banner.GetComponent<sdTown_pakege>().m_iIdx = i;
			m_bannerList.Add(banner.GetComponent<sdTown_pakege>());
		}
	}

	private void Init_radioBtn()
	{
		if (null == m_radioSprite)
		{
			return;
		}
		int count = m_Grid.GetChildList().Count;
		if (count <= 1)
		{
			return;
		}
		GameObject radioBtn;
		// Dots are centred on the template: the first sits (count-1)/2 spacings to the right and
		// each next one a spacing further left. Three dots with a 20-wide sprite give spacing 30
		// and x+30, x and x-30.
		Vector3 templatePos = Vector3.one;
		templatePos = m_radioSprite.transform.localPosition;
		// The template itself stays hidden; only its clones are shown as dots.
		m_radioSprite.gameObject.SetActive(value: false);
		float spacing = m_radioSprite.GetComponent<UISprite>().width + 10f;
		float firstDotSpacings = (float)(count - 1) / 2f;
		Vector3 firstDotPos = new Vector3(templatePos.x + firstDotSpacings * spacing, templatePos.y, templatePos.z);
		for (int i = 0; i < count; i++)
		{
			radioBtn = (Object.Instantiate(m_radioSprite.gameObject) as GameObject);
			radioBtn.transform.parent = m_radioSprite.transform.parent;
			radioBtn.transform.localScale = Vector3.one;
			radioBtn.transform.localPosition = new Vector3(firstDotPos.x - (float)i * spacing, firstDotPos.y, firstDotPos.z);
			radioBtn.SetActive(value: true);
			m_radioBtnList.Add(radioBtn.GetComponent<UISprite>());
		}
		Update_RadioBtn(0);
	}

	/// <summary>
	/// Stops the automatic slide and its timer so the drag alone moves the panel.
	/// </summary>
	private void DragStart()
	{
		m_isDrag = true;
		m_isMove = false;
		m_fTime = 0f;
	}

	private void DragFinish()
	{
		Debug.Log("Drage Finish - Arrange");
		// Snaps back to the rest position and keeps whichever active banner lies nearest the
		// offset the drag reached.
		m_Panel.clipOffset = Vector2.zero;
		base.gameObject.transform.localPosition = m_vInitLocal;
		SetCurrentBanner();
		m_isDrag = false;
		m_isMove = false;
		m_fTime = 0f;
	}

	private void Update_RadioBtn(int iIdx)
	{
		// Every dot is reset to the unselected sprite, then only iIdx is marked; an index past the
		// last dot leaves all unselected.
		for (int i = 0; i < m_radioBtnList.Count; i++)
		{
			m_radioBtnList[i].spriteName = "Gbtn_Radio01";
		}
		if (m_radioBtnList != null && m_radioBtnList.Count > iIdx)
		{
			m_radioBtnList[iIdx].spriteName = "Gbtn_Radio02";
		}
	}

	private int GetActiveChild()
	{
		int activeCount = 0;
		for (int i = 0; i < m_ChildList.Count; i++)
		{
			if (m_ChildList[i].gameObject.activeSelf)
			{
				activeCount++;
			}
		}
		return activeCount;
	}

	/// <summary>
	/// A negative offset shows the next index at -width and a positive one the previous index at
	/// +width, both wrapping around the ends; an offset of exactly zero places nothing.
	/// </summary>
	private void ActiveNextBanner()
	{
		if (m_vCurOffset.x < 0f)
		{
			if (m_iCurIdx == m_bannerList.Count - 1)
			{
				m_bannerList[0].transform.localPosition = -m_vOffest;
				m_bannerList[0].gameObject.SetActive(value: true);
			}
			else
			{
				m_bannerList[m_iCurIdx + 1].transform.localPosition = -m_vOffest;
				m_bannerList[m_iCurIdx + 1].gameObject.SetActive(value: true);
			}
		}
		else if (m_vCurOffset.x > 0f)
		{
			if (m_iCurIdx == 0)
			{
				m_bannerList[m_bannerList.Count - 1].transform.localPosition = m_vOffest;
				m_bannerList[m_bannerList.Count - 1].gameObject.SetActive(value: true);
			}
			else
			{
				m_bannerList[m_iCurIdx - 1].transform.localPosition = m_vOffest;
				m_bannerList[m_iCurIdx - 1].gameObject.SetActive(value: true);
			}
		}
	}

	private void DeativeHideBanner()
	{
		// Once the offset passes a full banner width either way, the panel is reset and the
		// current banner chosen again, keeping the offset within one width.
		if (m_vCurOffset.x > m_fOffest)
		{
			m_Panel.clipOffset = Vector2.zero;
			base.gameObject.transform.localPosition = m_vInitLocal;
			SetCurrentBanner();
		}
		else if (m_vCurOffset.x < 0f - m_fOffest)
		{
			m_Panel.clipOffset = Vector2.zero;
			base.gameObject.transform.localPosition = m_vInitLocal;
			SetCurrentBanner();
		}
	}

	private void SetCurrentBanner()
	{
		// Picks the active banner whose x is closest to the offset; when none is active,
		// m_curBanner keeps its previous value.
		float minDistance = float.MaxValue;
		float distance = default(float);
		for (int i = 0; i < m_bannerList.Count; i++)
		{
			distance = Mathf.Abs(m_vCurOffset.x - m_bannerList[i].transform.localPosition.x);
			if (distance < minDistance && m_bannerList[i].gameObject.activeSelf)
			{
				minDistance = distance;
				m_curBanner = m_bannerList[i];
			}
		}
		if (null != m_curBanner)
		{
			m_iCurIdx = m_bannerList.IndexOf(m_curBanner);
		}
		// Every other banner is hidden and parked at +width, the chosen one sits at 0, and its dot
		// is selected.
		for (int j = 0; j < m_bannerList.Count; j++)
		{
			if (m_curBanner != m_bannerList[j])
			{
				m_bannerList[j].gameObject.SetActive(value: false);
				m_bannerList[j].gameObject.transform.localPosition = m_vOffest;
				continue;
			}
			m_bannerList[j].gameObject.SetActive(value: true);
			m_bannerList[j].gameObject.transform.localPosition = Vector3.zero;
			Update_RadioBtn(j);
		}
	}
}
