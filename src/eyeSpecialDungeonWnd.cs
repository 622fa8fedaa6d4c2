/*
 * Builds the season event window. Start clones a banner template once for each of six event types,
 * and Update has every banner refresh its countdown about once a second. Arrange sorts the banners
 * with eyeSpecialEventCompare and repositions the grid, scroll view and panel. Without
 * eyeSeasonEventMgr, Start returns and the window stays empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// JSON //
using System;
using System.Text;
using LitJson;

/// <summary>
/// 오픈일 기준으로 정렬
/// </summary>
public class eyeSpecialEventCompare : IComparer<eyeSpecialDungeonBanner>
{	
	public eyeSpecialEventCompare(){}

	/// <summary>
	/// Open events come first, with the latest open date first, and closed ones follow, with the
	/// earliest open date first. For example, open events on day 5 and day 2 and closed ones on day
	/// 9 and day 7 sort as 5, 2, 7, 9.
	/// </summary>
	public int Compare(eyeSpecialDungeonBanner source, eyeSpecialDungeonBanner dest)
	{
		if(source.m_isOpen && dest.m_isOpen) {
			if(source.m_openDate > dest.m_openDate) {
				return -1;
			} else if(source.m_openDate == dest.m_openDate) {
				return 0;
			} else {
				return 1;
			}
		} else if(false == source.m_isOpen && false == dest.m_isOpen) {
			if(source.m_openDate < dest.m_openDate) {
				return -1;
			} else if(source.m_openDate == dest.m_openDate) {
				return 0;
			} else {
				return 1;
			}
		} else {
			if(true == source.m_isOpen && false == dest.m_isOpen) {
				return -1;
			} else if(false == source.m_isOpen && true == dest.m_isOpen) {
				return 1;
			} else {
				return 0;
			}
		}
	}	
}

public class eyeSpecialDungeonWnd : MonoBehaviour {

	public GameObject m_SpecilDungeonObj;

	// repositioning //
	UIPanel m_panel;
	UIScrollView m_scrollView;
	UIGrid m_grid;

	float m_fTime;

	List<eyeSpecialDungeonBanner> m_SpecilDungeonList = new List<eyeSpecialDungeonBanner>();

	// Use this for initialization
	void Awake() {
		// At Awake the list is empty and m_grid, m_scrollView and m_panel are still null, so
		// nothing is moved.
		Arrange();
	}

	void Start() {
		if(null == Singleton<eyeSeasonEventMgr>.Instance) {
			return;
		}

		m_SpecilDungeonList.Clear();

		// repositioning //
		m_panel = gameObject.GetComponent<UIPanel>();
		m_scrollView = transform.FindChild("ScrollView").GetComponent<UIScrollView>();
		m_grid = m_scrollView.transform.FindChild("Grid").GetComponent<UIGrid>();

		// The template is hidden so that only the clones show, and each clone is reactivated after
		// it is parented to the grid.
		m_SpecilDungeonObj.SetActive(false);
		for(int i=0; i<6; i++) {
			GameObject obj = Instantiate(m_SpecilDungeonObj) as GameObject;
			obj.gameObject.transform.parent = m_grid.transform;
			obj.transform.localScale = Vector3.one;
			obj.SetActive(true);

			eyeSpecialDungeonBanner banner = obj.GetComponent<eyeSpecialDungeonBanner>();
			banner.m_parentWnd = this;
			// Types 0 to 5 come from casting the loop index. The URL bytes are decoded as UTF-8
			// and '\0' characters are trimmed from both ends before Initialize checks the URL for
			// emptiness.
			banner.m_eType = (HeaderProto.ESeasonEventType)i;
			banner.m_strUrl = Encoding.UTF8.GetString(Singleton<eyeSeasonEventMgr>.Instance.GetSeasonEventInfo((HeaderProto.ESeasonEventType)i).m_BannerURL).Trim(new char[]{'\0'});
			banner.Initialize();

			m_SpecilDungeonList.Add(banner);
		}

		Arrange();
	}

	void Initialize() {
		for(int i=0; i<m_SpecilDungeonList.Count; i++) {
			m_SpecilDungeonList[i].Initialize();
		}
	}

	// Update is called once per frame
	void Update() {
		// Adds up frame time and refreshes every banner once more than a second has passed. The
		// sort order isn't recomputed here.
		m_fTime += Time.deltaTime;
		if(m_fTime > 1.0f) {
			m_fTime = 0.0f;
			for(int i=0; i<m_SpecilDungeonList.Count; i++) {
				m_SpecilDungeonList[i].UpdateEvent();
			}
		}
	}

	// x버튼
	public void OnClose() {
		gameObject.SetActive(false);
		Singleton<sdUICharacter>.Instance.PopWnd();
	}

	public void Arrange() {
		m_SpecilDungeonList.Sort(new eyeSpecialEventCompare()); //스페셜이벤트 정렬
		for(int i=0; i<m_SpecilDungeonList.Count; i++) {
			// Renames each banner to its sorted index so that the object names follow the order
			// before the grid repositions.
			m_SpecilDungeonList[i].gameObject.name = i.ToString();
		}
		
		// repositioning //
		if(null != m_grid) {
			m_grid.repositionNow = true;
			m_grid.Reposition();
		}

		if(null != m_scrollView) {
			m_scrollView.ResetPosition();
		}

		if(null != m_panel) {
			m_panel.Refresh();
		}
	}
}
