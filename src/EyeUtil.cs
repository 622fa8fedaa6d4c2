/*
 * Static helpers used across the game: XOR string scrambling, logging to the Unity console and
 * optionally to a file, Resources text loading, network reachability checks, child lookup, a
 * periodic boolean clock driven by UpdateMomment, an immediate-mode button grid and texture tools.
 * Call initialize first. It sets m_IsEditor, which decides the log prefix and the file path chosen
 * by SetFilePath, and it clears the clock arrays that UpdateMomment and GetMomment share. File
 * logging opens lazily: the first log written with file logging on calls LogFileOpen, which fixes
 * the folder and file name for the rest of the session. Every log wrapper checks m_isLog before
 * passing to Log_real.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// EyeUtil..... 잡다한 기능들 구현.
/// </summary>
public static class EyeUtil
{
    /// <summary>
    /// Folder name appended to a platform base path in SetFilePath; on Android it gets an extra
    /// "__" prefix.
    /// </summary>
    public const string SaveFileDirectory = "_dsm_";

    #region Encrypt function
    /// <summary>
    /// Key for Encrypt, cycled over the input. It is public and mutable, so changing it changes the
    /// output of every later call.
    /// </summary>
    public static char[] KEYWORD = "YOUR_ENCRYPTION_KEY".ToCharArray();
    /// <summary>
    /// XORs each character with the key character at the same position modulo the key length. XOR
    /// undoes itself, so calling Encrypt on the result with the same key returns the original
    /// string. An empty input returns an empty string. Output characters can be control or
    /// unprintable characters.
    /// </summary>
    public static string Encrypt(string _original)
    {
        char[] buffer = _original.ToCharArray();

        // XOR : 수학적 성격을 활용한 모듈
        string str = string.Empty;

        // j wraps back to 0 when it reaches the key length. With a 3-character key, input
        // positions 0..5 use key indices 0,1,2,0,1,2.
        for (int i = 0, j = 0; i < buffer.Length; ++i, ++j)
        {
            if (j >= KEYWORD.Length)
                j = 0;

            str += (char)(buffer[i] ^ KEYWORD[j]);
        }

        return str;
    }
    #endregion

    #region Save Log
    public static bool m_isLog = true;             // 전체 Log를 stop시키는 변수
    static bool IsLogToFile     = false;
    static bool IsLogToScreen   = false;
    static bool IsLogPacket     = true;

    /// <summary>
    /// Stays true after the first LogFileOpen, so the folder and time-stamped name are computed
    /// only once per run.
    /// </summary>
    static bool m_IsOpendLogFile = false;
    static string m_fileName = string.Empty;                // 일단 무지성 FILE NAME (실제로 이걸 사용하려면 이것도 Path분석해서 생성해야함)
    static string m_directoryPath = string.Empty;           // 편집중에는 상대path, 실제빌드에서는 절대경로.
    /// <summary>
    /// Folder prefix joined directly with m_fileName in Log_real. SetFilePath ends it with a
    /// separator for each case it handles.
    /// </summary>
    static string m_filePath = string.Empty;

    public static bool m_IsEditor = false;                  // 에디터 상에서 돌아가는 중이냐?
    #endregion

    #region Auto_GUI static 변수
    /// <summary>
    /// One accumulated-seconds slot and one flag per eMoment value, indexed by the enum's integer
    /// value. Both arrays are sized by _Max.
    /// </summary>
    static float[] m_TempBuffer = new float[(int)eMoment._Max];
    static bool[] m_bMomment = new bool[(int)eMoment._Max];
    static int m_AutoGUI_index  = 0;

    /// <summary>
    /// Read once when the static class is initialized, so later resolution changes do not resize
    /// buttons. At 1920x1080 a button is 192x108.
    /// </summary>
    static int m_ButtonWidth    = Screen.width/10;
    static int m_ButtonHeight   = Screen.height/10;

    /// <summary>
    /// Number of buttons placed side by side before AutoGBT wraps to the next line, so it acts as a
    /// column count.
    /// </summary>
    static int m_MaxRow         = 5;
    static int m_Start_X        = 0;
    static int m_Start_Y        = 100;
    static int m_Button_Between_Gap = 5;

    /// <summary>
    /// Created on the first AutoGBT call so it is built during a GUI pass. It is then reused with a
    /// font size fixed from that first button height.
    /// </summary>
    static GUIStyle m_guiStyle = null;
    #endregion

    #region Print
    /// <summary>
    /// Scale factor CreateMaskTexture applies to the output size and pixel positions. At 1 the mask
    /// matches the source pixel for pixel.
    /// </summary>
    public static float sizeScale = 1f;
    enum eLogType { normal, warning, error, color_yellow }

    // 맨 처음 호출해 줄 초기화.
    public static void initialize(int _LogState)
    {
        //? 엥??? 여기가 꼭 된다고 장담할 수는 없다.
        if (Application.isEditor) { m_IsEditor = Application.isEditor; }
        else                      { m_IsEditor = false; }

        IsLogToFile     = false;
        IsLogToScreen   = false;

        // 0 turns off all logging, 1 keeps console logging without the file, and any other value
        // (for example 2 or -1) also writes each log line to the file.
        switch (_LogState)
        {
            case 0:     // 로그를 뿌리지 않는다.
                m_isLog = false;
                IsLogToScreen = false;
                IsLogToFile = false;
                break;
            case 1:     // 스크린에만 Log를 뿌림
                m_isLog = true;
                IsLogToScreen = true;
                IsLogToFile = false;
                break;
            default:    // 전부다 Log를 보냄.
                m_isLog = true;
                IsLogToScreen = true;
                IsLogToFile = true;
                break;
        }

        // Bool Moment Init
        for (int i = 0; i < (int)eMoment._Max; ++i)
        {
            // Restarts the clock that UpdateMomment drives, so a repeated initialize restarts
            // every interval from zero.
            m_TempBuffer[i] = 0.0f;
            m_bMomment[i] = false;
        }
    }

    /// <summary>
    /// Fills both refs from the platform. On a platform not listed, neither ref is assigned, so the
    /// caller's previous values remain.
    /// </summary>
    public static void SetFilePath(ref string directoryPath, ref string filePath)
    {
        if (m_IsEditor)
        {
            // In the editor the folder is created under the project's data path, but lines are
            // written to a file at the root of the D: drive.
            directoryPath = Application.dataPath + "/" + SaveFileDirectory;
            filePath = "D:\\";
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                directoryPath = "/sdcard/__" + SaveFileDirectory;
                
                filePath = "/sdcard/__" + SaveFileDirectory + "/";
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            {
                directoryPath = Application.dataPath + "/" + SaveFileDirectory;

                filePath = Application.dataPath + "/" + SaveFileDirectory + "/";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // GetiPhoneDocumentsPath returns Application.dataPath, so on iOS SaveFileDirectory
                // is not appended.
                directoryPath = GetiPhoneDocumentsPath();

                filePath = GetiPhoneDocumentsPath() + @"/";
            }
        }
    }
    
    #region 로그파일 만들 시 필요한 함수
    public static void LogFileOpen()
    {
        // Makes repeated calls harmless. Log_real also checks the flag before calling.
        if (m_IsOpendLogFile) // 이미 열려있다.
        {
            return;
        }

        SetFilePath(ref m_directoryPath, ref m_filePath);

        // 파일명 결정
        DateTime rNowDate = DateTime.Now;
        // Builds the name from local time with unpadded parts, separated by underscores, so
        // 9:05:07 contributes "9_5_7".
        m_fileName = rNowDate.Year + "_"
                   + rNowDate.Month + "_"
                   + rNowDate.Day + "_"
                   + rNowDate.Hour + "_"
                   + rNowDate.Minute + "_"
                   + rNowDate.Second + ".txt";

        // Creates the folder only when a path was set and it does not exist yet. CreateDirectory
        // also builds any missing parent folders.
        if (string.IsNullOrEmpty(m_directoryPath) == false && Directory.Exists(m_directoryPath) == false)
        {
            Directory.CreateDirectory(m_directoryPath);
        }

        m_IsOpendLogFile = true;
    }

    #endregion

    /// <summary>
    /// member function들...
    /// </summary>
    public static void LogV(string desc, Vector3 v)
    {
        // Output has the form "pos] x:1, y:2, z:3 ". It goes through Log, so m_isLog still
        // applies.
        string temp = string.Format(desc + "] x:{0}, y:{1}, z:{2} ", v.x, v.y, v.z);
        EyeUtil.Log(temp);
    }

    public static void LogWarning(string _String)
    {
        if (m_isLog == false) return;

        Log_real(_String, eLogType.warning);
    }

    public static void LogError(string _String)
    {
        if (m_isLog == false) return;

        Log_real(_String, eLogType.error);
    }

    public static void Log(object _String)
    {
        if (m_isLog == false) return;

        Log_real(_String, eLogType.normal);
    }

    public static void Log_y(object _String)
    {
        if (m_isLog == false) return;

        Log_real(_String, eLogType.color_yellow);
    }

    static void Log_real(object _String, eLogType _type)
    {
        // Null messages are dropped silently. In the editor the text is used as is, and in builds
        // a zero-padded time prefix is added.
        if (_String == null) return;
        string temp;

        if(m_IsEditor)
        {
            temp = _String.ToString();
        }
        else
        {
            DateTime rNowDate = DateTime.Now;
            // Produces, for example, "03/07 09:05:07] message ". Month and day come first, and the
            // year is omitted.
            temp = string.Format("{0:00}/{1:00} {2:00}:{3:00}:{4:00}] {5} ",
                                  rNowDate.Month,
                                  rNowDate.Day,
                                  rNowDate.Hour,
                                  rNowDate.Minute,
                                  rNowDate.Second,
                                  _String);
        }

        switch (_type)
        {
            case eLogType.warning:
                Debug.LogWarning(temp);
                break;
            case eLogType.error:
                Debug.LogError(temp);
                break;
            case eLogType.normal:
                Debug.Log(temp);
                break;
            // Only color_yellow reaches this branch. The rich-text color tag appears in the editor
            // console and in the log file text as well.
            default:
                Debug.Log("<color=yellow>" + temp + "</color>");
                break;
        }
        #region Log record

        if (IsLogToFile)
        {
            // The first line written with file logging on opens the log, so initialize must have
            // run first for the editor/device path choice to be right.
            if (m_IsOpendLogFile == false) LogFileOpen();

            StreamWriter sw = null;

            try
            {
                // Opens the file in append mode for each line, with UTF-16 little-endian encoding,
                // and the finally block closes it. Each line therefore reaches disk immediately,
                // at the cost of one open per log call.
                sw = new StreamWriter(m_filePath + m_fileName, true, Encoding.Unicode);
                sw.AutoFlush = true;
                sw.WriteLine(temp);
            }
            catch (System.Exception e)
            {
                // Reports through Debug.Log rather than Log so that a write failure cannot call
                // back into file logging.
                Debug.Log("[ IO Exception Log ] " + e.ToString());
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }
        #endregion
    }
    #endregion

    #region Read Text

    public static string Read(string _file_name)
    {
        // The name is a path relative to a Resources folder, without extension. A missing asset
        // logs an error and returns null, so callers must check for null.
        TextAsset textAsset = (TextAsset)Resources.Load(_file_name, typeof(TextAsset));

        if (textAsset == null)
        {
            Debug.LogError("File Read Error filename = " + _file_name);
            return null;
        }

        string text = textAsset.text;
        // Normalizes Windows line endings, so splitting on '\n' leaves no trailing '\r' on lines.
        text = text.Replace("\r\n", "\n");

        return text;
    }

    #endregion

    #region Get Path

    public static string GetiPhoneDocumentsPath()
    {
        return Application.dataPath;
    }
    #endregion

    #region 네트워크 Connect 상태 구하기

    public static bool IsWIFI()
    {
        bool isWifi = false;

        // Always true in the editor. On a device, ReachableViaLocalAreaNetwork covers Wi-Fi and
        // cable.
        if (m_IsEditor)
        {   // Editor상에서는 무조건 True
            isWifi = true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            isWifi = true;
        }

        return isWifi;
    }

    public static bool Is3G()
    {
        bool is3G = false;

        if (m_IsEditor)
        {   // Editor상에서는 무조건 False
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            is3G = true;
        }

        return is3G;
    }

    // 네트워크 접속상태가 되는지 확인..
    public static bool Is_Internet_Reachable()
    {
        bool rtn = true;

        // Unlike IsWIFI and Is3G, this has no editor override and reports the host's real
        // reachability.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            rtn = false;
        }

        return rtn;
    }

    #endregion

    #region Debugging용 함수들
    public static void __Packet_Log(UInt16 _ptcl, bool _IsSend)
    {
        if (m_isLog == false) return;
        if (IsLogPacket == false) return;

        string temp = "";
        // The arrow points right for sent packets and left for received ones, followed by the
        // number; sending 1001 logs the right-pointing arrow and then "1001".
        if (_IsSend == true) temp = "----------------------------------->>  ";
        else                 temp = "<<-----------------------------------  ";

        temp += _ptcl;
        Log(temp);
    }

    public static bool IsNumeric(string value)
    {
        // An empty string returns true because the loop never runs. char.IsDigit also accepts
        // decimal digits from other scripts, not only 0-9.
        foreach (char c in value)
        {
            if (!char.IsDigit(c))
                return false;
        }

        return true;
    }

    public static bool __DebugKeyUp(KeyCode _key)
    {
        // Editor-only, so these keys never fire in a build. The three variants differ only in
        // which Input query they wrap.
        if (!Application.isEditor) return false;

        bool ret = Input.GetKeyUp(_key);

        if (ret == true)
        {
            Log("______Debuging KeyUp_______ : " + _key);
        }

        return ret;
    }

    public static bool __DebugKeyDown(KeyCode _key)
    {
        if (!Application.isEditor) return false;

        bool ret = Input.GetKeyDown(_key);

        if (ret == true)
        {
            Log("______Debuging KeyDown_______ : " + _key);
        }

        return ret;
    }

    public static bool __DebugKey(KeyCode _key)
    {
        if (!Application.isEditor) return false;

        bool ret = Input.GetKey(_key);

        if (ret == true)
        {
            Log("______Debuging Key_______ : " + _key);
        }

        return ret;
    }
    #endregion

    #region Math

    public static float Get_Distance(Vector2 v1, Vector2 v2)
    { // 피타고라스의 법칙으로 두 점 사이의 거리를 구한다.
        float _offsetX = v2.x - v1.x;
        float _offsetY = v2.y - v1.y;

        // The products are computed in float before widening to double. Points (0,0) and (3,4)
        // give sqrt(9+16) = 5.
        double _offsetS = _offsetX * _offsetX + _offsetY * _offsetY;
        float dis_value = (float)Math.Sqrt(_offsetS);

        return dis_value;
    }

    public static float Get_Distance_v3(Vector3 v1, Vector3 v2)
    { // 피타고라스의 법칙으로 두 점 사이의 거리를 구한다.
        float _offsetX = v2.x - v1.x;
        float _offsetY = v2.y - v1.y;
        float _offsetZ = v2.z - v1.z;

        double _offsetS = _offsetX * _offsetX + _offsetY * _offsetY + _offsetZ * _offsetZ;
        float dis_value = (float)Math.Sqrt(_offsetS);

        return dis_value;
    }

    public static Vector3 GetNearby(Vector3 v, float min, float max, float _value)
    {
        float distance = 1.0f;
        float angle = _value * 360;
        v.x += distance * Mathf.Cos(angle);
        v.z += distance * Mathf.Sin(angle);

        return v;
    }
    #endregion

    #region 자기 childe찾기
    // childe index로 찾기
    public static Transform FindChild(Transform pParent, int Index)
    {
        // The loop only matches i against Index, so it behaves like GetChild(Index) with bounds
        // checking. Out-of-range or negative indexes return null instead of throwing.
        for (int i = 0; i < pParent.childCount; ++i)
        {
            if (i == Index)
            {
                Transform pChild = pParent.GetChild(i);
                return pChild;
            }
        }

        return null;
    }

    // childe name으로 찾기
    public static Transform FindChild(Transform pParent, string strChild)
    {
        // Depth-first search. Each child is compared before its own subtree is searched, so a
        // match in the first child's subtree wins over a later sibling. pParent itself is never
        // compared.
        for (int i = 0; i < pParent.childCount; ++i)
        {
            Transform pTransform = pParent.GetChild(i);

            if (pTransform.name == strChild)
            {
                return pTransform;
            }

            // Recurses into every child's subtree and stops at the first non-null result.
            Transform pChild = FindChild(pTransform, strChild);
            if (pChild != null)
            {
                return pChild;
            }
        }

        return null;
    }

    public static GameObject FindChild(GameObject pParent, string strChild)
    {
        if (pParent == null)
        {
            return null;
        }

        Transform pChild = FindChild(pParent.transform, strChild);
        if (pChild != null)
        {
            return pChild.gameObject;
        }

        return null;
    }

    #endregion

    #region Disable 된 GameOjbect 찾기
    public static void Set_IsEnabled_All_Buttons(Transform _Trans, bool _Is)
    {
        // Passing true includes inactive objects. The search also covers a UIButton on _Trans
        // itself.
        Component[] enable_Buttons = _Trans.GetComponentsInChildren(typeof(UIButton), true);

        if (enable_Buttons.Length <= 0) return;

        foreach (Component obj in enable_Buttons)
        {
            UIButton temp_Button = (UIButton)obj;
            temp_Button.isEnabled = _Is;
        }
    }
    #endregion

    #region 문자열 글자 수 제한 처리 {...} (string 확장)

    public static string ReductionString(string InsertString, int _limit_cnt)
    {
        int _insertStringLengh = 0;

        _insertStringLengh = InsertString.Length;

        string _escape_string = string.Empty;

        // Strings of 9 or more characters become their first 8 characters plus "...", so
        // "abcdefghij" gives "abcdefgh...". Shorter strings are returned unchanged.
        if (_insertStringLengh >= 9)
        {
            _escape_string = InsertString.Substring(0, (8));
            _escape_string += "...";

            return _escape_string;
        }

        return InsertString;
    }
    #endregion

    /// <summary>
    /// UpdateMomment
    /// Bool을 특정 시간 간격으로 보내주는 함수
    /// true / false / true ...
    /// C_Frame  : Game상에서 Update Time마다 한 번씩 바뀜
    /// C_100ms  : 0.1   Second 마다 한 번씩 바뀜
    /// C_250ms  : 0.25  Second 마다 한 번씩 바뀜
    /// C_500ms  : 0.5   Second 마다 한 번씩 바뀜
    /// C_1s     : 1     Second 마다 한 번씩 바뀜
    /// 
    /// T_Frame  : Update Time마다 true가 됨
    /// T_100ms  : 0.1   Second 마다 true가 됨
    /// T_250ms  : 0.25  Second 마다 true가 됨
    /// T_500ms  : 0.5   Second 마다 true가 됨
    /// T_1s     : 1     Second 마다 true가 됨
    /// </summary>
    public static void UpdateMomment(float _delta)
    {
        // Every slot accumulates time, but only the C_ interval slots are compared and drained
        // below.
        for (int i = 0; i < (int)eMoment._Max; ++i)
        {
            m_TempBuffer[i] += _delta;
        }

        // Clears every T_ flag each call, so each one is true only for the call in which its
        // interval elapses. This relies on the T_ values following T_Frame contiguously in
        // eMoment.
        for (int i = (int)eMoment.T_Frame; i < (int)eMoment._Max; ++i)
        {
            m_bMomment[i] = false;
        }

        // C_Frame flips every call, and T_Frame copies it, so T_Frame is true on every other call.
        m_bMomment[(int)eMoment.C_Frame] = !m_bMomment[(int)eMoment.C_Frame];
        m_bMomment[(int)eMoment.T_Frame] = m_bMomment[(int)eMoment.C_Frame];

        // Subtracts one period instead of resetting, so the remainder carries over. At 0.03 s per
        // call, the fourth call reaches 0.12, sets T_100ms and leaves 0.02. A long frame triggers
        // at most one period per call.
        if (m_TempBuffer[(int)eMoment.C_100ms] >= 0.1f)
        {
            m_bMomment[(int)eMoment.C_100ms] = !m_bMomment[(int)eMoment.C_100ms];
            m_bMomment[(int)eMoment.T_100ms] = true;
            m_TempBuffer[(int)eMoment.C_100ms] -= 0.1f;
        }
        if (m_TempBuffer[(int)eMoment.C_250ms] >= 0.25f)
        {
            m_bMomment[(int)eMoment.C_250ms] = !m_bMomment[(int)eMoment.C_250ms];
            m_bMomment[(int)eMoment.T_250ms] = true;
            m_TempBuffer[(int)eMoment.C_250ms] -= 0.25f;
        }
        if (m_TempBuffer[(int)eMoment.C_500ms] >= 0.5f)
        {
            m_bMomment[(int)eMoment.C_500ms] = !m_bMomment[(int)eMoment.C_500ms];
            m_bMomment[(int)eMoment.T_500ms] = true;
            m_TempBuffer[(int)eMoment.C_500ms] -= 0.5f;
        }
        if (m_TempBuffer[(int)eMoment.C_1s] >= 1.0f)
        {
            m_bMomment[(int)eMoment.C_1s] = !m_bMomment[(int)eMoment.C_1s];
            m_bMomment[(int)eMoment.T_1s] = true;
            m_TempBuffer[(int)eMoment.C_1s] -= 1.0f;
        }
    }
    /// <summary>
    /// The C_ values occupy 0-4 and the T_ values 5-9. The arrays and UpdateMomment's loops depend
    /// on this order.
    /// </summary>
    public enum eMoment
    {
        C_Frame,
        C_100ms,
        C_250ms,
        C_500ms,
        C_1s,

        T_Frame,
        T_100ms,
        T_250ms,
        T_500ms,
        T_1s,

        /// <summary>
        /// Count of real entries, used to size the arrays. It is not a valid argument for
        /// GetMomment.
        /// </summary>
        _Max
    }
    /// <summary>
    /// C_ : 계속 변화.
    /// T_ : 그 시간 간격에 도달했을 때 Momment
    /// </summary>
    public static bool GetMomment(eMoment _moment)
    {
        // Returns the state computed by the most recent UpdateMomment, so read it after that
        // frame's update.
        return m_bMomment[(int)_moment];
    }

    #region Random Value Generator
    public static List<byte> Get_Random_Number_List(int _Min_Value, int _Max_Value)
    {
        List<byte> _BtyeList = new List<byte>();

        // Collects _Max_Value distinct values. Random.Range with ints excludes its upper bound, so
        // (0, 4) yields a shuffled 0, 1, 2, 3. Each value is cast to byte.
        while (_BtyeList.Count < _Max_Value)
        {
            byte _byte = (byte)UnityEngine.Random.Range(_Min_Value, _Max_Value);

            bool _Is_Exsist = false;
            // Duplicates are rejected and redrawn, so the last few values can take many draws.
            foreach (int _exsist in _BtyeList)
            {
                if (_exsist == _byte)
                {
                    _Is_Exsist = true;
                    break;
                }
            }

            if (_Is_Exsist == true)
            {
                continue;
            }
            else
            {
                _BtyeList.Add(_byte);
            }
        }

        return _BtyeList;
    }
    /// <summary>
    /// Moves _value to _Index by exchanging it with the element already there. For [3,1,0,2],
    /// _Index 0 and _value 2, the result is [2,1,0,3]. Only the first occurrence of _value is
    /// found.
    /// </summary>
    public static void Swap_by_Value(ref List<byte> _List, byte _Index, byte _value)
    {
        Log("SWAP _Index=" + _Index + " / Value=" + _value + "\n");

        byte _temp = 0;
        for (byte i = 0; i < _List.Count; ++i)
        {
            if (_List[i] == _value)
            {
                _temp = i;
                break;
            }
        }

        // If _value is absent, _temp stays 0, so index 0 receives the old element at _Index.
        _List[_temp] = _List[_Index];
        _List[_Index] = _value;
    }

    #endregion Random Value Generator

    #region For Auto GUI
    /// <summary>
    /// Resets the grid position. Call it for the first button of each GUI pass and AutoGBT for the
    /// rest, from OnGUI.
    /// </summary>
    public static bool AutoGBT_1st(string _Text)
    {
        m_AutoGUI_index = 0;        // 초기화
        return AutoGBT(_Text);
    }
    public static bool AutoGBT(string _Text)
    {
        // Fills buttons row by row, m_MaxRow per row. Index 7 goes to column 2, row 1: x =
        // 2*width, y = 100 + (height + 5).
        int _x_index = m_AutoGUI_index % m_MaxRow;
        int _y_index = m_AutoGUI_index / m_MaxRow;

        int _Start_X = m_Start_X + _x_index * m_ButtonWidth;
        int _Start_Y = m_Start_Y + _y_index * (m_ButtonHeight + m_Button_Between_Gap);

        Rect _rect = new Rect(_Start_X, _Start_Y, m_ButtonWidth, m_ButtonHeight);

        m_AutoGUI_index++;


        // The font size is a fifth of the button height, for example 108/5 = 21.
        if (m_guiStyle == null)
        {
            m_guiStyle = new GUIStyle("button");
            m_guiStyle.fontSize = m_ButtonHeight / 5;
        }

        bool _Check = GUI.Button(_rect, _Text, m_guiStyle);

        if (_Check == true)
        {
            Debug.Log("---------  Push [ " + _Text + " ] --------- ");
        }

        return _Check;
    }

    #endregion

    #region Check Memory
    public static void CheckMemory()
    {
        System.Type t = typeof(GameObject);
        // FindObjectsOfTypeAll also returns inactive objects, so the list covers more than the
        // active scene hierarchy.
        UnityEngine.Object[] all = Resources.FindObjectsOfTypeAll(t);

        System.Text.StringBuilder output = new System.Text.StringBuilder(string.Empty);

        int total = 0;
        // Walks the array backwards while numbering entries from 1. Total is a running sum in
        // bytes, shown in whole kilobytes after integer division.
        for (int i = all.Length - 1; i >= 0; i--)
        {
            total += Profiler.GetRuntimeMemorySize(all[i]);
            output.Append(t.ToString());
            output.Append(" Size#");
            output.Append(all.Length - i);
            output.Append(" : ");
            output.Append(all[i].name);
            output.Append(" / Instance ID : ");
            output.Append(all[i].GetInstanceID());
            output.Append("/ Mem : ");
            output.Append(Profiler.GetRuntimeMemorySize(all[i]).ToString());
            output.Append("B / Total : ");
            output.Append(total / 1024);
            output.Append("KB \n");
        }
        Debug.Log("-----------------\n" + output.ToString() + "-----------------\n");
    }
    #endregion

    #region Camera Debug
    public static void Print_All_Camera()
    {
        Camera[] cams = Camera.allCameras;
        foreach (Camera cam in cams)
        {
            Log("Camera Name : " + cam.name);
        }
    }
    #endregion

    #region Render Texture ToTexte2d
    public static Texture2D GetRenderTextureToTexture2D(RenderTexture rt)
    {
        if (rt == null) return null;

        // ReadPixels reads from the active render texture, so rt must be made active first. rt
        // stays active after return.
        RenderTexture.active = rt;

        // The caller owns the new texture and must destroy it when done. Apply uploads the copied
        // pixels to the GPU.
        Texture2D t = new Texture2D(rt.width, rt.height);
        t.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        t.Apply();

        return t;
    }
    #endregion

    #region 문자열에 숫자가 있는가?
    public static bool Check_Include_Number(string _src)
    {
        foreach (char s in _src)
        {
            if (Char.IsDigit(s))
            {
                return true;
            }
        }

        return false;
    }
    #endregion

    #region 문자열에 한자가 포함 되어있는가?
    public static bool Check_Include_Chinese(string _src)
    {
        string _expression = string.Empty;

        // Matches any character in the CJK Unified Ideographs block U+4E00 to U+9FFF. Extension
        // blocks and compatibility ideographs are not included.
        _expression = @"[\u4e00-\u9fff]";
        bool _Is_KR = Regex.IsMatch(_src, _expression);
        return _Is_KR;
    }
    #endregion

    #region 문자열에 특정 문자를 치환 // "~ ~ ~" 이런거는 예외 처리. (,) -> (`)

    public static string ReplaceSpecialComma(string _src, char _old, char _new)
    {
        // Splitting on _old and rejoining with _new replaces every occurrence: "a,b,c" with ',' to
        // '`' gives "a`b`c". Input without _old is returned as is.
        string[] cooldown_buf = _src.Split(_old);

        if (cooldown_buf.Length <= 1)
        {   // 슬래시가 없으니까 그냥 리턴.
            return _src;
        }

        string _Rtn = string.Empty;

        // Adds _new after every piece except the last, so the number of separators is preserved.
        for (int i = 0; i < cooldown_buf.Length - 1; ++i)
        {
            _Rtn = _Rtn + cooldown_buf[i] + _new;
        }

        _Rtn += cooldown_buf[cooldown_buf.Length - 1];

        return _Rtn;
    }
    #endregion

    #region A채널 Texture -> 마스크 Texture 만들기

    public static Texture2D CreateMaskTexture(Texture2D sourcetex)
    {
        // Without alpha, the source texture itself is returned rather than a copy, so callers must
        // not destroy it as if they owned it.
        if (!HasAlphaChannel(sourcetex))
        {
            Debug.Log("Texture does not have Alpha Channel ");
            return sourcetex;
        }

        // Uncompressed RGBA32 without mipmaps. GetPixel below needs the source texture to be
        // CPU-readable.
        Texture2D tex = new Texture2D((int)(sourcetex.width * sizeScale), (int)(sourcetex.height * sizeScale), TextureFormat.RGBA32, false);

        for (int i = 0; i < sourcetex.width; i++)
        {
            for (int j = 0; j < sourcetex.height; j++)
            {
                Color original_pix = sourcetex.GetPixel(i, j);

                Color textureColor = original_pix;

                // Spreads alpha over three bands that fill red, then green, then blue. Alpha 0.2
                // gives (0.6, 0, 0), alpha 0.5 gives (1, 0.5, 0), and alpha 1 gives white. The
                // 0.999999-style thresholds put exact band edges into the higher band.
                float alphaValue = original_pix.a * 3;
                float alphaFloor = Mathf.Floor(alphaValue);

                if (alphaValue > 2.999999f)
                {
                    textureColor.r = 1;
                    textureColor.g = 1;
                    textureColor.b = 1;
                }
                else if (alphaValue > 1.999999f)
                {
                    textureColor.r = 1;
                    textureColor.g = 1;
                    textureColor.b = alphaValue - alphaFloor;
                }
                else if (alphaValue > 0.999999f)
                {
                    textureColor.r = 1;
                    textureColor.g = alphaValue - alphaFloor;
                    textureColor.b = 0;
                }
                else
                {
                    textureColor.r = alphaValue;
                    textureColor.g = 0;
                    textureColor.b = 0;
                }

                // Output alpha is always opaque, because the mask now carries alpha in its color
                // channels.
                textureColor.a = 1;       // Main Texture - 원본 Alpha쓴다고 명시

                // Positions are scaled by sizeScale. Below 1, several source pixels land on the
                // same output pixel and the last one written wins.
                tex.SetPixel((int)(i * sizeScale), (int)(j * sizeScale), textureColor);
            }
        }

        tex.Apply();
        return tex;
    }

    public static bool HasAlphaChannel(Texture2D _tex)
    {
        TextureFormat _format = _tex.format;

        // Any format not listed here reports no alpha, and CreateMaskTexture then returns the
        // source unchanged.
        switch (_format)
        {
            case TextureFormat.Alpha8: return true;
            case TextureFormat.ARGB4444: return true;
            case TextureFormat.RGBA32: return true;
            case TextureFormat.ARGB32: return true;
            case TextureFormat.DXT1: return true;
            case TextureFormat.DXT5: return true;
            case TextureFormat.RGBA4444: return true;
            case TextureFormat.BGRA32: return true;
            case TextureFormat.PVRTC_RGBA2: return true;
            case TextureFormat.PVRTC_RGBA4: return true;
            case TextureFormat.ATC_RGBA8: return true;
            case TextureFormat.ATF_RGBA_JPG: return true;
            case TextureFormat.ETC2_RGBA1: return true;
            case TextureFormat.ETC2_RGBA8: return true;
            case TextureFormat.ASTC_RGBA_4x4: return true;
            case TextureFormat.ASTC_RGBA_5x5: return true;
            case TextureFormat.ASTC_RGBA_6x6: return true;
            case TextureFormat.ASTC_RGBA_8x8: return true;
            case TextureFormat.ASTC_RGBA_10x10: return true;
            case TextureFormat.ASTC_RGBA_12x12: return true;
        }

        return false;
    }

    #endregion

    /// <summary>
    /// Recursively sets the layer of every descendant of obj, but not obj itself.
    /// </summary>
    static public void ChangeLayer(GameObject obj, string layer="NGUI")
    {
        int nLayer = LayerMask.NameToLayer(layer);
        int nChildCound = obj.transform.childCount;
        for (int i = 0; i < nChildCound; ++i )
        {
            Transform child = obj.transform.GetChild(i);
            child.gameObject.layer = nLayer;
            ChangeLayer(child.gameObject, layer);
        }
    }

    static public Color ConvertColor(int r, int g, int b, int a = 255)
    {
        // Maps 0-255 channels to 0-1 without clamping: (255,128,0) gives roughly (1, 0.502, 0, 1).
        return new Color { r = r / 255.0f, g = g / 255.0f, b = b / 255.0f, a = a / 255.0f };
    }




}
