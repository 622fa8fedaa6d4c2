/*
 * Builds a pool of 50 friend icons by cloning a template under a grid, then fills them either with
 * online friends or with online guild members, leaving out anyone already in the current team.
 * Each refresh runs a get step, then a set step that activates one pooled icon per entry and hides
 * the rest, then Arrange, which sorts the pool, renames the objects by their new order and
 * repositions the grid. Initialize runs from Awake and must run before any refresh, since every
 * step indexes the pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static CliProto;
using static HeaderProto;

public class eyeFriInviteWnd : MonoBehaviour {

	/// <summary>
	/// Size of the icon pool; entries past the fiftieth are never shown.
	/// </summary>
	private const int	 m_iFriMax = 50;

	public GameObject m_SelectFrame;
	public GameObject m_FriInfo;
	private List<eyeSyncFriIcon> m_FriList;

	public UIDraggablePanel m_DragPanel;
	public UIGrid m_Grid;


	public ENUM_PARTY_FRI_TYPE	m_eType;

	void Awake () {
		Initialize();
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Initialize()
	{
		// Once the pool exists the method returns at once, so later calls keep the same icons
		// instead of cloning another 50.
		if( null != m_FriList && null != m_FriInfo ) return;

		// The template is hidden so that only the clones appear in the grid.
		m_FriInfo.SetActive(false);

		m_FriList = new List<eyeSyncFriIcon>();
		for ( int i=0; i<m_iFriMax; ++i )
		{
			// Each clone is parented to the grid with its local position and scale reset, so the
			// grid alone decides where it sits.
			GameObject friObj = Instantiate(m_FriInfo) as GameObject;
			friObj.SetActive(false);
			friObj.transform.parent = m_Grid.transform;
			friObj.transform.localPosition = Vector3.zero;
			friObj.transform.localScale = Vector3.one;
			eyeSyncFriIcon Script = friObj.GetComponent<eyeSyncFriIcon>();
			m_FriList.Add(Script);
		}
	}

	public void Show_FriInviteWnd()
	{
		gameObject.SetActive(true);
		m_eType		= ENUM_PARTY_FRI_TYPE.Friend;
		Update_Friend();
	}

	public void Show_GuildFriList()
	{
		gameObject.SetActive(true);
		m_eType		= ENUM_PARTY_FRI_TYPE.Guild;
		Update_Guild_Friend();
	}

	public void Hide_FriInviteWnd()
	{
		gameObject.SetActive(false);
	}

	public void Update_Friend()
	{
		Hashtable friHash = null;
		GetFriend( ref friHash );
		SetFriend( ref friHash );
		Arrange();
	}

	public void Update_Guild_Friend()
	{
		List<stGuildMember> rFriList = new List<stGuildMember>();
		GetGuildFriend( ref rFriList );
		SetGuildFriend( ref rFriList );
		Arrange();
	}

	void GetFriend( ref Hashtable FriHash )
	{
		// Teammates are removed from the returned table by the string form of their DBID, which
		// must match the table's keys for them to be left out.
		FriHash = Singleton<sdFriendMgr>.Instance.GetOnlineFriends();

		// With no friend table every icon is hidden; SetFriend then also hides them all when given
		// null.
		if( null == FriHash )
		{
			int friCount = m_FriList.Count;
			for ( int i=0; i<friCount; ++i ) m_FriList[i].gameObject.SetActive(false);
			return;
		}

		//< 같은 팀원들은 제외 시킨다.
		for( int ii = 0; ii < sdTeamMgr.Instance.CurTeamNum; ++ii )
			FriHash.Remove( sdTeamMgr.Instance.teamerInfo[ii].m_Role.m_BaseInfo.m_DBID.ToString() );
	}

	void GetGuildFriend( ref List<stGuildMember> rFriList )
	{
		int curTeamCount						= sdTeamMgr.Instance.CurTeamNum;
		STeamRoleInfo[]	tempTeamerInfo	= sdTeamMgr.Instance.teamerInfo;

		//< 같은 팀원들은 제외 시킨다.
		bool existCheck = false;
		// Only members with bOnline equal to 1 are kept, and a member whose RoleID matches any
		// teammate's DBID is skipped.
		foreach( stGuildMember memberData  in sdGuildManager.Instance.m_memberList )
		{
			if( memberData.bOnline != 1 )  continue;

			existCheck = false;
			for( int ii = 0; ii < curTeamCount; ++ii )
			{
				if ( tempTeamerInfo != null && tempTeamerInfo[ii] != null && tempTeamerInfo[ii].m_Role.m_BaseInfo.m_DBID == memberData.RoleID )
				{
					existCheck = true;
					break;
				}
			}

			if ( !existCheck ) rFriList.Add( memberData );
		}
	}

	/// <summary>
	/// Runs after every set step, because the set steps fill icons in source order and only this
	/// sort gives the shown order.
	/// </summary>
	void Arrange()
	{
		//멤버정보를 소팅한다.
		m_FriList.Sort( OnSortFriend );

		//오브젝트 이름을 멤버리스틑 숫자로 바꾼다...
		for ( int i=0; i< m_FriList.Count; ++i )
		{
			// Names are rewritten to the sorted index, so for three active icons the names become
			// 0, 1 and 2 in display order.
			m_FriList[i].gameObject.name	= i.ToString();
		}

		//소팅하라!!
		if( null != m_Grid )
		{
			m_Grid.repositionNow = true;
			m_Grid.Reposition();
		}
	}


	void SetFriend( ref Hashtable friHash )
	{
		// Hashtable order is not defined, so which friend lands in which icon is arbitrary until
		// Arrange sorts the pool.
		IDictionaryEnumerator friItor = null != friHash ? friHash.GetEnumerator() : null;

		// The loop walks the pool index and the enumerator together; once the enumerator runs out,
		// every remaining icon is hidden.
		for ( int i=0; i<m_iFriMax; ++i )
		{
			if ( null != friItor && friItor.MoveNext() )
			{
				eyeSyncFriIcon friInfo = m_FriList[i];
				friInfo.SetInfo(friItor.Value as sdFriend);
				m_FriList[i].gameObject.SetActive(true);
			}
			else
			{
				m_FriList[i].gameObject.SetActive(false);
			}
		}
	}

	void SetGuildFriend( ref List<stGuildMember> rFriList )
	{
		// Same pattern as SetFriend, but each guild member is first turned into a new sdFriend so
		// the icon can reuse SetInfo.
		List<stGuildMember>.Enumerator friItor = rFriList.GetEnumerator();

		for ( int i=0; i<m_iFriMax; ++i )
		{
			if ( friItor.MoveNext() )
			{
				#region COPIED_LOGIC
				GameObject friObj	= m_FriList[i].gameObject;
				friObj.SetActive(true);

				eyeSyncFriIcon Script = friObj.GetComponent<eyeSyncFriIcon>();
				{
					sdFriend friInfo = new sdFriend();
					friInfo.name		= friItor.Current.name ;
					// Level and attack are turned into strings because the sdFriend fields filled
					// here take text.
					friInfo.level		= friItor.Current.level.ToString() ;
					friInfo.job			= friItor.Current.job;
					friInfo.power		= friItor.Current.attack.ToString();
					friInfo.gender		= friItor.Current.gender;
					friInfo.color		= friItor.Current.color;
					friInfo.hairStyle	= friItor.Current.hairStyle;
					friInfo.isOnline	= friItor.Current.bOnline == 1 ? true : false;


					Script.SetInfo( friInfo );
				}
				#endregion
			}
			else
			{
				m_FriList[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Compares two friend icons for sorting.
	/// </summary>
	/// <param name="source">Source.</param>
	/// <param name="dest">Destination.</param>
	static int OnSortFriend( eyeSyncFriIcon source, eyeSyncFriIcon dest )
	{
		// Two active icons compare by level and then by score. A mixed pair ranks the active one
		// as LargerThan. Two inactive icons, or equal level and score, give EqualTo.
		if ( source.gameObject.activeSelf && dest.gameObject.activeSelf )
		{
			if ( source.m_iLevel > dest.m_iLevel ) return (int)eCompResult.LargerThan;
			else if ( source.m_iLevel < dest.m_iLevel ) return (int)eCompResult.SmallerThan;
			else
			{
				if ( source.m_iScore > dest.m_iScore ) return (int)eCompResult.LargerThan;
				else if ( source.m_iScore < dest.m_iScore ) return (int)eCompResult.SmallerThan;
			}
		}
		else if ( source.gameObject.activeSelf && !dest.gameObject.activeSelf ) return (int)eCompResult.LargerThan;
		else if ( !source.gameObject.activeSelf && dest.gameObject.activeSelf ) return (int)eCompResult.SmallerThan;

		return (int)eCompResult.EqualTo;
	}

	void Select_Sync_Friend( GameObject obj )
	{
		// Moves the selection frame to the clicked icon's local position before showing it.
		m_SelectFrame.transform.localPosition = obj.transform.localPosition;
		m_SelectFrame.SetActive(true);
	}

	public void ClickClose()
	{
		gameObject.SetActive(false);
	}

}
