/*
 * Drives the paid revive button. Refresh reads the team manager's cash-revive count and limit and
 * the main character's combined currency. It then shows either the payable state with count and
 * cost or the limit state. OnClick repeats the same checks before sending the resurrect request,
 * and runs a callback kept by Refresh at most once. DoActive hides the button and shows it again
 * after showDelay seconds.
 */
using UnityEngine;

public class Resurrection_button : MonoBehaviour {

	/// <summary>
	/// Set only when Refresh finds revive affordable; cleared on the unaffordable path and after
	/// OnClick runs it.
	/// </summary>
	private __CallBack_Func m_Func_to_back = null;
	[SerializeField]
	private float showDelay = 2.0f;
	public void DoActive()
	{
		gameObject.SetActive(false);
		Invoke ("DelayActivate", showDelay);
	}
	private void DelayActivate() 
	{
		gameObject.SetActive (true);
		// Passing null discards any callback stored by an earlier Refresh.
		Refresh (null);
	}


	public void Refresh( __CallBack_Func _func_to_back=null )
	{
		UISprite bg_sprite = gameObject.GetComponent<UISprite>();
		UILabel lb_relive_cnt = EyeUtil.FindChild( gameObject, "lb_relive_cnt" ).GetComponent< UILabel >() ;
		UILabel lb_cost = EyeUtil.FindChild(gameObject, "lb_cost" ).GetComponent< UILabel >();
		lb_cost.text = "50";

		GameObject go_obj_cost_holder = EyeUtil.FindChild( gameObject, "cost" );

		// Revive is allowed only when the used count is below the limit and Cash plus NonCash is
		// at least 50; for example, 2 of 3 used with 40 currency gives the limit look.
		bool enable_Cash_revive = true;
		{
			int max_cash_revive = Singleton<sdTeamMgr>.Instance.m_Max_relive_for_cash ;
			int cur_cash_revive = Singleton<sdTeamMgr>.Instance.m_relived_count_for_cash;

			if(cur_cash_revive >= max_cash_revive)
			{
				enable_Cash_revive = false;
			}
		}
		
		if(true == enable_Cash_revive)
		{
			sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
			sdPlayerProperty property = (sdPlayerProperty)(mainChar.Property);
			int curCash = (int)(property.Cash + property.NonCash);
			EyeUtil.Log("Cash check cur/max = " + curCash + "/" + 50);
			if(curCash < 50)
			{
				enable_Cash_revive = false;
			}
		}

		
		if(true == enable_Cash_revive)
		{
			lb_relive_cnt.text = EyeLocale.GetLocalText("6543")+"[ff9900]"+
				string.Format(" ({0}/{1})", Singleton<sdTeamMgr>.Instance.m_relived_count_for_cash , Singleton<sdTeamMgr>.Instance.m_Max_relive_for_cash );

			bg_sprite.spriteName = "btn_revive";
			go_obj_cost_holder.SetActive(true);
			m_Func_to_back = _func_to_back ;
		}
		else
		{
			lb_relive_cnt.text = EyeLocale.GetLocalText("6557") ;
		
			bg_sprite.spriteName = "btn_revivelimit";
			go_obj_cost_holder.SetActive(false);
			m_Func_to_back = null;
		}
	}

	public void OnClick()
	{
		if(null != m_Func_to_back)
		{
			m_Func_to_back();
			m_Func_to_back = null;
		}

		int max_cash_revive = Singleton<sdTeamMgr>.Instance.m_Max_relive_for_cash ;
		int cur_cash_revive = Singleton<sdTeamMgr>.Instance.m_relived_count_for_cash;
		EyeUtil.Log(" OnClick_resurrection cash relive cur/max= " + cur_cash_revive + "/" + max_cash_revive);

		// At the limit the click does nothing further; lacking currency shows a message instead of
		// sending the request.
		if(cur_cash_revive >= max_cash_revive)
		{
			return;
		}

		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		sdPlayerProperty property = (sdPlayerProperty)(mainChar.Property);
		int curCash = (int)(property.Cash + property.NonCash);
		EyeUtil.Log("Cash check cur/max = " + curCash + "/" + 50);
		if(curCash < 50)
		{
			Singleton<sdUICharacter>.Instance.ShowOkMsg( EyeLocale.GetLocalText("6242"), null);
		}else{
			sdTeamMsg.send_CS_TEAM_RESURRECT_REQ ();
		}
	}
}
