/*
 * A page button in a pager that shows five pages per group. The zero-based page number is CurGroup
 * * 5 + Index, and the label shows it one-based.
 */
using UnityEngine;

public class eyeGuildPage : MonoBehaviour
{
    public UILabel label;
    public UISprite FrameSprite;

    public string ActiveSpriteName;
    public string DeactiveSpriteName;

	public System.Action<int> SendPageReq;

    public sdGuildViewWnd Wnd { get; set; }
    public int Index { get; set; }

    public void ClickPage()
    {
        // With group 2 and index 3, the page is 13 and the label reads "14". A page at or beyond
        // MaxPage shows a message and no request is sent.
        int page = Wnd.CurGroup * 5 + Index;
        if (page > sdGuildViewWnd.MaxPage - 1)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6328"), Color.yellow);
            return;
        }
        
		SendPageReq(page);
    }

    public void Refresh()
    {
        if (null == label)
            return;
        int num = Wnd.CurGroup * 5 + Index + 1;
        label.text = num.ToString();
    }

    /// <summary>
    /// Active and Deactive switch the toggle on or off together with the frame sprite.
    /// </summary>
    public void Active()
    {
        GetComponent<UIToggle>().enabled = true;
        FrameSprite.spriteName = ActiveSpriteName;
    }

    public void Deactive()
    {
        GetComponent<UIToggle>().enabled = false;
        FrameSprite.spriteName = DeactiveSpriteName;
    }
}
