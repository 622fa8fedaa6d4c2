/*
 * Hides the mall manager's pet purchase panel when this object's UIButton is enabled and named
 * Close; a missing or disabled button, or any other name, does nothing.
 */
using UnityEngine;

public class BuyPetExPanel : MonoBehaviour {
	
	void Start () {
		
	}

	void Update () {
	
	}

	void OnClick()
	{
		UIButton ui_button = gameObject.GetComponent<UIButton>();
		
		if(null == ui_button)
		{
			return;
		}
		
		if(ui_button.enabled == false)
		{
			return;
		}
		
		if(ui_button.name == "Close")
		{
			if (Singleton<sdMallManager>.Instance.BuyPetExPanelOb != null)
				Singleton<sdMallManager>.Instance.BuyPetExPanelOb.SetActive(false);
		}
	}
}
