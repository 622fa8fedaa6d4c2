/*
 * Fills three opponent slots for the current tower battle from data held by the tower manager.
 * Awake gathers the slot objects into a list in index order. Each time the window is enabled,
 * avatar models left from before are destroyed; ActiveFmTowerKillWnd then hides every slot.
 * ReflashKillersUI shows only the slots whose role has killer data, starts an avatar load for each
 * with the model hidden, and ShowAvatarVisible reveals a model when its load reports completion.
 * The same refresh fills name, power and reward labels for each slot and the player's own score.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class sdUIFmTowerKillWnd : MonoBehaviour
{
	/// <summary>
	/// Upper bound on slots filled by ReflashKillersUI and accepted by ShowAvatarVisible; three
	/// slot fields back it.
	/// </summary>
	public static int Max_Killer = 3;

	public GameObject m_preWnd;

	public GameObject m_selectKill0;

	public GameObject m_selectKill1;

	public GameObject m_selectKill2;

	public GameObject m_myScore;

	private List<GameObject> m_listSelectKill = new List<GameObject>();

	private void Awake()
	{
		// Order matters: list position matches the slot index used by GetKillerObjByIndex.
		this.m_listSelectKill.Add(this.m_selectKill0);
		this.m_listSelectKill.Add(this.m_selectKill1);
		this.m_listSelectKill.Add(this.m_selectKill2);
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
		sdGameLevel.instance.isChangeUIShaderDir = true;
		this.ResetSelectKillAvatar();
	}

	/// <summary>
	/// Removes every child under each slot's Sprite_avatar so a model from an earlier opening is
	/// not left behind.
	/// </summary>
	private void ResetSelectKillAvatar()
	{
		foreach (GameObject current in this.m_listSelectKill)
		{
			if (!(current == null))
			{
				GameObject spriteAvatar = current.transform.FindChild("avatar").FindChild("Sprite_avatar").gameObject;
				if (!(spriteAvatar == null))
				{
					// Iterates backwards because DestroyImmediate removes the child at once, which
					// lowers childCount and shifts later indices.
					for (int i = spriteAvatar.transform.childCount - 1; i >= 0; i--)
					{
						Transform child = spriteAvatar.transform.GetChild(i);
						if (!(child == null))
						{
							UnityEngine.Object.DestroyImmediate(child.gameObject);
						}
					}
				}
			}
		}
	}

	private void Update()
	{
	}

	private void OnClick()
	{
	}

	public void ActiveFmTowerKillWnd(GameObject PreWnd)
	{
		this.m_preWnd = PreWnd;
		// All slots start hidden; ReflashKillersUI turns on only those it can fill, so empty or
		// skipped slots stay hidden.
		if (this.m_selectKill0)
		{
			this.m_selectKill0.SetActive(false);
		}
		if (this.m_selectKill1)
		{
			this.m_selectKill1.SetActive(false);
		}
		if (this.m_selectKill2)
		{
			this.m_selectKill2.SetActive(false);
		}
	}

	public void ReflashKillersUI()
	{
		sdGameLevel.instance.isChangeUIShaderDir = true;
		int count = Singleton<sdFmTowerManager>.Instance.m_CurBattleRoles.Count;
		int slot = 0;
		// Runs for min(Max_Killer, role count) slots; with two roles, slots 0 and 1 are filled and
		// slot 2 stays hidden.
		while (slot < sdUIFmTowerKillWnd.Max_Killer && slot < count)
		{
			GameObject killerObjByIndex = this.GetKillerObjByIndex(slot);
			if (!(killerObjByIndex == null))
			{
				GameObject spriteAvatar = killerObjByIndex.transform.FindChild("avatar").FindChild("Sprite_avatar").gameObject;
				// The model stays hidden until ShowAvatarVisible runs after the avatar finishes
				// loading.
				spriteAvatar.SetActive(false);
				ulong roleDBID = Singleton<sdFmTowerManager>.Instance.m_CurBattleRoles[slot].m_RoleDBID;
				// Role IDs of 0 or ulong.MaxValue are skipped, leaving that slot hidden.
				if (roleDBID != 18446744073709551615uL && roleDBID != 0uL)
				{
					HeaderProto.SRoleRsServerInfo fmTowerKillerData = Singleton<sdFmTowerManager>.Instance.GetFmTowerKillerData(roleDBID);
					if (fmTowerKillerData != null)
					{
						spriteAvatar.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
						sdFriAvatar sdFriAvatar = spriteAvatar.GetComponent<sdFriAvatar>();
						if (sdFriAvatar == null)
						{
							sdFriAvatar = spriteAvatar.AddComponent<sdFriAvatar>();
						}
						sdFriAvatar.Clear();
						// m_Index tells ShowAvatarVisible which slot finished; the handler is
						// added on each refresh and removed in ShowAvatarVisible.
						sdFriAvatar.m_Index = slot;
						sdFriAvatar.NotifyOnAllLoadFinished += new OnAllLoadFinishedEvent(this.ShowAvatarVisible);
						sdGameActorCreateInfo baseInfo = new sdGameActorCreateInfo(fmTowerKillerData.m_BaseInfo);
						sdFriAvatar.init(baseInfo);
						// Collects the template ID of each of the first m_Count equipment entries
						// to dress the avatar.
						uint[] array = new uint[(int)fmTowerKillerData.m_Equip.m_Count];
						for (int i = 0; i < (int)fmTowerKillerData.m_Equip.m_Count; i++)
						{
							array[i] = (uint)fmTowerKillerData.m_Equip.m_EquipInfo[i].m_TID;
						}
						sdFriAvatar.updateAvatar(array, (uint)array.Length);
						sdFriAvatar.RequestEnd();
						killerObjByIndex.transform.FindChild("btnKill").gameObject.GetComponent<sdUIFmTowerBtnClick>().m_CurBattleType = slot;
						killerObjByIndex.transform.FindChild("btnKill").FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2";
						killerObjByIndex.transform.FindChild("card").gameObject.SetActive(false);
						// Once at least one kill is counted, every slot other than the current
						// battle type has its model cleared, shows the card and uses the "btn_2d"
						// sprite.
						if (Singleton<sdFmTowerManager>.Instance.m_CurKillCount > 0 && Singleton<sdFmTowerManager>.Instance.m_CurBattleType != slot)
						{
							sdFriAvatar.Clear();
							killerObjByIndex.transform.FindChild("card").gameObject.SetActive(true);
							killerObjByIndex.transform.FindChild("btnKill").FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "btn_2d";
						}
						// For the player's own character the name comes from the role list;
						// otherwise the name bytes are UTF-8 decoded and '\0' characters are
						// trimmed from both ends, since new char[1] holds a single '\0'.
						if (baseInfo.mDBID == Singleton<sdGlobalDatabase>.Instance.mainChar.GetProperty().DBID)
						{
							killerObjByIndex.transform.FindChild("label_name").gameObject.GetComponent<UILabel>().text = Singleton<sdFmTowerManager>.Instance.m_CurBattleRoles[slot].m_RoleName + " Lv." + fmTowerKillerData.m_BaseInfo.m_Level.ToString();
						}
						else
						{
							killerObjByIndex.transform.FindChild("label_name").gameObject.GetComponent<UILabel>().text = Encoding.UTF8.GetString(fmTowerKillerData.m_BaseInfo.m_Name).Trim(new char[1]) + " Lv." + fmTowerKillerData.m_BaseInfo.m_Level.ToString();
						}
						// Power is the role's attack plus the total attack of each battle pet.
						int power = (int)fmTowerKillerData.m_BaseInfo.m_Attack;
						for (int j = 0; j < (int)fmTowerKillerData.m_BattlePets.m_PetCnt; j++)
						{
							power += fmTowerKillerData.m_BattlePets.m_Pets[j].m_TotalAttack;
						}
						ulong dBID = Singleton<sdGlobalDatabase>.Instance.mainChar.GetBaseProperty().DBID;
						string key = string.Empty;
						if (slot == 0)
						{
							key = "TowerBattle1";
						}
						else if (slot == 1)
						{
							key = "TowerBattle2";
						}
						else if (slot == 2)
						{
							key = "TowerBattle3";
						}
						// Only when the slot's role is the player's own character, power is scaled
						// by AtkMax / 10000 and truncated: AtkMax 12000 with power 5000 gives 1.2
						// × 5000 = 6000. An empty config value leaves power unchanged.
						if (roleDBID == dBID)
						{
							string fmTowerValueByStringKey = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, key + ".AtkMax");
							if (fmTowerValueByStringKey != string.Empty)
							{
								int atkMax = int.Parse(fmTowerValueByStringKey);
								float atkScale = (float)atkMax / 10000f;
								float scaledPower = (float)power;
								scaledPower = atkScale * scaledPower;
								power = (int)scaledPower;
							}
						}
						killerObjByIndex.transform.FindChild("zl").gameObject.GetComponent<sdUISpellZlPnl>().SetNumber(power);
						// The money and star rewards come from the same per-slot key; int.Parse
						// throws if the config value is not a number.
						killerObjByIndex.transform.FindChild("label_Hint").FindChild("label_point").gameObject.GetComponent<UILabel>().text = "x" + int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, key + ".MFMoney"));
						killerObjByIndex.transform.FindChild("label_Hint").FindChild("label_star").gameObject.GetComponent<UILabel>().text = "x" + int.Parse(sdConfDataMgr.Instance().GetFmTowerValueByStringKey(Singleton<sdFmTowerManager>.Instance.m_CurTowerID, key + ".Stars"));
						killerObjByIndex.SetActive(true);
					}
				}
			}
			slot++;
		}
		if (this.m_myScore)
		{
			// Own score is the player score plus the TotalAttack of the pets in using slots 0 and
			// 1; an ID of ulong.MaxValue or missing pet info adds nothing.
			int score = sdConfDataMgr.Instance().PlayerScore();
			ulong using_dbid = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(0);
			if (using_dbid != 18446744073709551615uL)
			{
				sdPetProperty petInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(using_dbid);
				if (petInfo != null)
				{
					score += petInfo.TotalAttack;
				}
			}
			using_dbid = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(1);
			if (using_dbid != 18446744073709551615uL)
			{
				sdPetProperty petInfo2 = Singleton<sdNewPetMgr>.Instance.GetPetInfo(using_dbid);
				if (petInfo2 != null)
				{
					score += petInfo2.TotalAttack;
				}
			}
			this.m_myScore.GetComponent<UILabel>().text = EyeLocale.GetLocalText("5420") + score.ToString();
		}
	}

	private void ShowAvatarVisible(int index)
	{
		// Unity's overloaded equality makes this true once the component has been destroyed, so a
		// load callback arriving after that does nothing.
		if (this == null)
		{
			return;
		}
		if (index >= 0 && index < sdUIFmTowerKillWnd.Max_Killer)
		{
			GameObject killerObjByIndex = this.GetKillerObjByIndex(index);
			if (!(killerObjByIndex == null))
			{
				GameObject spriteAvatar = killerObjByIndex.transform.FindChild("avatar").FindChild("Sprite_avatar").gameObject;
				spriteAvatar.SetActive(true);
				sdFriAvatar sdFriAvatar = spriteAvatar.GetComponent<sdFriAvatar>();
				if (sdFriAvatar != null)
				{
					// Unsubscribes after the first completion, so a later refresh adds exactly one
					// handler again.
					sdFriAvatar.NotifyOnAllLoadFinished -= new OnAllLoadFinishedEvent(this.ShowAvatarVisible);
				}
			}
		}
	}

	public GameObject GetKillerObjByIndex(int iIndex)
	{
		// Any index other than 0 or 1, including negatives, returns slot 2.
		if (iIndex == 0)
		{
			return this.m_selectKill0;
		}
		if (iIndex == 1)
		{
			return this.m_selectKill1;
		}
		return this.m_selectKill2;
	}
}
