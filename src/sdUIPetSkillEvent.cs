/*
 * Handles clicks on the pet skill level-up button. OnClick acts only when the object is named
 * "btnPetSkillLv". It reads the public fields, which describe the skill and why it can or cannot
 * be upgraded, and picks a yellow message line according to m_strSkillType. For "normal" it
 * instead opens an ok/cancel dialog showing the material cost. Confirming that dialog calls
 * PetSkillLevelUpReq, which sends the learn-skill request with the pet DBID and base skill ID. It
 * then copies the grow panel's selected skill index into sdPetMsg.iPetSkillIndex.
 */
using UnityEngine;
using static HeaderProto;


//----------------------------------------------------------------------------

//点击技能LEVEL UP的点击事件

//----------------------------------------------------------------------------
public class sdUIPetSkillEvent : MonoBehaviour 
{
	/// <summary>
	/// ulong.MaxValue is the "no pet" default.
	/// </summary>
	public ulong m_uuDBID = ulong.MaxValue;
	public int m_iBaseSkillID = 0;
	public int m_iCurSkillID = 0;
	
	public int m_iNeedMatID = 0;
	public int m_iNeedMatNum = 0;
	public int m_iNeedPetLevel = 0;
	
	public int m_iSkillLevel = 1;
	/// <summary>
	/// The default "error" makes an unconfigured button show the first error message. Any value not
	/// listed below does nothing.
	/// </summary>
	public string m_strSkillType = "error";
	
	
	void Awake () 
	{
	
	}
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		//LV UP 按钮
		if(this.gameObject.name == "btnPetSkillLv")
		{		
            if(m_strSkillType == "error")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5553"), MSGCOLOR.Yellow);
                return;
            }
            else if(m_strSkillType == "notenable")
            {
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5554"), MSGCOLOR.Yellow);
                return;
            }
    		else if(m_strSkillType == "smalllevel")
    		{
    			// The required pet level is inserted into the localized format string.
    			string szMsg = string.Format( EyeLocale.GetLocalText("5555") , m_iNeedPetLevel);
    			Singleton<sdUICharacter>.Instance.ShowMsgLine(szMsg, MSGCOLOR.Yellow);
    			return;
    		}
    		else if(m_strSkillType == "booknotenough")
    		{
                Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5556"), MSGCOLOR.Yellow);
    		}
    		else if(m_strSkillType == "maxlevel")
    		{
    			Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5557"), MSGCOLOR.Yellow);
    		}
    		else if (m_strSkillType == "normal")
    		{
                sdItemProperty itemInfo = sdConfDataMgr.Instance().GetItemById(m_iNeedMatID);
    			// If the material item is not found, no dialog is shown and nothing is sent.
    			if(itemInfo != null)
    			{
    				string szMsgEx = string.Format(EyeLocale.GetLocalText("6133") , m_iNeedMatNum, itemInfo.ShowName);
                    Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(szMsgEx, PetSkillLevelUpReq, null, 0, -710);
    			}
    		}
		}
	}
	
	public void PetSkillLevelUpReq()
	{
		//发送技能升级消息
		sdPetMsg.Send_CS_PET_LEARN_SKILL_REQ(m_uuDBID, m_iBaseSkillID);
		
		//得到当前选中技能的索引,把它保存起来为后面刷新做准备.
		GameObject root =  Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if(root)
        {
			sdUIPetGrowPnl ptr = root.GetComponentInChildren<sdUIPetGrowPnl>();
			if(ptr)
			{
				sdPetMsg.iPetSkillIndex= ptr.m_iCurSelectSkillIndex;
			}
        }	
	}
}
