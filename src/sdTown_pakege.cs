/*
 * Banner click handler: each banner carries a BannerType in panelType, and a click opens the
 * window mapped to that type, from gacha, pet shop and mall tabs to world map, dungeons and world
 * boss. Clicks are refused with a message until the guide manager reports its UI as open.
 */
using UnityEngine;
using static CliProto;
using AssemblyCSharp;

public class sdTown_pakege : MonoBehaviour
{
    public eyeBannerLoopScroll.BannerType panelType;

    void OnClick()
    {
        // While IsUIOpen is false the click only shows a message line and logs a warning; nothing
        // opens.
        if (Singleton<sdGuideMgr>.Instance.IsUIOpen() == false)
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("6591"), MSGCOLOR.Yellow);
            Debug.LogWarning("Guide is not finish - banner click can't work");
            return;
        }

        // None opens nothing; a value without its own case falls to default and is only logged.
        switch (panelType)
        {
            case eyeBannerLoopScroll.BannerType.None:
                {
                    //do not active panel
                }
                break;
            
            case eyeBannerLoopScroll.BannerType.Lottery:
                {
                    UIMgr.Show(eUI.SELECT_GACHA);
                }
                break;

            case eyeBannerLoopScroll.BannerType.Avatar:
                {
                    Singleton<sdUICharacter>.Instance.ShowAvatarGachaWnd();
                }
                break;
            
            case eyeBannerLoopScroll.BannerType.PetShop:
                {
                    Singleton<sdUICharacter>.Instance.ShowPetShop();
                }
                break;

            // Mall, Vip, Charge and Month open the same mall panel, each on a different tab, with
            // null as the first argument.
            case eyeBannerLoopScroll.BannerType.Mall:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_MALL);
                }
                break;

            case eyeBannerLoopScroll.BannerType.Vip:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_VIP);
                }
                break;

            case eyeBannerLoopScroll.BannerType.Charge:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.TAB_NAME_CHARGE);
                }
                break;

            case eyeBannerLoopScroll.BannerType.Month:
                {
                    Singleton<sdMallManager>.Instance.ActiveMainPanel(null, MallPanel.TabName.Tab_NAME_MONTH);
                }
                break;
            case eyeBannerLoopScroll.BannerType.ShowPopup:
                {
                    // Marks the login-period popups for showing, then shows them filtered by the
                    // main character's level.
                    UIPopupWWWSingleton<UIPopupWWWManager>.Instance.SetShowPopup(eWWWShowPeriodType.LOGIN);
                    UIPopupWWWSingleton<UIPopupWWWManager>.Instance.ShowPopupByPeriodType(eWWWShowPeriodType.LOGIN, Singleton<sdGlobalDatabase>.Instance.mainChar.Property.Level);
                }
                break;
            case  eyeBannerLoopScroll.BannerType.Worldmap:
                {
                    // Reaches the world map through the town UI's sdTown component, so that object
                    // must carry one.
                    Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().ShowWorldmap(false);
                }
                break;
            case eyeBannerLoopScroll.BannerType.PartyDungeon:
                {
                    Singleton<sdUICharacter>.Instance.ShowTeamCopyWnd(eUI_PARTYDUNGEON_PANELINDEX.SYNCPARTY_SELECTMODE);
                }
                break;
            case eyeBannerLoopScroll.BannerType.DailyDungoen:
                {
                    Singleton<sdUICharacter>.Instance.ShowDailyDungeonUI(true);
                }
                break;
            case eyeBannerLoopScroll.BannerType.Raid:
                {
                    Singleton<sdActGameControl>.Instance.ActiveWorldBossWnd();
                }
                break;
            default:
                {
                    Debug.Log("is Empty Panel number");
                }
                break;
        }
    }

    public int m_iIdx;
}
