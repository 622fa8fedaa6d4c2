/*
 * Handles clicks on a pet item button: the water-add button opens a batch purchase for m_iItemID
 * and refreshes the grow panel's water count on success, while any other button with a positive
 * item id opens its source panel.
 */
using UnityEngine;

public class sdUIPetSourceEvent : MonoBehaviour {

	public int m_iItemID = 0;

	void Awake (){

	}

	void Start () {

	}
	
	void Update () {

	}

	void OnClick(){
		if (this.gameObject != null)
		{		
			OnPetShowSourceWnd();
		}
	}

	public void OnPetShowSourceWnd() {			



		if (gameObject.name == "btnPetWaterAdd") {
			Singleton<sdMallManager>.Instance.ActiveBatchPanel(true, m_iItemID, 1, OnBuyWaterSuccess);
		} else if(0 < m_iItemID) {
			Singleton<sdUICharacter>.Instance.ShowSourcePanel(m_iItemID);
		}
	}

	public void OnBuyWaterSuccess() {
		// refresh water
		var root = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
		if (root) {
			var widget = root.GetComponentInChildren<sdUIPetGrowPnl>();
			if (widget) {
				widget.ReflashPetWaterNum();
			}
		}
	}
}
