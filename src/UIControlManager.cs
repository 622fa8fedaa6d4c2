using UnityEngine;

/// <summary>
/// Holds the town slide controls so ReleaseUI can collapse any menu left open.
/// </summary>
public class UIControlManager : Singleton<UIControlManager> {
	private bool m_isUseOriginalMainUI;	//Ver2.0 프로토타입 Main UI를 사용하는 지 판단하는 flag UI 교체시	레퍼런스 변경 및 적용
	private GameObject m_battleMenu;	//메인 UI에 Sklide Battle 버튼을 올림. Ver2.0 InBattle신에서 isOriginalUI false일 때 사용하기 위한 레퍼런스
	private GameObject m_QuestHide;		//Hide 버튼도 신에 따라 다른 버튼 따라서 Slide됨
	private SlideBtnController[] slideBtnController = new SlideBtnController[2];	//Slide Btns는 DontDestroyOnload된 객체

	public bool UseOriginalMainUI{ get{ return m_isUseOriginalMainUI; } }

	void Start(){

		//메인 UI에 있으므로, find함수를 통해 찾는다.
		var obj = GameObject.Find("NGUIRoot");
		// Passing true includes inactive buttons, so hidden slide buttons are still found.
		UIButton[] uibuttons = obj.transform.GetComponentsInChildren<UIButton>(true);
		for(int i = 0; i < uibuttons.Length; i++){
			// Only the first button with this name is kept. Later duplicates are ignored.
			if(uibuttons[i].name == "Btn_Slide_Battle"){
				m_battleMenu = uibuttons[i].gameObject;
				break;
			}
		}
		if(null == m_battleMenu){
			Debug.LogError("battle menu is missing in town");
		}



		for(int i = 0; i < uibuttons.Length; i++){
			if(uibuttons[i].name == "Q_Slide_Hide"){
				m_QuestHide = uibuttons[i].gameObject;
				break;
			}
		}
	}

	//!MainUI-town객체가 없는 상태(인배틀 블럭 등)에서 슬라이드 버튼의 상태를 리셋시킴
	public void ReleaseUI(){
		if( Singleton<sdUICharacter>.Instance.GetTownUI() != null ) {
			GameObject townUI = Singleton<sdUICharacter>.Instance.GetTownUI();

			// The controllers are looked up again on every call, so the array refers to the
			// current town UI.
			slideBtnController[0] = townUI.transform.FindChild( "MainCity/topbtns/SlideBtns" ).gameObject.GetComponent<SlideBtnController>();
			slideBtnController[1] = townUI.transform.FindChild( "MainCity/left/Slide_Quest" ).gameObject.GetComponent<SlideBtnController>();

			for (int i = 0; i < slideBtnController.Length; i++) {
				if (slideBtnController [i] != null) {
					// The top bar controller is recognised by its name. Every other controller
					// gets the quest hide call.
					if(slideBtnController [i].name == "SlideBtns")
						slideBtnController [i].BtnClick_Hide ();		//Hide버튼의 OnClick를 강제로 실행시킴
					else{
						slideBtnController[i].QuestBtnClick_Hide();
					}//quest hide
				}
			}


			// This only acts while the button is active. Its tweens are forced forward, then its
			// onClick handlers run as if it were clicked.
			if (null != m_battleMenu && m_battleMenu.gameObject.activeSelf /*배틀 열린상태*/ ) {
				UIPlayTween[] tweens = m_battleMenu.GetComponents<UIPlayTween> ();
				UIButton ubt = m_battleMenu.GetComponent<UIButton> ();
				for (int i = 0; i < tweens.Length; i++) {
					if (null != tweens [i]) {	//tweens[0] - button scale	,tweens[1] - slide menu position animation,	tweens[2] - slide bar scale animation
						tweens [i].Play (true);		//forward true 방향으로 [Direction is set to "Play Forward" before the sequence ends.] - 버튼 모달 작동 프로토타입 스크립트 실행 시 직접 숨김
					}
				}
				EventDelegate.Execute(ubt.onClick);
			}

			if (null != m_QuestHide && m_QuestHide.gameObject.activeSelf /*퀘스트 열린상태*/ ) 
			{
				Debug.Log("Quest Hide");
				UIPlayTween[] tweens = m_QuestHide.GetComponents<UIPlayTween> ();
				UIButton ubt = m_QuestHide.GetComponent<UIButton> ();
				for (int i = 0; i < tweens.Length; i++) {
					if (null != tweens [i]) {//tweens[0] - button scale	,tweens[1] - slide menu position animation,	tweens[2] - slide bar scale animation
						tweens [i].Play (true);//forward true 방향으로 [Direction is set to "Play Forward" before the sequence ends.] - 버튼 모달 작동 프로토타입 스크립트 실행 시 직접 숨김
					}
				}
				EventDelegate.Execute(ubt.onClick);
			}
		}
	}

	void Update () {}

}
