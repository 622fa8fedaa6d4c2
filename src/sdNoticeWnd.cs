/*
 * Shows a notice message in a scrollable label. ShowInfo turns literal backslash-n pairs into line
 * breaks and sizes the label's collider to the text height. It then resets the drag panel's scroll
 * offset and enables dragging and the scroll bar only when the text is taller than the clip area.
 * RefreshSize switches between a compact and a full layout using fixed positions and sizes found
 * by name under noticeWnd(Clone).
 */
using UnityEngine;

public class sdNoticeWnd : MonoBehaviour
{
	public UILabel m_lb_info;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void RefreshSize(bool bMini)
	{
		GameObject wnd = GameObject.Find("noticeWnd(Clone)");
		GameObject sp_bg = wnd.transform.FindChild("Sprite_bg").gameObject;
		GameObject dragPanel = sp_bg.transform.FindChild("dragpanel").gameObject;
		GameObject lb_info = dragPanel.transform.FindChild("Label_info").gameObject;
		GameObject btn_close = wnd.transform.FindChild("Btn_noticeWnd_close").gameObject;
		GameObject arrow = wnd.transform.FindChild("ArrowBar").FindChild("sp_arrow2").gameObject;		

		// Compact uses a 500-high background and 350-high clip, full uses 600 and 450. In each,
		// the label's y sits at half the clip height, 175 or 225, so text starts at the clip's top
		// edge.
		if (bMini)
		{
			wnd.transform.localPosition   = new Vector3(0, -50, 0);
			sp_bg.transform.localPosition = new Vector3(0, 50, 0);

			UISprite sp_base = sp_bg.GetComponent<UISprite>();
			sp_base.height = 500;

			dragPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 620, 350);

			lb_info.transform.localPosition = new Vector3(-310, 175, 0);
			btn_close.transform.localPosition = new Vector3(0, -190, 0);
			arrow.transform.localPosition = new Vector3(1, -95, 0);
		}
		else
		{
			wnd.transform.localPosition   = Vector3.zero;
			sp_bg.transform.localPosition = new Vector3(0, 0, 0);

			UISprite sp_base = sp_bg.GetComponent<UISprite>();
			sp_base.height = 600;

			dragPanel.GetComponent<UIPanel>().clipRange = new Vector4(0, 0, 620, 450);

			lb_info.transform.localPosition = new Vector3(-310, 225, 0);
			btn_close.transform.localPosition = new Vector3(0, -290, 0);
			arrow.transform.localPosition = new Vector3(1, -195, 0);
		}
	}

	public void ShowInfo(string strMsg, bool bMini)
	{
		string strShowMsg = strMsg.Replace( "\\n", "\n" );
		m_lb_info.text = strShowMsg;

		BoxCollider boxC = m_lb_info.GetComponent<BoxCollider>();
		if( boxC != null )
		{
			// The collider spans the label's height with its center half that height below the
			// origin; a 600-high label gives center -300.
			boxC.size = new Vector3(boxC.size.x, m_lb_info.height, boxC.size.z);
			boxC.center = new Vector3(boxC.center.x, m_lb_info.height * -0.5f, boxC.center.z);
			
			GameObject dragPanelObj = m_lb_info.gameObject.transform.parent.gameObject;
			
			if(dragPanelObj != null)
			{
				UIPanel uiPanel = dragPanelObj.GetComponent<UIPanel>();
				
				if(uiPanel != null)
				{
					UIDraggablePanel dragPanel = dragPanelObj.GetComponent<UIDraggablePanel>();
					
					GameObject scrollBarObj = null;
					if(dragPanel != null)
					{
						dragPanel.transform.localPosition = Vector3.zero;
						Vector4 clip = uiPanel.clipRange;
						// Zeroing the panel position and clip offset together scrolls back to the
						// top.
						uiPanel.clipRange = new Vector4(0, 0, clip.z, clip.w);
						
						UIScrollBar scrollBar = dragPanel.verticalScrollBar;
						if(scrollBar != null)
						{
							scrollBarObj = scrollBar.gameObject;
						}
					}

					// Example: a 450-high clip and 600-high text enable the collider and scroll
					// bar; shorter text disables both.
					if (uiPanel.clipRange.w < m_lb_info.height)
					{
						boxC.enabled = true;
						if (scrollBarObj != null)
							scrollBarObj.SetActive(true);
					}
					else
					{
						boxC.enabled = false;
						if (scrollBarObj != null)
							scrollBarObj.SetActive(false);
					}
				}
			}
		}
	}

}
