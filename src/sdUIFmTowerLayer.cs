/*
 * Draws one floor of a tower list: a number label, a background, type badges, and several effect
 * objects whose look depends on a configured tower type and on where the floor sits relative to a
 * given floor. SetTowerInfo first switches off the shared effects, then reads "TowerType" from
 * sdConfDataMgr and picks one of three looks (current, above, passed) for type 0, 1 or 2.
 * SetTowerLayerDeadAnm and SetTowerLayerReliveAnm reuse the id stored by SetTowerInfo and animate
 * the FX_Biankuan texture width between 100 and 0 with its TweenWidth. DeadFinish runs when the
 * shrinking tween ends and hides the frame again.
 */
using UnityEngine;

public class sdUIFmTowerLayer : MonoBehaviour
{
	/// <summary>
	/// Holds the id after the over-30 adjustment in SetTowerInfo; SetTowerLayerDeadAnm reads it to
	/// look up the type again, and it is 0 if SetTowerInfo never ran.
	/// </summary>
	public	int			m_iTowerID;
	/// <summary>
	/// Set true only when the floor equals the finger floor and its type is 0, 1 or 2; every
	/// successful call to SetTowerInfo past the negative check clears it first.
	/// </summary>
	public	bool		m_bSelectLayer = false;
	
	public GameObject	bg;							//塔背景
	public GameObject	num;						//塔编号
	public GameObject	fire;						//火焰
	public GameObject	icon;						//塔类型图标
	public GameObject	typeKill;					//击杀塔
	public GameObject	typeBuff;					//加成塔
	public GameObject	typeBuffDis;				//加成塔失效
	public GameObject	typeBox;					//宝箱塔

	public GameObject	Fx_Huo;						//火花特效
	public GameObject	FX_Xing;					//星星特效
	public GameObject	FX_Biankuan;				//边框边缘特效
	public GameObject	FX_Baoxiang;				//宝箱边框特效
	
	/// <summary>
	/// Shared by every instance as the TweenWidth duration, in seconds, for both the dying and
	/// reviving frame animations.
	/// </summary>
	public static float m_fMoveSpeed = 0.3f;

	void Awake()
	{
		
	}

	void Start()
	{
	}

	void Update()
	{
	}

	/// <summary>
	/// Every id is compared with iFingerTowerID: equal gives the highlighted look, greater the lit
	/// look, smaller the greyed look.
	/// </summary>
	public void SetTowerInfo(int iTowerID , int iFingerTowerID)
	{
		// A negative id returns before any effect is reset, so the layer keeps whatever it showed
		// before.
		if (iTowerID < 0) { return; }
		// Ids above 30 are shifted down by 5, e.g. 33 becomes 28, and the shifted value is used
		// for both the config lookup and the comparisons.
		if (iTowerID > 30)	{ iTowerID = iTowerID - 5; }

		m_iTowerID = iTowerID;
		int iFingerLayer = iFingerTowerID;
		m_bSelectLayer = false;

		//关闭火花特效
		if (Fx_Huo)
		{
			Fx_Huo.SetActive(false);
		}

		//关闭边框
		if (FX_Biankuan)
		{
			GameObject FX_BiankuanTexture = FX_Biankuan.transform.FindChild("Texture").gameObject;
			// The dead and relive tweens change this width, so it is put back to 100 before the
			// frame is hidden.
			FX_BiankuanTexture.GetComponent<UITexture>().width = 100;
			FX_Biankuan.SetActive(false);
		}

		//关闭星星
		if (FX_Xing)
		{
			FX_Xing.SetActive(false);
		}

		//关闭宝箱
		if (FX_Baoxiang)
		{
			FX_Baoxiang.SetActive(false);
		}

		//关闭加成塔失效图标
		if (typeBuffDis)
		{
			typeBuffDis.SetActive(false);
		}

		// With no TowerType entry the method stops here, after the effects are off but before the
		// number and badges are touched.
		string TowerType = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(m_iTowerID, "TowerType");
		if (TowerType == string.Empty)
		{
			return;
		}

		//刷新塔编号
		if (num)
		{
			num.GetComponent<UILabel>().text = m_iTowerID.ToString();
			// Floors at or above the finger floor get a yellow number; lower floors get grey.
			if (m_iTowerID >= iFingerLayer)
			{
				num.GetComponent<UILabel>().color = new Color(180f / 255f, 170f / 255f, 0, 1);
			}
			else
			{
				num.GetComponent<UILabel>().color = new Color(105f / 255f, 105f / 255f, 105f / 255f, 1);
			}
		}

		//刷新塔状态
		int iType = int.Parse(TowerType);
		// int.Parse throws on a non-numeric TowerType; a numeric value other than 0, 1 or 2 leaves
		// the badges and background as they were.
		if (iType == 0)		//击杀塔状态
		{
			// The equal and greater branches of type 0 draw the same look; only the equal one
			// marks the layer as selected.
			if (m_iTowerID == iFingerLayer)
			{
				m_bSelectLayer = true;
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true);	}
				if (typeKill)
				{
 					typeKill.GetComponent<UISprite>().spriteName = "3";
 					sdKeyFrameAni kfa = typeKill.GetComponent<sdKeyFrameAni>();
 					if (kfa != null) { kfa.enabled = true; }
 					typeKill.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "12"; }
			}
			else if (m_iTowerID > iFingerLayer)
			{
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true); }
				if (typeKill)
				{
					typeKill.GetComponent<UISprite>().spriteName = "3";
					sdKeyFrameAni kfa = typeKill.GetComponent<sdKeyFrameAni>();
					if (kfa != null) { kfa.enabled = true; }
					typeKill.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "12"; }
			}
			else if (m_iTowerID < iFingerLayer)
			{
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16b";}
				if (fire)					{ fire.SetActive(false); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(false);	}
				if (typeKill)				
				{
					typeKill.GetComponent<UISprite>().spriteName = "3b";
					sdKeyFrameAni kfa = typeKill.GetComponent<sdKeyFrameAni>();
					if (kfa != null) { kfa.enabled = false; }
					typeKill.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "12b"; }
			}
		}
		else if (iType == 1)		//宝箱塔状态
		{
			if (m_iTowerID == iFingerLayer)
			{
				m_bSelectLayer = true;
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true);	}
				// For a chest floor the current one shows the edge frame, while floors above show
				// the chest effect instead.
				if (FX_Biankuan)			{ FX_Biankuan.SetActive(true); }
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				
				{
					typeBox.GetComponent<UISprite>().spriteName = "2";
					typeBox.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "13"; }
			}
			else if (m_iTowerID > iFingerLayer)
			{
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true);	}
				if (FX_Baoxiang)			{ FX_Baoxiang.SetActive(true); }
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				
				{
					typeBox.GetComponent<UISprite>().spriteName = "2";
					typeBox.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "13"; }
			}
			else if (m_iTowerID < iFingerLayer)
			{
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16b";}
				if (fire)					{ fire.SetActive(false); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(false);	}
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				
				{
					// Passed chest floors use the "4b" box sprite and the same "12b" icon as a
					// passed kill floor.
					typeBox.GetComponent<UISprite>().spriteName = "4b";
					typeBox.SetActive(true);
				}
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "12b"; }
			}
		}
		else if (iType == 2)		//加成塔状态
		{
			if (m_iTowerID == iFingerLayer)
			{
				m_bSelectLayer = true;
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true);	}
				if (FX_Xing)				{ FX_Xing.SetActive(true);	}	
				if (FX_Biankuan)			{ FX_Biankuan.SetActive(true); }
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (typeBuff)				{ typeBuff.SetActive(true);	}
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "14"; }
			}
			else if (m_iTowerID > iFingerLayer)
			{
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16"; }
				if (fire)					{ fire.SetActive(true); }
				if (Fx_Huo)					{ Fx_Huo.SetActive(true);	}
				if (FX_Xing)				{ FX_Xing.SetActive(true);	}	
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (typeBuff)				{ typeBuff.SetActive(true);	}
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "14"; }
			}
			else if (m_iTowerID < iFingerLayer)
			{
				// Fx_Huo is not touched here because the resets at the top already turned it off.
				if (bg)						{ bg.GetComponent<UISprite>().spriteName = "16b"; }
				if (fire)					{ fire.SetActive(false); }
				if (typeKill)				{ typeKill.SetActive(false); }
				if (typeBox)				{ typeBox.SetActive(false); }
				if (typeBuff)				{ typeBuff.SetActive(false); }
				if (typeBuffDis)			{ typeBuffDis.SetActive(true); }
				if (icon)					{ icon.GetComponent<UISprite>().spriteName = "14b"; }
			}
		}
	}

	/// <summary>
	/// Greys the layer out like a passed floor for its stored type, then shrinks the edge frame
	/// from width 100 to 0.
	/// </summary>
	public void SetTowerLayerDeadAnm()
	{
		//关闭火花特效
		if (Fx_Huo)				{ Fx_Huo.SetActive(false);	}
		//关闭星星
		if (FX_Xing)			{ FX_Xing.SetActive(false);	}
		//关闭宝箱
		if (FX_Baoxiang)		{ FX_Baoxiang.SetActive(false);}
		//关闭加成塔失效图标
		if (typeBuffDis)		{ typeBuffDis.SetActive(false); }

		// Uses m_iTowerID as last set by SetTowerInfo; an empty TowerType returns before the frame
		// animation.
		string TowerType = sdConfDataMgr.Instance().GetFmTowerValueByStringKey(m_iTowerID, "TowerType");
		if (TowerType == string.Empty)
		{
			return;
		}

		//刷新塔状态
		int iType = int.Parse(TowerType);
		if (iType == 0)		//击杀塔状态
		{
			if (bg)					{ bg.GetComponent<UISprite>().spriteName = "16b";}
			if (fire)				{ fire.SetActive(false); }
			if (Fx_Huo)				{ Fx_Huo.SetActive(false);	}
			if (typeKill)
			{				
				typeKill.GetComponent<UISprite>().spriteName = "3b";
				sdKeyFrameAni kfa = typeKill.GetComponent<sdKeyFrameAni>();
				if (kfa != null) { kfa.enabled = false; }
				typeKill.SetActive(true);
			}
			if (typeBuff)			{ typeBuff.SetActive(false); }
			if (typeBox)			{ typeBox.SetActive(false); }
			if (icon)				{ icon.GetComponent<UISprite>().spriteName = "12b"; }
		}
		else if (iType == 1)		//宝箱塔状态
		{
			if (bg)					{ bg.GetComponent<UISprite>().spriteName = "16b";}
			if (fire)				{ fire.SetActive(false); }
			if (Fx_Huo)				{ Fx_Huo.SetActive(false);	}
			if (typeKill)			{ typeKill.SetActive(false); }
			if (typeBox)			
			{
				typeBox.GetComponent<UISprite>().spriteName = "4b";
				typeBox.SetActive(true);
			}
			if (typeBuff)			{ typeBuff.SetActive(false); }
			if (icon)				{ icon.GetComponent<UISprite>().spriteName = "12b"; }
		}
		else if (iType == 2)		//加成塔状态
		{
			if (bg)					{ bg.GetComponent<UISprite>().spriteName = "16b"; }
			if (fire)				{ fire.SetActive(false); }
			if (typeKill)			{ typeKill.SetActive(false); }
			if (typeBox)			{ typeBox.SetActive(false); }
			if (typeBuff)			{ typeBuff.SetActive(false); }
			if (typeBuffDis)		{ typeBuffDis.SetActive(true); }
			if (icon)				{ icon.GetComponent<UISprite>().spriteName = "14b"; }
		}

		//边框动画
		if (FX_Biankuan)
		{
			GameObject FX_BiankuanTexture = FX_Biankuan.transform.FindChild("Texture").gameObject;
			FX_BiankuanTexture.GetComponent<UITexture>().width = 100;
			// The frame is shown here even if it was hidden, so the shrink is visible.
			FX_Biankuan.SetActive(true);
			TweenWidth TW = FX_BiankuanTexture.GetComponent<TweenWidth>();

			if (TW != null)
			{
				// DeadFinish is attached to the tween so the frame is hidden and reset once the
				// shrink ends.
				TW.AddOnFinished(new EventDelegate(DeadFinish));
				TW.from = 100;
				TW.to = 0;
				TW.delay = 0;
				TW.duration = m_fMoveSpeed;
				// Setting tweenFactor to 0 before PlayForward makes the tween start again from its
				// from value, even if it ran before.
				TW.tweenFactor = 0;
				TW.enabled = true;
				TW.PlayForward();
			}
		}
	}

	/// <summary>
	/// Hides the frame and puts its texture back to width 100, so a later ShowTowerLayerSelectAnm
	/// or SetTowerInfo starts from full width.
	/// </summary>
	void DeadFinish()
	{
		//边框动画
		if (FX_Biankuan)
		{
			FX_Biankuan.SetActive(false);
			GameObject FX_BiankuanTexture = FX_Biankuan.transform.FindChild("Texture").gameObject;
			FX_BiankuanTexture.GetComponent<UITexture>().width = 100;
		}
	}

	/// <summary>
	/// Grows the edge frame from width 0 to 100 over m_fMoveSpeed seconds and leaves it visible.
	/// </summary>
	public void SetTowerLayerReliveAnm()
	{
		//边框动画
		if (FX_Biankuan)
		{
			GameObject FX_BiankuanTexture = FX_Biankuan.transform.FindChild("Texture").gameObject;
			FX_BiankuanTexture.GetComponent<UITexture>().width = 0;
			FX_Biankuan.SetActive(true);
			TweenWidth TW = FX_BiankuanTexture.GetComponent<TweenWidth>();

			if (TW != null)
			{
				// Detaches DeadFinish first, otherwise the end of this growing tween would hide
				// the frame it just revealed.
				TW.RemoveOnFinished(new EventDelegate(DeadFinish));
				TW.from = 0;
				TW.to = 100;
				TW.delay = 0;
				TW.duration = m_fMoveSpeed;
				TW.tweenFactor = 0;
				TW.enabled = true;
				TW.PlayForward();
			}
		}
	}

	/// <summary>
	/// Shows the edge frame at full width at once, with no tween.
	/// </summary>
	public void ShowTowerLayerSelectAnm()
	{
		//边框动画
		if (FX_Biankuan)
		{
			GameObject FX_BiankuanTexture = FX_Biankuan.transform.FindChild("Texture").gameObject;
			FX_BiankuanTexture.GetComponent<UITexture>().width = 100;
			FX_Biankuan.SetActive(true);
		}
	}
}
