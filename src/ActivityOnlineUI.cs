/*
 * A panel of online activities that keeps no state of its own: Awake finds its child panels,
 * labels, button and reward icons and stores them in the ActivityOnline singleton, which then
 * drives the display. Show asks for shop goods, refreshes the activity list and picks which
 * activity to open before playing the window animation. Hide clears the two event flags that Show
 * reads, so each later Show without those flags picks its own activity again.
 */
using UnityEngine;

public class ActivityOnlineUI : CBaseUI
{
    #region CBaseUI
    public override eUI Get_ui_type()
    {
        return eUI.EVENT;
    }
    public override void Show()
    {
        sdMysteryShopMsg.Send_COMMON_SHOP_GOODS_REQ(6);
        Singleton <ActivityOnline>.Instance.RefreshActivity();

        // idxnow counts only open activities, and stops once an open one passes CheckRewards.
        // Example: open A (fails), closed X, open B (fails), open C (passes) gives idxnow 2.
        int idxnow = 0;
        bool bFound = false;
        for (int i = 0; i < Singleton<ActivityOnline>.Instance.m_List_activity.Count; i++)
        {
            ActivityOnline.activityItem activity = Singleton <ActivityOnline>.Instance.m_List_activity[i];
            if (activity.bOpen)
            {
                if (Singleton<ActivityOnline>.Instance.CheckRewards(activity.ID))
                {
                    bFound = true;
                }
                else if (!bFound)
                {
                    idxnow++;
                }
            }
        }

        // When either event flag is set, the stored selectIdx wins over the computed index. If no
        // open activity passed CheckRewards, index 0 is chosen.
        if (Singleton <ActivityOnline>.Instance.IsOpenEvent || Singleton <ActivityOnline>.Instance.IsOpenEvent2)
        {
            Singleton<ActivityOnline>.Instance.ChooseActivity(Singleton<ActivityOnline>.Instance.selectIdx);
        }
        else
        {
            Singleton<ActivityOnline>.Instance.ChooseActivity(bFound ? idxnow : 0);
        }
        WndAni.ShowWndAniImm(gameObject, "FullscreenFrame/bg_grey");
        // panel_task is set in Awake; the null check covers Show running before it.
        if (Singleton <ActivityOnline>.Instance.panel_task != null)
            Singleton<ActivityOnline>.Instance.panel_task.transform.FindChild("Scroll View").GetComponent<UIScrollView>().ResetPosition();
        sdTownTopUI.ThisComponent().SetInfo(true, EyeLocale.GetLocalText("123"));
    }

    public override void Hide()
    {
        Singleton <ActivityOnline>.Instance.IsOpenEvent = false;
        Singleton <ActivityOnline>.Instance.IsOpenEvent2 = false;
        WndAni.HideWndAniImm(gameObject, false);
        HomeUI.CloseWindow();
        sdTownTopUI.ThisComponent().SetInfo(false, string.Empty);
    }

    public override bool Back()
    {
        return true;
    }

    #endregion

    void Awake()
    {
        // RefreshGood is added to the shop manager's event each time Awake runs, and no matching
        // removal appears here.
        Singleton<sdMysteryShopMgr>.Instance.RefreshGoodlist += new sdMysteryShopMgr.RefreshGoodlistEvent(Singleton<ActivityOnline>.Instance.RefreshGood);

        Singleton <ActivityOnline>.Instance.panel_desc = transform.FindChild("Sprite_middle_bg").FindChild("Sprite_right_description").gameObject;
        Singleton <ActivityOnline>.Instance.panel_task = transform.FindChild("Sprite_right_task").gameObject;
        Singleton <ActivityOnline>.Instance.panel_exchange = transform.FindChild("Sprite_right_exchange").gameObject;
        Singleton <ActivityOnline>.Instance.activityScrollView = transform.FindChild("Sprite_left_bg").FindChild("Scroll View");
        Singleton <ActivityOnline>.Instance.lb_date = transform.FindChild("Sprite_middle_bg").FindChild("Sprite").FindChild("lb_date").GetComponent<UILabel>();
        Singleton <ActivityOnline>.Instance.lb_desc = transform.FindChild("Sprite_middle_bg").FindChild("Sprite").FindChild("lb_description").GetComponent<UILabel>();
        Singleton <ActivityOnline>.Instance.lb_title = transform.FindChild("Sprite_middle_bg").FindChild("title_bg").FindChild("Label_title").GetComponent<UILabel>();
        Singleton <ActivityOnline>.Instance.obj_btn = transform.FindChild("Sprite_middle_bg").FindChild("btn_go").gameObject;
        Singleton <ActivityOnline>.Instance.npcSprite = transform.FindChild("Sprite_middle_bg").FindChild("Npc").gameObject.GetComponent<UISprite>();
        UIEventListener.Get(Singleton <ActivityOnline>.Instance.obj_btn).onClick = Singleton <ActivityOnline>.Instance.Go_Click;

        // Child objects are found by name "reward0", "reward1" and so on up to the array length
        // minus one, so the prefab must hold one child per slot.
        for (int i = 0; i < Singleton <ActivityOnline>.Instance.desc_rewards.Length; i++)
        {
            Singleton <ActivityOnline>.Instance.desc_rewards[i] = Singleton<ActivityOnline>.Instance.panel_desc.transform.FindChild("reward" + i).GetComponent<sdItemIcon>();
        }



        // Layout values for the reward icons come from the first two slots, so desc_rewards needs
        // at least two entries. The gap is the x distance between slots minus the icon size: with
        // x 0 and 100 and m_itemsize 80, m_gapx is 20.
        Singleton <ActivityOnline>.Instance.m_startPos = Singleton <ActivityOnline>.Instance.desc_rewards[0].gameObject.transform.localPosition;
        Singleton<ActivityOnline>.Instance.m_gapx = Singleton <ActivityOnline>.Instance.desc_rewards[1].gameObject.transform.localPosition.x -
            Singleton<ActivityOnline>.Instance.desc_rewards[0].gameObject.transform.localPosition.x 
            - Singleton<ActivityOnline>.Instance.m_itemsize;
    }
}
