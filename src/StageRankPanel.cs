/*
 * Draws the stage ranking held by StageRankMgr. SetStageRankList removes the rows from the
 * previous draw, then instantiates one row per entry from a template, stacked downward by list
 * index. The main character's entry also fills a fixed "my rank" object, and gets a list row only
 * when its rank is positive. Both kinds of row use SetRankNumber for the medal or number and
 * convertCleartime for the time text.
 */
using UnityEngine;
using static CliProto;
using System.Collections.Generic;

public class StageRankPanel : MonoBehaviour 
{
    public GameObject		m_RankListRoot			= null;
	public GameObject		m_CopyObject			= null;
	
	public GameObject		m_MyRankObject			= null;
	
	private Vector2			FIRST_RANK_INDEX_POS	= new Vector2(0, 0);
	/// <summary>
	/// Vertical spacing between rows in local units: the row for list index i sits at y = -65 * i.
	/// </summary>
	private int				RANK_OBJECT_HEIGHT		= 65;
	
    void Start () 
    {
    }
	
    void Update () 
    {
    }
	
	public void SetStageRankList()
	{
		List<RankInfo> rankList = Singleton<StageRankMgr>.Instance.GetStageRankList();
		
		if (m_RankListRoot != null)
		{
			foreach (Transform child in m_RankListRoot.transform)
			{
				// Instantiate names copies "<template>(Clone)", so only earlier rows match and the
				// template stays. Destroy is deferred to the end of the frame, which keeps this
				// iteration valid.
				if (child.name.CompareTo(m_CopyObject.name + "(Clone)") == 0)
				{
					Object.Destroy(child.gameObject);
				}
			}
		}
		
		for (int i = 0; i < rankList.Count; i++)
		{
			if (rankList[i].m_Friend.id.CompareTo(Singleton<sdGlobalDatabase>.Instance.mainChar.DBID.ToString()) == 0)
			{
				CreateMyRankObject(rankList[i]);
				// The placeholder with rank -1 fills only the my-rank object and gets no list row.
				if (rankList[i].m_Rank > 0)
				{
					CreateRankObject(rankList[i], i);	
				}
			}
			else
			{
				CreateRankObject(rankList[i], i);					
			}
		}
	}
	
	private void CreateRankObject(RankInfo _info, int _index)
	{
		Vector2 pos = FIRST_RANK_INDEX_POS;
		
		GameObject copyObject = UnityEngine.Object.Instantiate(m_CopyObject) as GameObject;
		copyObject.transform.parent = m_RankListRoot.transform;
		copyObject.transform.localScale = m_CopyObject.transform.localScale;
		pos.y -= RANK_OBJECT_HEIGHT * _index;
		copyObject.transform.localPosition = pos;
		copyObject.SetActive(true);
		
		UILabel nameLab = copyObject.transform.FindChild("name").GetComponent<UILabel>();
		nameLab.text = _info.m_Friend.name;
		
		SetRankNumber(_info, copyObject);
    	
		UILabel timeLab = copyObject.transform.FindChild("time").GetComponent<UILabel>();
		timeLab.text = convertCleartime(_info.m_ClearTime);
		
		sdFriendInfo friendInfo = copyObject.GetComponent<sdFriendInfo>();
		if (friendInfo != null)
		{
			// Sets isOnline on the entry's sdFriend before passing it to sdFriendInfo.
			_info.m_Friend.isOnline = true;
			friendInfo.SetInfo(_info.m_Friend);
		}
	}
	
	private void CreateMyRankObject(RankInfo _info)
	{
		if (m_MyRankObject == null)
		{
			return ;
		}
		UILabel nameLab = m_MyRankObject.transform.FindChild("name").GetComponent<UILabel>();
		nameLab.text = _info.m_Friend.name;
		
		SetRankNumber(_info, m_MyRankObject);
    	
		UILabel timeLab = m_MyRankObject.transform.FindChild("time").GetComponent<UILabel>();
		timeLab.text = convertCleartime(_info.m_ClearTime);
		
		UISprite rolePic = m_MyRankObject.transform.FindChild("charaIcon/rolepic").GetComponent<UISprite>();
		// Any other job leaves the role picture unchanged.
		switch(Singleton<sdGlobalDatabase>.Instance.mainChar.Job)
		{
		case (int)sdConfDataMgr.eROLE_JOB.WARRIOR:
			rolePic.spriteName = "jop_warrior";
			break;
		case (int)sdConfDataMgr.eROLE_JOB.MAGE:
			rolePic.spriteName = "jop_mage";
			break;
		case (int)sdConfDataMgr.eROLE_JOB.RANGER:
			rolePic.spriteName = "jop_ranger";
			break;
		case (int)sdConfDataMgr.eROLE_JOB.CLERIC:
			rolePic.spriteName = "jop_cleric";
			break;
		}		
	}
	
	private void SetRankNumber(RankInfo _info, GameObject _rankObject)
	{
		if (_rankObject == null)
		{
			return ;
		}
		UISprite rankBg = _rankObject.transform.FindChild("rank/rank_bg").GetComponent<UISprite>();
		UILabel rankLab = _rankObject.transform.FindChild("rank/rank_label").GetComponent<UILabel>();
		
		// Ranks 1 to 3 use medal sprites. Other ranks use the label, and zero or negative ranks show "-".
		if (rankBg != null || rankLab != null)
		{
			if (_info.m_Rank > 3 || _info.m_Rank <= 0)
			{
				if (_info.m_Rank > 0)
				{
					rankLab.text = _info.m_Rank.ToString();
				}
				else
				{
					rankLab.text = "-";
				}
				// Exactly one of the number label and the medal sprite is left active.
				rankLab.gameObject.SetActive(true);
				rankBg.gameObject.SetActive(false);
			}
			else
			{
				if (_info.m_Rank == 1)
				{
					rankBg.spriteName = "if-n1";
				}
				else if (_info.m_Rank == 2)
				{
					rankBg.spriteName = "if-n2";
				}
				else if (_info.m_Rank == 3)
				{
					rankBg.spriteName = "if-n3";
				}
				else
				{
					rankBg.spriteName = "if-n1";
				}
				rankLab.gameObject.SetActive(false);
				rankBg.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The input is in hundredths of a second, and values of 0 or less show "-". For 12345 the time
	/// is 123.45 s, so hh = 0, mm = 2 and ss = 3.45, formatted as 02:03.45; the output shows
	/// minutes and seconds only.
	/// </summary>
	private string convertCleartime( int _recvTime )
	{
		string _recvClearTime = "-";
		
		if( _recvTime <= 0 )
		{
			_recvClearTime = "-";
		}
		else
		{
			int ts     = _recvTime;
			float clearTime = ts/100f;
			int hh     = (int)clearTime/3600;
			int mm     = ((int)clearTime-3600*hh)/60;
			float ss   = clearTime - hh*3600 -mm*60;
			
			string format = "00.00";
			
			_recvClearTime = string.Format("{0:D2}", mm)+":" + ss.ToString( format );
		}
		return _recvClearTime;
	}
}
