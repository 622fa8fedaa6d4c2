/*
 * Main housing screen: it keeps a static reference to the live instance, shows the town top bar
 * and the action point count, and switches between the construction info, building control and
 * build info panels. The build info panel is loaded once from a prefab in Awake, and the show
 * calls for it do nothing until that load has finished. Buying action points takes two confirm
 * popups, then a request; the server reply arrives through the subscribed ack handler, which
 * updates the housing data and the label.
 */
using UnityEngine;
using static CliProto;

public class HousingUI : CBaseUI 
{
	#region [HousingUI - work]

	private const string HOUSING_UI_FOLDER = "UI/UIPrefab/$Housing/";

	#endregion
	#region [HousingUI - property]	

	#endregion
	#region [HousingUI - UnityEvent]
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no housing screen exists.
	/// </summary>
	public static HousingUI s_this = null;
	// this component 리턴 함수
	public static HousingUI ThisComponent()
	{
		if ( s_this == null ) 
			return null;
		return s_this;
	}
	void Awake()
	{
		s_this = this;

		// Must be paired with the unsubscribe in OnDestroy so the static event does not call a
		// destroyed screen.
		HousingMsg.HOUSING_BUY_ACTIONPOINT_ACK += BuyActionPointAck;

		PreLoadHousingBuildInfoUI();
	}

	void OnDestroy()
	{
		s_this = null;

		HousingMsg.HOUSING_BUY_ACTIONPOINT_ACK -= BuyActionPointAck;
	}
	#endregion
	#region [HousingUI - Event]

	#endregion
	#region [HousingUI - function]
	public override void Show()
	{
		base.Show();

		Singleton<sdUICharacter>.Instance.ShowTownTopUI();
		sdTownTopUI.ThisComponent().SetInfo( true, "Town", true, true, true );
		sdTownTopUI.ThisComponent().SetActiveScrollBanner( false );

		// Action point info is re-read on every open.
		RefreshActionPointInfo();	// 일단은 열 때마다 동기화한다.
	}

	public override eUI Get_ui_type()
	{
		return eUI.HOUSING;
	}
	#endregion

	#region [HousingUI - 건설 정보]

	[SerializeField] private UILabel actionPointLabel = null;
	#region [HousingUI - 건설정보창]

	[SerializeField] private ConstructionInfoUI constructionInfoUI = null;
	[SerializeField] private BuildingControlUI buildingControlUI = null;
	[SerializeField] private HousingBuildInfoUI buildInfoUI = null;

	private void PreLoadHousingBuildInfoUI()
	{
		if( buildInfoUI == null)
		{
			// UI Show가 불려질 때 UI를 세팅하기에는 시간이 걸린다.
			// UI를 세팅하기 전에 GameObject를 넣어주려 해서 NullReference 에러가 출력됬음.
			// 처음 로딩만 해놓도록 수정.
			ResLoadParams param = new ResLoadParams();
			// Loading completes through a callback, so buildInfoUI stays null until
			// LoadHousingBuildInfoPrefab runs.
			Singleton<sdResourceMgr>.Instance.LoadResource( HOUSING_UI_FOLDER + "HousingBuildInfoUI.prefab", new ResLoadDelegate( LoadHousingBuildInfoPrefab), param);
		}
	}

	private void LoadHousingBuildInfoPrefab( ResLoadParams param, Object obj)
	{
		if( obj == null) 
			return;
		
		// The instance is placed under this screen with a zeroed local position and unit scale,
		// and starts hidden until a Show call.
		var newObj = GameObject.Instantiate(obj) as GameObject;
		newObj.transform.parent = this.transform;
		newObj.transform.localPosition = Vector3.zero;
		newObj.transform.localScale = Vector3.one;
		newObj.SetActive( false);

		buildInfoUI = newObj.GetComponent<HousingBuildInfoUI>();
	}
	#endregion

	public void RefreshActionPointInfo()
	{
		if( actionPointLabel != null)
		{
			// 다음 레벨 개수에 대한 정보.
			HousingActionPoints hApInfo = sdConfDataMgr.Instance().GetHousingActionPointInfo(Singleton<HousingDataManager>.Instance.ActionPointLevel);
			// Shows current points over the count from the config entry for the current action
			// point level, e.g. "3 / 5".
			actionPointLabel.text = string.Format("{0} / {1}", Singleton<HousingDataManager>.Instance.ActionPoint, hApInfo.count);
		}
	}

	public void ShowBuildingConstructionInfoUI( bool _show, ulong _uID = 0)
	{
		if( constructionInfoUI == null)
			return;

		if( _show == true)
		{
			constructionInfoUI.SetUI(_uID);
			constructionInfoUI.ShowUI();

			// Control and construction panels exclude each other; the false call only hides, so
			// the two methods do not recurse further.
			ShowBuildingControlUI(false);
		}
		else
		{
			constructionInfoUI.HideUI();
		}
	}

	public void ShowBuildingControlUI( bool _show, ulong _uID = 0)
	{
		if( buildingControlUI == null)
			return;

		if( _show == true)
		{
			buildingControlUI.ShowUI(_uID);
			
			ShowBuildingConstructionInfoUI(false);
		}
		else
		{
			buildingControlUI.HideUI();
		}
	}

	/// <summary>
	/// Shows the placed-or-stored view of the object and hides the control panel; returns silently
	/// while the prefab is still loading.
	/// </summary>
	public void ShowBuildInfoUI( bool _show, ulong _uID)
	{
		if( buildInfoUI == null)
		{
			return;
		}
		
		if( _show == true)
		{
			// 건물 ID 또는 레벨 정보
			buildInfoUI.SetSynkUI(_uID);
			
			buildInfoUI.ShowUI();

			ShowBuildingControlUI(false);
		}
		else
		{
			buildInfoUI.HideUI();
		}
	}

	public void ShowLevelUpInfoUI( bool _show, ulong _uID)
	{
		if( buildInfoUI == null)
			return;
		
		if( _show == true)
		{
			buildInfoUI.SetLvUpUI(_uID);

			buildInfoUI.ShowUI();

			ShowBuildingControlUI(false);
		}
		else
		{
			buildInfoUI.HideUI();
		}
	}

	/// <summary>
	/// 행동력 추가 버튼 클릭시
	/// </summary>
	public void ClickAddActionPoint()
	{
		// Ok/Cancle 메시지
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg("코볼트 일꾼 증원", OnConfirm, OnCancle, 0, -710.0f);
	}
	
	private void OnConfirm()
	{
		// Ok/Cancle 메시지
		string str = string.Empty;
		// Cost text uses the next level's entry; cost1id 1 and 2 pick the currency wording, and
		// any other id leaves the message empty.
		HousingActionPoints hApInfo = sdConfDataMgr.Instance().GetHousingActionPointInfo(Singleton<HousingDataManager>.Instance.ActionPointLevel + 1);	// 다음 액션포인트 데이터
		if( hApInfo.cost1id == 1)
		{
			// 다이아
			str = "재화 사용 확인 팝업창\n\n" + hApInfo.cost1count.ToString() + " 다이아를 사용해서\n정말 확장하시겠어요?";	// 재화 사용 확인 팝업창  200 다이아를 사용해서  정말 확장하시겠어요?"
		}
		else if( hApInfo.cost1id == 2)
		{
			// 골드
			str = "재화 사용 확인 팝업창\n\n" + hApInfo.cost1count.ToString() + " 골드를 사용해서\n정말 확장하시겠어요?";		// 재화 사용 확인 팝업창  200 골드를 사용해서  정말 확장하시겠어요?"
		}
		
		// Ok/Cancle 메시지
		Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(str, Send_AddActionPoint, OnCancle, 0, -710.0f);	// 재화 사용 확인 팝업창  200 다이아를 사용해서  정말 확장하시겠어요?"
	}

	private void  Send_AddActionPoint()
	{
		Debug.Log("Send_AddActionPoint");

		HousingMsg.send_HOUSING_BUY_ACTIONPOINT_REQ();
	}

	private void OnCancle()
	{
		Debug.Log("OnCancle");
	}
	
	/// <summary>
	/// Only a zero result updates the stored points and level; other results leave the data and
	/// label unchanged.
	/// </summary>
	private void BuyActionPointAck( SC_HOUSING_BUY_ACTIONPOINT_ACK _msg)
	{
		if( _msg.m_Result == 0)
		{
			Singleton<HousingDataManager>.Instance.ActionPoint = _msg.m_AP;
			Singleton<HousingDataManager>.Instance.ActionPointLevel = _msg.m_APLevel;
			
			RefreshActionPointInfo();
		}
	}
	#endregion

	private delegate void DelegateFunction( bool _show, ulong _uID, Vector3 _pos);
}
