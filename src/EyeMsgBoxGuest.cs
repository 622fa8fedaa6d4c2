/*
 * Shows a three-button guest prompt. ShowMsg loads the "msgBoxGuest" prefab, places it under the
 * UI camera and activates it. Start on that instance then finds the cancel, OK and change buttons
 * under bg/text, hooks their clicks and fills every label from EyeLocale. Each button calls EyeSDK
 * first and then destroys the whole prompt, so one prompt handles one choice.
 */
using UnityEngine;

public class EyeMsgBoxGuest : MonoBehaviour {
	
	GameObject BtnCancel;
	GameObject BtnOK;
	GameObject BtnChange;

	// Use this for initialization
	void Start () {
		// The paths are relative to the prefab root and must match its layout, because the result
		// is used at once through .gameObject.
		BtnCancel = this.transform.FindChild("bg/text/msg_cancel").gameObject;
		BtnOK = this.transform.FindChild("bg/text/msg_ok").gameObject;
		BtnChange = this.transform.FindChild("bg/text/msg_change").gameObject;
		
		UIEventListener.Get (BtnCancel).onClick = Cancel;
		UIEventListener.Get (BtnOK).onClick = OK;
		UIEventListener.Get (BtnChange).onClick = Change;
		
		BtnCancel.transform.Find ("Label").GetComponent<UILabel> ().text = EyeLocale.GetEmbeddedText ("37");
		BtnOK.transform.Find ("Label").GetComponent<UILabel> ().text = EyeLocale.GetLocalText ("6333");
		BtnChange.transform.Find ("Label").GetComponent<UILabel> ().text = EyeLocale.GetLocalText ("6334");

		this.transform.FindChild ("bg/text").GetComponent<UILabel> ().text = EyeLocale.GetLocalText ("6298");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void ShowMsg(){
		GameObject go = Object.Instantiate(Singleton<sdResourceMgr>.Instance.Load( "msgBoxGuest" )) as GameObject;
		// The scale and position set next are local to the UI camera's transform, because the
		// parent is assigned first.
		go.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
		go.transform.localScale = new Vector3( 1f, 1f, 1f );
		go.transform.localPosition =new Vector3( 0f, 0f,- 710f );
		go.SetActive( true );
	}
	
	void Cancel(GameObject go){
		Debug.Log("Cancel");
		EyeSDK.Cancel_TryToPay();
		this.Close();
	}
	
	void OK(GameObject go){
		Debug.Log("OK");
		EyeSDK.TryToPay();
		this.Close();
	}
	
	void Change(GameObject go){
		Debug.Log("Change");
		// Change withdraws the pending pay attempt just as Cancel does, then also opens member
		// conversion.
		EyeSDK.Cancel_TryToPay();
		EyeSDK.ShowConvertMember();
		this.Close();
	}
	
	void Close(){
		UnityEngine.Object.Destroy( this.gameObject );
	}
}
