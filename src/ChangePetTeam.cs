using System;
using UnityEngine;


/// <summary>
/// One script serves several buttons. Each handler branches on the GameObject's name, so renaming
/// an object in the scene silently disables its behaviour. wnd must carry the CampaignMgr or
/// ReadyButton component that the matching branch looks up.
/// </summary>
public class ChangePetTeam : MonoBehaviour
{
	public GameObject wnd;

	/// <summary>
	/// Time.time when a press started on the campaign background; 0 means no swipe is being
	/// tracked.
	/// </summary>
	private float mDragStart = 0;
	/// <summary>
	/// Horizontal drag accumulated since the press began, in screen pixels.
	/// </summary>
	private float mDragDelta = 0; 
	
	void Start()
	{				
		UpdatePet();

		if( gameObject.name == "bt_resettimes" )
		{
			// Only the reset button registers for the reset reply, so the acknowledgement is
			// handled by that instance.
			SDNetGlobal.setCallBackFunc( 2019, OnMessage_SC_RESET_LEVEL_ACK );
		}
	}
	
	void Update()
	{			
	}
	
	public void UpdatePet()
	{
		if( gameObject.name == "bt_PetTeam1" )
		{
			 // Team one shows the pets in using slots 0 and 1, while team two uses slots 2 and 3.
			 gameObject.transform.FindChild( "Sprite/$PetHead1" ).GetComponent<sdUIPetHead>().SetPetHead( Singleton<sdNewPetMgr>.Instance.Get_using_dbid( 0 ) );
			 gameObject.transform.FindChild( "Sprite/$PetHead2" ).GetComponent<sdUIPetHead>().SetPetHead( Singleton<sdNewPetMgr>.Instance.Get_using_dbid( 1 ) );
		}
		
		else if( gameObject.name == "bt_PetTeam2" )
		{
			UInt64 head1 = Singleton<sdNewPetMgr>.Instance.Get_using_dbid( 2 );
			UInt64 head2 = Singleton<sdNewPetMgr>.Instance.Get_using_dbid( 3 );

			 gameObject.transform.FindChild( "Sprite/$PetHead1" ).GetComponent<sdUIPetHead>().SetPetHead( head1 );
			 gameObject.transform.FindChild( "Sprite/$PetHead2" ).GetComponent<sdUIPetHead>().SetPetHead( head2 );
		}
	}
	
	
	void OnClick()
	{
		if( gameObject.name == "bt_PetTeam1" )        //팀교체 버튼
		{
			// If the level check fails, a message line is shown and the pet panel is not opened.
			if( !sdLevelInfo.GetLevelValid( 12011 ) )
			{
				Singleton<sdUICharacter>.Instance.ShowMsgLine( EyeLocale.GetLocalText( "5617" ), MSGCOLOR.Yellow );
				return;
			}
			Singleton<sdUIPetControl>.Instance.ActivePetByLevelPrepare( wnd );
			Singleton<sdUIPetControl>.Instance.ActivePetWarPnl();

		}
		
		else if( gameObject.name == "sp_arrow1" )
		{
			wnd.GetComponent<CampaignMgr>().ShowCampaignNext( false );
		}
		
		else if( gameObject.name == "sp_arrow2" )
		{
			wnd.GetComponent<CampaignMgr>().ShowCampaignNext( true );
		}

		else if( gameObject.name == "bt_resettimes" )
		{
			ReadyButton rb = (ReadyButton)wnd.GetComponent<ReadyButton>();
			// The format arguments are passed in this order: cost, current reset count, maximum
			// reset count.
			Singleton<sdUICharacter>.Instance.ShowOkCancelMsg(string.Format( EyeLocale.GetLocalText( "5618" ), rb.m_iResetTimesCost, rb.m_iResetTimes, rb.m_iResetTimesMax ),
			                                                  new sdMsgBox.OnConfirm( OnResetTimes ), null, 0, -710f);
			// The icon's x offset moves from -30 to -20 once the cost reaches three digits, so a
			// cost of 99 gives -30 and a cost of 100 gives -20.
			Singleton<sdUICharacter>.Instance.GetMsgBox().SetIcon( 0, "icon_xz", (rb.m_iResetTimesCost < 100 ? -30 : -20), 48, 55, 55 );
		}
	}

	void OnResetTimes()
	{
		ReadyButton rb = (ReadyButton)wnd.GetComponent<ReadyButton>();

		sdPlayerProperty property = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
		// Both currencies count toward the cost. With 30 cash and 20 non-cash, a cost of 50 sends
		// the request, while a cost of 51 opens the recharge prompt instead.
		UInt32 nTotalCash = property.Cash + property.NonCash;

		if( rb.m_iResetTimesCost > (long)nTotalCash )
		{
			//코인이 부족합니다. 충전하시겠습니까?
			Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
		}
		else
		{
			CliProto.CS_RESET_LEVEL_REQ req = new CliProto.CS_RESET_LEVEL_REQ();
			req.m_LevelID = (UInt32)rb.m_iLevelID;
			SDNetGlobal.SendMessage( req );
		}
	}

	/// <summary>
	/// Result 0 redraws the level info so the new reset counts appear. Results 1 and 2 only show a
	/// message, and any other value is ignored.
	/// </summary>
	void OnMessage_SC_RESET_LEVEL_ACK( int iMsgID, ref CMessage msg)
	{
		CliProto.SC_RESET_LEVEL_ACK ack = (CliProto.SC_RESET_LEVEL_ACK)msg;

		//성공
		if( ack.m_Result == 0 )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( EyeLocale.GetLocalText( "5619" ), MSGCOLOR.Yellow );
			ReadyButton rb = (ReadyButton)wnd.GetComponent<ReadyButton>();
			rb.ShowLevelInfo( rb.m_iLevelID, null );
			Singleton<sdUICharacter>.Instance.PlayAudio( "$UI_sound_1/accept_prize.wav", 1.0f );
		}

		//리셋 최대 횟수 도달
		else if( ack.m_Result == 1 )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( EyeLocale.GetLocalText( "5620" ), MSGCOLOR.Yellow );
		}

		//코인이 부족한걸 결국 무시하고 강제로 시도했을 경우
		else if( ack.m_Result == 2 )
		{
			Singleton<sdUICharacter>.Instance.ShowMsgLine( EyeLocale.GetLocalText( "5621" ), MSGCOLOR.Yellow );
		}
	}

	void OnDrag( Vector2 delta )
	{
		if( gameObject.name == "sp_campaign_bg" )
		{
			// Movement counts only after a press has set mDragStart.
			if( mDragStart > 0 )
			{
				mDragDelta += delta.x;

				// The threshold scales with screen width: 100 pixels at 1280 wide, 150 at 1920. A
				// leftward swipe, which gives a negative total, passes true.
				if( Mathf.Abs( mDragDelta ) > 100f * Screen.width / 1280f )
				{
					wnd.GetComponent<CampaignMgr>().ShowCampaignNext( mDragDelta < 0 );
					mDragStart = 0;
					mDragDelta = 0;
				}
				else if( Time.time - mDragStart > 0.8f )
				{
					// After 0.8 seconds without reaching the threshold, tracking stops until the
					// next press, so slow drags never change the page.
					mDragStart = 0;
					mDragDelta = 0;
				}
			}
		}
	}

	void OnPress( bool isPressed )
	{
		if( gameObject.name == "sp_campaign_bg" )
		{
			// Each press or release starts the accumulated delta from zero.
			mDragDelta = 0;
			
			if( isPressed )
			{
				mDragStart = Time.time;
			}
			else
			{
				mDragStart = 0;
			}
		}
	}
}
