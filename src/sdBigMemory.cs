/*
 * Sorts the device into memory tiers once per session, then uses the tier to keep UI bundles and
 * icon atlases loaded, to build a hidden BossShow panel, and to choose which UI roots get cleared
 * in place. PreInit sets the two static tier flags from the MemoryTest setting or, failing that,
 * from platform and memory size. Init and MarkUnloadBundleOnBigMemory both call PreInit first.
 * ClearNguiRootOnBigMemory reads the flags without calling PreInit, so it sees both as false until
 * one of those has run. The ClearSprite overloads detach a single sprite from its atlas.
 */
using UnityEngine;

public class sdBigMemory : MonoBehaviour
{
    /// <summary>
    /// As PreInit sets these, mBiggestMemory is only true together with mBiggerMemory. MemoryTest
    /// "2" sets both, and any Android device over 2100 MB also passes the 1200 MB test.
    /// </summary>
    public static bool mBiggerMemory = false;
    public static bool mBiggestMemory = false;
    /// <summary>
    /// Built by LoadBossShow and left inactive; null until that callback has run.
    /// </summary>
    public static GameObject mBossShow = null;
    public static GameObject mJiesuanWnd = null;
    
    void Awake()
    {
        
    }
    
    /// <summary>
    /// Makes PreInit work out the tier once; later calls keep the first result.
    /// </summary>
    private static bool mInited = false;
    void Update()
    {
        
    }
    
    private static void PreInit()
    {
        if(mInited)
        {
            return; 
        }
        mInited = true;
        // A non-empty MemoryTest setting replaces hardware detection entirely. "1" gives the
        // bigger tier and "2" gives both; any other value leaves both false and still skips the
        // checks below.
        if(sdConfDataMgr.Instance().GetSetting("MemoryTest")!=string.Empty)
        {
            if(sdConfDataMgr.Instance().GetSetting("MemoryTest") == "1"){
                mBiggerMemory = true;
            }
            if(sdConfDataMgr.Instance().GetSetting("MemoryTest") == "2"){
                mBiggerMemory = true;
                mBiggestMemory  = true;
            }
            return; 
        }
        
        // systemMemorySize is in megabytes. && binds tighter than ||, so this reads as (iPhone
        // over 600) or (Android over 1200). An iPhone with 1024 MB gets the bigger tier only,
        // because the biggest tier below is Android-only.
        if(Application.platform == RuntimePlatform.IPhonePlayer
            && SystemInfo.systemMemorySize>600
        || Application.platform == RuntimePlatform.Android
            && SystemInfo.systemMemorySize>1200
        )
        {
            mBiggerMemory = true;
        }

        // An Android device with 2048 MB stops at the bigger tier; one with 3072 MB also gets the
        // biggest.
        if(Application.platform == RuntimePlatform.Android
            && SystemInfo.systemMemorySize>2100)
        {
            mBiggestMemory = true;
        }
    }
    
    public static void Init()
    {
        PreInit();
        ResLoadParams kParams = new ResLoadParams();
        if(mBiggerMemory)
        {
            Singleton<sdUICharacter>.Instance.ShowTip(TipType.Item, 0, false, false);          
        }
        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Home2/BossShow.prefab", LoadBossShow, kParams);
    }
    
    private static void LoadBossShow(ResLoadParams kParam, UnityEngine.Object kObj)
    {
        // kObj must be a GameObject prefab; any other asset leaves mBossShow null, and the next
        // line throws.
        mBossShow = Instantiate(kObj) as GameObject;          
        mBossShow.name = "BossShow";
        // Parenting first and then resetting local position, rotation and scale puts the panel at
        // the UI camera's origin at unit scale.
        mBossShow.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
        mBossShow.transform.localPosition = Vector3.zero;
        mBossShow.transform.localRotation = Quaternion.identity;
        mBossShow.transform.localScale = Vector3.one;            
        mBossShow.SetActive(false); 
    }
    
    /// <summary>
    /// On bigger devices this pins four UI bundles against unloading. On the biggest it also pins
    /// three more bundles and preloads the buff atlas and seven item icon atlases as resident.
    /// </summary>
    public static void MarkUnloadBundleOnBigMemory()
    {
        PreInit();
        if(mBiggerMemory)
        {
            BundleGlobal.SetBundleDontUnload("UI/$role.unity3d");
            BundleGlobal.SetBundleDontUnload("UI/$levelui.unity3d");
            BundleGlobal.SetBundleDontUnload("UI/$result.unity3d");
            BundleGlobal.SetBundleDontUnload("UI/Icon/$icon_item_13.unity3d");
        }
        if(mBiggestMemory)
        {
            BundleGlobal.SetBundleDontUnload("UI/$Guide.unity3d");  
            BundleGlobal.SetBundleDontUnload("UI/$ImageFont.unity3d");  
            BundleGlobal.SetBundleDontUnload("UI/$item.unity3d");  
            
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnload("UI/Icon/$icon_buff_0/buff.prefab", typeof(UIAtlas));
            
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_0/item_0.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_1/item_1.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_4/item_4.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_10/item_10.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_11/item_11.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_12/item_12.prefab", typeof(UIAtlas));
            Singleton<sdResourceMgr>.Instance.PreLoadResourceDontUnloadFast("UI/Icon/$icon_item_13/item_13.prefab", typeof(UIAtlas));
        }
    } 
    
    /// <summary>
    /// Returns true for mBossShow, and for the role and tip windows after clearing their contents
    /// (bigger tier only); otherwise returns false. For the town UI it destroys the big chat
    /// panel's link and message objects but still returns false. A null obj also matches mBossShow
    /// while that panel is not yet loaded.
    /// </summary>
    public static bool ClearNguiRootOnBigMemory(GameObject obj)
    {
        if(mBiggerMemory)
        {
            if(obj == Singleton<sdUICharacter>.Instance.GetRoleWnd())
            {
                Singleton<sdUICharacter>.Instance.GetRoleWnd().GetComponent<sdRoleWnd>().Clear();
                return true;
            }
            if(obj == Singleton<sdUICharacter>.Instance.GetTipWnd())
            {
                Singleton<sdUICharacter>.Instance.GetTipWnd().GetComponent<sdTipWnd>().Clear();
                return true;
            }
        }
        
        if(obj == mBossShow)
        {
            return true;
        }
        
        if( obj == Singleton<sdUICharacter>.Instance.GetTownUI() && null != sdChatControl.m_ChatBigPanel)
        {
            sdChatBigPanel tChatBigPanel = sdChatControl.m_ChatBigPanel.GetComponent<sdChatBigPanel>();
            if( null != tChatBigPanel )
            {
                tChatBigPanel.DestoryLinkObj();
                tChatBigPanel.DestoryMsgObj();
            }
        }
        
        return false;
    }

    public static void ClearSprite(Transform t)
    {
        if(t!=null)
        {
            ClearSprite(t.gameObject);
        }

    }
    
    /// <summary>
    /// Only the UISprite on obj itself is touched, not its children; a null obj or a missing sprite
    /// does nothing.
    /// </summary>
    public static void ClearSprite(GameObject obj)
    {
        if(obj==null)
        {
            return;
            
        }
        
        UISprite tSpr = obj.GetComponent<UISprite>();
        if(tSpr==null)
        {
            return;
        }
        
        tSpr.atlas = null;
        tSpr.spriteName = string.Empty;
        
    }
}
