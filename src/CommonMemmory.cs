/*
 * Runs as a single persistent instance that keeps debug switches in PlayerPrefs and, when enabled,
 * samples memory statistics into a CSV at a fixed interval. Start resets the row counter and calls
 * InitMemmoryCSV, which reads the stored flags and schedules DoMemoryLog with InvokeRepeating.
 * Each sample clears the shared obj dictionary, lets the Read helpers fill it with column-to-value
 * pairs, and passes it to CSVCreater.Add while holding _lock. Separately, the static Log appends
 * timestamped lines to a text file only while OpenTest has enabled it. Pause and focus callbacks
 * drive a small state machine that requests server time on resume.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System;

public class CommonMemmory : Singleton<CommonMemmory>
{
    /// <summary>
    /// Gates whether Log writes to the file; only OpenTest changes it.
    /// </summary>
    private static bool openLog = false;
    /// <summary>
    /// Shared by Start and DoMemoryLog so that Index is reset and incremented under the same lock.
    /// </summary>
    private static object _lock = new object();
    private string nextLevelName = string.Empty;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so file logging stays off until OpenTest has
    /// stored a nonzero value.
    /// </summary>
    public void Init()
    {
        OpenTest(PlayerPrefs.GetInt("OpenTest"));
    }

    /// <summary>
    /// Any nonzero t enables file logging. The value is persisted so that Init restores it on the
    /// next launch.
    /// </summary>
    public void OpenTest(int t)
    {
        if (t == 0)
        {
            openLog = false;
        }
        else
        {
            openLog = true;
        }
        PlayerPrefs.SetInt("OpenTest", t);
    }


	#region 内存监控
	private static bool quitGame = false;

	/// <summary>
	/// Static, so the first instance to run Awake claims it and every later instance destroys its
	/// own GameObject.
	/// </summary>
	private static bool bExist = false;
	/// <summary>
	/// Set in Awake to 60 on devices reporting more than 1228.8 MB of system memory, otherwise 30.
	/// </summary>
	private static int DisTime = 30;
    public static bool isGoodMobile = false;
	private void Awake()
	{
        if (bExist)
        {
            //重叠对象自杀
            GameObject.Destroy(this.gameObject);
            return;
        }

        // systemMemorySize is in megabytes. A 2048 MB device passes the check, while a 1024 MB
        // device stays below 1.2 * 1024.
        if (SystemInfo.systemMemorySize > 1.2 * 1024)
        {
            isGoodMobile = true;
        }

        DisTime = isGoodMobile ? 60 : 30;
        bExist = true;
	}

	private void OnDestroy()
	{
		// Set when this component is destroyed.
		quitGame = true;		
	}
    /// <summary>
    /// Stamped both before and after ClearResources waits and unloads.
    /// </summary>
    private float lastGCTime = 0.0f;

	// Use this for initialization
	private void Start()
	{
        lock (_lock)
        {
            // Restarting at 0 makes the first DoMemoryLog call after Start take its index-header
            // path.
            Index = 0;
        }
        InitMemmoryCSV();
	}

    public static bool inMainCity = false;

	private void debugM()
    {
        // Prints reserved = allocated + unused reserved, each converted to MB by
        // Tools.getSizeString.
        Debug.Log(Tools.getSizeString(Profiler.GetTotalReservedMemory()) + "=" + Tools.getSizeString(Profiler.GetTotalAllocatedMemory()) + "+" + Tools.getSizeString(Profiler.GetTotalUnusedReservedMemory()));
    }


    /// <summary>
    /// Target of the periodic CSV samples, kept separate from logpath, which Log writes to.
    /// </summary>
    private string path
    {
        get { return BundleGlobal.LocalPath + "MemmoryLog.txt"; }
    }

    /// <summary>
    /// Refreshes the static inMainCity after each scene load, based on EyeGlobal.IsWorldMap("now").
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (EyeGlobal.IsWorldMap("now"))
        {
            inMainCity = true;
        }
        else
        {
            inMainCity = false;
        }
    }

    public void ClearResourceImmediate(float t = 0.01f)
    {
    }

    public void DestroyGameObject(GameObject obj)
    {
        if (obj != null)
            Destroy(obj);
    }

    /// <summary>
    /// Waits t seconds, then waits for Resources.UnloadUnusedAssets to finish, then optionally runs
    /// an optimized generation-0 collection.
    /// </summary>
    IEnumerator ClearResources(bool isGC, float t = 0.01f)
    {
        lastGCTime = Time.realtimeSinceStartup;

        yield return new WaitForSeconds(t);
        yield return Resources.UnloadUnusedAssets();
        if (isGC)
            GC.Collect(0, GCCollectionMode.Optimized);

        Debug.Log("clear res");
        lastGCTime = Time.realtimeSinceStartup;
    }

    static string logpath
    {
        get { return BundleGlobal.LocalPath + "MyLog.txt"; }
    }

    /// <summary>
    /// Always echoes txt to the Unity console. Writing to the file happens only when openLog is
    /// set, and any IO exception is caught and reported through Debug.LogError.
    /// </summary>
    public static void Log(string txt)
    {
        Debug.Log(txt);
        if (!openLog)
        {
            return;
        }


        try
        {
            // Creates an empty file first if none exists.
            if (!File.Exists(logpath))
            {
                ClearLog();
            }

            DateTime writetime = DateTime.Now;

            // Each entry has the form DateTime.Now.ToString(), a colon, txt, then a newline.
            string time = writetime.ToString() + ":" + txt + "\n";

            byte[] t = Encoding.Default.GetBytes(time);

            // Truncates the file first when the encoded entry itself exceeds 1024*1024*1024 bytes.
            if (t.Length > 1024 * 1024 * 1024)
            {
                ClearLog();
            }

            using (FileStream stream = new FileStream(logpath, FileMode.OpenOrCreate | FileMode.Append))
            {
                stream.Write(t, 0, t.Length);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Write MemoryLog Failed :" + e.Message);
        }
    }

    /// <summary>
    /// FileMode.Create truncates an existing file or creates a new one, leaving it zero length.
    /// </summary>
    static void ClearLog()
    {
        try
        {
            string txt = string.Empty;


            byte[] t = Encoding.ASCII.GetBytes(txt);

            using (FileStream stream = new FileStream(logpath, FileMode.Create))
            {
                stream.Write(t, 0, t.Length);
            }

            Debug.Log("Clear Memory log");
        }
        catch (Exception e)
        {
            Debug.LogError("Clear MemoryLog Failed :" + e.Message);
        }

    }

    void DebugLog()
    {
        // File.ReadAllText throws when the file does not exist.
        string txt = File.ReadAllText(logpath);

        Debug.Log(txt);
    }
    /// <summary>
    /// Row buffer shared by the Read helpers: keys are column names and values are formatted cells.
    /// DoMemoryLog clears and refills it for every sample.
    /// </summary>
    private Dictionary<string, string> obj = new Dictionary<string, string>();
    /// <summary>
    /// Several keys come from EyeLocale.GetLocalText by id, so those column names depend on the
    /// locale text. Sizes are in MB, and uptime is formatted by getTimeString.
    /// </summary>
    void ReadNormalObject()
    {
        obj["堆内存(M)usedHeapSize|"] = Tools.getSizeString(Profiler.usedHeapSize);
        obj[string.Format(EyeLocale.GetLocalText("5234"))] = Tools.getSizeString(Profiler.GetTotalAllocatedMemory());
        obj["Mono堆内存(M)GetMonoHeapSize"] = Tools.getSizeString(Profiler.GetMonoHeapSize());
        obj["Mono使用内存(M)GetMonoUsedSize"] = Tools.getSizeString(Profiler.GetMonoUsedSize());
        obj[string.Format(EyeLocale.GetLocalText("5022"))] = Tools.getSizeString(Profiler.GetTotalUnusedReservedMemory());
        obj[string.Format(EyeLocale.GetLocalText("5023"))] = Tools.getSizeString(Profiler.GetTotalReservedMemory());
        obj[string.Format(EyeLocale.GetLocalText("5024"))] = Tools.getTimeString((int)Time.realtimeSinceStartup);
        obj[string.Format(EyeLocale.GetLocalText("5025"))] = DateTime.Now.ToString();
        obj["ApplicationName"] = Application.loadedLevelName;
    }
    /// <summary>
    /// Threshold in MB. Smaller objects and textures count toward totals but get no row of their
    /// own.
    /// </summary>
    private float minWriteSize = 0.5f;
    /// <summary>
    /// Sums the runtime size of each GameObject's components. For example, 300 KB plus 400 KB is
    /// about 0.684 MB, which exceeds minWriteSize and is stored under the object's name. The first
    /// object with a given name wins, and the grand total is always written.
    /// </summary>
    void ReadSceneObject()
    {
        try
        {
            GameObject[] allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
            float allSize = 0;
            for (int i = 0; i < allObjects.Length; i++)
            {
                if (allObjects[i])
                {
                    
                    Component[] components = allObjects[i].GetComponents<Component>();

                    int lenth = 0;
                    for (int j = 0; j < components.Length; j++)
                    {
                        if (components[j] != null)
                        {
                            int size = Profiler.GetRuntimeMemorySize(components[j]);
                            lenth += size;
                        }
                    }

                    if (Tools.getSizeFloat((uint)lenth) > minWriteSize)
                    {
                        if (!obj.ContainsKey(allObjects[i].name))
                            obj[allObjects[i].name] = Tools.getSizeString((uint)lenth);
                    }
                    allSize += lenth;
                }
            }
            obj["ALLGameObjectAndComponent(M)"] = Tools.getSizeString((uint)allSize);

        }
        catch (Exception e)
        {
            Debug.LogError("ReadSceneObject Failed :" + e.Message);
        }

    }
    /// <summary>
    /// Checks each GameObject's UIWidget texture and Renderer material texture. The texs set, keyed
    /// by name plus "(Texture)", ensures a texture shared by many objects is counted once in
    /// allSize and texnum.
    /// </summary>
    private void ReadTextureObject()
    {
        try
        {
            GameObject[] allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];

            if (allObjects == null)
                return;

            float allSize = 0;
            int texnum = 0;
            Dictionary<string, string> texs= new Dictionary<string,string>();
            for (int i = 0; i < allObjects.Length; i++)
            {
                if (allObjects[i] != null)
                {
                    UIWidget widget = allObjects[i].GetComponent<UIWidget>();

                    if (widget != null && widget.mainTexture != null)
                    {
                        string name = widget.mainTexture.name + "(Texture)";

                        if (texs.ContainsKey(name))
                            continue;

                        uint size = (uint)Profiler.GetRuntimeMemorySize(widget.mainTexture);

                        if (Tools.getSizeFloat(size) > minWriteSize)
                        {
                            obj[name] = Tools.getSizeString(size);
                        }
                        texs[name] = "exist";

                        allSize += size;
                        ++texnum;

                    }
                    Renderer mesh = allObjects[i].renderer;

                    if (mesh != null && mesh.renderer.material != null && mesh.renderer.material.mainTexture != null)
                    {
                        string name = mesh.renderer.material.mainTexture.name + "(Texture)";

                        if (texs.ContainsKey(name))
                            continue;

                        uint size = (uint)Profiler.GetRuntimeMemorySize(mesh.renderer.material.mainTexture);

                        uint size1 = (uint)Profiler.GetRuntimeMemorySize(mesh);

                        if (Tools.getSizeFloat(size) > minWriteSize)
                        {
                            obj[name] = Tools.getSizeString(size);
                        }
                        texs[name] = "exist";

                        allSize += size;
                        ++texnum;
                    }

                }
            }
            obj["ALLTextureSize(M)"] = Tools.getSizeString((uint)allSize);
            obj["Texture数量"] = texnum.ToString();
            texs = null;

        }
        catch (Exception e)
        {
            Debug.LogError("ReadSceneObject Failed :" + e.Message);
        }
    }
    /// <summary>
    /// Logs the runtime sizes of each MeshFilter and its mesh to the console, then writes the
    /// allSize total.
    /// </summary>
    void ReadMeshObject()
    {
       
        float allSize = 0;
        GameObject[] allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
        for (int i = 0; i < allObjects.Length; i++)
        {
            if (allObjects[i] != null)
            {
                MeshFilter f = allObjects[i].GetComponent<MeshFilter>();
                if (f != null)
                {
                    Mesh mesh = f.mesh;
                    Debug.Log(Profiler.GetRuntimeMemorySize(f));
                    Debug.Log(Profiler.GetRuntimeMemorySize(mesh));
                }
            }
        }
        obj["ALLMeshSize(M)"] = Tools.getSizeString((uint)allSize);
    }
    /// <summary>
    /// Runs only when HomeUI.Instance exists. Each active direct child of the UI camera with
    /// "Clone" in its name gets a row with localized text 5026, and children sharing a name
    /// collapse into one key.
    /// </summary>
    void ReadNGUIObject()
    {
        if (HomeUI.Instance == null)
            return;

        Transform tf = null;
        

        for (int i = 0; i < sdGlobalDatabase.Instance.UICamera.transform.childCount; i++)
        {
            tf = sdGlobalDatabase.Instance.UICamera.transform.GetChild(i);
            if (tf && tf.gameObject.activeInHierarchy && tf.name.Contains("Clone"))
            {
                obj[tf.name] = string.Format(EyeLocale.GetLocalText("5026"));
            }
        }
        tf = null;
    }
    /// <summary>
    /// Counts entries whose bundle is loaded; isGlobal and dontUnload are counted independently
    /// within those. For example, three loaded bundles, one of them both global and dontUnload,
    /// give 3, 1 and 1.
    /// </summary>
    void ReadBundleObject()
    {
        if (BundleGlobal.bundles != null)
        {
            int count = 0;
            int isGlobal = 0;
            int dontUnload = 0;
            for (int i = 0; i < BundleGlobal.bundles.Length; i++)
            {
                if (BundleGlobal.bundles[i] == null)
                    continue;
                if (BundleGlobal.bundles[i].bundle == null)
                    continue;
                if (BundleGlobal.bundles[i].itemInfo.isGlobal)
                {
                    ++isGlobal;
                }
                if (BundleGlobal.bundles[i].dontUnload)
                {
                    ++dontUnload;
                }
                ++count;
            }
            obj["bundle数量"] = count.ToString();
            obj["isGlobal数量"] = isGlobal.ToString();
            obj["dontUnload数量"] = dontUnload.ToString();
        }
    }

    /// <summary>
    /// In debug mode, rewrites each value as "key:value" so that each cell carries its column name.
    /// It copies to temp first because a Dictionary cannot be modified while it is being
    /// enumerated.
    /// </summary>
    void SetDebugObect()
    {
        if (InDebugCSV)
        {
            Dictionary<string, string> temp = new Dictionary<string, string>();

            foreach (var item in obj)
            {
                temp[item.Key] = item.Value;
            }
            obj.Clear();

            foreach (var item in temp)
            {
                obj[item.Key] = item.Key + ":" + item.Value;
            }

            temp = null;
        }
    }

    /// <summary>
    /// Row counter. DoMemoryLog increments it before writing, so the first data row after Start
    /// gets 1.
    /// </summary>
    private int Index;

    /// <summary>
    /// Loaded from the "InDebugCSV" preference by InitMemmoryCSV.
    /// </summary>
    bool InDebugCSV = false;

    #region Memmory CSV Test


    /// <summary>
    /// CancelInvoke first, so that repeated calls never stack several DoMemoryLog schedules. The
    /// interval defaults to 1 second, and stored values below 1 are raised to 1.
    /// </summary>
    public void InitMemmoryCSV()
    {
        this.CancelInvoke();

        obj.Clear();

        string myMemmory = PlayerPrefs.GetString("mymemory");

        int InDebugCSV1 = PlayerPrefs.GetInt("InDebugCSV");
        int time = PlayerPrefs.GetInt("MemoryTime", 1);

        if (time < 1)
            time = 1;

        if (InDebugCSV1 == 0)
        {
            InDebugCSV = false;
        }
        else
        {
            InDebugCSV = true;
        }
        

        if (myMemmory == "open")
        {

            // Created lazily and kept across re-initializations until ClearMemoryLog drops it.
            if (csv == null)
                csv = new CSVCreater(path);
            
            // First sample after `time` seconds, then one every `time` seconds.
            this.InvokeRepeating("DoMemoryLog", time, time);
        }
    }


    CSVCreater csv;

    void DoMemoryLog()
    {
        lock (_lock)
        {
            if (csv == null)
                csv = new CSVCreater(path);

            

            obj.Clear();
            // On the first sample after Start, if csv.getIndex is positive, a row holding only the
            // index column set to 0 is added before the data row.
            if (Index == 0 && csv.getIndex > 0 )
            {
                obj[csv.getIndexName] = Index.ToString();

                csv.Add(obj);
            }
            ReadNormalObject();
            ReadNGUIObject();
            // Runs after the normal and NGUI readers but before ReadBundleObject and the index
            // assignment, so only the earlier entries get the "key:value" form.
            SetDebugObect();
            ReadBundleObject();
            

            Index++;
            
            obj[csv.getIndexName] = Index.ToString();

            csv.Add(obj);

        }

    }



    /// <summary>
    /// Persists the interval and the "open" flag, then reinitializes. A t below 1 is raised to 1
    /// when InitMemmoryCSV reads it.
    /// </summary>
    public void OpenMemoryLog(int t)
    {
        PlayerPrefs.SetInt("MemoryTime", t);
        PlayerPrefs.SetString("mymemory", "open");
        InitMemmoryCSV();
        Debug.Log("OpenMemoryLog");
    }

    /// <summary>
    /// With the flag no longer "open", InitMemmoryCSV cancels the schedule without creating a new
    /// one.
    /// </summary>
    public void CloseMemoryLog()
    {
        PlayerPrefs.SetString("mymemory", "close");
        InitMemmoryCSV();
        Debug.Log("CloseMemoryLog");
    }

    /// <summary>
    /// Clearing and dropping csv means the next enabled InitMemmoryCSV builds a fresh CSVCreater.
    /// </summary>
    public void ClearMemoryLog()
    {
        if (csv != null)
        {
            csv.Clear();
            csv = null;
        }
        InitMemmoryCSV();
    }

    public void OpenMemoryDebug(bool btrue)
    {
        PlayerPrefs.SetInt("InDebugCSV", btrue == true ? 1 : 0);
        InitMemmoryCSV();
        Debug.Log("OpenMemoryDebug   log : " + btrue);
    }
    private void OnApplicationPause(bool pause)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
    }

    bool isPause = false;
    bool isFocus = false;
    /// <summary>
    /// Resets the pause/focus state machine each time the component is enabled.
    /// </summary>
    private void OnEnable()
    {
    	isPause = false;
    	isFocus = false;
    }

    void OnPause()
    {
        Debug.Log("OnPause");
    }

    void OnResume()
    {
        // Requests server time from the server through sdEnterScene on resume.
        sdEnterScene.Send_SC_GET_SERVER_TIME_REQ();

        Debug.Log("OnResume");
    }

    /// <summary>
    /// The first pause event calls OnPause. A repeated pause while already paused marks isFocus, so
    /// the next focus event resumes.
    /// </summary>
    void OnApplicationPause()
    {
        if(!isPause)
        {
            OnPause();
        }
        else
        {
            isFocus = true;
        }
        
        isPause = true; 
    }
    
    /// <summary>
    /// When isFocus is set, this calls OnResume and resets both flags. Otherwise, a focus event
    /// while paused only sets isFocus, so OnResume fires on the second event after a pause.
    /// </summary>
    void OnApplicationFocus()
    {
        if(isFocus)
        {
            OnResume();
            
            isPause = false;
            isFocus = false;
        }

        if(isPause)
        {
            isFocus = true;
        }
    }
    #endregion

    #endregion
}
