/*
 * Fills one row of the damage summary from an sdDmgInfo: three fill bars and raw numbers for
 * damage dealt, damage taken and healing, plus an icon that depends on who the row is. Pet rows
 * look the pet up in the pet manager, then in the async assistant's retainers, and otherwise use
 * the fight friend's pet. The main character gets the selected role's job icon, and anyone else
 * gets the job of the network actor with that DBID.
 */
using UnityEngine;

public class sdDmgCountItem : MonoBehaviour
{
	public UISprite icon;
	public UISprite color;

	public UISprite dmgPic;
	public UISprite defPic;
	public UISprite curPic;
	public UILabel dmgPer;
	public UILabel defPer;
	public UILabel curPer;
	public UILabel dmgNum;
	public UILabel defNum;
	public UILabel curNum;
	public UITexture portraitIcon;

	
	private void LoadAvatarHeadAtlas(int iGender, int iHairStyle, int iHairColor)
	{
		// Hands the choice of head sprite for this gender, hair style and hair colour to the
		// config manager, which draws it into icon.
		sdConfDataMgr.Instance().SetHeadPic(iGender, iHairStyle, iHairColor, icon);
	}

	public void SetInfo(sdDmgInfo info)
	{
		// The panel passes null for slots it has no row for, and a null hides the whole row.
		if (info == null)
		{
			this.gameObject.SetActive(false);
			return;
		}
		// Percentages arrive on a 0–100 scale and fillAmount takes 0–1, so a share of 25 gives a
		// quarter-filled bar. The percent labels are hidden, so only the raw number shows.
		dmgPic.fillAmount = info.dmgPer / 100.0f;
		dmgPer.gameObject.SetActive(false);
		dmgNum.text = info.dmg.ToString();

		defPic.fillAmount = info.defPer / 100.0f;
		defPer.gameObject.SetActive(false);
		defNum.text = info.def.ToString();

		curPic.fillAmount = info.curPer / 100.0f;
		curPer.gameObject.SetActive(false);
		curNum.text = info.cur.ToString();

		if (EyeGlobal.m_portraitTexture != null && portraitIcon != null)
		{
			portraitIcon.mainTexture = EyeGlobal.m_portraitTexture;
		}

		if (info.isPet)
		{
			sdPetProperty petInfo = Singleton<sdNewPetMgr>.Instance.GetPetInfo(info.id);
			// When the pet manager doesn't know this id, the assistant's retainers are searched
			// for a matching DBID.
			if(petInfo == null && null != Singleton<eyeAsyncPveMgr>.Instance.m_Assistant && null != Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer)
			{	
				for(int nIndex = 0; nIndex < Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer.Count; nIndex ++)
				{
					if(null == Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer[nIndex])
					{
						continue;
					}
					if(Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer[nIndex].DBID == info.id)
					{
						petInfo = (sdPetProperty)Singleton<eyeAsyncPveMgr>.Instance.m_Assistant.Retainer[nIndex].GetProperty();
						break;
					}
				}
			}

			// If neither source found the pet, the icon and quality border are taken from the
			// fight friend's pet, not from this id.
			if(petInfo == null)
			{
				if (null != icon)
				{
					icon.atlas = sdConfDataMgr.Instance().PetAtlas;
					icon.spriteName = Singleton<sdFriendMgr>.Instance.fightFriend.petInfo.Icon.ToString();
				}
				color.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(Singleton<sdFriendMgr>.Instance.fightFriend.petInfo.Ability);
			}
			else
			{
				if (null != icon)
				{
					icon.atlas = sdConfDataMgr.Instance().PetAtlas;
					icon.spriteName = petInfo.Icon.ToString();
				}
				color.spriteName = sdConfDataMgr.Instance().GetItemQuilityBorder(petInfo.Ability);
			}
		}
		else if (info.id == Singleton<sdGlobalDatabase>.Instance.mainChar.DBID)
		{
			sdPlayerInfo dbInfo = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole];
			if (null != icon)
			{
				icon.atlas = sdConfDataMgr.Instance().jobAtlas;
				icon.spriteName = sdConfDataMgr.Instance().GetJobIcon(dbInfo.mJob, true);
			}
		}
		else
		{
			sdGameActor netActor = sdGameLevel.instance.FindNetCharByDBID(info.id);
			if (null != icon)
			{
				icon.atlas = sdConfDataMgr.Instance().jobAtlas;
				icon.spriteName = sdConfDataMgr.Instance().GetJobIcon(netActor.Job, true);
			}
		}
	}
}
