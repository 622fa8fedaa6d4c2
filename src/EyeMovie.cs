using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

[RequireComponent(typeof(MMT.MobileMovieTexture))]
public class EyeMovie : MonoBehaviour {
	static EyeMovie s_Instance = null;
	public static EyeMovie inst
	{
		get
		{
			if(s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(EyeMovie)) as EyeMovie;
			}

			return s_Instance;
		}
	}

	private float time;
	private List<Caption> CaptionList = new List<Caption>();
	public float waitTime = 3f;
	public bool isDebug = true;
	public int Captionindex = -1;
    /// <summary>
    /// Captions are shown 1000 ms ahead of their table times; a caption starting at 5000 appears at
    /// displayTime 4000.
    /// </summary>
    private int BufferTime = -1000;

	//-- for editor --//
    public int displayTime;
	public UILabel m_captionLabel;
    public Material mat;

	//-- movie play --/
	public AudioClip audioObj;
	public AudioSource audio;
	private bool isPlayed = false;
	public GameObject ViewObject;
    public static bool IsFinished;
    private string CallBackFunction = null;
	//-- movie play */

	void OnFinished (MMT.MobileMovieTexture sender)
	{
		Debug.Log (sender.Path + " has finished ");
	}
	
	private MMT.MobileMovieTexture m_movieTexture;
	void Awake() {
		m_movieTexture = GetComponent<MMT.MobileMovieTexture>();
		m_movieTexture.onFinished += OnFinished;
		
		ViewObject.SetActive(false);
		
		EyeLocale.LoadLanguage ();
		string cFilename = "Localizing_string/Caption/caption_"+EyeLocale.m_Language;
		string data = EyeUtil.Read(cFilename);
		// Falls back to the default language's caption file when the localized one cannot be read.
		if (data == null) {
			Debug.LogError("Caption Load Error! so, load default data !! filename =" + cFilename );
			cFilename = "Localizing_string/Caption/caption_"+EyeLocale.Default_language;
			data = EyeUtil.Read(cFilename);
		}
		
		// Each row after the header must be "id;start;end;script" with integer times in ms; a
		// blank or short row throws.
		string[] arrayText = data.Split('\n');
		
		for(int i=0; i<arrayText.Length; i++){
			if( i == 0 ) continue;  // 칼럼명 스킵 //

			string[] split = arrayText[i].Split(';');

			Caption caption  = new Caption();
			caption.Id = int.Parse(split[0]);
			caption.StartTime = int.Parse(split[1]);
			caption.EndTime = int.Parse(split[2]);
			caption.Script = split[3];

			// Strips every double quote from the script.
			caption.Script = System.Text.RegularExpressions.Regex.Replace(caption.Script, @"[""]", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);  // "제거
			

			CaptionList.Add(caption);
		}
	}
	
    void Start()
    {
		m_captionLabel.text = string.Empty;
		
        Play();
    }

	private IEnumerator FirstPlay(){
		yield return new WaitForSeconds(waitTime);
		
		Play("End");
	}
	
	public void Play(string CallBack = null) {
		ViewObject.SetActive(true);
		m_captionLabel.text = string.Empty;
		this.CallBackFunction = CallBack;
		
		m_movieTexture.Play();
		isPlayed = true;
		
		if(this.audioObj != null) {
			audio.clip = this.audioObj;
			string SfxVal = sdConfDataMgr.Instance().GetSetting("CFG_Volume");
			// An unset volume setting means full volume.
			if(SfxVal == string.Empty)
				SfxVal = "1.0";
			
			EyeGlobal.m_defaultSoundVolume = float.Parse(SfxVal, CultureInfo.InvariantCulture);

			audio.volume = EyeGlobal.m_defaultSoundVolume;
			audio.Play();
		}
		time = 0;
	}

	
	public void Touch() {
		if(this.audioObj != null) {
			audio.clip = this.audioObj;
			audio.Stop ();
		}
		m_movieTexture.Stop();
		ViewObject.SetActive(false);
		
		if(this.CallBackFunction == null)
			Invoke("End", waitTime / 2);
		else
			Invoke(CallBackFunction, waitTime / 2);
	}
    
	void End() {
		ViewObject.SetActive(false);
        IsFinished = true;
	}

	void Test() {
	}

    public void LoadCaptionData(string caption) {
        LoadData(caption, LoadCaption);
    }

    private void LoadData(string str, CSVLoadCallBack cb)
    {
		sdCSVFile.Load(str, cb, true, false);
    }

    private void LoadCaption(string path, sdCSVFile csv)
    {
        if (csv == null) return;
       
        for (int idx = 0; idx < csv.Count; ++idx)
        {
            sdHashtable row = csv.ValueByIndex(idx) as sdHashtable;
            Debug.LogWarning("[" + idx + "] " + row.key);
            string[] split = row.key.Split(';');

            Caption caption = new Caption();
            caption.Id = row.id;
            caption.StartTime = int.Parse(split[1]);
            caption.EndTime = int.Parse(split[2]);
            caption.Script = split[3];

            caption.Script = System.Text.RegularExpressions.Regex.Replace(caption.Script, @"[""]", string.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);  // "제거

            CaptionList.Add(caption);
        }
    }

	public bool isShowCaption;
	public void FixedUpdate() {
		if(m_movieTexture.IsPlaying) {
			time += Time.deltaTime;
			
			// Elapsed time in ms; 2.5 s gives 2500.
			this.displayTime = (int)(time*1000);
			// Stopping here makes the else branch below run the delayed callback.
			if(time >= m_movieTexture.Duration) {
				m_movieTexture.Stop();
			}
			
			if(!this.isShowCaption) {
				// Only captions after the current index are checked, so each shows at most once
				// and the table must be in time order.
				for(int i=0; i<CaptionList.Count; i++) {
					if(i <= Captionindex)
						continue;
					
					
					if(CaptionList[i].StartTime + BufferTime <= displayTime) {
						if(CaptionList[i].EndTime + BufferTime >= displayTime) {
							isShowCaption = true;
							Captionindex = i;
						}
					}
				}
			}
			
			if(isShowCaption) {
					// Uses the same 1000 ms lead as the start check.
					if(CaptionList[Captionindex].EndTime + BufferTime <= displayTime) {
						isShowCaption = false;
						m_captionLabel.text = string.Empty;
					}
					
					if(Captionindex > -1)
						m_captionLabel.text = CaptionList[Captionindex].Script;
			}
			else {
				m_captionLabel.text = string.Empty;
			}
			
			// The last caption's end time, without the lead, clears the label; CaptionList must
			// not be empty.
			if(CaptionList[CaptionList.Count-1].EndTime <= displayTime) {
				m_captionLabel.text = string.Empty;
			}
		}
		else {
			if(isPlayed) {
			if(this.CallBackFunction == null)
				Invoke("End", waitTime);
			else
				Invoke(CallBackFunction, waitTime);
			}
		}
	}

	void OnGUI() {
	}
}
