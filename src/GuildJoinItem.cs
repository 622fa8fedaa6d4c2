/*
 * Shows one guild applicant's job icon, level, attack and name coloured by military level, and
 * reports accept or refuse to the owner's AcceptEvent.
 */
using UnityEngine;

public class GuildJoinItem : MonoBehaviour {

	public UILabel NameLabel;
	public UILabel LevelLabel;
	public UILabel AttackLabel;
	public UISprite JobSprite;

	public System.Func<stGuildMember, byte, bool> AcceptEvent;

	public stGuildMember INFO{get;set;}

	void Start () {

	}

	void Update () {

	}

	public void Refresh(){

		JobSprite.spriteName = sdConfDataMgr.Instance().GetJobIcon(INFO.job, false);

		NameLabel.text = INFO.name;
		
		NameLabel.color = sdConfDataMgr.Instance().GetMilitaryColor(INFO.militaryLevel);
		
		LevelLabel.text = INFO.level.ToString();
		
		AttackLabel.text = INFO.attack.ToString();
	}
	
	public void OnAccept(){
		
		// Code 1 means accept and 2 means refuse. Nothing happens when no handler is set.
		if(null != AcceptEvent)
			AcceptEvent(INFO, 1);
	}
	
	public void OnRefuse(){
		
		if(null != AcceptEvent)
			AcceptEvent(INFO, 2);
	}
}
