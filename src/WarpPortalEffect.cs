using UnityEngine;

/// <summary>
/// Label over a warp portal showing its title and player count.
/// </summary>
public class WarpPortalEffect : MonoBehaviour {
	TextMesh title;
	TextMesh titleBG;
	UILabel LB_title;

	public int ServerIndex { get; set; }
	void Awake(){
		LB_title = this.transform.FindChild("Title/Lbl_Text").GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// A tap on the portal walks the hero to it; the portal's panel opens on arrival.
	/// </summary>
	void OnClick(){
		FingerControl finger = Singleton<sdGlobalDatabase>.Instance.GetFingerControl();
		finger.mPlayerAutoState.SetPoint(transform.position, finger, Singleton<WarpPortalPanel>.Instance.WarpPortal_MoveEndCB, ServerIndex);
	}

	/// <summary>
	/// Text reads "title(cur/max)", e.g. "Gate(12/50)". The portal entry for serverIndex is
	/// dereferenced without a null check.
	/// </summary>
	public void Refresh(int serverIndex){
		CliProto.SPortalAppearInfo portal = Singleton<WarpPortalPanel>.Instance.GetPortal (serverIndex);
		LB_title .text = string.Format("{0}({1}/{2})",EyeGlobal.Get_string_from_byte(portal.m_Title),portal.m_CurCount,portal.m_MaxCount);
	}
}
