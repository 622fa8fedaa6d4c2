/*
 * Shows a world-boss raid scene in town and plays its intro dialogue once. The scene is a boss
 * model, a fence and up to five NPCs, built from the current boss template. Boss info arrives
 * through the sdActGameMgr change event and is kept in `info`. The models are built when the
 * component is enabled with valid info, or when the template id changes, and torn down on disable
 * or invalid info. Each Update keeps every loaded model playing a random clip from its configured
 * list. It also checks whether the dialogue should show, using popup state, a session flag and a
 * PlayerPrefs "don't show today" record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TownRaidBossManager : Singleton<TownRaidBossManager>
{
	/// <summary>
	/// Template row for the current boss; the load callbacks read positions, rotations and clip
	/// lists from it, so it must be set before they run.
	/// </summary>
	private sdHashtable currentWorldBossTable;
	public static string ModelName = "TownRaidBossParent";
	HeaderProto.SWorldBossInfo info;
	bool dirty = false;

	/// <summary>
	/// Static, so it is shared by every instance; the load callbacks treat null as "scene torn
	/// down" and skip creating anything.
	/// </summary>
	static GameObject m_BossModelRoot;
	Animation bossAni;
	String[] bossAniAry;

	Animation[] npcAniAry = new Animation[5];
	/// <summary>
	/// Clip names per NPC slot, in step with npcAniAry by index (slot 0 is Npc1).
	/// </summary>
	List<string>[] npcAniListAry = new List<string>[5];

	public static bool bRaidLogue = false;
	public static bool bCharacterSelected1 = false;
	public static bool bCharacterSelected2 = false;
	public static bool bUpdatedTownRaidBossShowing = false;
	public static bool bGuideDialogueShowing = false;
	public static bool bReviewShowing = false;

	public bool DirectShifting = false;

	public string HeroName { get; set; }
	string TownRaidKey { get { return HeroName + "_Raid"; } }

	public string DialogueInfo { get; set; }
	public bool readRaidDialogue = false;

	DateTime CurrentTime { get { return EyeGlobal.GetCurrentClientTime(); } }

	public bool DontShowToday { get; set; }

	public bool MovieDialogueByTownRaid { get; set; }

	void Awake()
	{
		// Deletes any stored raid value containing "=", and the record written by
		// SetRaidDontShowToday contains one, so it does not last past this call.
		ConvertOldRaidKeyToEmpty();
		// Starts disabled so Update and OnEnable's load wait for OnEnterTown.
		enabled = false;
		Singleton<sdActGameMgr>.Instance.OnChangedBossInfo += OnChangedBossInfo;
	}

	void Update()
	{
		PlayAnimation();
		UpdateDialgoue();
	}

	public void OnEnterTown()
	{
		enabled = true;
	}

	public void OnLeaveTown()
	{
		enabled = false;
	}

	void OnEnable()
	{
		if (info == null || !info.Valid())
			return;

		Load();
	}

	void OnDisable()
	{
		DestoryBossModel();
	}

	void OnChangedBossInfo(HeaderProto.SWorldBossInfo info)
	{
		// Invalid info still replaces the stored one, so a later OnEnable sees it and builds
		// nothing.
		if (info == null || !info.Valid())
		{
			this.info = info;
			DestoryBossModel();
			return;
		}

		// While out of town only the info is kept; OnEnable builds from it on the next town entry.
		if (!enabled)
		{
			this.info = info;
			return;
		}

		// A rebuild is needed only for a new template id or a missing root; the same id with
		// models present just refreshes the data.
		bool isDif = (this.info == null || (this.info.m_WBTmpId != info.m_WBTmpId));

		if (!isDif && m_BossModelRoot != null)
		{
			this.info = info;
			return;
		}

		DestoryBossModel();

		this.info = info;
		Load();
	}

	void PlayAnimation()
	{
		// Load callbacks call Stop(), so the first Update after a load picks a clip; with Loop
		// set, isPlaying stays true and that clip repeats. Random.Range with ints excludes the
		// maximum, e.g. "Idle;Roar" gives index 0 or 1.
		if (bossAni != null && !bossAni.isPlaying)
		{
			int index = UnityEngine.Random.Range(0, bossAniAry.Length);
			bossAni.Play(bossAniAry[index]);
			bossAni.wrapMode = WrapMode.Loop;
		}

		for (int i = 0; i < 5; i++)
		{
			if (npcAniAry[i] != null && !npcAniAry[i].isPlaying)
			{
				int index = UnityEngine.Random.Range(0, npcAniListAry[i].Count);
				npcAniAry[i].Play(npcAniListAry[i][index]);
				npcAniAry[i].wrapMode = WrapMode.Loop;
			}
		}
	}

	void Load()
	{
		int key = (int)info.m_WBTmpId;
		currentWorldBossTable = sdConfDataMgr.Instance().GetWorldBossTemplate(key);
		if (null == currentWorldBossTable)
		{
			Debug.LogError("WorldBos not found. template id = " + key);
			return;
		}

		// The root must exist first; every instantiate callback parents to it and returns early
		// without it.
		LoadBossParent();

		LoadBossModel();
		LoadFenceModel();

		// Slots 0 to 4 map to keys Npc1Path to Npc5Path; a slot with an empty or absent path is
		// skipped and its animation entry stays null.
		for (int i = 0; i < 5; i++)
		{
			int n = i + 1;
			if (currentWorldBossTable["Npc" + n + "Path"] != null && !string.IsNullOrEmpty(currentWorldBossTable["Npc" + n + "Path"].ToString()))
			{
				LoadNPCModel(i);
			}
		}

		// Lets the intro play straight away on load instead of waiting for the next Update.
		if (IsDialogueShowingActive())
		{
			ShowDialogue();
		}
	}

	private void DestoryBossModel()
	{
		if (m_BossModelRoot)
		{
			GameObject.Destroy(m_BossModelRoot);
			m_BossModelRoot = null;
		}

		// Clearing these stops PlayAnimation from touching destroyed components.
		bossAni = null;
		bossAniAry = null;

		for (int i = 0; i < npcAniAry.Length; i++)
		{
			npcAniAry[i] = null;
		}

		for (int i = 0; i < npcAniListAry.Length; i++)
		{
			npcAniListAry[i] = null;
		}
	}

	private void LoadBossParent()
	{
		m_BossModelRoot = new GameObject();
		m_BossModelRoot.name = "TownRaidBossRoot";
		m_BossModelRoot.transform.parent = GameObject.Find("@GameLevel").transform;
		m_BossModelRoot.transform.localPosition = Vector3.zero;
		m_BossModelRoot.transform.localRotation = Quaternion.Euler(Vector3.zero);
		m_BossModelRoot.transform.localScale = Vector3.one;
	}

	private void LoadBossModel()
	{
		string resPath = "Prefab/$Prefab_raid/" + currentWorldBossTable["BossTex"].ToString() + ".prefab";

		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(resPath, BossLoadInstantiate, null);
	}

	void BossLoadInstantiate(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}

		if (m_BossModelRoot == null)
		{
			return;
		}

		// An extra parent carries the template position and a trigger capsule, while the model
		// inside carries rotation and scale. The capsule centred at y=1 with height 3 spans local
		// y from -0.5 to 2.5.
		GameObject parent = new GameObject();
		parent.name = TownRaidBossManager.ModelName;
		parent.transform.parent = m_BossModelRoot.transform;
		parent.transform.localPosition = GetVector3(currentWorldBossTable["Position"].ToString());
		parent.transform.localRotation = Quaternion.Euler(Vector3.zero);
		parent.transform.localScale = Vector3.one;

		CapsuleCollider col = parent.AddComponent<CapsuleCollider>();
		col.isTrigger = true;
		col.center = new Vector3(0, 1, 0);
		col.radius = 1.2f;
		col.height = 3f;

		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		go.name = "TownRaidBoss";
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.Euler(GetVector3(currentWorldBossTable["Rotation"].ToString()));
		go.transform.localScale = GetVector3(currentWorldBossTable["Scale"].ToString());

		EyeUtil.ChangeLayer(go, "Default");

		bossAni = go.GetComponent<Animation>();
		bossAni.Stop();
		
		string ani_list = currentWorldBossTable["AniList"].ToString();
		// Clip names are ';'-separated; PlayAnimation picks among them.
		bossAniAry = ani_list.Split(';');

		go.SetActive(true);
	}

	private void LoadFenceModel()
	{
		ResLoadParams fenceParam = new ResLoadParams();

		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(currentWorldBossTable["FencePath"].ToString(), LoadFenceInstantiate, fenceParam);
	}

	void LoadFenceInstantiate(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}

		if (m_BossModelRoot == null)
		{
			return;
		}

		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		go.name = "TownRaidBossFence";
		go.transform.parent = m_BossModelRoot.transform;
		go.transform.localPosition = GetVector3(currentWorldBossTable["FencePos"].ToString());
		go.transform.localRotation = Quaternion.Euler(GetVector3(currentWorldBossTable["FenceRot"].ToString()));
		go.transform.localScale = Vector3.one;

		EyeUtil.ChangeLayer(go, "Default");

		go.SetActive(true);
	}

	private void LoadNPCModel(int num)
	{
		ResLoadParams npcParam = new ResLoadParams();
		// The slot index rides in userdata0 so the shared callback knows which NPC keys and array
		// slot to use.
		npcParam.userdata0 = num;
		int n = num + 1;

		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(currentWorldBossTable["Npc" + n + "Path"].ToString(), LoadNPCInstantiate, npcParam);
	}

	void LoadNPCInstantiate(ResLoadParams param, UnityEngine.Object obj)
	{
		if (obj == null)
		{
			return;
		}

		if (m_BossModelRoot == null)
		{
			return;
		}

		int index = (int)param.userdata0;
		int n = index + 1;

		GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
		go.name = "TownRaidBossNPC";
		go.transform.parent = m_BossModelRoot.transform;
		go.transform.localPosition = GetVector3(currentWorldBossTable["Npc" + n + "Pos"].ToString());
		go.transform.localRotation = Quaternion.Euler(GetVector3(currentWorldBossTable["Npc" + n + "Rot"].ToString()));
		go.transform.localScale = Vector3.one;

		EyeUtil.ChangeLayer(go, "Default");

		npcAniAry[index] = go.GetComponent<Animation>();
		npcAniAry[index].Stop();
		string ani_list = currentWorldBossTable["Npc" + n + "Ani"].ToString();
		string[] aniList = ani_list.Split(';');
		npcAniListAry[index] = new List<string>(aniList);
		go.SetActive(true);
	}

	private Vector3 GetVector3(string str)
	{
		// Expects "x;y;z", e.g. "1.5;0;-2" gives (1.5, 0, -2). Fewer than three parts throws.
		string[] v3 = str.Split(';');
		return new Vector3(float.Parse(v3[0], CultureInfo.InvariantCulture), float.Parse(v3[1], CultureInfo.InvariantCulture), float.Parse(v3[2], CultureInfo.InvariantCulture));
	}

	#region Key

	private void ConvertOldRaidKeyToEmpty()
	{
		string value = PlayerPrefs.GetString(TownRaidKey);
		if (String.IsNullOrEmpty(value))
			return;

		if (value.Contains("="))
			PlayerPrefs.DeleteKey(TownRaidKey);
	}
	/// <summary>
	/// The stored value is "time=templateId". It returns true when nothing is stored, when there
	/// are not exactly two parts, or when the id differs from the current boss. It also returns
	/// true when the stored time is before today's midnight. E.g. saved today at 10:00 for id 7
	/// with boss 7 now gives false; saved yesterday gives true.
	/// </summary>
	private bool ShouldRaidShow()
	{
		if (info == null || !info.Valid())
			return false;

		// Once shown this session it stays hidden until DeleteDialogue clears the flag.
		if (readRaidDialogue)
			return false;

		string value = PlayerPrefs.GetString(TownRaidKey);
		if (String.IsNullOrEmpty(value))
			return true;

		string[] key_data = value.Split('=');
		bool is_error = (key_data.Length != 2);
		if (is_error)
			return true;

		// A non-numeric id part makes uint.Parse throw.
		uint day_id = uint.Parse(key_data[1]);
		if (info.m_WBTmpId != day_id)
			return true;

		DateTime dataTime = DateTime.Parse(key_data[0]);
		DateTime now = new DateTime(CurrentTime.Year, CurrentTime.Month, CurrentTime.Day, 0, 0, 0);
		if (dataTime.CompareTo(now) < 0)
			return true;

		return false;
	}

	public void DeleteDialogue()
	{
		DontShowToday = false;
		readRaidDialogue = false;
		PlayerPrefs.DeleteKey(TownRaidKey);
	}

	public void SetRaidDontShowToday()
	{
		if (info == null || !info.Valid())
			return;

		// Saves the full current time, not just the date; the midnight comparison in
		// ShouldRaidShow keeps it suppressed for the rest of that day.
		string value = string.Format("{0}={1}", CurrentTime.ToString(), info.m_WBTmpId);
		PlayerPrefs.SetString(TownRaidKey, value);
		PlayerPrefs.Save();
	}
	#endregion

	private int GetDialogueStageID()
	{
		int key = (int)info.m_WBTmpId;
		sdHashtable Boss_Raid = sdConfDataMgr.Instance().GetWorldBossTemplate(key);
		// Falls back to 0 when the template or its StageID is missing.
		int _stageID = 0;
		if (Boss_Raid != null && Boss_Raid["StageID"] != null)
		{
			_stageID = int.Parse(Boss_Raid["StageID"].ToString());
		}
		if (bRaidLogue)
			Debug.LogError(string.Format("GetDialogueStageID _stageID: {0}", _stageID));
		return _stageID;
	}

	private void ShowDialogue()
	{
		if (bRaidLogue)
			Debug.LogError("ShowDailogue");
		// Set before the dialogue is created so the per-frame check in UpdateDialgoue will not
		// spawn a second one.
		readRaidDialogue = true;
		MovieDialogueByTownRaid = true;
		sdMovieDialogue movieDialogue = sdGameLevel.instance.AddMovieDialogue();
		if (null != movieDialogue)
		{
			movieDialogue.SetMovieInfo(GetDialogueStageID(), false, true, Vector3.one, Vector3.zero);
		}
	}

	#region Detection

	public bool IsCommonPopupShowing()
	{
		if (Singleton<sdGuideMgr>.Instance.HasCanRun() || Singleton<sdGlobalDatabase>.Instance.moviedialogue || bGuideDialogueShowing || bReviewShowing)
			return true;

		return false;
	}

	public bool IsDialogueShowingActive()
	{
		if (IsCommonPopupShowing())
			return false;

		if (Singleton<EverydayAwardWnd>.Instance.IsEverydayAwardTownShowing())
			return false;

		// A one-shot skip, consumed here; it is only reached and cleared when no popup or daily
		// award window is showing.
		if (DirectShifting)
		{
			DirectShifting = false;
			return false;
		}

		bool _bShow = ShouldRaidShow();

		if (bRaidLogue)
		{
			Debug.LogError(string.Format("IsDialogueShowingActive already loaded worldBossBegin: {0}, moviedialogue: {1}, _bShow: {2}", sdUIActCard.bWorldBossBegin, Singleton<sdGlobalDatabase>.Instance.moviedialogue, _bShow));
		}

		return _bShow;
	}

	private void UpdateDialgoue()
	{
		// Runs every frame while enabled; the flag set by ShowDialogue keeps this from repeating.
		if (IsDialogueShowingActive())
		{
			ShowDialogue();
		}
	}


	#endregion
}
