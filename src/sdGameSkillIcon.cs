/*
 * Drives one skill icon on the skill panels, showing the icon, its lock state, the upgrade button
 * and the cost of the next level. On Awake it registers itself with the icon manager, which can
 * then call SetInfo, ShowLock, HideLock and SetHighLight on it. Update assigns the icon atlas once
 * it has loaded. Both upgrade paths find the next level's config the same way and ask the server
 * to learn it. If the player lacks money, the money path offers to pay with cash instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class sdGameSkillIcon : MonoBehaviour
{
	public int index;
	public PanelType panel;
	public int skillId;
	public GameObject upBtn;
	public GameObject effect;
	public GameObject isLock;
	private bool hasAtlas = false;

	private void Awake()
	{
		Singleton<sdIconMgr>.Instance.Register(this);
	}

	private void OnDestroy()
	{
		// The manager may already be gone at teardown, so removal only runs while it still exists.
		if (Singleton<sdIconMgr>.Instance)
		{
			Singleton<sdIconMgr>.Instance.Remove(this);
		}
	}

	/// <summary>
	/// Used as the confirm callback of the dialog in OnPassiveLevelUp, so it works out the next
	/// level again rather than receiving it.
	/// </summary>
	private void LevelUpByCash()
	{
		sdSkillProperty selfSkill = sdConfDataMgr.Instance().GetSelfSkill(this.skillId);
		sdSkillProperty skill = Singleton<sdGameSkillMgr>.Instance.GetSkill(this.skillId);
		int nextSkillId;
		// If the player has not learned the skill, the target is the skill's own first level.
		// Otherwise NextLevel is divided by 100, e.g. 123400 becomes 1234.
		if (skill == null)
		{
			nextSkillId = this.skillId;
		}
		else
		{
			nextSkillId = skill.NextLevel / 0x64;
		}
		selfSkill = sdConfDataMgr.Instance().GetSelfSkill(nextSkillId);
		// No config for the target level means there is nothing to learn, so it returns silently.
		if (selfSkill == null)
		{
			return;
		}
		int nNeedCash = selfSkill.nNeedCash;
		sdPlayerProperty mainCharBaseProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		// Both cash balances count together toward the price.
		if ((long) (mainCharBaseProp.NonCash + mainCharBaseProp.Cash) < nNeedCash)
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine(sdConfDataMgr.Instance().GetShowStr("LearnSkillNoCash"), Color.yellow, 0, false);
			return;
		}
		// Sends the request with 1, where the money path sends 0.
		sdSkillMsg.notifyLearnSkill(nextSkillId, 1);
	}

	public void OnPassiveLevelUp()
	{
		sdSkillProperty selfSkill = sdConfDataMgr.Instance().GetSelfSkill(this.skillId);
		sdSkillProperty skill = Singleton<sdGameSkillMgr>.Instance.GetSkill(this.skillId);
		int nextSkillId;
		if (skill == null)
		{
			nextSkillId = this.skillId;
		}
		else
		{
			nextSkillId = skill.NextLevel / 0x64;
		}
		selfSkill = sdConfDataMgr.Instance().GetSelfSkill(nextSkillId);
		if (selfSkill == null)
		{
			return;
		}
		int nNeedMoney = selfSkill.nNeedMoney;
		sdPlayerProperty mainCharBaseProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
		// Only NonMoney is checked here. When it falls short, the player is asked to pay the
		// level's nNeedCash instead, and confirming runs LevelUpByCash.
		if ((long) mainCharBaseProp.NonMoney < nNeedMoney)
		{
			Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(string.Format(sdConfDataMgr.Instance().GetShowStr("IsLearnSkill1"), selfSkill.nNeedCash), new sdMsgBox.OnConfirm(this.LevelUpByCash), null, 0, -710f);
			return;
		}
		sdSkillMsg.notifyLearnSkill(nextSkillId, 0);
	}

	private void OnClick()
	{
		if (this.panel == PanelType.Panel_Skill_Active || this.panel == PanelType.Panel_Skill_Passive)
		{
			sdSkillProperty selfSkill = sdConfDataMgr.Instance().GetSelfSkill(this.skillId);
			sdSkillProperty skill = Singleton<sdGameSkillMgr>.Instance.GetSkill(this.skillId);
			// Active skills show tip type 2 and passive skills type 3.
			TipType type = (TipType) ((this.panel != PanelType.Panel_Skill_Active) ? 3 : 2);
			Singleton<sdUICharacter>.Instance.ShowTip(type, (ulong) this.skillId, 0);
		}
	}

	public void SetHighLight(bool flag)
	{
		// Switches the child named "bg" between its highlighted and normal sprites.
		UISprite component = this.gameObject.transform.FindChild("bg").GetComponent<UISprite>();
		if (flag)
		{
			component.spriteName = "icon_bg3";
		}
		else
		{
			component.spriteName = "icon_bg";
		}
	}

	public void ShowLock()
	{
		if (this.isLock != null)
		{
			this.isLock.SetActive(true);
		}
		UISprite component = this.gameObject.transform.FindChild("icon").GetComponent<UISprite>();
		// A locked icon is dimmed to 70% alpha, and the progress marker is swapped to its locked
		// sprite if it exists.
		component.alpha = 0.7f;
		this.gameObject.transform.FindChild("bg").GetComponent<UISprite>();
		Transform progress = this.gameObject.transform.FindChild("jindu");
		if (progress != null)
		{
			progress.GetComponent<UISprite>().spriteName = "jt2";
		}
	}

	public void HideLock()
	{
		if (this.isLock != null)
		{
			this.isLock.SetActive(false);
		}
		UISprite component = this.gameObject.transform.FindChild("icon").GetComponent<UISprite>();
		// Restores full alpha on both the icon and the background that locking may have changed.
		component.alpha = 1f;
		UISprite component2 = this.gameObject.transform.FindChild("bg").GetComponent<UISprite>();
		component2.alpha = 1f;
		Transform progress = this.gameObject.transform.FindChild("jindu");
		if (progress != null)
		{
			progress.GetComponent<UISprite>().spriteName = "jt";
		}
	}

	private void Update()
	{
		// Polls each frame until the shared icon atlas exists, then sets it once; SetInfo clears
		// hasAtlas so the atlas is applied again after a new skill is shown.
		if (!this.hasAtlas && sdConfDataMgr.Instance().skillpiconAtlas != null)
		{
			Transform icon = base.transform.FindChild("icon");
			icon.GetComponent<UISprite>().atlas = sdConfDataMgr.Instance().skillpiconAtlas;
			this.hasAtlas = true;
		}
	}

	public void SetInfo(int id)
	{
		this.skillId = id;
		sdSkillProperty selfSkill = sdConfDataMgr.Instance().GetSelfSkill(this.skillId);
		// A missing config blanks the icon and any name and update children. On other panels, a
		// found config changes nothing.
		if (selfSkill != null)
		{
			if (this.panel == PanelType.Panel_Skill_Active || this.panel == PanelType.Panel_Skill_Passive)
			{
				this.hasAtlas = false;
				this.gameObject.transform.FindChild("icon").GetComponent<UISprite>().spriteName = selfSkill.icon;
				sdSkillProperty selfSkill2 = sdConfDataMgr.Instance().GetSelfSkill(this.skillId);
				sdSkillProperty skill = Singleton<sdGameSkillMgr>.Instance.GetSkill(this.skillId);
				int nextSkillId;
				if (skill == null)
				{
					nextSkillId = this.skillId;
				}
				else
				{
					nextSkillId = skill.NextLevel / 0x64;
				}
				selfSkill2 = sdConfDataMgr.Instance().GetSelfSkill(nextSkillId);
				// A null next-level config means the skill is at its maximum, shown with the
				// "SkillLvMax1" text.
				if (selfSkill2 != null)
				{
					sdSkillProperty selfSkill3 = sdConfDataMgr.Instance().GetSelfSkill(selfSkill2.parentid / 0x64);
					// The next level is locked unless its parent (parentid divided by 100) has a
					// config and the player has learned that parent skill.
					if (selfSkill3 != null && Singleton<sdGameSkillMgr>.Instance.GetSkill(selfSkill3.dwTemplateID) != null)
					{
						int nLearnLevel = selfSkill2.nLearnLevel;
						sdPlayerProperty mainCharBaseProp = Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp;
						// Once the player meets the level requirement, the upgrade button and cost
						// appear, and the error line is cleared.
						if (mainCharBaseProp.Level >= nLearnLevel)
						{
							this.upBtn.SetActive(true);
							int nNeedMoney = selfSkill2.nNeedMoney;
							Transform moneyTransform = this.gameObject.transform.FindChild("money");
							if (moneyTransform != null)
							{
								// The cost turns red when NonMoney cannot cover it. The button
								// still shows, because OnPassiveLevelUp then offers payment in
								// cash.
								if ((long) mainCharBaseProp.NonMoney >= nNeedMoney)
								{
									moneyTransform.GetComponent<UILabel>().text = nNeedMoney.ToString();
								}
								else
								{
									moneyTransform.GetComponent<UILabel>().text = string.Format("[FF0000]{0}[FFFFFF]", nNeedMoney);
								}
								moneyTransform.GetChild(0).GetComponent<UISprite>().spriteName = "icon_jinb";
							}
							if (this.gameObject.transform.FindChild("error") != null)
							{
								this.gameObject.transform.FindChild("error").GetComponent<UILabel>().text = string.Empty;
							}
						}
						else
						{
							// Below the level requirement, the button and cost are hidden. The
							// error line shows the required level in red, then the "CanLearn" text
							// in white.
							this.upBtn.SetActive(false);
							Transform moneyTransform = this.gameObject.transform.FindChild("money");
							if (moneyTransform != null)
							{
								moneyTransform.GetComponent<UILabel>().text = string.Empty;
								moneyTransform.GetChild(0).GetComponent<UISprite>().spriteName = string.Empty;
							}
							if (this.gameObject.transform.FindChild("error") != null)
							{
								this.gameObject.transform.FindChild("error").GetComponent<UILabel>().text = string.Format("[{0}]{1}\n", sdConfDataMgr.Instance().GetColorHex(Color.red), string.Format(sdConfDataMgr.Instance().GetShowStr("NeedRoleLevel2"), nLearnLevel)) + string.Format("[{0}]{1}", sdConfDataMgr.Instance().GetColorHex(Color.white), sdConfDataMgr.Instance().GetShowStr("CanLearn"));
							}
						}
					}
					else
					{
						this.upBtn.SetActive(false);
						Transform moneyTransform = this.gameObject.transform.FindChild("money");
						if (moneyTransform != null)
						{
							moneyTransform.GetComponent<UILabel>().text = string.Empty;
							moneyTransform.GetChild(0).GetComponent<UISprite>().spriteName = string.Empty;
						}
						if (this.gameObject.transform.FindChild("error") != null)
						{
							this.gameObject.transform.FindChild("error").GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("SkillIsLock");
						}
					}
				}
				else
				{
					this.upBtn.SetActive(false);
					Transform moneyTransform = this.gameObject.transform.FindChild("money");
					if (moneyTransform != null)
					{
						moneyTransform.GetComponent<UILabel>().text = string.Empty;
						moneyTransform.GetChild(0).GetComponent<UISprite>().spriteName = string.Empty;
					}
					if (this.gameObject.transform.FindChild("error") != null)
					{
						this.gameObject.transform.FindChild("error").GetComponent<UILabel>().text = sdConfDataMgr.Instance().GetShowStr("SkillLvMax1");
					}
				}
			}
		}
		else
		{
			this.gameObject.transform.FindChild("icon").GetComponent<UISprite>().spriteName = string.Empty;
			if (this.gameObject.transform.FindChild("name") != null)
			{
				this.gameObject.transform.FindChild("name").GetComponent<UILabel>().text = string.Empty;
			}
			if (this.gameObject.transform.FindChild("lb_name") != null)
			{
				this.gameObject.transform.FindChild("lb_name").GetComponent<UILabel>().text = string.Empty;
			}
			if (this.gameObject.transform.FindChild("update") != null)
			{
				this.gameObject.transform.FindChild("update").GetComponent<UISprite>().spriteName = string.Empty;
			}
		}
	}
}
