/*
 * Runs the startup logo sequence and then loads the login scene. Index is the current step and
 * isRun a one-shot flag that Update consumes, so Touch and the movie's onFinished event only
 * advance the step and leave Update to apply it. Android or editor builds on OneStore or Naver,
 * and iPhone builds, step straight to 2. Other Android markets show the movie logo first, and any
 * other platform goes to login at once.
 */
using UnityEngine;
using System.IO;

public class EyeLogo : MonoBehaviour 
{
	public int Index;

	public GameObject[] logo;
	public TweenAlpha[] t_alpha;
	bool isRun = false;
	bool isFinished = false;
    string CallBackFunction = null;
	public MMT.MobileMovieTexture m_movieTexture;
	public MMT.MobileMovieManager m_movieManager;
	public UITexture ut;
 
   

    void OnFinished(MMT.MobileMovieTexture sender)
    {
        Debug.Log(sender.Path + " has finished ");
        logo[0].SetActive(false);
		Index = 2;
		isRun = true;
    }

    void Awake()
    {
        m_movieTexture.onFinished += OnFinished;
    }
	// Use this for initialization

	void Start () {
		
        Screen.sleepTimeout = SleepTimeout.SystemSetting; 
        Index = 1;
        if (Application.platform == RuntimePlatform.Android || Application.isEditor) 
        {
			switch(EyeSDK.AndroidMarketID)
			{
            case eAndroidMarketID.OneStore:
			case eAndroidMarketID.NaverStore:
				Invoke("Touch", 0f);
				break;

			default:
				Index = 0;
				logo[0].SetActive(false);				
				PlayGoogle();
				break;
			}

        } 
        else
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                Invoke("Touch", 0f);
            else MoveScene();
        }
	}
	// Update is called once per frame
	void Update () {

		// ut is set only by PlayGoogle, so this runs on the movie path alone.
		if(ut != null && m_movieTexture.IsPlaying)
		{
			ut.enabled = false;
			ut.enabled = true;
		}

		if(isRun)
		{
			isRun = false;

			switch(Index)
			{
			case 0:
				break;
			case 1:
				t_alpha[0].enabled = true;
				break;
			case 2:
				logo[1].SetActive(true);
				logo[2].SetActive(true);
				t_alpha[2].enabled = true;
				t_alpha[4].enabled = true;
				break;
			case 3:
				logo[1].SetActive(false);
				Invoke("MoveScene", 1.5f);
				
				break;
			case 4:
				Index = 999;
				Invoke("MoveScene", 1.5f);
				break;
			// Index values past 4, reached only by further Touch calls, load the login scene
			// immediately.
			default:
				MoveScene();
				break;
			}
		}
	}
	/// <summary>
	/// Destroys every remaining logo object before the scene change.
	/// </summary>
	public void MoveScene()
	{
        for (int i = 0; i < logo.Length; ++i)
        {
            if (logo[i] != null)
            {
                Destroy(logo[i]);
            }
        }
		Application.LoadLevel("login");
	}

 
	
	public void Touch()
	{
		Index++;
		isRun = true;
	}

    public void PlayGoogle(string CallBack = null)
    {		
        logo[0].SetActive(true);
		UITexture t_ut = logo[0].GetComponentInChildren<UITexture>();
		ut = t_ut;
        CallBackFunction = CallBack;
    }

   
}
