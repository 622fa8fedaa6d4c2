/*
 * Scales an icon by its horizontal distance from the centre of its parent panel's clip range and
 * shows a hair sprite picked by gender, style and colour. Start looks up CreateChar on the
 * assigned window, and Update runs every frame, resizing the icon and refreshing the sprite while
 * it is active. The m_iCur fields cache the last combination shown so unchanged values skip the
 * atlas lookup.
 */
using UnityEngine;

public class DragPanelHairColorIcon : DragPanelIcon {
	
	
	 public GameObject m_CreateCharWnd;
	 protected CreateChar m_CreateChar;
	
	
	public int Gender{
		get {  return m_iGender; }
		set {  m_iGender = value; }
	}
	
	public int HairStyle{
		get {  return m_iHairStyle; }
		set {  m_iHairStyle = value; }
	}
	
	public int HairColor{
		get {  return m_iHairColor; }
		set {  m_iHairColor = value; }
	}

	protected int m_iGender = 0;
	protected int m_iHairStyle = 0;
	protected int m_iHairColor = 0;
	
	protected int m_iCurGender = -1;
	protected int m_iCurHairStyle = -1;
	protected int m_iCurHairColor = -1;
	
	protected int m_iCurFaceType = -1;
	
	protected override void Start() {
		
		base.Start();
		
		if( m_CreateCharWnd ){
			m_CreateChar = m_CreateCharWnd.GetComponent<CreateChar>();
		}
	}
	
	protected override void Update()
	{
		Vector4 r = transform.parent.GetComponent<UIPanel>().clipRange;
		float x = gameObject.transform.localPosition.x;
		float disX = Mathf.Abs(x-r.x);
		// The ratio reaches 1 at 1.5 default widths from the clip centre; it is clamped there.
		float r0 = disX/(mDefaultSize.x*1.5f);
		if(r0>1){
			r0 = 1f;
		}
		// Scale runs from 1.1 at the centre down to 0.6; e.g. disX of 0.75 widths gives r0 0.5 and
		// scale 0.85.
		float scale2 = (1f-r0)*0.5f+0.6f;
		
		gameObject.transform.localScale = mDefaultScale * scale2;
		// Dividing the collider size by the scale offsets the transform scaling applied just
		// above.
		gameObject.GetComponent<BoxCollider>().size = mDefaultSize/scale2;
		
		if( gameObject.activeInHierarchy ){
			UpdateHairIcon(m_iGender, m_iHairStyle, m_iHairColor);
		}
	}
	
	protected void UpdateHairIcon(int iGender, int iHairStyle, int iHairColor) {		
		// The early return compares the cache with the stored fields rather than the parameters.
		if( m_iCurGender==m_iGender &&
			m_iCurHairStyle==m_iHairStyle &&
			m_iCurHairColor==m_iHairColor){
			return;
		}
		
		if(null==m_CreateChar){
			return;
		}
		
		UIAtlas hairAtlas = m_CreateChar.GetHairAtlas( iGender, iHairStyle, iHairColor );
		if( hairAtlas==null){
			return;
		}
		// Gender 1 counts styles upward, other genders downward from 8; e.g. style 2, colour 0
		// gives "3-1" or "6-1".
		int iHairStyleIndex = 0;
		if( iGender==1 ){
			iHairStyleIndex = iHairStyle+1;
		}else{
			iHairStyleIndex = 8-iHairStyle;
		}
		int iHairColorIndex = iHairColor+1;
		
		string sprName = string.Format( "{0}-{1}", iHairStyleIndex, iHairColorIndex );
		UISprite spr = gameObject.GetComponent<UISprite>();
		if(spr){
			spr.atlas = hairAtlas;
			spr.spriteName = sprName;
			// The cache is only updated once a sprite was set, so a missing sprite makes the next
			// frame try again.
			m_iCurGender = iGender;
			m_iCurHairStyle = iHairStyle;
			m_iCurHairColor = iHairColor;
		}			
	}
}
