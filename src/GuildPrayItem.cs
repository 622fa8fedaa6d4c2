/*
 * One pray option: Refresh shows its contribution and cost and hides the success bubble. A click
 * forwards PrayIdx, CostType and Cost to OnPrayEvent, so the owner must set those before a click.
 * PraySuccess fills the bubble from the contribution, rewinds its tweens, and plays the effect and
 * sound.
 */
using UnityEngine;
using static HeaderProto;
using System;

public class GuildPrayItem : MonoBehaviour {

	[SerializeField]
	private UILabel contributionLabel;

	[SerializeField]
	private UILabel moneyLabel;

	[SerializeField]
	private UILabel costLabel;

	[SerializeField]
	private UILabel bubbleLabel;

	[SerializeField]
	private GameObject Effect;

	[SerializeField]
	private string AudioPath;

	public System.Action<int, EMoneyType, uint> OnPrayEvent;

	public EMoneyType CostType{get; set;}

	public uint Cost{get; set;}
	
	public int Contribution{get; set;}

	public int PrayIdx{get; set;}

	// Use this for initialization
	void Awake () {
	
	}


	void OnDestroy()
	{

	}

	public void Refresh()
	{
		// Hiding the bubble on each refresh keeps an earlier success message from showing on
		// reused data.
		bubbleLabel.gameObject.SetActive(false);
		contributionLabel.text = Contribution.ToString();
		moneyLabel.text = Contribution.ToString();
		costLabel.text = Cost.ToString();
	}

	public void OnClickPray()
	{
		// With no subscriber, a click does nothing.
		if(OnPrayEvent != null)
			OnPrayEvent(PrayIdx, CostType, Cost);
	}

	public void PraySuccess()
	{
		string bubble = string.Format(EyeLocale.GetLocalText("5068"),Contribution.ToString(),Contribution.ToString());
		bubbleLabel.text = bubble;
		TweenPosition tween = bubbleLabel.gameObject.GetComponent<TweenPosition>();
		TweenAlpha alpha = bubbleLabel.gameObject.GetComponent<TweenAlpha>();
		// Rewinding both tweens before activating the bubble makes it move and fade from the start
		// on every success.
		tween.ResetToBeginning();
		alpha.ResetToBeginning();
		bubbleLabel.gameObject.SetActive(true);
		Effect.SetActive(true);
		Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(Effect);
		Singleton<sdUICharacter>.Instance.PlayAudio(AudioPath, 1f, 0);

	}
}
