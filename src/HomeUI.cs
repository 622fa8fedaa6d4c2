/*
 * Keeps a static handle to the live home screen, stops the UI camera from holding too many panels,
 * and opens or hides panels on request. Awake and OnDestroy set and clear the handle that Instance
 * returns. Every frame, once the camera's child count reaches the cap, DeleteObject destroys
 * inactive panels from a fixed name list, skipping any that UIMgr still lists. ShowPanel builds a
 * panel from a Resources prefab the first time it is shown, parents it under the same camera, and
 * then only toggles it.
 */
using UnityEngine;
public class HomeUI : MonoBehaviour {
    static HomeUI s_home = null;
    int frameTime;
    // 同屏最大面板数
    int maxNum = 20;

    /// <summary>
    /// Names must match child names exactly for FindChild. Array order is the deletion priority,
    /// because the loop stops once enough panels are gone.
    /// </summary>
    string[] DestroyList = {
		"MailDetailWnd(Clone)",
		"MailWnd(Clone)",
		"$RoleWnd(Clone)",
		"SkillWnd(Clone)",
		"MallPanel(Clone)",
		"ConfigWnd(Clone)",
		"ranklist(Clone)",
		"MagicTowerPanel2(Clone)",
		"FriendWnd(Clone)",
		"SpellWnd(Clone)",
		"SpellBagWnd(Clone)",
		"SpellSelectWnd(Clone)",
		"PetListPnl(Clone)",
		"PetBigTipPnl(Clone)",
		"PetWarPnl(Clone)",
		"ActivityOnline(Clone)",
		"AwardCenterWnd(Clone)",
		"EverydayAwardWnd(Clone)",
		"LevelAwardWnd(Clone)",
		"EverydayFoodsWnd(Clone)",
		"PvpCenterPanel(Clone)",
		"WorldHeroesWnd(Clone)",
		"ChaosEnterPanel(Clone)",
		"ChaosDescWnd(Clone)",
		"pvpmain(Clone)",
		"ActBaseWnd(Clone)",
		"TeamFight(Clone)",
		"FmTowerWnd(Clone)",
		"PTWnd(Clone)",
		"GoldFingerPanel(Clone)",
		"MissionPanel2(Clone)",
		"BranchMissionPanel2(Clone)",
		"$LevelPrepareWnd(Clone)",
		"$CampaignWnd(Clone)",
		"GuildMainWnd(Clone)",
		"GuildAct(Clone)",
		"GuildRoomWnd(Clone)",
		"GuildShopWnd(Clone)",
		"GuildScienceTechWnd(Clone)",
		"GuildParty(Clone)",
		"PetGrowPnl(Clone)",
		"GuildPartyDetail(Clone)",
		"GuildPrayWnd(Clone)"
    };

    // Use this for initialization
    void Start() {
        // 高端手机同屏最大30个界面
        if (CommonMemmory.isGoodMobile) {
            maxNum = 30;
        }
        
        // The flag lives on EyeSDK, so the banner is shown at most once while it stays true, even
        // across new HomeUI instances.
        if (EyeSDK.IsLogined() && !EyeSDK.bBanner) {
            EyeSDK.bBanner = true;
            EyeSDK.ShowFullBanner("F");
        }
    }

    void DeleteObject() {
        // 同屏个数限制
        if(Singleton<sdGlobalDatabase>.Instance.UICamera.transform.childCount < maxNum)
            return;
        try {
            int nNum = 0;
            // Example: 25 children with maxNum 20 gives 5, which the next step raises to 10, so
            // one pass removes up to 10 eligible panels.
            int nDelNum = Singleton<sdGlobalDatabase>.Instance.UICamera.transform.childCount - maxNum;
            // 限制最小删除个数
            nDelNum = nDelNum < 10 ? 10 :nDelNum;
            
            bool bDestroyObj = false;
            Transform t = null;
            for(int i = 0; i < DestroyList.Length; ++ i) {
                t = Singleton<sdGlobalDatabase>.Instance.UICamera.transform.FindChild(DestroyList[i]);
                // A window still on the UI list comes back when the one over it closes.
                if(t != null && !t.gameObject.activeInHierarchy && !UIMgr.Is_in_ui_list(t.GetComponent<CBaseUI>())) {
					// Only panels that pass the test above count toward the limit. Active ones, or
					// ones still listed, are skipped without using up a slot.
					if (nNum >= nDelNum)
						break;

                    // DestroyImmediate removes the panel now rather than at the end of the frame,
                    // so the next child count already reflects it.
                    DestroyImmediate(t.gameObject);
                    nNum++;
                    bDestroyObj = true;
                }
			}
            t = null;
        } catch(System.Exception e) {
            Debug.Log(e);
        }
    }
     /// <summary>
     /// Uses no HomeUI state. It only needs sdGameLevel.instance and the database's finger object
     /// to exist when called.
     /// </summary>
     public static void CloseWindow(){
          sdGameLevel.instance.isChangeUIShaderDir = false;
          sdGameLevel.instance.FadeBgm(Fade.In);
          Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);

     }
    // Update is called once per frame
    void Update() {
        frameTime++;
        // Below the cap DeleteObject returns after one childCount read, so running it every frame
        // costs little.
        DeleteObject();
    }

    public static HomeUI Instance {
        get {
            return s_home;
        }
    }

    void Awake() {
        s_home = this;
    }

    void OnDestroy() {
        s_home = null;
    }

    /// <summary>
    /// 显示控制
    /// </summary>
    public static void ShowPanel<T>(bool bShow, ref T t ,string path) where T : MonoBehaviour{
        // A null reference with bShow false creates nothing, so hiding a panel that was never
        // opened does nothing.
        if (t == null) {
            if (!bShow)
                return;

            GameObject prefab = GameObject.Instantiate(Resources.Load(path)) as GameObject;
            prefab.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
            prefab.SetActive(false);

            // This is written back through ref, so the caller's field caches the component and
            // later calls skip loading. T must be on the prefab's root.
            t = prefab.GetComponent<T>();
            t.transform.localScale = Vector3.one;
            t.transform.localPosition = Vector3.zero;
            prefab = null;
        }
        t.gameObject.SetActive(bShow);
    }  
}
