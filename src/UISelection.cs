/*
 * Marks a clickable item as selected, either by moving a shared frame object onto it or by
 * swapping a sprite name, and DeatctiveSelect undoes that mark.
 */
using UnityEngine;

public class UISelection : MonoBehaviour {
	public enum SELECT_TYPE
	{
		Fix_Prefab,
		Slide_Sprite
		
	}
	public SELECT_TYPE m_Type = SELECT_TYPE.Fix_Prefab;
	public Transform m_SelectFrame =null;
	public UISprite m_TargetSprite = null;
	public string m_SelectString;
	public string m_UnSelectString;
	public eyeUISelectionGroup m_SelectionGroup = null;
	// Use this for initialization
	void Start () 
	{
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void DeatctiveSelect()
	{
		switch(m_Type)
		{
		case SELECT_TYPE.Fix_Prefab:
			m_SelectFrame.gameObject.SetActive(false);
			break;
		case SELECT_TYPE.Slide_Sprite:
			m_TargetSprite.spriteName = m_UnSelectString;
			break;
		}
	}
	void OnClick()
	{
		switch(m_Type)
		{
		case SELECT_TYPE.Fix_Prefab:
			// This copies localPosition, so the frame sits over this item only when both share the
			// same parent space.
			m_SelectFrame.localPosition = this.gameObject.transform.localPosition;
			m_SelectFrame.gameObject.SetActive(true);

			break;
		case SELECT_TYPE.Slide_Sprite:
			// The group is notified before this item's sprite changes to the selected name.
			m_SelectionGroup.NotifySelected();
			m_TargetSprite.spriteName = m_SelectString;
			break;
		}
	}
}
