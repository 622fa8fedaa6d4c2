/*
 * Edit panel for the guild declaration. Show activates it and fills the input with the manager's
 * current declaration and the character limit. OnConfirm rejects empty or disallowed text and
 * otherwise sends the change request. The panel closes itself when the manager raises
 * OnGuildChangeAimChanged, which it subscribes to in Awake and drops in OnDestroy.
 */
using UnityEngine;

public class GuildIntroduceEditPanel : MonoBehaviour {

	public UILabel declarationLabel;
	
	public UILabel countLabel;
	
	public UIInput editInput;
	
	public UILabel editLabel;
	
	public int maxCount;

	void Awake () {
		Singleton<sdGuildManager>.Instance.OnGuildChangeAimChanged += OnClose;
	}

	void OnDestroy () {
		Singleton<sdGuildManager>.Instance.OnGuildChangeAimChanged -= OnClose;
	}

	void Initialize(){
		
		declarationLabel.text = EyeLocale.GetLocalText("5449");
		
		OnChangeContext();
		
		editInput.value = Singleton<sdGuildManager>.Instance.m_declaration.ToString();
		
		editInput.characterLimit = maxCount;
	}
	
	public void Show(){
		
		gameObject.SetActive(true);
		
		Initialize();
	}
	
	public void Hide(){
		
		gameObject.SetActive(false);		
	}

	public void OnChangeContext(){
		
		// Counts editLabel's characters against maxCount, e.g. 12 characters with maxCount 40
		// gives 12/40.
		countLabel.text = editLabel.text.Length.ToString() + "/" + maxCount.ToString();
	}

	public void OnClose(){
		
		gameObject.SetActive(false);
	}

	public void OnConfirm(){
		
		string outValue = editInput.value;
		
		if(string.Empty == outValue || string.Empty == outValue){
			
			Singleton<sdUICharacter>.Instance.ShowOkMsg(sdConfDataMgr.Instance().GetShowStr("declarationempty"), null, false);
			
			return;
		}

		// Text that fails the allowed-word check is refused with a message and not sent.
		bool checkValue = sdMaskWordMgr.IsAllowedWordString(outValue, true, false);
		if(!checkValue) {
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"), null, false);
			return;
		}

		// Mask may rewrite outValue in place. Any masked word also counts as a rejection, so
		// nothing is sent.
		bool masked = sdMaskWordMgr.Mask(ref outValue);
		if(masked){
			Singleton<sdUICharacter>.Instance.ShowOkMsg(EyeLocale.GetLocalText("5776"), null, false);
			return;
		}

		sdGuildMsg.Send_CS_GUILD_CHANGE_AIM_REQ(outValue);
	}
}
