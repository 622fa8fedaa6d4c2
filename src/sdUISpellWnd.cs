/*
 * Manages a window of thirteen spell slot icons (four big, one element, eight small) by tagging
 * them with position numbers 20 to 32 and filling them from the item manager's equipped spells. It
 * also rebuilds a side panel that shows the combined battle value. ActiveSpellWnd resets animation
 * state, assigns slot positions, refills icons, clears selection and rebuilds the panel, in that
 * order, because the lookups by position depend on the indices assigned first. Equipping plays in
 * two stages: OnPlaySpellEquipAnm starts a scale tween and arms a timer, and Update spawns an
 * effect copy and a sound through OnPlayEquipAnm once 0.6 s have passed.
 */
using System;
using System.Collections;
using UnityEngine;

public class sdUISpellWnd : CBaseUI
{
	/// <summary>
	/// Stored by ActiveSpellWnd; nothing else in this class reads it.
	/// </summary>
	public GameObject m_preWnd;
	public GameObject m_BigSpell0;
	public GameObject m_BigSpell1;
	public GameObject m_BigSpell2;
	public GameObject m_BigSpell3;
	public GameObject m_BigSpellElement;
	public GameObject m_SmallSpell0;
	public GameObject m_SmallSpell1;
	public GameObject m_SmallSpell2;
	public GameObject m_SmallSpell3;
	public GameObject m_SmallSpell4;
	public GameObject m_SmallSpell5;
	public GameObject m_SmallSpell6;
	public GameObject m_SmallSpell7;
	public GameObject m_SpellAllPnl;
	public GameObject m_itempanel1;
	public GameObject m_fwzlAll;
	public GameObject m_FuwenEffect;
	public GameObject equipSpellAnm;
	public GameObject equipSpellAnmSmall;
	/// <summary>
	/// The single live instance of an equip effect; whoever spawns a new one destroys this one
	/// first, so at most one exists at a time.
	/// </summary>
	private GameObject equipSpellAnmCopy;
	/// <summary>
	/// Armed by OnPlaySpellEquipAnm and cleared by Update when the delayed effect fires, or by
	/// ActiveSpellWnd and ResetSpellIconScale when a pending effect is cancelled.
	/// </summary>
	private bool bBeginPalyAnm;
	/// <summary>
	/// Seconds elapsed since the tween was armed; it only advances while the window is active.
	/// </summary>
	private float fPlayTime;
	/// <summary>
	/// Slot position the delayed effect will be spawned at, copied from the last
	/// OnPlaySpellEquipAnm call.
	/// </summary>
	private int iPlayPos;
	public override eUI Get_ui_type()
	{
		return eUI.RUNE;
	}
	public override void Show()
	{
		// Every time the window is shown, it rebuilds its whole state through ActiveSpellWnd with
		// no previous window.
		WndAni.ShowWndAni(base.gameObject, true, "bg_grey", 0.1f);
		this.ActiveSpellWnd(null);
		sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("4"));
	}
	public override void Hide()
	{
		WndAni.HideWndAni(base.gameObject, true, "w_black", 0.2f);
		HomeUI.CloseWindow();
		// After the window closes, the red-point state is recomputed from the item manager, since
		// equipping here may have changed it.
		Singleton<sdGameItemMgr>.Instance.ShowOrClearSpellRedPoint();
		sdRoleWnd roleWndComponent = Singleton<sdUICharacter>.Instance.GetRoleWndComponent();
		// The role window's property panel is refreshed only if the role window and that panel are
		// both visible, so a hidden panel is not rebuilt.
		if (roleWndComponent && roleWndComponent.gameObject.activeSelf && roleWndComponent.propPanel.activeSelf)
		{
			roleWndComponent.ShowProperty();
		}
		sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
	}
	public override bool Back()
	{
		return true;
	}
	private void Awake()
	{
	}
	private void Start()
	{
	}
	private void Update()
	{
		if (base.gameObject.activeSelf && this.bBeginPalyAnm)
		{
			this.fPlayTime += Time.deltaTime;
			// The tween starts after 0.2 s and runs for 0.3 s, so it ends at 0.5 s; the effect
			// therefore spawns 0.1 s after the icon settles at scale 1.
			if (this.fPlayTime >= 0.6f)
			{
				this.bBeginPalyAnm = false;
				this.fPlayTime = 0f;
				this.OnPlayEquipAnm(this.iPlayPos);
			}
		}
	}
	private void OnClick()
	{
	}
	/// <summary>
	/// Cancels any pending or live equip effect before rebuilding, so that an effect armed while
	/// the window was hidden cannot fire after reopening.
	/// </summary>
	public void ActiveSpellWnd(GameObject PreWnd)
	{
		this.m_preWnd = PreWnd;
		this.bBeginPalyAnm = false;
		this.fPlayTime = 0f;
		if (this.equipSpellAnmCopy != null)
		{
			UnityEngine.Object.Destroy(this.equipSpellAnmCopy);
			this.equipSpellAnmCopy = null;
		}
		// Scale is reset before icons are refilled, so that no slot stays enlarged from a tween
		// that was interrupted.
		this.ResetSpellIconScale();
		// Must run before ReflashSpellEquip, because GetSpellIconByPos matches items against the
		// m_iIndex values assigned here.
		this.SetSpellEquipPos();
		this.ReflashSpellEquip();
		this.SetAllEquipUnSelected();
		this.ReflashRightPropUI();
	}
	/// <summary>
	/// Performs the same refresh as ActiveSpellWnd but leaves the animation timer and any live
	/// effect copy untouched.
	/// </summary>
	public void OnBtnClickReturn()
	{
		this.SetSpellEquipPos();
		this.ReflashSpellEquip();
		this.SetAllEquipUnSelected();
		this.ReflashRightPropUI();
	}
	/// <summary>
	/// Assigns fixed position numbers: big slots 0 to 3 become 21 to 24, the element slot becomes
	/// 20, and small slots 0 to 7 become 25 to 32. These values must match the equipPos of items
	/// returned by the item manager.
	/// </summary>
	public void SetSpellEquipPos()
	{
		if (this.m_BigSpell0 != null)
		{
			this.m_BigSpell0.GetComponent<sdUISpellIcon>().m_iIndex = 21;
		}
		if (this.m_BigSpell1 != null)
		{
			this.m_BigSpell1.GetComponent<sdUISpellIcon>().m_iIndex = 22;
		}
		if (this.m_BigSpell2 != null)
		{
			this.m_BigSpell2.GetComponent<sdUISpellIcon>().m_iIndex = 23;
		}
		if (this.m_BigSpell3 != null)
		{
			this.m_BigSpell3.GetComponent<sdUISpellIcon>().m_iIndex = 24;
		}
		if (this.m_BigSpellElement != null)
		{
			this.m_BigSpellElement.GetComponent<sdUISpellIcon>().m_iIndex = 20;
		}
		if (this.m_SmallSpell0 != null)
		{
			this.m_SmallSpell0.GetComponent<sdUISpellIcon>().m_iIndex = 25;
		}
		if (this.m_SmallSpell1 != null)
		{
			this.m_SmallSpell1.GetComponent<sdUISpellIcon>().m_iIndex = 26;
		}
		if (this.m_SmallSpell2 != null)
		{
			this.m_SmallSpell2.GetComponent<sdUISpellIcon>().m_iIndex = 27;
		}
		if (this.m_SmallSpell3 != null)
		{
			this.m_SmallSpell3.GetComponent<sdUISpellIcon>().m_iIndex = 28;
		}
		if (this.m_SmallSpell4 != null)
		{
			this.m_SmallSpell4.GetComponent<sdUISpellIcon>().m_iIndex = 29;
		}
		if (this.m_SmallSpell5 != null)
		{
			this.m_SmallSpell5.GetComponent<sdUISpellIcon>().m_iIndex = 30;
		}
		if (this.m_SmallSpell6 != null)
		{
			this.m_SmallSpell6.GetComponent<sdUISpellIcon>().m_iIndex = 31;
		}
		if (this.m_SmallSpell7 != null)
		{
			this.m_SmallSpell7.GetComponent<sdUISpellIcon>().m_iIndex = 32;
		}
	}
	/// <summary>
	/// Clears each slot by passing ulong.MaxValue as the item id, the same value IsSpellEquipped
	/// treats as an empty slot; big and element slots pass 2 and small slots pass 3.
	/// </summary>
	public void UnShowAllSpellEquip()
	{
		if (this.m_BigSpell0 != null)
		{
			this.m_BigSpell0.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 2);
		}
		if (this.m_BigSpell1 != null)
		{
			this.m_BigSpell1.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 2);
		}
		if (this.m_BigSpell2 != null)
		{
			this.m_BigSpell2.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 2);
		}
		if (this.m_BigSpell3 != null)
		{
			this.m_BigSpell3.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 2);
		}
		if (this.m_BigSpellElement != null)
		{
			this.m_BigSpellElement.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 2);
		}
		if (this.m_SmallSpell0 != null)
		{
			this.m_SmallSpell0.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell1 != null)
		{
			this.m_SmallSpell1.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell2 != null)
		{
			this.m_SmallSpell2.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell3 != null)
		{
			this.m_SmallSpell3.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell4 != null)
		{
			this.m_SmallSpell4.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell5 != null)
		{
			this.m_SmallSpell5.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell6 != null)
		{
			this.m_SmallSpell6.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
		if (this.m_SmallSpell7 != null)
		{
			this.m_SmallSpell7.GetComponent<sdUISpellIcon>().SetInfo(18446744073709551615uL, 3);
		}
	}
	/// <summary>
	/// Every slot, including the element slot, is deselected.
	/// </summary>
	public void SetAllEquipUnSelected()
	{
		if (this.m_BigSpell0 != null)
		{
			this.m_BigSpell0.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_BigSpell1 != null)
		{
			this.m_BigSpell1.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_BigSpell2 != null)
		{
			this.m_BigSpell2.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_BigSpell3 != null)
		{
			this.m_BigSpell3.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_BigSpellElement != null)
		{
			this.m_BigSpellElement.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell0 != null)
		{
			this.m_SmallSpell0.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell1 != null)
		{
			this.m_SmallSpell1.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell2 != null)
		{
			this.m_SmallSpell2.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell3 != null)
		{
			this.m_SmallSpell3.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell4 != null)
		{
			this.m_SmallSpell4.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell5 != null)
		{
			this.m_SmallSpell5.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell6 != null)
		{
			this.m_SmallSpell6.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
		if (this.m_SmallSpell7 != null)
		{
			this.m_SmallSpell7.GetComponent<sdUISpellIcon>().SetSelected(false);
		}
	}
	/// <summary>
	/// Rebuilds the right-hand property list, resets its scroll to the top and writes the total
	/// battle value, and then picks between two layouts depending on whether any spell item is
	/// returned.
	/// </summary>
	public void ReflashRightPropUI()
	{
		if (this.m_SpellAllPnl)
		{
			this.m_SpellAllPnl.SetActive(true);
		}
		if (this.m_itempanel1)
		{
			this.m_itempanel1.GetComponent<sdUISpellAllPropPnl>().CreateAllPropUI();
			this.m_itempanel1.GetComponent<UIScrollView>().ResetPosition();
		}
		if (this.m_fwzlAll)
		{
			int allSpellBattleValue = Singleton<sdGameItemMgr>.Instance.GetAllSpellBattleValue();
			this.m_fwzlAll.GetComponent<sdUISpellZlPnl>().SetNumber(allSpellBattleValue);
		}
		// Uses the same (2, -1) query as ReflashSpellEquip, so the layout agrees with the icons
		// that were filled.
		Hashtable allSpellItem = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(2, -1);
		// With one or more items, the battle value and the "fwzlbg" background show and "women"
		// hides; with none, it is the reverse. FindChild requires both children to exist under
		// m_SpellAllPnl.
		if (allSpellItem.Count > 0)
		{
			if (this.m_fwzlAll)
			{
				this.m_fwzlAll.SetActive(true);
			}
			if (this.m_SpellAllPnl)
			{
				this.m_SpellAllPnl.transform.FindChild("fwzlbg").gameObject.SetActive(true);
				this.m_SpellAllPnl.transform.FindChild("women").gameObject.SetActive(false);
			}
		}
		else
		{
			if (this.m_fwzlAll)
			{
				this.m_fwzlAll.SetActive(false);
			}
			if (this.m_SpellAllPnl)
			{
				this.m_SpellAllPnl.transform.FindChild("fwzlbg").gameObject.SetActive(false);
				this.m_SpellAllPnl.transform.FindChild("women").gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Walks the slots in order (big 0 to 3, small 0 to 7, then element) and returns the first one
	/// whose m_iIndex equals iPos, or null if none matches. For example, iPos 27 returns
	/// m_SmallSpell2 after SetSpellEquipPos has run. Unlike the other methods, it checks no slot
	/// for null, so every slot object must be assigned and carry an sdUISpellIcon.
	/// </summary>
	public GameObject GetSpellIconByPos(int iPos)
	{
		GameObject result = null;
		if (iPos == this.m_BigSpell0.GetComponent<sdUISpellIcon>().m_iIndex)
		{
			result = this.m_BigSpell0;
		}
		else
		{
			if (iPos == this.m_BigSpell1.GetComponent<sdUISpellIcon>().m_iIndex)
			{
				result = this.m_BigSpell1;
			}
			else
			{
				if (iPos == this.m_BigSpell2.GetComponent<sdUISpellIcon>().m_iIndex)
				{
					result = this.m_BigSpell2;
				}
				else
				{
					if (iPos == this.m_BigSpell3.GetComponent<sdUISpellIcon>().m_iIndex)
					{
						result = this.m_BigSpell3;
					}
					else
					{
						if (iPos == this.m_SmallSpell0.GetComponent<sdUISpellIcon>().m_iIndex)
						{
							result = this.m_SmallSpell0;
						}
						else
						{
							if (iPos == this.m_SmallSpell1.GetComponent<sdUISpellIcon>().m_iIndex)
							{
								result = this.m_SmallSpell1;
							}
							else
							{
								if (iPos == this.m_SmallSpell2.GetComponent<sdUISpellIcon>().m_iIndex)
								{
									result = this.m_SmallSpell2;
								}
								else
								{
									if (iPos == this.m_SmallSpell3.GetComponent<sdUISpellIcon>().m_iIndex)
									{
										result = this.m_SmallSpell3;
									}
									else
									{
										if (iPos == this.m_SmallSpell4.GetComponent<sdUISpellIcon>().m_iIndex)
										{
											result = this.m_SmallSpell4;
										}
										else
										{
											if (iPos == this.m_SmallSpell5.GetComponent<sdUISpellIcon>().m_iIndex)
											{
												result = this.m_SmallSpell5;
											}
											else
											{
												if (iPos == this.m_SmallSpell6.GetComponent<sdUISpellIcon>().m_iIndex)
												{
													result = this.m_SmallSpell6;
												}
												else
												{
													if (iPos == this.m_SmallSpell7.GetComponent<sdUISpellIcon>().m_iIndex)
													{
														result = this.m_SmallSpell7;
													}
													else
													{
														if (iPos == this.m_BigSpellElement.GetComponent<sdUISpellIcon>().m_iIndex)
														{
															result = this.m_BigSpellElement;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}
	/// <summary>
	/// Clears every slot first, so a slot whose item is no longer returned by the manager ends up
	/// empty instead of keeping its old icon.
	/// </summary>
	public void ReflashSpellEquip()
	{
		this.UnShowAllSpellEquip();
		Hashtable allSpellItem = Singleton<sdGameItemMgr>.Instance.GetAllSpellItem(2, -1);
		foreach (DictionaryEntry dictionaryEntry in allSpellItem)
		{
			sdGameItem sdGameItem = dictionaryEntry.Value as sdGameItem;
			// An item whose equipPos is outside 20 to 32 matches no slot and is skipped.
			GameObject spellIconByPos = this.GetSpellIconByPos(sdGameItem.equipPos);
			if (spellIconByPos != null)
			{
				// The slot's own m_iIconType is passed back in, so the big or small style stays
				// with the slot and does not depend on the item.
				int iConType = spellIconByPos.GetComponent<sdUISpellIcon>().m_iIconType;
				spellIconByPos.GetComponent<sdUISpellIcon>().SetInfo(sdGameItem.instanceID, iConType);
			}
		}
		// No null check on m_BigSpellElement here, so the element slot must be assigned. The
		// effect is shown exactly when the element slot's "icon" child is inactive.
		Transform transform = this.m_BigSpellElement.transform.FindChild("icon");
		if (transform != null && this.m_FuwenEffect != null)
		{
			if (transform.gameObject.activeSelf)
			{
				this.m_FuwenEffect.gameObject.SetActive(false);
			}
			else
			{
				this.m_FuwenEffect.gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Checks the item id against each slot's current m_uuDBID. Empty slots hold ulong.MaxValue and
	/// are skipped, so passing ulong.MaxValue always returns false.
	/// </summary>
	public bool IsSpellEquipped(ulong uuInDBID)
	{
		ulong num = 18446744073709551615uL;
		if (this.m_BigSpell0 != null)
		{
			num = this.m_BigSpell0.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_BigSpell1 != null)
		{
			num = this.m_BigSpell1.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_BigSpell2 != null)
		{
			num = this.m_BigSpell2.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_BigSpell3 != null)
		{
			num = this.m_BigSpell3.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_BigSpellElement)
		{
			num = this.m_BigSpellElement.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell0 != null)
		{
			num = this.m_SmallSpell0.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell1 != null)
		{
			num = this.m_SmallSpell1.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell2 != null)
		{
			num = this.m_SmallSpell2.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell3 != null)
		{
			num = this.m_SmallSpell3.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell4 != null)
		{
			num = this.m_SmallSpell4.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell5 != null)
		{
			num = this.m_SmallSpell5.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell6 != null)
		{
			num = this.m_SmallSpell6.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		if (this.m_SmallSpell7 != null)
		{
			num = this.m_SmallSpell7.GetComponent<sdUISpellIcon>().m_uuDBID;
			if (num != 18446744073709551615uL && num == uuInDBID)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The timer is armed only when the slot exists and has a TweenScale; otherwise no effect or
	/// sound follows.
	/// </summary>
	public void OnPlaySpellEquipAnm(int iEquipPos)
	{
		GameObject spellIconByPos = this.GetSpellIconByPos(iEquipPos);
		if (spellIconByPos != null)
		{
			TweenScale component = spellIconByPos.GetComponent<TweenScale>();
			if (component != null)
			{
				// The icon shrinks from 8 times its size down to 1 in x and y; resetting
				// tweenFactor to 0 makes a repeated call replay from the start.
				component.from = new Vector3(8f, 8f, 1f);
				component.to = new Vector3(1f, 1f, 1f);
				component.delay = 0.2f;
				component.duration = 0.3f;
				component.tweenFactor = 0f;
				component.PlayForward();
				// A second call before 0.6 s restarts the timer and replaces iPlayPos, so only the
				// latest position gets an effect.
				this.bBeginPalyAnm = true;
				this.fPlayTime = 0f;
				this.iPlayPos = iEquipPos;
			}
		}
	}
	/// <summary>
	/// Can also be called directly to spawn the effect at once. It destroys any previous copy first
	/// and falls back to the origin when no slot matches iEquipPos.
	/// </summary>
	public void OnPlayEquipAnm(int iEquipPos)
	{
		if (this.equipSpellAnmCopy)
		{
			UnityEngine.Object.Destroy(this.equipSpellAnmCopy);
		}
		this.equipSpellAnmCopy = null;
		GameObject spellIconByPos = this.GetSpellIconByPos(iEquipPos);
		// Positions 21 to 24 (the four big slots) use the large prefab. Every other position,
		// including element slot 20, uses the small prefab.
		if (iEquipPos >= 21 && iEquipPos <= 24)
		{
			if (this.equipSpellAnm)
			{
				this.equipSpellAnmCopy = (UnityEngine.Object.Instantiate(this.equipSpellAnm) as GameObject);
				// The copy is parented beside its prefab, so the icon's localPosition is applied
				// in that parent's space.
				this.equipSpellAnmCopy.transform.parent = this.equipSpellAnm.transform.parent.transform;
				if (spellIconByPos != null)
				{
					this.equipSpellAnmCopy.transform.localPosition = spellIconByPos.transform.localPosition;
				}
				else
				{
					this.equipSpellAnmCopy.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				// Scale is forced to 1 because reparenting through the transform.parent setter can
				// leave a different local scale.
				this.equipSpellAnmCopy.transform.localScale = new Vector3(1f, 1f, 1f);
				this.equipSpellAnmCopy.SetActive(true);
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/xiangqian.wav", 1f, 0);
			}
		}
		else
		{
			if (this.equipSpellAnmSmall)
			{
				this.equipSpellAnmCopy = (UnityEngine.Object.Instantiate(this.equipSpellAnmSmall) as GameObject);
				this.equipSpellAnmCopy.transform.parent = this.equipSpellAnmSmall.transform.parent.transform;
				if (spellIconByPos != null)
				{
					// The small effect is offset by 3 units left and 3 units up from the icon, and
					// z is set to 0.
					this.equipSpellAnmCopy.transform.localPosition = new Vector3(spellIconByPos.transform.localPosition.x - 3f, spellIconByPos.transform.localPosition.y + 3f, 0f);
				}
				else
				{
					this.equipSpellAnmCopy.transform.localPosition = new Vector3(0f, 0f, 0f);
				}
				this.equipSpellAnmCopy.transform.localScale = new Vector3(1f, 1f, 1f);
				this.equipSpellAnmCopy.SetActive(true);
				Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_3/xiangqian.wav", 1f, 0);
			}
		}
	}
	/// <summary>
	/// Also clears the pending-effect timer and iPlayPos, so an armed effect will not fire after
	/// the reset.
	/// </summary>
	public void ResetSpellIconScale()
	{
		this.bBeginPalyAnm = false;
		this.fPlayTime = 0f;
		this.iPlayPos = 0;
		if (this.m_BigSpell0 != null)
		{
			this.m_BigSpell0.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component = this.m_BigSpell0.GetComponent<TweenScale>();
			if (component != null)
			{
				// The tween is disabled so that it stops driving the scale and cannot overwrite
				// the 1,1,1 set just above.
				component.enabled = false;
			}
		}
		if (this.m_BigSpell1 != null)
		{
			this.m_BigSpell1.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component2 = this.m_BigSpell1.GetComponent<TweenScale>();
			if (component2 != null)
			{
				component2.enabled = false;
			}
		}
		if (this.m_BigSpell2 != null)
		{
			this.m_BigSpell2.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component3 = this.m_BigSpell2.GetComponent<TweenScale>();
			if (component3 != null)
			{
				component3.enabled = false;
			}
		}
		if (this.m_BigSpell3 != null)
		{
			this.m_BigSpell3.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component4 = this.m_BigSpell3.GetComponent<TweenScale>();
			if (component4 != null)
			{
				component4.enabled = false;
			}
		}
		if (this.m_BigSpellElement)
		{
			this.m_BigSpellElement.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component5 = this.m_BigSpellElement.GetComponent<TweenScale>();
			if (component5 != null)
			{
				component5.enabled = false;
			}
		}
		if (this.m_SmallSpell0 != null)
		{
			this.m_SmallSpell0.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component6 = this.m_SmallSpell0.GetComponent<TweenScale>();
			if (component6 != null)
			{
				component6.enabled = false;
			}
		}
		if (this.m_SmallSpell1 != null)
		{
			this.m_SmallSpell1.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component7 = this.m_SmallSpell1.GetComponent<TweenScale>();
			if (component7 != null)
			{
				component7.enabled = false;
			}
		}
		if (this.m_SmallSpell2 != null)
		{
			this.m_SmallSpell2.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component8 = this.m_SmallSpell2.GetComponent<TweenScale>();
			if (component8 != null)
			{
				component8.enabled = false;
			}
		}
		if (this.m_SmallSpell3 != null)
		{
			this.m_SmallSpell3.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component9 = this.m_SmallSpell3.GetComponent<TweenScale>();
			if (component9 != null)
			{
				component9.enabled = false;
			}
		}
		if (this.m_SmallSpell4 != null)
		{
			this.m_SmallSpell4.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component10 = this.m_SmallSpell4.GetComponent<TweenScale>();
			if (component10 != null)
			{
				component10.enabled = false;
			}
		}
		if (this.m_SmallSpell5 != null)
		{
			this.m_SmallSpell5.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component11 = this.m_SmallSpell5.GetComponent<TweenScale>();
			if (component11 != null)
			{
				component11.enabled = false;
			}
		}
		if (this.m_SmallSpell6 != null)
		{
			this.m_SmallSpell6.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component12 = this.m_SmallSpell6.GetComponent<TweenScale>();
			if (component12 != null)
			{
				component12.enabled = false;
			}
		}
		if (this.m_SmallSpell7 != null)
		{
			this.m_SmallSpell7.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale component13 = this.m_SmallSpell7.GetComponent<TweenScale>();
			if (component13 != null)
			{
				component13.enabled = false;
			}
		}
	}
	/// <summary>
	/// Each activation and deactivation is logged to the console.
	/// </summary>
	public void OnEnable()
	{
		Debug.Log("Open sdUISpellWnd");
	}
	public void OnDisable()
	{
		Debug.Log("Close sdUISpellWnd");
	}
}
