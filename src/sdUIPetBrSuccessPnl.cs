/*
 * Shows the result panel after a pet's breakthrough level rises: it loads the pet's UI model,
 * lights star icons up to the new level, types out a description and plays a sound after a short
 * delay. The static m_uuDBID and m_iBr_New must be set before ActivePetBrSuccessPnl is called.
 * That call resets the counters and starts an immediate resource load. The load callback
 * OnPetModelLoaded places the model, then calls OnShowPanel, OnPlayTweenAnimation and
 * CloneEffectBg in that order. After that, Update reveals the text character by character and
 * fires the sound once.
 */
using UnityEngine;

public class sdUIPetBrSuccessPnl : MonoBehaviour {
	
	public int			m_iWordSpeed = 2;
	/// <summary>
	/// Seconds of scaled time Update waits after OnShowPanel before the first character is shown.
	/// </summary>
	public float 		m_fDelayTime = 2.0f;
	public GameObject 	m_preWnd = null;
	
	// 原始突破等级
	public static int m_iBr_Old = 0;
	// 新的突破等级
	public static int m_iBr_New = 0;
	// 卡牌ID
	public static ulong m_uuDBID = 0;
	
	/// <summary>
	/// Text that Update reveals; OnShowPanel fills it from the breakthrough config row or with a
	/// fixed fallback.
	/// </summary>
	string strDesc = string.Empty;
	/// <summary>
	/// Static, so every instance of the panel shares and replaces the same model object.
	/// </summary>
	static GameObject	m_PetModel = null;
	
	UILabel txtLabel = null;
	
	/// <summary>
	/// While this is 0, Update's text reveal does nothing; OnShowPanel sets it to the description
	/// length.
	/// </summary>
	int iMaxLength = 0;
	int iStringIndex = 0;
	/// <summary>
	/// Frame counter inside one character step; each group of 4 frames advances iStringIndex by
	/// one.
	/// </summary>
	int iSpeedIndex = 0;
	float fTime = 0;
	
	public  GameObject m_EffectBg;
	public 	GameObject m_EffectBgCopy;
	
	public	GameObject m_PetStar;
	
	uint	iPetID = 0;

	/// <summary>
	/// Accumulates unscaled time, so the sound still fires when Time.timeScale is 0.
	/// </summary>
	float	fSoundTime	= 0;
	bool bHasPlay = false;
	// Use this for initialization	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Trace for strDesc "abc": after the delay, frame 1 writes Substring(0,0), which is empty,
		// and frames 2-4 only count. The 4th frame raises the index to 1, and the next frame shows
		// "a". When the index reaches 3, the full text is written and the block stops.
		if(iStringIndex < iMaxLength)
		{
			// Time stops accumulating once the delay is reached, so fTime never grows unbounded.
			if(fTime < m_fDelayTime)
				fTime += Time.deltaTime;
			
			if(fTime >= m_fDelayTime)
			{			
				// The label is rewritten only on the first frame of each 4-frame group.
				if(iSpeedIndex == 0)
				{
					string strText = strDesc.Substring(0, iStringIndex);
					txtLabel.text = strText;
				}
				
			
				iSpeedIndex++;
				if(iSpeedIndex >= 4)
				{
					iSpeedIndex = 0;
					iStringIndex++;
					
					// The loop ends before a frame could draw the full-length substring, so the
					// complete text is set here.
					if(iStringIndex == iMaxLength)
					{
						txtLabel.text = strDesc;
					}
				}
			}
		}
		// Plays once per activation, 1.3 seconds of unscaled time after ActivePetBrSuccessPnl
		// clears bHasPlay.
		if(!bHasPlay)
		{
			if(fSoundTime < 1.3f)
			{
				fSoundTime+= Time.unscaledDeltaTime;
				if(fSoundTime >= 1.3f)
				{
					Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/break_sound.wav", 1.0f, 0);
					Singleton<sdUICharacter>.Instance.PlayPetVoice(iPetID, true);
					fSoundTime = 0f;
					bHasPlay = true;
				}
			}
		}
	}
	
	void OnClick() 
	{
	}
	
	/// <summary>
	/// Setting iMaxLength to 0 halts any reveal still running until the new description arrives
	/// from the load callback. The old background copy is removed before loading because the
	/// callback clones a fresh one.
	/// </summary>
	public void ActivePetBrSuccessPnl(GameObject PreWnd)
	{
		m_preWnd = PreWnd;
		
		iMaxLength = 0;
		iStringIndex = 0;
		iSpeedIndex = 0;
		fTime = 0f;
		
		DestoryEffectBgCopy();
		LoadPetModel();
		
		
		fSoundTime = 0f;
		bHasPlay = false;
	}
	
	public void OnShowPanel()
	{
		// If the pet is not found, this returns with iMaxLength still 0 from activation, so no
		// text appears.
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID) as sdPetProperty;
		if(petProperty == null)
		{
			return;
		}
		
		iPetID = petProperty.TemplateID;
		
		SetPetStar();
		
		// Config key is template ID times 100 plus the new level; for example, template 1203 at
		// level 2 gives 120302. Keys stay distinct only while m_iBr_New is between 0 and 99.
		int iPetTempID = (int)petProperty.TemplateID * 100 + m_iBr_New;
		sdHashtable hBrProperty = sdConfDataMgr.Instance().GetPetBr(iPetTempID);
		
		if(hBrProperty != null)
		{
			strDesc = hBrProperty["DS"] as string;
		}
		else
		{
			strDesc = "无";
		}
		
		txtLabel = gameObject.transform.FindChild("txtDesc").gameObject.GetComponent<UILabel>();
		txtLabel.text = string.Empty;
		
		iMaxLength = strDesc.Length;
		iStringIndex = 0;
		iSpeedIndex = 0;
		fTime = 0f;
	}
	
	/// <summary>
	/// Uses five children, star0 to star4. Star i gets the lit sprite when m_iBr_New is at least
	/// i+1. Only the star whose number equals m_iBr_New grows from zero to one; for example, level
	/// 3 lights star0 and star1 at full size, pops in star2, and leaves star3 and star4 unlit.
	/// </summary>
	private void SetPetStar()
	{
		if(m_PetStar == null)
		{
			return;
		}
		
		GameObject star = m_PetStar.transform.FindChild("star0").gameObject;
		
		if(star)
		{
			if(m_iBr_New >= 1)
			{
				star.GetComponent<UISprite>().spriteName = "xx";
				if(m_iBr_New == 1)
				{
					star.GetComponent<TweenScale>().from = Vector3.zero;
					star.GetComponent<TweenScale>().to = Vector3.one;
					star.GetComponent<TweenScale>().PlayForward();
				}
				else
				{
					// With both ends set to one, any later replay of this tween ends at full size
					// instead of growing in.
					star.GetComponent<TweenScale>().from = Vector3.one;
					star.GetComponent<TweenScale>().to = Vector3.one;
				}
			}
			else
			{
				star.GetComponent<UISprite>().spriteName = "x2";
				star.GetComponent<TweenScale>().from = Vector3.one;
				star.GetComponent<TweenScale>().to = Vector3.one;
			}
		}
		
		star = m_PetStar.transform.FindChild("star1").gameObject;
		
		if(star)
		{
			if(m_iBr_New >= 2)
			{
				star.GetComponent<UISprite>().spriteName = "xx";
				if(m_iBr_New == 2)
				{
					star.GetComponent<TweenScale>().from = Vector3.zero;
					star.GetComponent<TweenScale>().to = Vector3.one;
					star.GetComponent<TweenScale>().PlayForward();
				}
				else
				{
					star.GetComponent<TweenScale>().from = Vector3.one;
					star.GetComponent<TweenScale>().to = Vector3.one;
				}
			}
			else
			{
				star.GetComponent<UISprite>().spriteName = "x2";
				star.GetComponent<TweenScale>().from = Vector3.one;
				star.GetComponent<TweenScale>().to = Vector3.one;
			}
		}
		
		star = m_PetStar.transform.FindChild("star2").gameObject;
		
		if(star)
		{
			if(m_iBr_New >= 3)
			{
				star.GetComponent<UISprite>().spriteName = "xx";
				if(m_iBr_New == 3)
				{
					star.GetComponent<TweenScale>().from = Vector3.zero;
					star.GetComponent<TweenScale>().to = Vector3.one;
					star.GetComponent<TweenScale>().PlayForward();
				}
				else
				{
					star.GetComponent<TweenScale>().from = Vector3.one;
					star.GetComponent<TweenScale>().to = Vector3.one;
				}
			}
			else
			{
				star.GetComponent<UISprite>().spriteName = "x2";
				star.GetComponent<TweenScale>().from = Vector3.one;
				star.GetComponent<TweenScale>().to = Vector3.one;
			}
		}
		
		star = m_PetStar.transform.FindChild("star3").gameObject;
		
		if(star)
		{
			if(m_iBr_New >= 4)
			{
				star.GetComponent<UISprite>().spriteName = "xx";
				if(m_iBr_New == 4)
				{
					star.GetComponent<TweenScale>().from = Vector3.zero;
					star.GetComponent<TweenScale>().to = Vector3.one;
					star.GetComponent<TweenScale>().PlayForward();
				}
				else
				{
					star.GetComponent<TweenScale>().from = Vector3.one;
					star.GetComponent<TweenScale>().to = Vector3.one;
				}
			}
			else
			{
				star.GetComponent<UISprite>().spriteName = "x2";
				star.GetComponent<TweenScale>().from = Vector3.one;
				star.GetComponent<TweenScale>().to = Vector3.one;
			}
		}
		
		star = m_PetStar.transform.FindChild("star4").gameObject;
		
		if(star)
		{
			if(m_iBr_New >= 5)
			{
				star.GetComponent<UISprite>().spriteName = "xx";
				if(m_iBr_New == 5)
				{
					star.GetComponent<TweenScale>().from = Vector3.zero;
					star.GetComponent<TweenScale>().to = Vector3.one;
					star.GetComponent<TweenScale>().PlayForward();
				}
				else
				{
					star.GetComponent<TweenScale>().from = Vector3.one;
					star.GetComponent<TweenScale>().to = Vector3.one;
				}
			}
			else
			{
				star.GetComponent<UISprite>().spriteName = "x2";
				star.GetComponent<TweenScale>().from = Vector3.one;
				star.GetComponent<TweenScale>().to = Vector3.one;
			}
		}
	}
	#region 设置人物模型
	/// <summary>
	/// An ID of 0 or ulong.MaxValue is treated as no pet, and nothing is loaded.
	/// </summary>
	public void LoadPetModel()
	{
		if(m_uuDBID == 0 || m_uuDBID == ulong.MaxValue)
		{
			return;
		}
		
		sdPetProperty petProperty = Singleton<sdNewPetMgr>.Instance.GetPetInfo(m_uuDBID) as sdPetProperty;
		if(petProperty == null)
		{
			return;
		}
		// 销毁掉原来的宠物模型
		DestroyPetModel();
		
		ResLoadParams param = new ResLoadParams();
		// For example, "pets/a.prefab" becomes "pets/a_UI.prefab"; Replace changes every
		// occurrence in the path.
		string modelPath = petProperty.Res.Replace(".prefab", "_UI.prefab");
		// The rest of the setup runs in the callback; if the load returns null, the panel never
		// gets its text or tweens.
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(modelPath, OnPetModelLoaded, param);
	}
	
	/// <summary>
	/// Places the model before the camera, shows it through the panel's texture, then fills the
	/// panel and starts its animations.
	/// </summary>
	public void OnPetModelLoaded(ResLoadParams param, Object obj)
	{
		if(obj == null)
		{
			return;
		}
		
		// Removes any object with this name under the camera, including one that m_PetModel no
		// longer references.
		if(sdGameLevel.instance.petStrongCamera.transform.FindChild("PetStrongModel") != null)
		{
			Object.DestroyImmediate(sdGameLevel.instance.petStrongCamera.transform.FindChild("PetStrongModel").gameObject);
		}
		
		m_PetModel = GameObject.Instantiate(obj) as GameObject;
		
		m_PetModel.name = "PetStrongModel";
		m_PetModel.transform.parent = sdGameLevel.instance.petStrongCamera.transform;
		m_PetModel.transform.localPosition = new Vector3(0f, -1f, 5f);
		// The model is turned 180 degrees about Y so it faces the camera, and its prefab scale is
		// enlarged 1.5 times.
		m_PetModel.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
		m_PetModel.transform.localScale *= 1.5f;
		
		if(m_PetModel)
		{
			m_PetModel.SetActive(true);
		}
		
		sdConfDataMgr.Instance().OnModelPlayIdleAnm(m_PetModel);
		
		// The layer is set on every descendant because Unity layers do not pass down from a
		// parent.
		int LayID = LayerMask.NameToLayer("PetStrongNode");
		Transform[] trans = m_PetModel.GetComponentsInChildren<Transform>();
		foreach(Transform tt in trans)
		{
			tt.gameObject.layer = LayID;
		}
		
		gameObject.transform.FindChild("PetView").GetComponent<UITexture>().mainTexture = sdGameLevel.instance.petStrongTexture;
		sdGameLevel.instance.petStrongCamera.enabled = true;
		
		// Runs OnShowPanel only after the model has loaded, before the tweens are reset and
		// replayed.
		OnShowPanel();
		OnPlayTweenAnimation();
		
		CloneEffectBg();
		// The idle animation is set first, then the one-shot "cheer02" animation is played on top.
		sdConfDataMgr.Instance().OnModelPlayAnm(m_PetModel, "cheer02", false);
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, but the field is cleared at once so later
	/// checks see no model.
	/// </summary>
	public void DestroyPetModel()
	{
		if(m_PetModel)
		{
			Object.Destroy(m_PetModel);
		}
		m_PetModel = null;
	}
	#endregion
	
	#region 重复使用特效模板背景Bg
	/// <summary>
	/// Clones m_EffectBg and leaves the template untouched. The copy sits at the panel's origin
	/// with zero scale, so it stays invisible until something scales it.
	/// </summary>
	public void CloneEffectBg()
	{
		DestoryEffectBgCopy();
		
		if(m_EffectBg)
		{
			m_EffectBgCopy = GameObject.Instantiate(m_EffectBg) as GameObject;
			m_EffectBgCopy.transform.parent = gameObject.transform;
			m_EffectBgCopy.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			m_EffectBgCopy.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
			m_EffectBgCopy.SetActive(true);
		}
	}
	
	public void DestoryEffectBgCopy()
	{
		if(m_EffectBgCopy)
		{
			Object.Destroy(m_EffectBgCopy);
		}
		m_EffectBgCopy = null;
	}
	#endregion
	
	/// <summary>
	/// Restarts every tween under the panel from its beginning by zeroing tweenFactor, snapping the
	/// object to the start value and playing forward. Scale tweens snap to zero rather than to
	/// their from value.
	/// </summary>
	public void OnPlayTweenAnimation()
	{
		
		// GetComponentsInChildren without arguments skips inactive objects, so their tweens are
		// not restarted.
		TweenPosition[] tweenPositions = gameObject.GetComponentsInChildren<TweenPosition>();
		TweenAlpha[] tweenAlphas = gameObject.GetComponentsInChildren<TweenAlpha>();
		TweenScale[] tweenScales = gameObject.GetComponentsInChildren<TweenScale>();
		
		for(int i=0; i<tweenPositions.Length; i++)
		{
			tweenPositions[i].tweenFactor = 0;
			tweenPositions[i].gameObject.transform.localPosition = tweenPositions[i].from;
			tweenPositions[i].PlayForward();
		}
		
		for(int i=0; i<tweenAlphas.Length; i++)
		{
			tweenAlphas[i].tweenFactor = 0;
			
			UILabel label = tweenAlphas[i].gameObject.GetComponent<UILabel>();
			if(label != null)
			{
				label.alpha = tweenAlphas[i].from;
			}
			
			UISprite sP = tweenAlphas[i].gameObject.GetComponent<UISprite>();
			if(sP != null)
			{
				sP.alpha = tweenAlphas[i].from;
			}
			
			tweenAlphas[i].PlayForward();
		}
		
		for(int i=0; i<tweenScales.Length; i++)
		{
			tweenScales[i].tweenFactor = 0;
			tweenScales[i].gameObject.transform.localScale = Vector3.zero;
			tweenScales[i].PlayForward();
		}
	}
}
