/*
 * Drives one spell icon slot in the NGUI spell screens. SetInfo takes an item database ID and an
 * icon type, looks the item up through sdGameItemMgr and its template through sdConfDataMgr, then
 * fills in the sprite, suit badge, count, upgrade label and quality stars; an empty slot goes to
 * Refresh_Null_DBID_UI instead. Clicks are routed by the GameObject's name to the spell, selection
 * or bag windows found under the NGUI root. Holding a stored item for two seconds opens a tip, and
 * an optional highlight effect fades in at randomized intervals from Update.
 */
using UnityEngine;
using System.Collections;

/// 法术图标

public class sdUISpellIcon : MonoBehaviour 
{
	/// <summary>
	/// Item quality copied from the item in SetInfo and passed on to SetStar; SetInfo resets it to
	/// 0 before the lookup.
	/// </summary>
	public int m_iQuility = 0;
	public int m_iUpLevel = 0;
	/// <summary>
	/// Slot index used only when an empty slot of type 2 or 3 asks sdGameItemMgr whether any spell
	/// items exist for it.
	/// </summary>
	public int m_iIndex = 0;
	public int m_iIconType = 0;		///1：实例玩家技能Icon。2：玩家空技能Icon。3：玩家战斗技能Icon。4：玩家空技能仓库Icon。5：已有技能仓库Icon
	/// <summary>
	/// These three flags are the stored state of the select, finger and equip overlays; SetInfo
	/// re-applies them, so set them through the setters below to keep flag and overlay in step.
	/// </summary>
	public bool m_bSelected = false;
	public bool m_bFinger = false;
	public bool m_bEquipped = false;
	public GameObject bg;
	public GameObject icon;
	public GameObject select;
	public GameObject finger;
	public GameObject tz;
	public GameObject equip;
	public GameObject lbUp;
	public GameObject lbGrow;
	public GameObject star0;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	/// <summary>
	/// ulong.MaxValue marks an empty slot. SetInfo and the click handlers test for it, while the
	/// long-press check also rejects 0.
	/// </summary>
	public ulong m_uuDBID = ulong.MaxValue;
	public GameObject highEffect;
	/// <summary>
	/// Realtime timestamp at which Update next shows highEffect. It is first set in Start, then
	/// pushed forward on every showing.
	/// </summary>
	private float fShowHighEffectTime = 0f;
	/// <summary>
	/// Static, so every icon shares the same timing: the first showing falls 0–16 s after Start,
	/// and each later one 16–32 s after the previous.
	/// </summary>
	static float fEffectBaseTime = 16f;
	static float fEffectRandomTime = 16f;
	
	/// <summary>
	/// Callback for the asynchronous atlas load requested in SetInfo. The sprite name is set before
	/// the atlas arrives, and this later applies the atlas itself.
	/// </summary>
	void OnSetAtlas(ResLoadParams param, Object obj)
	{
		// Unity's overloaded equality makes this true when the component was destroyed before the
		// load finished, so a late callback does nothing.
		if(this == null)
			return;
		
		UIAtlas atlas = obj as UIAtlas;
		if(atlas != null && icon != null)
		{
			icon.GetComponent<UISprite>().atlas = atlas;
		}
	}
	
	void Awake()
	{
		// The effect starts hidden; Update turns it on only when its scheduled time comes.
		if (highEffect != null) 
		{
			highEffect.SetActive(false);
		}
	}
	
	void Start()
	{
		// The random offset spreads the first flash of many icons over 0–16 s so they don't all
		// fire together.
		fShowHighEffectTime = Time.realtimeSinceStartup + Random.value * fEffectRandomTime;
	}
	
	/// <summary>
	/// Long-press state. OnPress arms and disarms it, and Update counts the held time and fires the
	/// tip at most once per press.
	/// </summary>
	bool isPressDown = false;
	bool bShowTip = false;
	float m_fPressTime = 0;
	/// <summary>
	/// Press tracking applies only to stored-item icons (type 5) that hold a real item ID; other
	/// icons ignore presses entirely.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(m_uuDBID != ulong.MaxValue && m_uuDBID != 0 && m_iIconType == 5)
		{ 
			if(isDown)
			{
				// The guard ignores repeated down events while already pressed, so the timer is
				// not restarted mid-hold.
				if(!isPressDown)
				{
					m_fPressTime = 0;
					isPressDown = true;
					bShowTip = false;
				}
			}
			else
			{
				// Releasing clears the timer and the shown flag, so the next press can show the
				// tip again.
				if(isPressDown)
				{
					m_fPressTime = 0;
					isPressDown = false;
					bShowTip = false;		
				}
			}
		}
	}
	
	void Update()
	{
		// Shows the effect and schedules the next showing 16–32 s later. highEffect must carry a
		// TweenAlpha, which is rewound and replayed so each flash starts from its initial alpha.
		if (highEffect != null && Time.realtimeSinceStartup > fShowHighEffectTime) 
		{
			fShowHighEffectTime = Time.realtimeSinceStartup + fEffectBaseTime + Random.value * fEffectRandomTime;
			highEffect.SetActive(true);
			TweenAlpha tweenAlpha = highEffect.GetComponent<TweenAlpha>();
			tweenAlpha.ResetToBeginning();
			tweenAlpha.PlayForward();
		}
		
		// Time is added after the check, so the tip opens on the first frame after the accumulated
		// time reaches 2 s. Unscaled delta keeps the hold timing independent of Time.timeScale.
		if(isPressDown && !bShowTip)
		{
			if(m_fPressTime >= 2)
			{
				//小于2秒不做处理
				Singleton<sdUICharacter>.Instance.ShowTip(TipType.Fuwen, m_uuDBID, 0);
				// Setting bShowTip stops further tips until OnPress sees a release.
				bShowTip = true;
				m_fPressTime = 0;				
			}
			m_fPressTime += Time.unscaledDeltaTime;
		}
	}
	
	/// <summary>
	/// Dispatches on the GameObject's name: exact names are tested first, then the prefixes
	/// SpellSaleItem and spellBagItem, which cover numbered list entries.
	/// </summary>
	void OnClick ()
	{
		// Each fixed slot name does the same steps with its own number for ActiveSpellBagWnd:
		// BigSpell0–3 pass 21–24, BigSpellElement 20 and Spell0–7 25–32. Each hides the window's
		// m_FuwenEffect, clears every equip selection, deselects this icon, then opens the bag
		// window.
		if(gameObject.name == "BigSpell0")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 21, false);
				}
			}
		}
		else if(gameObject.name == "BigSpell1")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 22, false);
				}
			}
		}
		else if(gameObject.name == "BigSpell2")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 23, false);
				}
			}
		}
		else if(gameObject.name == "BigSpell3")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 24, false);
				}
			}
		}
		else if(gameObject.name == "BigSpellElement")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 20, false);
				}
			}
		}
		else if(gameObject.name == "Spell0")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 25, false);
				}
			}
		}
		else if(gameObject.name == "Spell1")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 26, false);
				}
			}
		}
		else if(gameObject.name == "Spell2")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 27, false);
				}
			}
		}
		else if(gameObject.name == "Spell3")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 28, false);
				}
			}
		}
		else if(gameObject.name == "Spell4")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 29, false);
				}
			}
		}
		else if(gameObject.name == "Spell5")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 30, false);
				}
			}
		}
		else if(gameObject.name == "Spell6")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 31, false);
				}
			}
		}
		else if(gameObject.name == "Spell7")
		{
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellWnd oWnd = oGo.GetComponentInChildren<sdUISpellWnd>();
				if(oWnd != null)
				{
					oWnd.m_FuwenEffect.SetActive(false);
					oWnd.SetAllEquipUnSelected();
					SetSelected(false);
					Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, 32, false);
				}
			}
		}
		else if(gameObject.name == "spellIcon")
		{
			// The static m_equipDBID is assigned before ActiveSpellBagWnd, which receives -1 and
			// true here in place of a slot number.
			sdUISpellControl.m_equipDBID = this.m_uuDBID;
			Singleton<sdUISpellControl>.Instance.ActiveSpellBagWnd(null, -1, true);
		}
		else if(gameObject.name.StartsWith("SpellSaleItem", System.StringComparison.Ordinal))
		{
			// An empty entry is not clickable.
			if(m_uuDBID==ulong.MaxValue)
				return;
			
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellSelectWnd oSelectWnd = oGo.GetComponentInChildren<sdUISpellSelectWnd>();
				if(oSelectWnd != null)
				{
					sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
					if(item != null)
					{
						// Toggles this entry. The new state and the item's quality are reported to
						// the select window, whose m_ListSelectDBID is kept free of duplicates
						// before the count text is refreshed.
						SetSelected(!m_bSelected);
						oSelectWnd.OnOneSpellItemClick(item.quility, m_bSelected);
						if(m_bSelected)
						{
							if(!oSelectWnd.m_ListSelectDBID.Contains(m_uuDBID))
							{
								oSelectWnd.m_ListSelectDBID.Add(m_uuDBID);
							}
						}
						else
						{
							if(oSelectWnd.m_ListSelectDBID.Contains(m_uuDBID))
							{
								oSelectWnd.m_ListSelectDBID.Remove(m_uuDBID);
							}							
						}
						oSelectWnd.UpdateCountTxt();
					}
				}
			}			
		}
		else if(gameObject.name.StartsWith("spellBagItem", System.StringComparison.Ordinal))
		{
			if(m_uuDBID == ulong.MaxValue)
				return;
			
			GameObject oGo = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
			if(oGo)
			{
				sdUISpellBagWnd oWnd = oGo.GetComponentInChildren<sdUISpellBagWnd>();
				if(oWnd != null)
				{
					// Clicking the entry that is already selected does nothing, which avoids a
					// redundant refresh of the right-hand panel.
					if(m_uuDBID == oWnd.m_uuSelectDBID)
					{
						return;
					}
					
					sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(m_uuDBID);
					if(item != null)
					{
						oWnd.SelectSpell(m_uuDBID);
						oWnd.ReflashRightSpellUI();
					}
				}
			}			
		}
	}
	
	/// <summary>
	/// Rebuilds the icon for a new item. The overlays are re-applied from the stored flags and the
	/// suit badge is hidden first, so a reused icon shows no stale badge. Only ulong.MaxValue
	/// counts as empty here; an ID of 0 goes on to the item lookup.
	/// </summary>
	public void SetInfo(ulong uuDBID, int iIconType)
	{
		m_iIconType = iIconType;
		m_uuDBID = uuDBID;
		m_iQuility = 0;
		m_iUpLevel = 0;
		if(select)
		{
			select.SetActive(m_bSelected);
		}
		
		if(finger)
		{
			finger.SetActive(m_bFinger);
		}
		
		if(equip)
		{
			equip.SetActive(m_bEquipped);
		}
		
		if(tz != null)
		{
			tz.SetActive(false);
		}
		
		if(m_uuDBID == ulong.MaxValue)
		{
			Refresh_Null_DBID_UI();
			return;
		}
		// Types 2 and 3 hide the background frame when an item is present; all other types show
		// it.
		if(m_iIconType == 2 || m_iIconType == 3)
		{
			if(bg)
			{
				bg.SetActive(false);
			}
		}
		else
		{
			if(bg)
			{
				bg.SetActive(true);
			}
		}
		gameObject.SetActive(true);
		// If the item lookup returns null, only the overlays, background and suit badge above have
		// been updated; icon, labels and stars keep their previous state.
		sdGameItem item = Singleton<sdGameItemMgr>.Instance.getItem(uuDBID);
		if(item != null)
		{
			m_iUpLevel = item.upLevel;
			m_iQuility = item.quility;
			
			sdItemProperty itemPro = null;
			itemPro = sdConfDataMgr.Instance().GetItemById(item.templateID);
			if(itemPro != null)
			{
				if(icon != null)
				{		
					sdConfDataMgr.Instance().LoadItemAtlas(itemPro.IconID, new ResLoadDelegate(OnSetAtlas));
					
					// A non-empty Element picks an element sprite instead of IconPath: type 2
					// appends "3" and every other type appends "2", so an Element value E gives
					// "E3" or "E2".
					if(itemPro.Element.Length > 0)
					{
						if(iIconType==2)
						{
							icon.GetComponent<UISprite>().spriteName = itemPro.Element + "3";
						}
						else
						{
							icon.GetComponent<UISprite>().spriteName = itemPro.Element + "2";
						}
					}
					else
					{
						icon.GetComponent<UISprite>().spriteName = itemPro.IconPath;
					}				
					icon.SetActive(true);
				}
				
				if(tz != null)
				{
					int suitID = itemPro.SuitID;
					// The suit badge appears only for a positive SuitID with a suit record; types
					// 1, 4 and 5 use the record's SuitICON name with a "2" suffix, others use it
					// as is.
					if(suitID > 0)
					{
						sdHashtable suitRec = sdConfDataMgr.Instance().GetSuit(suitID);
						if(suitRec != null)
						{
							if(iIconType==1 || iIconType==4 || iIconType==5)
							{
								tz.GetComponent<UISprite>().spriteName = suitRec["SuitICON"].ToString()+"2";
							}
							else
							{
								tz.GetComponent<UISprite>().spriteName = suitRec["SuitICON"].ToString();
							}
							tz.SetActive(true);
						}
					}
				}
				
				if(lbGrow)
				{
					// A count of 0 or 1 clears the text but does not change the label's active
					// state; only counts above 1 activate it.
					if(item.count <= 1)
					{
						lbGrow.GetComponent<UILabel>().text = string.Empty;
					}
					else
					{
						lbGrow.GetComponent<UILabel>().text = item.count.ToString();
						lbGrow.SetActive(true);
					}
				}
			}
			
			if(lbUp)
			{
				if(item.upLevel == 0)
				{
					lbUp.GetComponent<UILabel>().text = string.Empty;
				}
				else
				{
					// Upgrade level 3 gives "+3"; level 0 gives empty text, yet the label is still
					// activated.
					lbUp.GetComponent<UILabel>().text = "+" + item.upLevel.ToString();
				}
				lbUp.SetActive(true);
			}
			
			// Quality drives the star row, so quality 1–5 shows 1–5 stars and anything else hides
			// them all.
			SetStar(item.quility);
		}
	}
	
	/// <summary>
	/// Empty-slot display chosen by icon type: type 0 hides the whole icon, types 1, 4 and 5 keep
	/// only the background, and types 2 and 3 show the background only when sdGameItemMgr returns
	/// at least one spell item for this slot index. Other type values change nothing.
	/// </summary>
	public void Refresh_Null_DBID_UI()
	{
		if(m_iIconType==0)
		{
			gameObject.SetActive(false);
		}
		else if(m_iIconType==1 || m_iIconType==5)
		{
			if(bg) {bg.SetActive(true);}
			if(icon) {icon.SetActive(false);}
			if(lbUp) {lbUp.SetActive(false);}
			if(lbGrow) {lbGrow.SetActive(false);}
			if(star0) {star0.SetActive(false);}
			if(star1) {star1.SetActive(false);}
			if(star2) {star2.SetActive(false);}
			if(star3) {star3.SetActive(false);}
			if(star4) {star4.SetActive(false);}
			gameObject.SetActive(true);
		}
		else if(m_iIconType==2 || m_iIconType==3)
		{
			if(bg)
			{
				// The hashtable's entries are only counted here.
				System.Collections.Hashtable hs = Singleton<sdGameItemMgr>.Instance.GetAllRealSpellItem(1, m_iIndex);
				int iCount = hs.Count;
				if(iCount>0)
				{
					bg.SetActive(true);
				}
				else
				{
					bg.SetActive(false);
				}
			}
			
			
			if(icon) {icon.SetActive(false);}
			if(lbUp) {lbUp.SetActive(false);}
			if(lbGrow) {lbGrow.SetActive(false);}
			if(star0) {star0.SetActive(false);}
			if(star1) {star1.SetActive(false);}
			if(star2) {star2.SetActive(false);}
			if(star3) {star3.SetActive(false);}
			if(star4) {star4.SetActive(false);}
			gameObject.SetActive(true);
		}
		else if(m_iIconType==4)
		{
			if(bg)
			{
				bg.SetActive(true);
			}
			if(icon) {icon.SetActive(false);}
			if(lbUp) {lbUp.SetActive(false);}
			if(lbGrow) {lbGrow.SetActive(false);}
			if(star0) {star0.SetActive(false);}
			if(star1) {star1.SetActive(false);}
			if(star2) {star2.SetActive(false);}
			if(star3) {star3.SetActive(false);}
			if(star4) {star4.SetActive(false);}
			gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Keeps m_bSelected and the select overlay in step; the click handlers read m_bSelected after
	/// calling this.
	/// </summary>
	public void SetSelected(bool bSelect)
	{
		m_bSelected = bSelect;
		
		if(select)
		{
			if(m_bSelected)
			{
				select.SetActive(true);
			}
			else
			{
				select.SetActive(false);
			}
		}
	}
	
	public void SetFingered(bool bFinger)
	{
		m_bFinger = bFinger;
		if(finger)
		{
			if(m_bFinger)
			{
				finger.SetActive(true);
			}
			else
			{
				finger.SetActive(false);
			}
		}
	}
	
	public void SetEquipped(bool bEquipped)
	{
		m_bEquipped = bEquipped;
		if(equip)
		{
			equip.SetActive(m_bEquipped);
		}
	}
	
	/// <summary>
	/// Shows iStar stars centred on a five-slot row 16 units apart, measured from star0's local x.
	/// star0 is never moved and acts as the anchor; y and z are kept. The row's centre is star0.x +
	/// 32: one star sits at +32, two at +24/+40, three at +16/+32/+48, four at +8/+24/+40/+56 and
	/// five at +0 to +64.
	/// </summary>
	public void SetStar(int iStar)
	{
		// All five star objects must be assigned; if any is missing the row is left untouched.
		if(star0 == null || star1 == null || star2 == null || star3 == null || star4 == null)
		{
			return;
		}
		
		float intewid = 16;
		if(iStar == 1)
		{
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star3.SetActive(false);
			star4.SetActive(false);
			star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*2, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
		}
		else if(iStar == 2)
		{
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(false);
			star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
		}
		else if(iStar == 3)
		{
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(false);
			star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*1, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*2, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*3, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
		}
		else if(iStar == 4)
		{
			star0.SetActive(false);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*0.5f, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*1.5f, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*2.5f, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*3.5f, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
		}
		else if(iStar == 5)
		{
			star0.SetActive(true);
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			star4.SetActive(true);
			star1.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*1, star1.GetComponent<UISprite>().transform.localPosition.y, star1.GetComponent<UISprite>().transform.localPosition.z);
			star2.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*2, star2.GetComponent<UISprite>().transform.localPosition.y, star2.GetComponent<UISprite>().transform.localPosition.z);
			star3.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*3, star3.GetComponent<UISprite>().transform.localPosition.y, star3.GetComponent<UISprite>().transform.localPosition.z);
			star4.GetComponent<UISprite>().transform.localPosition = new Vector3(star0.GetComponent<UISprite>().transform.localPosition.x+intewid*4, star4.GetComponent<UISprite>().transform.localPosition.y, star4.GetComponent<UISprite>().transform.localPosition.z);
		}
		else
		{
			star0.SetActive(false);
			star1.SetActive(false);
			star2.SetActive(false);
			star3.SetActive(false);
			star4.SetActive(false);
		}
	}

	/// <summary>
	/// Nested holder for one integer constant.
	/// </summary>
	public class UI_TYPE
	{
		public const int UI_BUILDING = 1;
	}
}
