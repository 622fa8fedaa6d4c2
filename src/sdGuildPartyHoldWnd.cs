/*
 * Lists each party type from dmdsguildconfig.guildparty as a card showing base EP, cost and a hold
 * button, and starts a party of the chosen type. Refresh builds or reuses a card named itemN for
 * config key N+1. HoldParty recovers N from the clicked card's name, checks cash costs, and
 * ClickHoadParty sends the open request with N+1. FadeOut starts a one-second cover fade, after
 * which Update fades in and shows the detail window and hides this window and the party window.
 */
using UnityEngine;

public class sdGuildPartyHoldWnd : MonoBehaviour
{
    private GameObject scrollview_hold;

    private UISprite sprite_cover;
    /// <summary>
    /// Fade duration in seconds, compared against m_fTime in Update.
    /// </summary>
    private float ms_FadeOutTime = 1.0f;
    private bool m_bFadeOut;
    private float m_fTime;

    /// <summary>
    /// Zero-based card index, stored by HoldParty for the ClickHoadParty callback. The config key
    /// and the request value are this index plus 1.
    /// </summary>
    private int guildPartyIndex;

    private void Awake()
    {
        GameObject go = GameObject.Find("GuildPartyHold(Clone)");
        GameObject btn_close = go.transform.FindChild("FullscreenFrame").FindChild("Sprite_close").gameObject;
        UIEventListener.Get(btn_close).onClick = CloseWnd;

        scrollview_hold = go.transform.FindChild("scroll view").gameObject;

        sprite_cover = go.transform.FindChild("Panel").FindChild("Sprite_cover").GetComponent<UISprite>();
    }

    private void OnEnable()
    {
        // Hides the cover on every enable so a reopened window is not left covered by an earlier
        // fade.
        sprite_cover.gameObject.SetActive(false);
    }

    private void CloseWnd(GameObject obj)
    {
        Singleton<sdUICharacter>.Instance.ShowGuildPartyHoldWnd(false);
    }
    
    public void FadeOut()
    {
        // The cover starts as fully transparent white before it is handed to the tween player.
        sprite_cover.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        sprite_cover.gameObject.SetActive(true);
        Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(sprite_cover.gameObject);
        m_fTime = 0.0f;
        m_bFadeOut = true;
    }

    void Update()
    {
        if (m_bFadeOut)
        {
            m_fTime += Time.deltaTime;
            // For example, frames of 0.6 s and 0.5 s reach 1.1 s and trigger the switch on the
            // second frame. The flag is cleared first, so the switch runs once.
            if (m_fTime >= ms_FadeOutTime)
            {
                m_bFadeOut = false;
                GameObject go = Singleton<sdUICharacter>.Instance.guildPartyDetail;
                if (go != null)
                {
                    sdGuildPartyDetail gpd = go.GetComponent<sdGuildPartyDetail>();
                    // If the detail window or its component is missing, the flag is already
                    // cleared and neither window changes.
                    if (gpd != null)
                    {
                        gpd.FadeIn();
                        CloseWnd(null);
                        if (Singleton<sdUICharacter>.Instance.guildPartyDetail != null)
                        {
                            Singleton<sdUICharacter>.Instance.guildPartyDetail.SetActive(true);
                        }
                        Singleton<sdUICharacter>.Instance.ShowGuildParty(false);
                    }
                }
            }
        }
    }

    public void Refresh()
    {
        sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");

        GameObject hold_item = scrollview_hold.transform.FindChild("item0").gameObject;

        int childCount = scrollview_hold.transform.childCount;

        int i = 0;
        // Card i reads config key i+1, so keys are expected to be 1..Count. A key absent from that
        // range leaves card i unchanged.
        for (; i < guildPartyList.Count; i++)
        {
            if (guildPartyList.ContainsKey(i + 1))
            {
                sdHashtable guildPartyInfo = guildPartyList[i + 1] as sdHashtable;
                GameObject go_item = null;
                UnityEngine.Transform t_item = scrollview_hold.transform.FindChild("item" + i.ToString());
                if (t_item != null)
                {
                    go_item = t_item.gameObject;
                }
                else
                {
                    go_item = GameObject.Instantiate(hold_item) as GameObject;
                    go_item.transform.parent = scrollview_hold.transform;
                    // Cloned cards sit 470 units right per index. For example, card 2 is at
                    // item0.x + 940.
                    go_item.transform.localPosition = new Vector3(hold_item.transform.localPosition.x + 470 * i, hold_item.transform.localPosition.y, hold_item.transform.localPosition.z);
                    go_item.transform.localRotation = Quaternion.identity;
                    go_item.transform.localScale = Vector3.one;
                }
                go_item.name = "item" + i.ToString();
                go_item.SetActive(true);
                // 拉派对按钮
                GameObject go_hold = go_item.transform.FindChild("Sprite_bottom").FindChild("btn_hold").gameObject;
                // Assigning onClick instead of adding to it means repeated Refresh calls do not
                // stack handlers.
                UIEventListener.Get(go_hold).onClick = HoldParty;
                // 派对名称
                UILabel ll_title = go_item.transform.FindChild("Sprite_title").FindChild("lb_title").GetComponent<UILabel>();
                // 派对中间的图：主办和参与
                UISprite sprite_middle = go_item.transform.FindChild("Sprite_middle").GetComponent<UISprite>();
                UISprite sprite_type = go_item.transform.FindChild("Sprite_middle").FindChild("Sprite_type").GetComponent<UISprite>();
                int type = (int)guildPartyInfo["Type"];
                // Only types T1 and T2 set the title, images, size and offset. Any other type
                // keeps whatever the reused card last showed.
                switch(type)
                {
                    case (int)HeaderProto.EGuildParty.GuildParty_T1:
                        ll_title.text = EyeLocale.GetLocalText("405");
                        sprite_middle.spriteName = "dc15";
                        sprite_type.width = 190;
                        sprite_type.height = 197;
                        sprite_type.gameObject.transform.localPosition = Vector3.zero;
                        sprite_type.spriteName = "dc18";
                        break;
                    case (int)HeaderProto.EGuildParty.GuildParty_T2:
                        ll_title.text = EyeLocale.GetLocalText("164");
                        sprite_middle.spriteName = "dc16";
                        sprite_type.width = 233;
                        sprite_type.height = 214;
                        sprite_type.gameObject.transform.localPosition = new Vector3(-16.0f, 3.0f, 0);
                        sprite_type.spriteName = "dc17";
                        break;
                }
                // 派对人数标签
                UILabel ll_sponsor = go_item.transform.FindChild("Sprite_bottom").FindChild("Label_hold").FindChild("Sprite").FindChild("Label").GetComponent<UILabel>();
                UILabel ll_participant = go_item.transform.FindChild("Sprite_bottom").FindChild("Label_join").FindChild("Sprite").FindChild("Label").GetComponent<UILabel>();
                UILabel ll_cost = go_item.transform.FindChild("Sprite_bottom").FindChild("Label_holdcost").FindChild("Label_cost").GetComponent<UILabel>();
                ll_sponsor.text = ((int)guildPartyInfo["SponsorBaseEP"]).ToString();
                ll_participant.text = ((int)guildPartyInfo["ParticipantBaseEP"]).ToString();
                ll_cost.text = ((int)guildPartyInfo["SponsorCostNum"]).ToString();
            }
        }
        // 找到多余的item，隐藏
        for (; i < childCount; i++)
        {
            UnityEngine.Transform go = scrollview_hold.transform.FindChild("item" + i.ToString());
            if (go != null)
            {
                go.gameObject.SetActive(false);
            }
        }
    }

    private void HoldParty(GameObject obj)
    {
        // The hold button sits two levels below its card (card, Sprite_bottom, btn_hold), so
        // parent.parent is the card. Substring(4) drops "item", so "item3" gives index 3 and
        // config key 4. int.Parse throws if the card name does not follow this pattern.
        GameObject item = obj.transform.parent.parent.gameObject;
        string str = item.name;
        str = str.Substring(4);
        guildPartyIndex = int.Parse(str);
      
        sdHashtable guildPartyList = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildparty");
        if (guildPartyList.ContainsKey(guildPartyIndex + 1))
        {
            sdHashtable guildPartyInfo = guildPartyList[guildPartyIndex + 1] as sdHashtable;
            HeaderProto.EMoneyType holdCostType = (HeaderProto.EMoneyType)(int)guildPartyInfo["SponsorCostType"];
            int holdCostNum = (int)guildPartyInfo["SponsorCostNum"];
            bool bMoneyEnough = true;
            // Only cash costs are checked here. Other currency types go straight to the request
            // without a client-side balance check.
            switch (holdCostType)
            {
                case HeaderProto.EMoneyType.MONEYTYPE_CASH:
                    {
                        if (!Singleton<sdUICharacter>.Instance.CheckMoney(holdCostType, (uint)holdCostNum))
                        {
                            Singleton<sdUICharacter>.Instance.ShowReChargeOkCanel();
                            bMoneyEnough = false;
                        }
                    }break;
                default:
                    break;
            }
            // 问是否确认拉派对
            if (bMoneyEnough)
            {
                if (holdCostType == HeaderProto.EMoneyType.MONEYTYPE_CASH)
                {
                    // Cash costs go through the mall's buy-with-cash prompt, which is given
                    // ClickHoadParty as its callback. Other costs send the request directly.
                    Singleton<sdMallManager>.Instance.ShowBuyWithCash(holdCostNum, ClickHoadParty, true);
                }
                else
                {
                    ClickHoadParty();
                }             
            }
        }
    }
    
    private void ClickHoadParty()
    {
        // The byte cast wraps once index + 1 exceeds 255.
        sdGuildMsg.Send_CS_GUILD_PARTY_OPEN_REQ((byte)(guildPartyIndex + 1));
    }
}
