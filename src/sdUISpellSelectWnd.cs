/*
 * Shows the player's refined-grade spell items in a scrollable grid of sdUISpellIcon cells, keeps
 * the items picked for sale in m_ListSelectDBID, and sends them off through sdItemMsg.
 * ActiveSpellSelectWnd opens the window: it rebuilds the grid, preselects every item whose
 * iRealSpell is 0, and refreshes the coin and count labels. The white, green and blue buttons
 * select or clear all cells of quality 1, 2 or 3, and single-cell changes report back through
 * OnOneSpellItemClick to keep those buttons in step. After a sale, OnPlaySaleAnm starts a
 * half-second timer that Update uses to rebuild the grid and labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sdUISpellSelectWnd : MonoBehaviour 
{
	public GameObject m_preWnd;
	public GameObject m_SpellBagItem;
	public GameObject m_ArrawBar;
	public GameObject m_btnWhite;
	public GameObject m_btnGreen;
	public GameObject m_btnBlue;
	public GameObject m_txtNow;
	public GameObject m_txtNum;
	public GameObject m_txtGet;
	public GameObject m_SpellAnim;
	public GameObject icon1;
	public GameObject icon2;
	public GameObject spellSaleAnm;
	/// <summary>
	/// Clone of spellSaleAnm made by OnPlaySaleAnm; any earlier clone is destroyed before a new one
	/// is made and when the window is opened again.
	/// </summary>
	private GameObject spellSaleAnmCopy;
	
	/// <summary>
	/// Maps a cell index (0, 1, 2, ...) to its sdUISpellIcon. ReflashSpellBag only adds cells, so
	/// the table keeps the largest grid ever built, and cells it no longer needs are blanked
	/// instead of destroyed.
	/// </summary>
	private System.Collections.Hashtable spellBagList = new System.Collections.Hashtable();
	
	/// <summary>
	/// Instance ids chosen for sale; every add path checks Contains first, so an id appears at most
	/// once.
	/// </summary>
	public List<ulong> m_ListSelectDBID = new List<ulong>();
	
	/// <summary>
	/// Each flag mirrors the select and effected children of its quality button (white 1, green 2,
	/// blue 3) and decides whether SelectAllSpellByQuility selects or clears.
	/// </summary>
	public bool m_bWhiteEnabled = false;
	public bool m_bGreenEnabled = false;
	public bool m_bBlueEnabled = false;
	
	void Awake()
	{
	}
	
	void Start () 
	{
	}
	GameObject TipWnd = null;
	
	/// <summary>
	/// Set by OnPlaySaleAnm; while it is true, Update adds unscaled frame time to fBeginSaleAnm, so
	/// the delay also runs when Time.timeScale is 0.
	/// </summary>
	bool bBeginSaleAnm = false;
	float fBeginSaleAnm = 0;
	
	void Update () 
	{
		if(this.gameObject.activeSelf)
		{	
		
			if(bBeginSaleAnm)
			{
				fBeginSaleAnm += Time.unscaledDeltaTime;				
				// After 0.5 seconds the grid is rebuilt from the item manager and the labels
				// follow the cleared selection; the flag is then lowered so this runs once per
				// sale.
				if( fBeginSaleAnm >= 0.5f)
				{
					sdGameItemMgr.Instance.ShowOrClearSpellRedPoint();
					ResetSpellSelectUI();
					UpdateCoinTxt();
					UpdateCountTxt();
					bBeginSaleAnm = false;
					fBeginSaleAnm = 0;
				}
			}
			
			// While the character tip window is shown, m_SpellAnim is hidden, and it comes back
			// when the tip closes; with no tip window it is left as is.
			if(sdUICharacter.Instance.GetTipWnd()!=null)
			{
				 TipWnd = sdUICharacter.Instance.GetTipWnd();
				if(TipWnd.activeSelf)
				{
					m_SpellAnim.SetActive(false);
				}else
				{
					m_SpellAnim.SetActive(true);
				}
			
			}
		}
	
	}
	
	void OnClick()
	{
	}
	
	public void ActiveSpellSelectWnd(GameObject PreWnd)
	{
		
		// A clone left from an earlier sale animation is removed, and the pending timer is dropped
		// so it cannot reset the freshly opened grid.
		if(spellSaleAnmCopy)
		{
			Destroy(spellSaleAnmCopy);
		}
		spellSaleAnmCopy = null;
		
		m_preWnd = PreWnd;
		bBeginSaleAnm = false;
		fBeginSaleAnm = 0;
		
		// The reset must come first: it rebuilds the cells whose ids the preselection below reads.
		ResetSpellSelectUI();
		
		//增加默认选择精化品符文
		SelectAllSpellJinhua(true);
		
		UpdateCoinTxt();
		UpdateCountTxt();
	}
	
	/// <summary>
	/// Clears the selection and the three quality buttons, then rebuilds the grid, which also
	/// unmarks every cell.
	/// </summary>
	public void ResetSpellSelectUI()
	{
		m_ListSelectDBID.Clear();
		
		m_bWhiteEnabled = false;
		m_bGreenEnabled = false;
		m_bBlueEnabled = false;
		
		if(m_btnWhite)
		{
			m_btnWhite.transform.FindChild("select").gameObject.SetActive(m_bWhiteEnabled);
			m_btnWhite.transform.FindChild("effected").gameObject.SetActive(m_bWhiteEnabled);
		}
		
		if(m_btnGreen)
		{
			m_btnGreen.transform.FindChild("select").gameObject.SetActive(m_bGreenEnabled);
			m_btnGreen.transform.FindChild("effected").gameObject.SetActive(m_bGreenEnabled);	
		}
		
		if(m_btnBlue)
		{
			m_btnBlue.transform.FindChild("select").gameObject.SetActive(m_bBlueEnabled);
			m_btnBlue.transform.FindChild("effected").gameObject.SetActive(m_bBlueEnabled);	
		}
		
		ReflashSpellBag();
	}
	
	public void UpdateCoinTxt()
	{	
		if (m_txtNow) 
		{
				sdGameLevel thisLevel = sdGameLevel.instance;
				if(thisLevel!=null && thisLevel.mainChar!=null)
				{
					sdPlayerProperty prop = (sdPlayerProperty)thisLevel.mainChar.Property;
					
					ulong my_nowCoin = (ulong)prop.NewCoin2;
					
					m_txtNow.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5606") + my_nowCoin.ToString();
				}
			 
			if(icon1)
			{
				// Moves the coin icon left by half the label width: for a label 100 wide, x = 167
				// - 50 = 117.
				int iX = 167 - m_txtNow.GetComponent<UILabel>().width / 2;
				icon1.transform.localPosition = new Vector3(iX, 0, 0);
			}
		}
	}
	
	public void UpdateCountTxt()
	{	
		if (m_txtNum) 
		{
			int iNum = m_ListSelectDBID.Count;
			m_txtNum.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5607") + iNum.ToString();
		}
		
		if(m_txtGet)
		{
			// Sale total: for each selected id that is not 0 or ulong.MaxValue and still exists,
			// the per-unit value for its template and upLevel times its stack count; a value of 50
			// on a stack of 3 adds 150.
			ulong uuCoinGet = 0;
			foreach(ulong dbid in m_ListSelectDBID)
			{
				if(dbid == ulong.MaxValue || dbid == 0)
				{
					continue;
				}
				
				sdGameItem gameItem = sdGameItemMgr.Instance.getItem(dbid);
				if(gameItem ==null)
				{
					continue;
				}
				
				//出售金额计算，按符文升阶计算
				ulong uuPrice = sdGameItemMgr.Instance.GetSpellSaleExp(gameItem.templateID, gameItem.upLevel);
				uuPrice *= (ulong)gameItem.count;
				
				uuCoinGet += uuPrice;
			}
			m_txtGet.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5796") + uuCoinGet.ToString();
		}
		
		if(icon2)
		{
			// Same rule as icon1, with base 191 and a fixed y of -17.
			int iX = 191 - m_txtGet.GetComponent<UILabel>().width / 2;
			icon2.transform.localPosition = new Vector3(iX, -17, 0);
		}
	}
	
	public void ReflashSpellBag()
	{
		if(m_SpellBagItem==null)
		{
			return ;
		}
		
		System.Collections.Hashtable allSpell = sdGameItemMgr.Instance.GetAllSpellItem(1,-1); //skillType = 1, 所有的精化品符文
		
		int TotalSpellNum = allSpell.Count;
		int addNum = 0;
		
		// Grid size is at least 20 cells, otherwise it is rounded up to whole rows of four. 10
		// items give 10 blank fillers and 20 cells; 23 items give mod 3, one filler and 24 cells;
		// 24 items need no filler.
		if(TotalSpellNum<20)
		{
			addNum = 20 - allSpell.Count; //默认20个
			TotalSpellNum = 20;
		}else
		{
			//符文数量必须是4个一行
			int mod = TotalSpellNum % 4;
			if(mod>0)
			{
				addNum = 4-mod;
			}
			TotalSpellNum= TotalSpellNum+addNum;
		}
		
		//spellBagList的实际范围其实是0-spellBagList.Count-1
		//spellBagList.Count 可能比TotalSpellNum大
		//当TotalSpellNum>spellBagList.Count时增加Item;
		
		int ItemCount = spellBagList.Count;
		if(TotalSpellNum>ItemCount)
		{
			int NewItemNum = TotalSpellNum - ItemCount;
			
			for(int i=0;i<NewItemNum;i++)
			{
				GameObject tmp = (GameObject)Instantiate(m_SpellBagItem); 
				// The name and m_iIndex both use the index the cell is stored under in
				// spellBagList.
				tmp.name = "SpellSaleItem"+ ItemCount.ToString();
				tmp.GetComponent<sdUISpellIcon>().m_iIndex = ItemCount;
				
				tmp.transform.parent = m_SpellBagItem.transform.parent; 
				tmp.transform.localPosition = m_SpellBagItem.transform.localPosition;
				tmp.transform.localScale = m_SpellBagItem.transform.localScale;
				
				//设置UI坐标
				Vector3 pos = tmp.transform.localPosition;
				// Cells go left to right in rows of four: index 6 sits in row 1, column 2, so it
				// is moved 95 down and 220 right of the template cell.
				pos.y = pos.y - 95 * (ItemCount/4);

				int mod = (ItemCount % 4)*110;
				pos.x = pos.x + mod;

				tmp.transform.localPosition = pos;
				
				//符文UI记录
				spellBagList.Add(spellBagList.Count, tmp.GetComponent<sdUISpellIcon>());
				ItemCount++;
			}
		}
		
		
		// The cells are filled in the order of their integer keys.
		IDictionaryEnumerator enu = new SortedList(spellBagList).GetEnumerator();
		// Items are ordered by saleSpellSort, then assigned to cells 0, 1, 2, ... in that order.
		System.Collections.ArrayList spellslist = new System.Collections.ArrayList(allSpell.Values);
		if(spellslist != null)
		{
			spellslist.Sort(new saleSpellSort());
			foreach(sdGameItem spell in spellslist)
			{
				enu.MoveNext();
				if(enu == null)
				{
					break;
				}
				
				sdUISpellIcon tmpSpell = (sdUISpellIcon)enu.Value;
				tmpSpell.SetInfo(spell.instanceID, math.CONTAINER_TYPE.ITEM_SALE); //此处强行指定为ITEM_SALE!!!
				tmpSpell.SetSelected(false);
			}
		}
		
		//补齐剩余的
		for(int i=0;i< addNum;i++)
		{
			enu.MoveNext();
			if(enu == null)
			{
				break;
			}
			
			sdUISpellIcon tmpSpell = (sdUISpellIcon)enu.Value;
			// Filler cells get ulong.MaxValue with the ITEM_SALE container, so they show as empty
			// slots of the sale grid.
			tmpSpell.SetInfo(ulong.MaxValue, math.CONTAINER_TYPE.ITEM_SALE);
			tmpSpell.SetSelected(false);
		}
		
		//移除剩余的
		while(enu.MoveNext())
		{
			if(enu != null)
			{
				sdUISpellIcon tmpSpell = enu.Value as sdUISpellIcon;		
				// Cells beyond TotalSpellNum, left from a larger earlier grid, get ulong.MaxValue
				// with container 0 rather than being destroyed.
				tmpSpell.SetInfo(ulong.MaxValue, 0);
				tmpSpell.SetSelected(false);
			}
		}
		
		//默认ui容器的位置
		m_SpellBagItem.transform.parent.gameObject.GetComponent<UIScrollView>().ResetPosition();
		
		//ArrowBar
		GameObject[] resSpell = new GameObject[TotalSpellNum];
		// The arrow bar receives TotalSpellNum cell objects, read through spellBagList's own
		// enumerator.
		enu = spellBagList.GetEnumerator();
		for(int i=0;i<TotalSpellNum;i++)
		{
			enu.MoveNext();
			resSpell[i] = (enu.Value as sdUISpellIcon).gameObject;
		}
		
		//init
		if ( m_ArrawBar )
		{
			m_ArrawBar.GetComponent<sdArrowBar>().SetItems(resSpell);
		}
	}
	
	/// <summary>
	/// Selects or clears every occupied cell whose item has iRealSpell 0, keeping m_ListSelectDBID
	/// free of duplicates, and lets OnOneSpellItemClick update the quality button after each cell.
	/// </summary>
	public void SelectAllSpellJinhua(bool bSelect)
	{
		IDictionaryEnumerator enu = spellBagList.GetEnumerator();
		while(enu.MoveNext())
		{
			if(enu != null)
			{
				sdUISpellIcon tmpSpell = enu.Value as sdUISpellIcon;
				if ( tmpSpell.m_uuDBID == ulong.MaxValue || tmpSpell.m_uuDBID == 0)
				{
					continue ;
				}

				sdGameItem gameItem = sdGameItemMgr.Instance.getItem(tmpSpell.m_uuDBID);
				if(gameItem==null)
				{
					continue ;
				}
				
				if(gameItem.iRealSpell == 0)
				{	
					tmpSpell.SetSelected(bSelect);
					
					// Called after SetSelected, so IsAllSpellSelected already sees this cell's new
					// state.
					OnOneSpellItemClick(gameItem.quility,bSelect);
					
					if(bSelect)
					{
						if(!m_ListSelectDBID.Contains(tmpSpell.m_uuDBID))
						{
							m_ListSelectDBID.Add(tmpSpell.m_uuDBID);
						}
					}else
					{
						if(m_ListSelectDBID.Contains(tmpSpell.m_uuDBID))
						{
							m_ListSelectDBID.Remove(tmpSpell.m_uuDBID);
						}
					}
					
				}
			}
		}
	}
	
	/// <summary>
	/// Toggles the white flag and its button visuals, applies it to all quality 1 cells, then
	/// refreshes the count and sale total; the green and blue handlers below do the same for
	/// qualities 2 and 3.
	/// </summary>
	public void OnBtnWhiteClick()
	{
		m_bWhiteEnabled = !m_bWhiteEnabled;
		if(m_btnWhite)
		{
			m_btnWhite.transform.FindChild("select").gameObject.SetActive(m_bWhiteEnabled);
			m_btnWhite.transform.FindChild("effected").gameObject.SetActive(m_bWhiteEnabled);
		}
		
		SelectAllSpellByQuility(1);
		UpdateCountTxt();
	}
	
	public void OnBtnGreenClick()
	{
		m_bGreenEnabled = !m_bGreenEnabled;
		if(m_btnGreen)
		{
			m_btnGreen.transform.FindChild("select").gameObject.SetActive(m_bGreenEnabled);
			m_btnGreen.transform.FindChild("effected").gameObject.SetActive(m_bGreenEnabled);	
		}
		
		SelectAllSpellByQuility(2);
		UpdateCountTxt();
	}
	
	public void OnBtnBlueClick()
	{
		m_bBlueEnabled = !m_bBlueEnabled;
		if(m_btnBlue)
		{
			m_btnBlue.transform.FindChild("select").gameObject.SetActive(m_bBlueEnabled);
			m_btnBlue.transform.FindChild("effected").gameObject.SetActive(m_bBlueEnabled);	
		}
		
		SelectAllSpellByQuility(3);
		UpdateCountTxt();
	}
	
	/// <summary>
	/// Applies the quality's button flag to every occupied cell of that quality: true adds the ids
	/// and marks the cells, false removes and unmarks them. A quality other than 1, 2 or 3 reads
	/// false and takes the clearing path. Cells holding ulong.MaxValue are skipped.
	/// </summary>
	public void SelectAllSpellByQuility( int iQuility )
	{
		ulong dbid = ulong.MaxValue;
		
		bool iSelected = false;
		if(iQuility==1)
		{
			iSelected = m_bWhiteEnabled;
		}else if(iQuility == 2)
		{
			iSelected = m_bGreenEnabled;
		}else if(iQuility ==3)
		{
			iSelected = m_bBlueEnabled;
		}

		if(iSelected)
		{
			IDictionaryEnumerator enu = spellBagList.GetEnumerator();
			while(enu.MoveNext())
			{
				if(enu != null)
				{
					sdUISpellIcon tmpSpell = enu.Value as sdUISpellIcon;
					dbid = tmpSpell.m_uuDBID;
					if ( dbid != ulong.MaxValue)
					{
						sdGameItem gameItem = sdGameItemMgr.Instance.getItem(dbid);
						if(gameItem != null && gameItem.quility == iQuility )
						{			
							if(!m_ListSelectDBID.Contains(dbid))
							{
								m_ListSelectDBID.Add(dbid);
							}
							
							tmpSpell.SetSelected(true);
						}
					}
				}
			}
		}else
		{
			IDictionaryEnumerator enu = spellBagList.GetEnumerator();
			while(enu.MoveNext())
			{
				if(enu != null)
				{
					sdUISpellIcon tmpSpell = enu.Value as sdUISpellIcon;
					dbid = tmpSpell.m_uuDBID;
					if ( dbid != ulong.MaxValue)
					{
						sdGameItem gameItem = sdGameItemMgr.Instance.getItem(dbid);
						if(gameItem != null && gameItem.quility == iQuility)
						{			
							if(m_ListSelectDBID.Contains(dbid))
							{
								m_ListSelectDBID.Remove(dbid);
							}
							
							tmpSpell.SetSelected(false);
						}
					}
				}
			}
		}
	}
	
	//一个Item的select状态发生改变,参数iQuility表示要查询的Item的品阶,bSelect表示是否选中
	public void OnOneSpellItemClick( int iQuility , bool bSelect )
	{
		// Selecting lights the quality button only when no occupied cell of that quality is left
		// unselected; clearing any one cell turns the button off at once.
		if( bSelect )
		{
			if ( IsAllSpellSelected(iQuility) )     
			{
				if ( iQuility == 1)
				{
					m_bWhiteEnabled = true;	
					if ( m_btnWhite )
					{				
						m_btnWhite.transform.FindChild("select").gameObject.SetActive(true);
						m_btnWhite.transform.FindChild("effected").gameObject.SetActive(true);
					}
				}else if ( iQuility==2)
				{		
					m_bGreenEnabled = true;	
					if (m_btnGreen)
					{
						m_btnGreen.transform.FindChild("select").gameObject.SetActive(true);
						m_btnGreen.transform.FindChild("effected").gameObject.SetActive(true);
					}
				}else if ( iQuility  == 3 )
				{	
					m_bBlueEnabled = true;	
					if ( m_btnBlue )
					{
						m_btnBlue.transform.FindChild("select").gameObject.SetActive(true);
						m_btnBlue.transform.FindChild("effected").gameObject.SetActive(true);
					}
				}
				
			}
		}else
		{
			if ( iQuility == 1 )
			{	
				m_bWhiteEnabled = false;	
				if ( m_btnWhite )
				{
					m_btnWhite.transform.FindChild("select").gameObject.SetActive(false);
					m_btnWhite.transform.FindChild("effected").gameObject.SetActive(false);
				}
			}else if ( iQuility == 2 )
			{
				m_bGreenEnabled = false;	
				if ( m_btnGreen )
				{
					m_btnGreen.transform.FindChild("select").gameObject.SetActive(false);
					m_btnGreen.transform.FindChild("effected").gameObject.SetActive(false);
				}
			}else if ( iQuility  == 3 )
			{	
				m_bBlueEnabled = false;	
				if ( m_btnBlue )
				{
					m_btnBlue.transform.FindChild("select").gameObject.SetActive(false);
					m_btnBlue.transform.FindChild("effected").gameObject.SetActive(false);
				}
			}
		}
	}
	
	//判断背包中同类型品阶的符文是否全部都已经被选中
	public bool IsAllSpellSelected(int iQuility)
	{
		// Reads the cell's own m_iQuility and m_bSelected, not the item manager. Returns false at
		// the first occupied, unselected cell of that quality, otherwise true, including when the
		// grid holds none of that quality.
		IDictionaryEnumerator enu = spellBagList.GetEnumerator();
		while(enu.MoveNext())
		{
			if(enu != null)
			{
				sdUISpellIcon tmpSpell = enu.Value as sdUISpellIcon;
				if ( tmpSpell.m_uuDBID != ulong.MaxValue && tmpSpell.m_iQuility == iQuility && (tmpSpell.m_bSelected==false) )
				{
					return false;
				}
			}
		}
		
		return true;
	}
	
	public void OnBtnSaleClick()
	{
		if(m_ListSelectDBID.Count ==0)
		{
			sdUICharacter.Instance.ShowMsgLine(EyeLocale.GetLocalText("5609"), MSGCOLOR.Yellow);	
			return ;
		}
		
		//计算物品数目
		//防止出售收到返回消息后，出售的符文被其他容器占用
		sdItemMsg.m_bBeginSaleSpell = true;
		sdItemMsg.m_iSaleSpellNum = 0;
		sdItemMsg.m_iSaleSpellReceiveNum = 0;
		foreach(ulong dbid in m_ListSelectDBID)
		{
			if(dbid != ulong.MaxValue)
			{
				sdItemMsg.m_iSaleSpellNum++;
			}
		}
		
		foreach(ulong dbid in m_ListSelectDBID)
		{
			if(dbid != ulong.MaxValue)
			{
				sdItemMsg.notifyProcessItem(dbid,0);	//0表示挪到背包中一个空格子
			}
		}
				
		// The sent ids leave the list at once, so a second click sends nothing again; the slots are
		// blanked here and the grid is rebuilt by the deferred reset.
		m_ListSelectDBID.Clear();
		IDictionaryEnumerator enu = spellBagList.GetEnumerator();
		while(enu.MoveNext())
		{
			if(enu != null)
			{
				sdUISpellIcon tmpSpell =enu.Value as sdUISpellIcon;
				ulong dbid = tmpSpell.m_uuDBID;
				// Only the marked cells are blanked, with the ITEM_SALE container; unmarked items
				// keep their cells until the rebuild.
				if ( dbid != ulong.MaxValue && tmpSpell.m_bSelected )
				{
					tmpSpell.SetSelected(false);
					tmpSpell.SetInfo(ulong.MaxValue, math.CONTAINER_TYPE.ITEM_SALE);
				}
			}
		}
	}
	
		/// <summary>
		/// Replaces any earlier clone with a fresh, active copy of spellSaleAnm under the same
		/// parent at x -152 and unit scale, and plays a sound. It then starts the 0.5 second timer
		/// that Update checks; the timer starts even when spellSaleAnm is not set.
		/// </summary>
		public void OnPlaySaleAnm()
	{
		if(spellSaleAnmCopy)
		{
			Destroy(spellSaleAnmCopy);
		}
		spellSaleAnmCopy = null;
		
		if(spellSaleAnm)
		{
			spellSaleAnmCopy = (GameObject)Instantiate(spellSaleAnm); 
			spellSaleAnmCopy.transform.parent = spellSaleAnm.transform.parent.transform; 
			spellSaleAnmCopy.transform.localPosition = new Vector3(-152, 0, 0);
			spellSaleAnmCopy.transform.localScale = new Vector3(1,1,1);
			
			spellSaleAnmCopy.SetActive(true);
			
			sdUICharacter.Instance.PlayAudio("$UI_sound_3/fengjie.wav",1);
		}	
		
		bBeginSaleAnm = true;
		fBeginSaleAnm = 0;
	}
}
