/*
 * Keeps the game's current language code and the localized string tables. LoadLanguage builds the
 * map from SystemLanguage name to code once, then reads the saved language setting and falls back
 * to the default. The load methods use m_Language to pick files: Load_Embedded_string fills the
 * embedded table from a CSV resource, and LoadLocaleData fills the UI table through an sdCSVFile
 * callback. Lookups try the UI table before the embedded one and return a visible @( key ) marker
 * when neither has the key. SetLanguage only changes and saves the code, and RefreshUI redraws the
 * UI or restarts from the login scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a SystemLanguage value with the short code stored for it in the nationCode map.
/// </summary>
public class NationInfo
{
    public SystemLanguage eSystemLanguage;
    public string strNationCode;
}
public static class EyeLocale{

    /// <summary>
    /// Current language code; the load methods and ChangeNationPath read it, so LoadLanguage or
    /// SetLanguage has to run before them.
    /// </summary>
    public static string m_Language = string.Empty;
	/// <summary>
	/// Fallback used when no language is saved, when a name is not in nationCode, and when the
	/// embedded file for m_Language fails to load.
	/// </summary>
	public static string Default_language = "jp";
	/// <summary>
	/// SetLanguage picks by index, so 0 is ko, 1 is jp and 2 is en; reordering changes which
	/// language each caller's index selects.
	/// </summary>
	public static string[] Support_language = {"ko", "jp", "en"};
	
	/// <summary>
	/// Filled only by On_load_local_data and cleared at its start, so each load replaces the
	/// previous language's UI strings.
	/// </summary>
	static Dictionary<string, string> data_ui_string = new Dictionary<string, string>();
	/// <summary>
	/// Filled by Load_Embedded_string and cleared before each refill; Add throws on a duplicate id,
	/// which stops the load partway.
	/// </summary>
	static Dictionary<string, string> data_embedded_string = new Dictionary<string, string>();

    /// <summary>
    /// Keyed by the enum name from ToString, e.g. "Korean" maps to the entry with code "ko".
    /// </summary>
    static Dictionary<string, NationInfo> nationCode = new Dictionary<string, NationInfo>();

    /// <summary>
    /// Fills nationCode with one entry per language, each with its own NationInfo instance, so no
    /// two keys share an object.
    /// </summary>
    static void InitNationCode()
    {
        // Makes the fill run once; without it a second LoadLanguage would Add existing keys and
        // throw.
        if (nationCode.Count > 0) return;

        NationInfo t_NationInfo = new NationInfo();

        //Afrikaans
        t_NationInfo.eSystemLanguage = SystemLanguage.Afrikaans;
        t_NationInfo.strNationCode = "af";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Arabic
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Arabic;
        t_NationInfo.strNationCode = "ar";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Basque
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Basque;
        t_NationInfo.strNationCode = "eu";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Belarusian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Belarusian;
        t_NationInfo.strNationCode = "be";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Bulgarian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Bulgarian;
        t_NationInfo.strNationCode = "bg";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Catalan
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Catalan;
        t_NationInfo.strNationCode = "ca";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Chinese  -- 중국
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Chinese;
        t_NationInfo.strNationCode = "zh";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Czech
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Czech;
        t_NationInfo.strNationCode = "cs";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Danish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Danish;
        t_NationInfo.strNationCode = "da";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Dutch
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Dutch;
        t_NationInfo.strNationCode = "nl";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //English  -- 영어
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.English;
        t_NationInfo.strNationCode = "en";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Estonian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Estonian;
        t_NationInfo.strNationCode = "et";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Faroese
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Faroese;
        t_NationInfo.strNationCode = "fo";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Finnish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Finnish;
        t_NationInfo.strNationCode = "fi";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //French
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.French;
        t_NationInfo.strNationCode = "fr";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //German
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.German;
        t_NationInfo.strNationCode = "de";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Greek
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Greek;
        t_NationInfo.strNationCode = "el";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Hebrew
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Hebrew;
        t_NationInfo.strNationCode = "he";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Hungarian
        t_NationInfo = new NationInfo();
        // The enum member is spelled Hugarian, so its key is the string "Hugarian" and a lookup by
        // "Hungarian" falls through to the default.
        t_NationInfo.eSystemLanguage = SystemLanguage.Hugarian;
        t_NationInfo.strNationCode = "hu";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Icelandic
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Icelandic;
        t_NationInfo.strNationCode = "is";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Indonesian  -- 인도네시아
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Indonesian;
        t_NationInfo.strNationCode = "id";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Italian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Italian;
        t_NationInfo.strNationCode = "it";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Japanese  -- 일본
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Japanese;
        // Japanese gets "jp", the same code used in Support_language and Default_language.
        t_NationInfo.strNationCode = "jp";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Korean  -- 대한민국
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Korean;
        t_NationInfo.strNationCode = "ko";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Latvian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Latvian;
        t_NationInfo.strNationCode = "lv";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Lithuanian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Lithuanian;
        t_NationInfo.strNationCode = "lt";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Norwegian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Norwegian;
        t_NationInfo.strNationCode = "no";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Polish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Polish;
        t_NationInfo.strNationCode = "pl";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Portuguese
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Portuguese;
        t_NationInfo.strNationCode = "pt";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Romanian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Romanian;
        t_NationInfo.strNationCode = "ro";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Russian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Russian;
        t_NationInfo.strNationCode = "ru";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Slovak
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Slovak;
        t_NationInfo.strNationCode = "sk";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Spanish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Spanish;
        t_NationInfo.strNationCode = "es";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Swedish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Swedish;
        t_NationInfo.strNationCode = "sv";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Thai
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Thai;
        t_NationInfo.strNationCode = "th";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Turkish
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Turkish;
        t_NationInfo.strNationCode = "tr";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Ukrainian
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Ukrainian;
        t_NationInfo.strNationCode = "uk";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Unknown  -- 기타
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Unknown;
        // Unknown maps to "en", so an unrecognised system language still resolves to English.
        t_NationInfo.strNationCode = "en";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);

        //Vietnamese  -- 베트남
        t_NationInfo = new NationInfo();
        t_NationInfo.eSystemLanguage = SystemLanguage.Vietnamese;
        t_NationInfo.strNationCode = "vi";
        nationCode.Add(t_NationInfo.eSystemLanguage.ToString(), t_NationInfo);
    }
    /// <summary>
    /// Takes an enum name as text, e.g. "Korean" returns "ko" after a warning log. Any name not in
    /// the map returns Default_language, and so does every name before LoadLanguage has run
    /// InitNationCode.
    /// </summary>
    public static string GetStringNationCodeToString(string sourceNation)
    {
        if (nationCode.ContainsKey(sourceNation))
        {
            // Each successful lookup is logged at warning level.
            Debug.LogWarning("[GetStringNationCodeToString] : " + sourceNation + " - " + nationCode[sourceNation].strNationCode);
            return (nationCode[sourceNation].strNationCode);
        }
        else
        {
            return Default_language;    
        }
    }
	
	/// <summary>
	/// Must run before the load methods: it fills nationCode and sets m_Language from the
	/// dsb_Language setting.
	/// </summary>
	public static void LoadLanguage()
	{
        InitNationCode();

		m_Language = sdConfDataMgr.Instance().GetSetting("dsb_Language");
		
		// A missing or empty setting becomes Default_language and is written back, so later
		// launches read "jp" instead of falling through again.
		if(m_Language == null || m_Language == string.Empty)
		{
			m_Language = Default_language;
            sdConfDataMgr.Instance().SetSetting("dsb_Language", m_Language);
		}
		
		Debug.Log("LoadLanguage = " + m_Language);
	}

    /// <summary>
    /// Takes an index into Support_language. An index past the end, or a choice equal to the
    /// current language, returns without saving. The string tables stay as they are until a load
    /// method runs again.
    /// </summary>
    static public void SetLanguage(byte _nation_idx)
    {
        if(_nation_idx >= Support_language.Length)
            return;

        if(m_Language == Support_language[_nation_idx])
            return;

        m_Language = Support_language[_nation_idx];
        sdConfDataMgr.Instance().SetSetting("dsb_Language", m_Language);
    }

    /// <summary>
    /// In RealTime mode, deactivating and reactivating the NGUIRoot object sends OnDisable and
    /// OnEnable through its active children; if no object has that name, nothing happens. Any other
    /// mode reloads the login scene instead.
    /// </summary>
    public static void RefreshUI()
    {
        if (EyeGlobal.eLanguageChangeType == LanguageChangeActionType.RealTime)
        {
            GameObject NGUIRoot = GameObject.Find("NGUIRoot");
            if (NGUIRoot != null)
            {
                NGUIRoot.SetActive(false);					
                NGUIRoot.SetActive(true);
            }   
        }
        else
        {
            Application.LoadLevel("login");
        }
    }

    public static void Load_Embedded_string()
    {
        Debug.Log("Load_Embedded_string  1");

       // E.g. m_Language "ko" gives the resource path Localizing_string/Embedded/Embedded_ko.
       string file = "Localizing_string/Embedded/Embedded_" + m_Language;
       sdConfDataMgr.Instance()._LoadCSVResource(file);
       sdHashtable ht = sdConfDataMgr.Instance().GetTable(file);
       // A null table means the language file was not loaded, so the default language's file is
       // tried once.
       if(ht == null)
       {
            Debug.LogError("Load_Embedded_string()  Load Error! so, load default data !! filename =" + file);
            file = "Localizing_string/Embedded/Embedded_" + Default_language;
            sdConfDataMgr.Instance()._LoadCSVResource(file);
            ht = sdConfDataMgr.Instance().GetTable(file);
       }

        
       // Emptied right before refilling, so entries from an earlier language neither remain nor
       // collide with Add.
       data_embedded_string.Clear();
       
       for(int i=0; i<ht.Count; ++i)
       {
            // Rows that are not sdHashtable are skipped; the rest supply their id and message
            // columns as key and text.
            sdHashtable strdata = ht.ValueByIndex(i) as sdHashtable;
            if(strdata == null)
                continue;				
            string _id = strdata["id"] as string;
            string _value = strdata["message"] as string;
            data_embedded_string.Add(_id, _value);
       }
    }

    public static void LoadLocaleData()
    {
        // Set first, so the flag is on even if the parse below throws.
        EyeGlobal.m_isUseEyeLocale = true;
        // Enum.Parse turns m_Language into an EyeGlobal.Lang member by name, so the code must
        // match a member name exactly or it throws; UI_String.txt is appended to the resulting
        // folder path.
        string path = EyeGlobal.GetLangPath((EyeGlobal.Lang)System.Enum.Parse(typeof(EyeGlobal.Lang), m_Language)) + "UI_String.txt";
        // The parsed file is handed to On_load_local_data, which fills the UI table.
        sdCSVFile.Load(path, On_load_local_data, true, false);
    }
	
    static void On_load_local_data(string path, sdCSVFile csv)
    {
        // A null result leaves the previous UI strings in place.
        if (csv == null)
        {
            return;
        }


		Debug.Log("EyeLocale: " + path + " (" + csv.Count + " strings)");
		data_ui_string.Clear();
		for(int i=0; i<csv.Count; ++i)
		{		
            sdHashtable strdata = csv.ValueByIndex(i) as sdHashtable;

            // The text is the row's second value (index 1), and the row's key becomes the lookup
            // key.
            string _value = strdata.ValueByIndex(1).ToString();


            if (_value != null)
            { 
                string t_key = strdata.key ;
                string t_value = _value;

                data_ui_string.Add(t_key, t_value);
            }
		}
	}

    /// <summary>
    /// The UI table wins over the embedded table for a key found in both. A key in neither, e.g.
    /// "btn_ok", returns "@( btn_ok )" and logs an error.
    /// </summary>
    public static string GetLocalText(string _key)
    {
        string _value = string.Empty;

        if(data_ui_string.ContainsKey(_key))
        {
            _value = data_ui_string[_key];
        }
        else if(data_embedded_string.ContainsKey(_key))
        {
            _value = data_embedded_string[_key];
        }
        else
        {
            _value = "@( " + _key + " )";
            Debug.LogError("no exist string key = " + _key);
        }

        return _value;
    }

    /// <summary>
    /// Looks only in the embedded table, with the same @( key ) marker and error log on a miss.
    /// </summary>
    public static string GetEmbeddedText(string _key)
    {
        string _value = string.Empty;

        if(data_embedded_string.ContainsKey(_key))
        {
            _value = data_embedded_string[_key];
        }
        else
        {
            _value = "@( " + _key + " )";
            Debug.LogError("no exist string key = " + _key);
        }

        return _value;
    }

    /// <summary>
    /// Appends _ plus m_Language to the first path segment. With "ko", "UI/Icons/a" becomes
    /// "UI_ko/Icons/a", and a path with no slash, "Atlas", becomes "Atlas_ko"; the string "0" comes
    /// back as given.
    /// </summary>
    public static string ChangeNationPath(string Path)
    {
        string NewNationPath = string.Empty;

        if (Path == "0")
        {
            return Path;
        }
        
        string[] CheckChar = Path.Split('/');
        
        for (int i = 0; i < CheckChar.Length; ++i)
        {
            if (i == 0)
            {
                CheckChar[i] = string.Format("{0}_{1}", CheckChar[i], m_Language);
            }
            // Slashes are put back only between segments, so no trailing slash is added.
            if (i < CheckChar.Length - 1)
            {
                NewNationPath += CheckChar[i] + "/";

            }
            else
            {
                NewNationPath += CheckChar[i];    
            }
        }
        
        return NewNationPath;
    }
}
