/*
 * Shows a help window in two levels. On Awake, HelpWnd fills a grid with one entry per configured
 * help category. SetCategory then swaps to a title list that holds one HelpInfoItem for each
 * HelpData in the chosen category. Each HelpInfoItem parses its data's maindDesc string into
 * labels, sprites and prefabs stacked downward under its parent, and keeps a collider on its tween
 * object sized to that content. ChangeHelpState owns the switch between the two lists and destroys
 * the title items when returning to categories; Back relies on it to step out of the title list.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelpInfoItem : MonoBehaviour {

	public UILabel m_title;
	public UILabel m_desc;
	public UISprite m_sprite;
	public Transform parent;
	public GameObject item_Label;
	public GameObject item_Sprite;
	/// <summary>
	/// Running vertical offset for the next content element; each label or sprite lowers it by its
	/// height plus 30.
	/// </summary>
	public float positionY;

	public HelpData    m_data;
	public UITable     m_table;
	public GameObject  m_tweenObj;

	public bool isInit = false;

	public bool isButtonOpen;
	public GameObject arrowOpen;
	public GameObject arrowClose;
	
	public bool m_isShowArrow = false;
	public GameObject	m_Prefab = null;

	public List<string> infoFiled = new List<string>();
	/// <summary>
	/// Holds every element created from maindDesc; a non-empty list marks the item as already
	/// built.
	/// </summary>
	public List<GameObject> ContentsObject = new List<GameObject>();


	/// <summary>
	/// Parses maindDesc as units separated by ';', each written "Kind:value" where Kind is Sprite,
	/// Text or Prefab; unknown kinds are ignored. For example, "Text:Welcome;Sprite:atlasA|icon1"
	/// makes one label and then one sprite below it. Only the text between the first and second
	/// colon is used as the value.
	/// </summary>
	public void Init(HelpData data, UITable table, bool isShowArrow = true, bool isProvideItem = false)
	{
		m_table = table;
		m_data = data;
		m_title.text = m_data.titleDesc;

		m_isShowArrow = isShowArrow;

		string contents = m_data.maindDesc;

		// A second call only refreshes the title, data and arrow flag; the content already built
		// is kept, and the table reposition and collider setup below are skipped as well.
		if(ContentsObject.Count >= 1)
			return;

		string[] Item_Units = contents.Split(';');

		for(int i = 0; i < Item_Units.Length; i++)
		{
			string[] Item_Parts = Item_Units[i].Split(':');

			switch(Item_Parts[0])
			{
				case "Sprite":
				{
					SetItemSprite(item_Sprite, Item_Parts[1], 0);
					break;
				}
				case "Text":
				{
					if(isProvideItem)
					{
						// Text entries for provided items sit at x -360 instead of the default
						// -480.
						SetItemLabel(item_Label, Item_Parts[1], -360);
					}
					else
					{
						SetItemLabel(item_Label, Item_Parts[1], 0);
					}
					break;
				}
				case "Prefab":
				{
					SetItemPrefab(Item_Parts[1], 0);
					break;
				}
			}

		}

		// Repositioning only after all elements exist lets the table lay out this item with its
		// final content.
		m_table.Reposition();
		SetCollider();

	}

	void Update()
	{
		bool data = true;

		// The open state shows arrowOpen and the closed state shows arrowClose.
		if(m_isShowArrow == true)
		{
			bool data3 = isButtonOpen;

			// 이상하다.... 이쪽 로직이 이상하다.
			bool data2= false;


			if(data3	== data2)
			{
				arrowOpen.SetActive(false);
				arrowClose.SetActive(true);
			}
			else if(data3 == data)
			{
				arrowOpen.SetActive(true);
				arrowClose.SetActive(false);
			}
		}

		if(m_Prefab != null)
		{
			// The loaded prefab is hidden while the parent's vertical scale is zero and shown
			// otherwise, so it does not remain visible when the content is scaled to nothing.
			if(parent.localScale.y == 0)
			{
				m_Prefab.SetActive(false);
			}
			else
			{
				m_Prefab.SetActive(true);
			}
		}


		if(isInit)
		{
			// Refitting the collider every frame keeps it matching the widget bounds as they
			// change.
			NGUITools.UpdateWidgetCollider(m_tweenObj);
		}
	}


	void SetCollider ()
	{
		// The collider and drag component are added once. isInit is set only here, so an object
		// that already had a collider never gets the per-frame refit in Update.
		if(m_tweenObj.GetComponent<Collider>() == null)
		{
			NGUITools.AddWidgetCollider(m_tweenObj);

			if(m_tweenObj.GetComponent<UIDragScrollView>() == null)
			{
				// UIDragScrollView forwards drags on this item to the scroll view, so the list can
				// still be scrolled while pressing on an item.
				m_tweenObj.AddComponent<UIDragScrollView>();
			}
			isInit = true;
		}
	}

	public void SetItemPrefab(string path, int xPosition = 0)
	{
		int position = -480;

		ResLoadParams param = new ResLoadParams();
		
		// The loaded object arrives through the OnPrefabLoaded callback, which places it.
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(path, OnPrefabLoaded, param);

	}

	void OnPrefabLoaded(ResLoadParams param,Object obj)
	{
		int position = 0;

		Debug.Log(obj.name);
		
		GameObject item = Instantiate(obj) as GameObject; 
		item.SetActive(true);
		item.transform.parent = parent;
		// Prefabs sit at x 0 and 360 below the current offset. positionY is not advanced, so a
		// following label or sprite starts at the same offset.
		item.transform.localPosition = new Vector3(position, 0 - 360 + positionY, 0);
		item.transform.localRotation = Quaternion.identity;
		item.transform.localScale = Vector3.one;

		// Only the most recent prefab is tracked for the visibility toggle in Update.
		m_Prefab = item;
		ContentsObject.Add(item);
	}

	public void SetItemLabel(GameObject item, string text, int xPosition = 0)
	{
		int position = -480;

		// Passing 0 keeps the default x of -480.
		if (xPosition != 0)
			position = xPosition;

		GameObject Item = Instantiate(item) as GameObject; 
		Item.SetActive(true);
		UILabel label = Item.GetComponent<UILabel>();
		label.text = text;
		Item.transform.parent = parent;
		Item.transform.localPosition = new Vector3(position, 0 - 30 + positionY, 0);

		Item.transform.localRotation = Quaternion.identity;
		Item.transform.localScale = Vector3.one;
		// With positionY 0 and a label 40 high, the label sits at y -30 and positionY becomes -70,
		// so the next element starts at y -100.
		positionY += (label.height + 30)* -1;

		ContentsObject.Add(Item);
	}

	public void SetItemSprite(GameObject item, string data, int index = 0)
	{
		GameObject Item = Instantiate(item) as GameObject; 
		Item.SetActive(true);
		// The value is written "atlas|sprite": the first part names the atlas to load and the
		// second names the sprite inside it.
		string[] Contents_Units = data.Split('|');
		UISprite sprite = Item.GetComponent<UISprite>();
		
		Singleton<sdUICharacter>.Instance.LoadAtlas(Contents_Units[0], sprite, Contents_Units[1], true);
		Item.transform.parent = parent;
		Item.transform.localPosition = new Vector3(-480, 0 - 30 + positionY, 0);
		Item.transform.localRotation = Quaternion.identity;
		Item.transform.localScale = Vector3.one;

		positionY += (sprite.height + 30)* -1;

		ContentsObject.Add(Item);
	}

	public void CheckArrowButton()
	{
		// Flips the open flag and recolors the title; Update picks up the new flag for the arrows
		// on the next frame.
		isButtonOpen = !isButtonOpen;
		SetTitleNameColor(isButtonOpen);
	}

	public void SetTitleNameColor(bool isOpen)
	{
		if(isOpen)
		{
			// Open titles use the RGB color 218, 96, 42; closed titles return to white.
			m_title.color = EyeUtil.ConvertColor(218, 96, 42, 255);
		}
		else
		{
			m_title.color = Color.white;
		}
	}
}


public class HelpWnd : CBaseUI {
	
	public GameObject m_Item;
	public GameObject m_InfoItem;
	public UIGrid m_grid;
	public UIScrollView m_scrollView; 

	public UIGrid m_titleGrid;
	public UITable m_titleTable;
	public UIScrollView m_titleScrollView;

	public GameObject CategoryScrollView;
	public GameObject TitleScrollView;

	public List<GameObject> TitleGameItems = new List<GameObject>();
	public helpCategoryData m_helpData;
	public UILabel m_categoryName;
    public HelpState m_state = HelpState.Category;
	public SpringPanel m_springPanel;
	
	
	public override eUI Get_ui_type()
	{
		return eUI.OPTION_HELP;
	}
	public override void Show()
	{
		base.Show();
		sdTownTopUI.ThisComponent().SetInfo(true, "Help");
	}
	
	public override void Hide()
	{
		base.Hide();
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}

	/// <summary>
	/// Returns true only from the category list; from the title list it switches back to categories
	/// and returns false.
	/// </summary>
	public override bool Back()
	{
        bool b = true;

        switch (m_state)
        {
            case HelpState.Category:
                b = true;
                break;
            case HelpState.Title:
            {
                ChangeHelpState(HelpState.Category);
                b = false;
                break;
            }
        }
		return b;
	}


	void Awake()
	{

		for(int i = 0; i < sdConfDataMgr.Instance().m_DicHelpData.Count; i++)
		{
			// Category data is keyed from 1, so loop index 0 reads key 1.
			int index = i + 1;
			GameObject ParnetsItem = null;
			// The first category reuses the m_Item already placed in the scene; each later one is
			// a clone parented to the grid.
			if(i == 0)
			{
				ParnetsItem = m_Item;
			}
			else
			{
				ParnetsItem = Instantiate(m_Item) as GameObject;
				ParnetsItem.transform.parent = m_grid.transform;
				ParnetsItem.transform.localPosition =Vector3.zero;
				ParnetsItem.transform.localScale = Vector3.one;
			}
			
			HelpCategoryItem CategoryItem = ParnetsItem.GetComponent<HelpCategoryItem>();
			helpCategoryData data = sdConfDataMgr.Instance().m_DicHelpData[index];
			// A null entry leaves its slot in the grid without being initialized.
			if(data != null)
			{
				CategoryItem.Init(data);
			}
		}

		// Layout and scroll position are reset once, after all entries exist.
		m_grid.Reposition();
		m_scrollView.ResetPosition();

	}

	public void ChangeHelpState(HelpState state)
	{
		m_state = state;

		switch(m_state)
		{
			case HelpState.Category:
			{
				// Clearing m_helpData here prevents recursion: when SetCategory calls Category and
				// then Title, the Title case finds m_helpData null and does not call SetCategory
				// again.
				m_helpData = null;
				
				if(TitleGameItems.Count > 0)
				{
					for(int i = 0; i < TitleGameItems.Count; i++)
					{
						Destroy(TitleGameItems[i]);
					}
				}
				
				TitleGameItems.Clear();
				TitleScrollView.SetActive(false);
				CategoryScrollView.SetActive(true);
				break;
			}
			case HelpState.Title:
			{
				CategoryScrollView.SetActive(false);
				TitleScrollView.SetActive(true);
			
				// If data is still set when entering Title, that category's titles are rebuilt
				// through SetCategory.
				if(m_helpData != null)
				{
					SetCategory(m_helpData);
				}
				break;
			}
		}
	
	}

	/// <summary>
	/// ChangeHelpState runs before m_helpData is set. If m_helpData is still set the previous
	/// titles are cleared through the Category state first.
	/// </summary>
	public void SetCategory(helpCategoryData data)
	{
	
		if(m_helpData != null)
			ChangeHelpState(HelpState.Category);
		ChangeHelpState(HelpState.Title);


		m_helpData = data;

		for(int i = 0; i < m_helpData.Data.Count; i++)
		{
			
			int index = i + 1;
			GameObject ParnetsItem = null;
			ParnetsItem = Instantiate(m_InfoItem) as GameObject;
			ParnetsItem.transform.parent = m_titleGrid.transform;
			ParnetsItem.transform.localPosition =Vector3.zero;
			ParnetsItem.transform.localScale = Vector3.one;
			ParnetsItem.name = "Item_" + i;
			HelpInfoItem InfoItem = ParnetsItem.GetComponent<HelpInfoItem>();
			HelpData infomation = m_helpData.Data[i];

			ParnetsItem.SetActive(true);
			// Each item gets the shared title table so it can reposition it after building its own
			// content.
			InfoItem.Init(infomation, m_titleTable);
			TitleGameItems.Add(ParnetsItem);
			m_titleTable.Reposition();
		}

		// The spring panel then moves the title panel toward the (0, 100, 0) target.
		m_springPanel.target = new Vector3(0, 100, 0);
		m_springPanel.enabled = true;
	
		SetTitleName(data.categoryDesc);
	}

	public void SetTitleName(string name)
	{
		m_categoryName.text = name;
	}
}
