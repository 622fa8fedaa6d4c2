/*
 * Opens the guild boss list window and the guild boss window, loading each from its prefab the
 * first time and reusing the instance after that. Both instances live in static fields, so the
 * Close methods can reach them without an instance. On the first Activate call the field is null,
 * so the method shows the small loading indicator and asks the resource manager for the prefab.
 * The Load callback then instantiates the prefab and calls Activate again, which now takes the
 * show branch: it hides the previous window, puts the window under the UI camera and hands control
 * to the window's own component.
 */
using UnityEngine;
public class sdGuildBossControl : Singleton<sdGuildBossControl> {
	public static GameObject m_GuildBossListWnd = null;

	public static GameObject m_GuildBossWnd = null;

	/// <summary>
	/// Three animation target paths that WndAni.ShowWndAni2 reads;
	/// sdGuildBossListWnd.RefreshBossCardList fills them with "myBossList/" plus the names of the
	/// first three cards, and until then they are empty strings.
	/// </summary>
	public static string[] btns = new string[]{string.Empty,string.Empty,string.Empty};

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDestory()
	{

	}

	public void Init()
	{
		
	}

	//Õ¯ÃÈ≥ËëŸ¡–±ÌΩÁÃÊ
	public void ActiveGuildBossListWnd(GameObject PreWnd)
	{
		// Set before the branch, so the flag is already on during the asynchronous load as well as
		// on a direct show.
		sdGameLevel.instance.isChangeUIShaderDir = true;

		if(m_GuildBossListWnd == null)
		{
			sdUILoading.ActiveSmallLoadingUI(true,10.0f);
			ResLoadParams loadParam = new ResLoadParams();
			// PreWnd travels in userdata0 so the load callback can pass it back into this method.
			loadParam.userdata0 = PreWnd;
			Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$Guild/GuildBossListWnd.prefab",
			                                               new ResLoadDelegate(LoadGuildBossListWnd),loadParam,typeof(GameObject));

		}
		else
		{
		    if(PreWnd)
			   PreWnd.SetActive(false);
			m_GuildBossListWnd.SetActive(true);
			// Moving the window under the UI camera and then resetting local scale and position
			// places it at the camera origin at unit scale, whatever its earlier parent was.
			m_GuildBossListWnd.transform.parent =  Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			m_GuildBossListWnd.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			m_GuildBossListWnd.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

			sdGuildBossListWnd tempCompent = m_GuildBossListWnd.GetComponent<sdGuildBossListWnd>();
			if(tempCompent!=null)
			{
				// This call rebuilds the boss cards and fills btns, so it has to run before the
				// animation below reads btns.
				tempCompent.ActiveGuildBossListWnd(PreWnd);
			}

			string[] parentBtns = new string[]{"myBossList"};
			WndAni.ShowWndAni2(m_GuildBossListWnd, btns, parentBtns);

		}
	}

	public void LoadGuildBossListWnd(ResLoadParams param, UnityEngine.Object obj)
	{
		// The indicator is hidden even when the callback returns early or instantiation yields
		// null.
		sdUILoading.ActiveSmallLoadingUI(false,10.0f);

		// If the window already exists, for example because two loads were requested before the
		// first finished, this callback returns without creating a second copy.
		if(m_GuildBossListWnd != null)
		   return;

		m_GuildBossListWnd = UnityEngine.Object.Instantiate(obj) as GameObject;

		if(m_GuildBossListWnd)
		{
			// On re-entry the field is no longer null, so Activate goes straight to the show
			// branch.
			ActiveGuildBossListWnd(param.userdata0 as GameObject);
		}
	}

	//Õ¯ÃÈ≥ËëŸ¬›…¢≤‚ ‘ΩÁÃÊ
	public void ActiveGuildBossWnd(GameObject PreWnd,int iTID)
	{
		sdGameLevel.instance.isChangeUIShaderDir = true;
		
		if(m_GuildBossWnd == null)
		{        
			sdUILoading.ActiveSmallLoadingUI(true,10.0f);
			ResLoadParams loadParam = new ResLoadParams();
			loadParam.userdata0 = PreWnd;
			// The boss TID is boxed here and unboxed with an (int) cast in LoadGuildBossWnd, so it
			// must stay an int.
			loadParam.userdata1 = iTID;
			Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$Guild/GuildBossWnd.prefab",
			                                               new ResLoadDelegate(LoadGuildBossWnd),loadParam,typeof(GameObject));
		}
		else
		{
			if(PreWnd)
			   PreWnd.SetActive(false);
			m_GuildBossWnd.SetActive(true);
			m_GuildBossWnd.transform.parent =  Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			m_GuildBossWnd.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
			m_GuildBossWnd.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);

			sdGuildBossWnd tempCompent = m_GuildBossWnd.GetComponent<sdGuildBossWnd>();
			if(tempCompent!=null)
			{
				tempCompent.ActiveGuildBossWnd(PreWnd, iTID);
			}
			
		}
	}
	
	public void LoadGuildBossWnd(ResLoadParams param, UnityEngine.Object obj)
	{	
		sdUILoading.ActiveSmallLoadingUI(false,10.0f);

		if(m_GuildBossWnd != null)
		   return;
		
		m_GuildBossWnd = UnityEngine.Object.Instantiate(obj) as GameObject;
		
		if(m_GuildBossWnd)
		{
			ActiveGuildBossWnd(param.userdata0 as GameObject, (int)param.userdata1);
		}
	}

	public static void CloseGuildBossListWnd()
	{
		sdGameLevel.instance.isChangeUIShaderDir = false;

		string[] parentBtns = new string[]{"myBossList"};
		// The list window is hidden through the animation helper rather than through SetActive,
		// using the same parent path that the show animation uses.
		WndAni.HideWndAni2(m_GuildBossListWnd, parentBtns);
		Singleton<sdUICharacter>.Instance.ShowGuildMainWnd(false);
	}

	public static void CloseGuildBossWnd()
	{
		sdGameLevel.instance.isChangeUIShaderDir = false;

		// The window may never have been loaded, so it is only deactivated when it exists.
		if (m_GuildBossWnd != null)
		{
			m_GuildBossWnd.SetActive(false);
		}
	}
}
