/*
 * Shows one guild boss reward row: the damage threshold from config, up to two reward item icons,
 * and a state label. The label depends on whether the guild's damage on the boss has reached the
 * threshold and whether the player is listed among the boss's participants.
 */
using System;
using UnityEngine;
using static HeaderProto;

public class sdGuildBossAwardItem : MonoBehaviour
{
    public int m_iBossID = 0;
    public int m_iAwardID = 0;
    public int index = -1;
    public GameObject lbDamage = null;
    public GameObject item0 = null;
    public GameObject item1 = null;
    public UILabel m_lbState = null;
    
    void Awake()
    {
        
    }
    
    // Use this for initialization
    void Start ()
    {
     
    }
    
    // Update is called once per frame
    void Update ()
    {
        
    }
    
    void OnClick()
    {
        
    }
    
    /// <summary>
    /// A boss or award id of 0 or less clears the stored ids and hides the row. Otherwise the row
    /// is shown even if the award config lookup fails, and in that case its labels keep their
    /// previous content.
    /// </summary>
    public void ReflashItemUI(int iBossID, int iAwardID)
    {
        //resource:ui/guild/$guild3/Guild3/gbAwardCard
        if(iAwardID <= 0 || iBossID <= 0)
        {
            m_iBossID = 0;
            m_iAwardID = 0;
            index = -1;
            
            gameObject.SetActive(false);
            return;
        }
        
        m_iBossID = iBossID;
        m_iAwardID = iAwardID;
        
        gameObject.SetActive(true);
        GuildBossAwardItem itemDB = sdConfDataMgr.Instance().GetGuildBossAwardItem(m_iAwardID);
        if(itemDB == null)
        {
            return;
        }
        
        
        
        if(lbDamage)
        {
            lbDamage.GetComponent<UILabel>().text = itemDB.iBlood.ToString();
        }
        
        if(item0 != null)
        {
            // A reward slot whose template id is 0 or less is hidden, so an award can show zero,
            // one or two items.
            if(itemDB.iAddItemTID1 > 0)
            {
                item0.GetComponent<sdItemIcon>().SetInfo((ulong)itemDB.iAddItemTID1, itemDB.iAddItemNum1);
                item0.SetActive(true);
            }
            else
            {
                item0.SetActive(false);
            }
        }
        
        if(item1 != null)
        {
            if(itemDB.iAddItemTID2 > 0)
            {
                item1.GetComponent<sdItemIcon>().SetInfo((ulong)itemDB.iAddItemTID2, itemDB.iAddItemNum2);
                item1.SetActive(true);
            }
            else
            {
                item1.SetActive(false);
            }
        }
        
        if(m_lbState)
        {
            // Default state text. It is kept when the boss record is missing or when the damage is
            // below the threshold.
            string strState = "544";
            
            SGuildBoss sBoss = Singleton<sdGuildBossMgr>.Instance.GetGuildBossByTID(m_iBossID);
            if(sBoss != null)
            {
                //是否已领取过
                UInt64 guid = Singleton<sdGlobalDatabase>.Instance.mainChar.DBID;
                bool bHaveAtk = false;
                // Only the first m_Count participant entries are checked for the player's DB id.
                for(int i = 0; i < sBoss.m_Count; ++i)
                {
                    if(sBoss.m_Participants[i].m_RoleDBID == guid)
                    {
                        bHaveAtk = true;
                        break;
                    }
                }
                
                // The boss's recorded damage is compared with iBlood, and participation then picks
                // between the two reached-state texts. Example: iBlood 1000 and m_Damage 1200 with
                // the player listed gives 471.
                if (sBoss.m_Damage >= (UInt64)itemDB.iBlood) {
                    if (bHaveAtk == true) {
                    	strState = "471";
                    } else {
                    	strState = "543";
                    }
                }
            }

            if(m_lbState)
            {
            	m_lbState.text = EyeLocale.GetLocalText(strState);
            }
        }
    }
}
