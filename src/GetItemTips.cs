/*
 * Shows a reward popup that lists items and reveals them one at a time. Init queues the items and
 * settings, and OpenPanel either lays them out in the already loaded window or loads the prefab,
 * whose callback wires the buttons and calls OpenPanel again. RefreshItem builds a hidden icon for
 * each queued item, and Update counts down the head of the queue and shows each icon in turn.
 * Closing runs the optional finish callback once and updates tower windows when they exist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GetItemTips : Singleton<GetItemTips>
{
	public delegate void OnFinish();

	public class ItemInfo
	{
		public int m_itemId;
		public int m_itemNum;
		public ulong m_itemUID;
		/// <summary>
		/// Seconds left before Update reveals this item; only the head of the queue counts down.
		/// </summary>
		public float m_activeTime;
		/// <summary>
		/// Icon object built by RefreshItem and shown by Update.
		/// </summary>
		public GameObject m_item;
		public ItemInfo(int id, int num)
		{
			m_itemId = id;
			m_itemNum = num;
		}
	}

	public GameObject m_goWndRoot = null;

	private string _msg;
	
	private UIButton _confirmBtn;
	private UIButton _actionBtn;
	private UIButton _closeBtn;
	
	private bool _bWndOpen = false;

	private int _nType;	// 0 메세지 1 취득 2 장착 

	OnFinish _onFinish;

	/// <summary>
	/// Items still waiting to be revealed; Update removes each one as it appears.
	/// </summary>
	public List<ItemInfo> _itemInfos = new List<ItemInfo>();

	void Start()
	{
	}
	
	/// <summary>
	/// Only the first entry ticks, so with the 0.3 s set in Init the items appear about 0.3 s
	/// apart; RefreshItem must have set m_item before the head expires.
	/// </summary>
	void Update()
	{
		if( m_goWndRoot == null )
			return;

		if( _itemInfos.Count <= 0 )
			return;
	
		ItemInfo info = _itemInfos[0];
		info.m_activeTime -= Time.deltaTime;
		if( info.m_activeTime <= 0.0f )
		{
			Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/get_item.wav",1.0f,0);
			info.m_item.SetActive(true);


			_itemInfos.Remove( info );
		}
		

	}
	
	void OnDestory()
	{
	}

	/// <summary>
	/// Reads the first itemCount entries of itemInfos, so itemCount must not exceed its length, and
	/// skips items with id 0. Call before OpenPanel, which lays out whatever is queued.
	/// </summary>
	public void Init(string msg, ItemInfo[] itemInfos, int itemCount, float delayTime,OnFinish onFinish = null,int nType=0)
	{
		_itemInfos.Clear();

		for( int i=0;i<itemCount;i++ )
		{
			if( itemInfos[i].m_itemId == 0 )  
				continue;
	
			// Each kept item starts with the same 0.3 s countdown.
			itemInfos[i].m_activeTime = 0.3f;
			_itemInfos.Add( itemInfos[i] );
		}

		_msg = msg;
		_nType = nType;

		_onFinish = onFinish;

	}

	void OnConfirmBtn(GameObject go)
	{
		switch(_nType)
		{
		case 0 : break;
		case 1 : break; 
		case 2 : break; 
		}
		ClosePanel();
	}
	
	void OnActionBtn(GameObject go)
	{
		switch(_nType)
		{
		case 0 : break; 
		// Types 1 and 2 ask to equip each shown item that the player owns, found by the icon's
		// template id, when a level and a main character exist.
		case 1 : 
		case 2 : 
		
			
			Transform itemRoot = m_goWndRoot.transform.FindChild( "items" );

			for( int i=0;i<itemRoot.childCount;i++ )
			{
				Transform item = itemRoot.FindChild( "Item_"+i.ToString() );
				
				if( item != null )
				{
					sdItemIcon icon = item.FindChild( "$item" ).GetComponent<sdItemIcon>();
					sdGameItem gameItem = Singleton<sdGameItemMgr>.Instance.GetItemByTid( (int)icon.itemId );

					//장착
					if( gameItem != null && sdGameLevel.instance != null && Singleton<sdGlobalDatabase>.Instance.mainChar != null )
					{
						sdItemMsg.notifyEquipItem(gameItem.instanceID, 1);
					}

				}

			}

		break; 
		}
		ClosePanel();
	}
	
	
	/// <summary>
	/// Clones the template child itemRoot into items as Item_idx; returns null when the template is
	/// absent.
	/// </summary>
	GameObject CreateItem( int idx )
	{
		if( m_goWndRoot.transform.FindChild( "itemRoot" ) == null )
			return null;
				
		GameObject original = m_goWndRoot.transform.FindChild( "itemRoot" ).gameObject;
		
		string name = "Item_"+idx;
		
		GameObject newItem = GameObject.Instantiate(original) as GameObject;
		
		if (newItem)
		{
			newItem.transform.name = name;
			
			newItem.transform.parent = m_goWndRoot.transform.FindChild( "items" );;
			
			newItem.transform.localScale = new Vector3(1, 1, 1);
			
			newItem.SetActive (true);
		}
		
		return newItem;
	}
	
	public bool IsOpen()
	{
		return _bWndOpen;
	}
	
	public void RefreshItem()
	{
		if( m_goWndRoot == null )
			return;


		Transform itemRoot = m_goWndRoot.transform.FindChild( "items" );
	

		foreach( Transform t in itemRoot )
		{
			GameObject.Destroy( t.gameObject );
		}

		int intervalX = 150; 
		// Centers the row: with 3 items startPosX is -450/2 + 75 = -150, giving x of -150, 0 and
		// 150; with 2 items, -75 and 75.
		int startPosX = (_itemInfos.Count*-intervalX)/2 + intervalX/2;

		int idx = 0;
		for( int i=0;i<_itemInfos.Count;i++ )
		{
			ItemInfo info = _itemInfos[i];

	
			GameObject item = CreateItem(idx);
			
			item.transform.localPosition = new Vector3(startPosX+(idx*intervalX), 10, 0);
			
			item.transform.FindChild("$item").GetComponent<sdItemIcon>().SetInfo( (ulong)info.m_itemId, info.m_itemNum );
			
			sdItemProperty itemProp =  sdConfDataMgr.Instance ().GetItemById (info.m_itemId);
			
			item.transform.FindChild("ItemName").GetComponent<UILabel>().color = sdConfDataMgr.Instance().GetItemQuilityColor(itemProp.Quility);
			item.transform.FindChild("ItemName").GetComponent<UILabel>().text = itemProp.ShowName;
			
			// Hidden until Update reveals it.
			item.SetActive( false );
			info.m_item = item;
			++idx;
		}
	}
	
	public void OpenPanel()
	{
		// Set at once, even while the prefab is still loading.
		_bWndOpen = true;
	
		if( m_goWndRoot != null )
		{
		
			
			RefreshItem();


			WndAni.ShowWndAni3( m_goWndRoot ); 
			
			// Type 0 centers the confirm button alone; type 1 puts action on the left and confirm
			// on the right; other types leave both buttons as they were.
			switch(_nType)
			{
			case 0 : 
				_confirmBtn.gameObject.transform.localPosition = new Vector3( 0 ,_confirmBtn.gameObject.transform.localPosition.y, _confirmBtn.gameObject.transform.localPosition.z  );
				_actionBtn.gameObject.SetActive(false);
				_confirmBtn.gameObject.SetActive(true);
				break;
			case 1 : 
				 _confirmBtn.gameObject.transform.localPosition = new Vector3(150, _confirmBtn.gameObject.transform.localPosition.y, _confirmBtn.gameObject.transform.localPosition.z);
				_actionBtn.gameObject.transform.localPosition = new Vector3(-150, _actionBtn.gameObject.transform.localPosition.y, _actionBtn.gameObject.transform.localPosition.z);
				_actionBtn.gameObject.SetActive(true);
				_confirmBtn.gameObject.SetActive(true);
				break; 
			}
			
		}
		else
		{
			// The loading indicator is hidden again in OnPanelLoaded, whatever the load result.
			sdUILoading.ActiveSmallLoadingUI( true );
			
			ResLoadParams info = new ResLoadParams();
			
			info.info = "GetItemTips";
			
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/AwardCenter/$AwardPrefab/GetItemTips.prefab",OnPanelLoaded,info,typeof(GameObject));
		}
		
	}


	public void OnPanelLoaded(ResLoadParams param,UnityEngine.Object obj)
	{
		
		sdUILoading.ActiveSmallLoadingUI( false );	
		
		if(null==obj)
			return ;
		if(param.info != "GetItemTips")
			return;
		
		// When the window is already built, a second load result does nothing.
		if(null!=m_goWndRoot)
			return;
		
		
		m_goWndRoot = GameObject.Instantiate(obj) as GameObject;
		
		m_goWndRoot.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		
		m_goWndRoot.transform.localScale = new Vector3(1,1,1);
		
		m_goWndRoot.transform.localPosition = new Vector3(0,0,-700);
		
		
		_closeBtn = m_goWndRoot.transform.FindChild("btn_Close").GetComponent<UIButton>();
		
		// Close, confirm and the grey background all route to OnConfirmBtn.
		UIEventListener.Get(_closeBtn.gameObject).onClick = (UIEventListener.VoidDelegate)this.OnConfirmBtn;
		
	
		_confirmBtn = m_goWndRoot.transform.FindChild("ButtonConfirm").GetComponent<UIButton>();
		
		UIEventListener.Get(_confirmBtn.gameObject).onClick = (UIEventListener.VoidDelegate)OnConfirmBtn;

		
		_actionBtn = m_goWndRoot.transform.FindChild("ButtonAction").GetComponent<UIButton>();
		
		UIEventListener.Get(_actionBtn.gameObject).onClick = (UIEventListener.VoidDelegate)this.OnActionBtn;

		GameObject grey = m_goWndRoot.transform.FindChild("bg_grey").gameObject;

		UIEventListener.Get(grey).onClick = (UIEventListener.VoidDelegate)OnConfirmBtn;

		// Re-enters OpenPanel, which now takes the layout branch.
		OpenPanel();
	}
	
	
	public void ClosePanel()
	{
		// A pending level-up is shown first, even when the window was never loaded.
		if(Singleton<sdUICharacter>.Instance.hasLvUp)
		{
			Singleton<sdUICharacter>.Instance.hasLvUp 		= false;
			Singleton<sdUICharacter>.Instance.LevelUp(0, true);
		}
		
		if( m_goWndRoot == null )
			return;
		// With a finish callback the window hides at once and the callback fires once and is
		// cleared; otherwise it closes with the hide animation.
		if( _onFinish != null )
		{
			m_goWndRoot.SetActive(false);
			_onFinish();
			_onFinish = null;
		}
		else
		{
			WndAni.HideWndAni3( m_goWndRoot );
		}

		_bWndOpen = false;

		// Tower windows under the NGUI root, when present, are updated after the popup closes.
		GameObject eyecore = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		if (eyecore)
		{
			sdUIFmTowerWnd fm_wnd = eyecore.GetComponentInChildren<sdUIFmTowerWnd>();
			if (fm_wnd != null)
			{
				fm_wnd.SetBoxModelClosed();
			}

			sdUIFmTowerBoxWnd fm_box_wnd = eyecore.GetComponentInChildren<sdUIFmTowerBoxWnd>();
			if (fm_box_wnd != null)
			{
				fm_box_wnd.ShowBtns(true);
			}
		} 

	}
	

}
