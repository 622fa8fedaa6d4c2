/*
 * Slides one menu button between two local positions with a TweenPosition and makes its child
 * label visible or invisible as it moves. Clicks pass a shared half-second debounce. Show then
 * tweens toward m_posFrom and Hide toward m_posTo, and both coroutines wait until Start has
 * fetched the tween. A click stores the current position and raises a flag, and Update sets the
 * label alpha once the button has left that position. The quest slide also hides the chat and
 * emoticon buttons on show, and Update turns them back on after Quest_Hide carries the slide past
 * x -480.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlideBtnController : MonoBehaviour {
	public Vector3 m_posFrom;
	public Vector3 m_posTo;
	protected TweenPosition m_tweenPosition;

	float m_fLastClick;
	bool Begin_AlphaText;
	bool End_AlphaText;
	bool Begin_Move;
	bool QuestSlide;
	GameObject Chaticon;
	GameObject Emoticonicon;
	GameObject Town_ui;
	float m_fTime;
	bool Quest_FirstStart = true;
	Vector3 Current_Pos = new Vector3(0f, 0f, 0f);

	/// <summary>
	/// This field is static, so every instance shares one open state, and when it is true each
	/// instance replays BtnClick_Show on enable and on start.
	/// </summary>
	public static bool m_isOpen = false;
	public static bool Open {
		get {
			return m_isOpen;
		}
		set {
			m_isOpen = value;
		}
	}

	void Awake() {
	}

	/// <summary>
	/// OnEnable runs before Start, so this call can come before m_tweenPosition is set, and
	/// ShowCorutine waits for it. If Start follows within 0.5 s, its own call is dropped by
	/// IsClickedFast.
	/// </summary>
	void OnEnable() {
		if(m_isOpen) {
			BtnClick_Show();
			return;
		}
	}

	void Start() {
		if(null != Singleton<sdUICharacter>.Instance) {
			Town_ui = Singleton<sdUICharacter>.Instance.GetTownUI();
			Chaticon = Town_ui.transform.FindChild("MainCity/left/btn_chat_switch").gameObject;
			Emoticonicon = Town_ui.transform.FindChild("MainCity/left/btn_show_emoticonlist").gameObject;
		}

		m_tweenPosition = gameObject.GetComponent<TweenPosition>();

		if(false == IsClickedBottomButtons()) {
			UILabel label = gameObject.GetComponentInChildren<UILabel>();
			if(null != label) {
				label.alpha = 0f;
			}
		}

		if(m_isOpen) {
			BtnClick_Show();
			return;
		}
	}

	/// <summary>
	/// Returns true only for the four Slide_ children of a parent named "Main_Menu". These buttons
	/// keep their label as it is and skip the alpha flags.
	/// </summary>
	bool IsClickedBottomButtons() {
		bool isBottom = false;
		if("Main_Menu" == transform.parent.name) {
			switch(transform.name) {
			case "Slide_Field":
			case "Slide_Pvp":
			case "Slide_Act":
			case "Slide_Team":
				isBottom = true;
				break;
			}
		}
		return isBottom;
	}

	/// <summary>
	/// The time is stored only when a click is accepted, so the window runs from the last accepted
	/// click. If a click is accepted at 10.0 s, a click at 10.3 s is dropped and one at 10.6 s
	/// passes. realtimeSinceStartup ignores Time.timeScale.
	/// </summary>
	bool IsClickedFast() {
		float now = Time.realtimeSinceStartup;
		if(now - m_fLastClick < 0.5f) {
			return true;
		}
		m_fLastClick = now;
		return false;
	}

	public void BtnClick_Show() {
		if(IsClickedFast()) {
			return;
		}

		if("Slide_Quest" == name) {
			if(null != Chaticon) {
				Chaticon.SetActive(false);
			}
			if(null != Emoticonicon) {
				Emoticonicon.SetActive(false);
			}
		}

		if(false == IsClickedBottomButtons()) {
			Current_Pos = transform.localPosition;
			End_AlphaText = true;
		}

		Show();
	}

	public void BtnClick_Hide() {
		if(IsClickedFast()) {
			return;
		}

		if(false == IsClickedBottomButtons()) {
			Current_Pos = transform.localPosition;
			Begin_AlphaText = true;
		}

		Hide();
	}

	public void Show() {
		StartCoroutine(ShowCorutine());
	}

	/// <summary>
	/// Waits one frame at a time while the tween is missing. Starting from the current position
	/// with tweenFactor 0 lets a reversal in mid-slide begin where the button is.
	/// </summary>
	IEnumerator ShowCorutine() {
		while(null == m_tweenPosition) {
			yield return null;
		}

		float dur = 0.15f;
		float delay = 0f;
		m_tweenPosition.from = gameObject.transform.localPosition;
		m_tweenPosition.to = m_posFrom;
		m_tweenPosition.tweenFactor = 0f;
		m_tweenPosition.duration = dur;
		m_tweenPosition.delay = delay;
		m_tweenPosition.PlayForward();
	}

	public void Hide() {
		StartCoroutine(HideCorutine());
	}

	IEnumerator HideCorutine() {
		while(null == m_tweenPosition) {
			yield return null;
		}

		float dur = 0.15f;
		float delay = 0f;
		m_tweenPosition.from = gameObject.transform.localPosition;
		m_tweenPosition.to = m_posTo;
		m_tweenPosition.tweenFactor = 0f;
		m_tweenPosition.duration = dur;
		m_tweenPosition.delay = delay;
		m_tweenPosition.PlayForward();

		if("Slide_Rank" == name || "Slide_Role" == name) {
			Begin_Move = true;
		}
	}

	public void QuestBtnClick_Hide() {
		if(IsClickedFast()) {
			return;
		}
		Quest_Hide();
	}

	/// <summary>
	/// Unlike HideCorutine, this runs at once and does nothing if the tween hasn't been found yet.
	/// It lasts 0.2 s and sets QuestSlide so that Update restores the chat and emoticon buttons.
	/// </summary>
	public void Quest_Hide() {
		if(null == m_tweenPosition) {
			return;
		}

		QuestSlide = true;
		float dur = 0.2f;
		float delay = 0f;
		m_tweenPosition.from = gameObject.transform.localPosition;
		m_tweenPosition.to = m_posTo;
		m_tweenPosition.tweenFactor = 0f;
		m_tweenPosition.duration = dur;
		m_tweenPosition.delay = delay;
		m_tweenPosition.PlayForward();
	}

	/// <summary>
	/// Acts only when all four panel singletons exist. It deactivates each quest button whose panel
	/// reports an empty slot and never reactivates any of them.
	/// </summary>
	public void Sort_QuestSlot() {
		int[] slotOrder = new int[4];
		GmMissionPanel gmPanel = Singleton<GmMissionPanel>.Instance;
		BreakoutMissionPanel breakoutPanel = Singleton<BreakoutMissionPanel>.Instance;
		BranchMissionPanel branchPanel = Singleton<BranchMissionPanel>.Instance;
		MissionPanel mainPanel = Singleton<MissionPanel>.Instance;

		if(null != gmPanel && null != breakoutPanel && null != branchPanel && null != mainPanel) {
			if(mainPanel.isEmptyQuest_Slot()) {
				GameObject mainQuest = Town_ui.transform.FindChild("MainCity/left/Slide_Quest/btn_mainquest").gameObject;
				mainQuest.SetActive(false);
			}

			if(branchPanel.isEmptyQuest_Slot()) {
				GameObject branchObj = null;
				for(int i=0; i<2; i++) {
					if(0 == i) {
						branchObj = Town_ui.transform.FindChild("MainCity/left/Slide_Quest/btn_branchquest/MiniTaskBar").gameObject;
						branchObj.SetActive(false);
					} else {
						branchObj = Town_ui.transform.FindChild("MainCity/left/Slide_Quest/btn_branchquest/btn_branch").gameObject;
						branchObj.SetActive(false);
					}
				}
			}

			if(breakoutPanel.isEmptyQuest_Slot()) {
				GameObject breakoutQuest = Town_ui.transform.FindChild("MainCity/left/Slide_Quest/btn_breakoutquest").gameObject;
				breakoutQuest.SetActive(false);
			}
		}
	}

	void Update() {
		// Each flag acts once per click and clears on the first frame where the position differs
		// from Current_Pos. A hide click sets alpha 0, and a show click sets 255f.
		if(Begin_AlphaText && Current_Pos != gameObject.transform.localPosition) {
			UILabel label = gameObject.GetComponentInChildren<UILabel>();
			if(null != label) {
				label.alpha = 0f;
			}
			Begin_AlphaText = false;
		}

		if(End_AlphaText && Current_Pos != gameObject.transform.localPosition) {
			UILabel label = gameObject.GetComponentInChildren<UILabel>();
			if(null != label) {
				label.alpha = 255f;
			}
			End_AlphaText = false;
		}

		// Finds the quest slide again every frame until its local x drops below -480, then clears
		// the flag and shows the buttons that BtnClick_Show hid.
		if(QuestSlide) {
			GameObject townUI = null;
			Transform questSlide = null;
			if(null != Singleton<sdUICharacter>.Instance) {
				townUI = Singleton<sdUICharacter>.Instance.GetTownUI();
				questSlide = townUI.transform.FindChild("MainCity/left/Slide_Quest").gameObject.GetComponent<Transform>();
			}

			if(questSlide.localPosition.x < -480f) {
				QuestSlide = false;
				Chaticon.SetActive(true);
				Emoticonicon.SetActive(true);
			}
		}
	}
}
