/*
 * Shows one actor's share as two fill bars and a label. The front bar fills by the valid amount
 * over the total and the back bar by the full amount. The label shows both values and the back
 * bar's share to one decimal place. Set relies on Start having fetched front.
 */
using UnityEngine;

public class sdDPSBar : MonoBehaviour 
{
	private UISprite front;
	public UISprite back;
	public UILabel text;
	void Start () 
	{
		front = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Set(int validValue, int Value,int totalValue)
	{
		if(null == front)
		{
			Debug.LogError("(DEVTAG)sdDPSBar:Set.front is null");
			return;
		}
		if(null == back)
		{
			Debug.LogError("(DEVTAG)sdDPSBar:Set.back is null");
			return;
		}
		
		front.fillAmount = (float)validValue / (float)totalValue;
		back.fillAmount =  (float)Value / (float)totalValue;
		
		// Value 250 of total 1000 gives a fill of 0.25, which becomes 250 and then 25 percent.
		int percent = (int)(back.fillAmount * 1000.0f);
		
		text.text = "(" + validValue + "/" + Value +  ")(" + percent * 0.1f + "%)";
	}
}
