using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The client's configuration: settings kept through PlayerPrefs over the defaults shipped in
/// Resources/Setting, and the tables, each held under its name.
/// </summary>
public partial class sdConfDataMgr
{
	static sdConfDataMgr m_Instance = null;

	sdCSVFile m_DefaultSetting = null;
	Hashtable m_Table = new Hashtable();
	Hashtable m_RoleSetting = null;
	ulong m_RoleSettingDBID = 0;

	public UIAtlas commonAtlas = null;
	public UIAtlas jobAtlas = null;
	public Dictionary<int, helpCategoryData> m_DicHelpData = new Dictionary<int, helpCategoryData>();
	public List<string> m_bannedWordList = new List<string>();
	public List<string> m_bannedChatList = new List<string>();
	public Hashtable m_Movie = new Hashtable();

	public static sdConfDataMgr Instance()
	{
		if (m_Instance == null)
		{
			m_Instance = new sdConfDataMgr();
			m_Instance.Init();
		}
		return m_Instance;
	}

	void Init()
	{
		m_DefaultSetting = _LoadCSVResource("Setting");
		string settings = string.Empty;
		for (int i = 0; i < m_DefaultSetting.Count; ++i)
		{
			string key = m_DefaultSetting.KeyByIndex(i);
			settings += " " + key + "=" + GetSetting(key);
		}
		Debug.Log("sdConfDataMgr: settings" + settings);

		_LoadCSV("$Conf/ShowStr.txt");
		_LoadCSV("$Conf/npcinformation.txt");
		_LoadCSV("$Conf_" + GetSetting("dsb_Language") + "/levelLoadingTips.txt");
		sdCSVFile.Load("$Conf/Help.txt", OnLoadHelp, false);
		sdCSVFile.Load("$Conf/BannedWord.txt", OnLoadBannedWord, false);
		sdCSVFile.Load("$Conf/BannedChat.txt", OnLoadBannedWord, false);
		sdCSVFile.Load("$Conf/movie.txt", OnLoadMovie, false);
		sdCSVFile.Load("$Conf/battle.txt", OnLoadBattle, false);
		_LoadCSV("$Conf/fmtower.txt");
		_LoadCSV("$Conf/fmtowerbox.txt");
		_LoadCSV("$Conf/levelscore.txt");
		foreach (string table in new string[] { "fever", "review", "score", "actcenter", "guildact", "guildbosslevel", "guildbossaward", "fantasycube", "sapdrop", "worldbossbarrage" })
			sdCSVFile.Load("$Conf/" + table + ".txt", OnLoadRecords, false);
		LoadFeatureTables();
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$Common/common.prefab", OnLoadAtlas, null, typeof(UIAtlas));
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/Icon/$icon_job/job.prefab", OnLoadAtlas, null, typeof(UIAtlas));
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/Icon/$icon_skill/skillpicon.prefab", OnLoadAtlas, null, typeof(UIAtlas));
	}

	void OnLoadAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		if (param._name == "UI/$Common/common.prefab")
			commonAtlas = obj as UIAtlas;
		else if (param._name == "UI/Icon/$icon_skill/skillpicon.prefab")
			skillpiconAtlas = obj as UIAtlas;
		else
			jobAtlas = obj as UIAtlas;
	}

	/// <summary>
	/// The words of the first column: those names may not hold, or those chat hides.
	/// </summary>
	void OnLoadBannedWord(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		List<string> list = file == "$Conf/BannedWord.txt" ? m_bannedWordList : m_bannedChatList;
		list.Clear();
		for (int i = 0; i < csv.Count; ++i)
			list.Add(csv.KeyByIndex(i));
	}

	/// <summary>
	/// The story lines of each stage, in file order, under the stage's id.
	/// </summary>
	void OnLoadMovie(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		m_Movie.Clear();
		for (int i = 0; i < csv.Count; ++i)
		{
			object record = new stMovie();
			FillFields(record, csv.ValueByIndex(i) as sdHashtable);
			stMovie movie = (stMovie)record;
			stStageMovie stage = new stStageMovie();
			if (m_Movie.ContainsKey(movie.stageID))
				stage = (stStageMovie)m_Movie[movie.stageID];
			else
				stage.movieList = new List<stMovie>();
			stage.movieList.Add(movie);
			m_Movie[movie.stageID] = stage;
		}
	}

	sdCSVFile m_BattleTable = null;

	/// <summary>
	/// The campaigns of the world map; their chests come from the battle box table.
	/// </summary>
	void OnLoadBattle(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		m_BattleTable = csv;
		sdCSVFile.Load("$Conf/battlebox.txt", OnLoadBattleBox, false);
	}

	void OnLoadBattleBox(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		sdLevelInfo.SetBattleTable(m_BattleTable, csv);
	}

	/// <summary>
	/// Groups the help rows by their category, numbered from 1.
	/// </summary>
	void OnLoadHelp(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		m_DicHelpData.Clear();
		for (int i = 0; i < csv.Count; ++i)
		{
			sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
			int category = int.Parse(row["category"] as string);
			helpCategoryData data;
			if (!m_DicHelpData.TryGetValue(category, out data))
			{
				data = new helpCategoryData();
				data.categoryNo = category;
				data.categoryDesc = row["categoryDesc"] as string;
				m_DicHelpData[category] = data;
			}
			HelpData help = new HelpData();
			help.index = row.id;
			help.titleDesc = row["titleDesc"] as string;
			help.maindDesc = row["maindDesc"] as string;
			help.categoryDesc = data.categoryDesc;
			data.Data.Add(help);
		}
	}

	/// <summary>
	/// The value saved through SetSetting, else the shipped default, else an empty string.
	/// </summary>
	public string GetSetting(string key)
	{
		sdHashtable row = m_DefaultSetting[key] as sdHashtable;
		return PlayerPrefs.GetString(key, row == null ? string.Empty : row.ValueByIndex(1) as string);
	}

	public void SetSetting(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The settings of the role in play, kept in PlayerPrefs under its DBID as "key=value" lines.
	/// </summary>
	Hashtable RoleSetting()
	{
		ulong dbid = SDNetGlobal.playerList[SDNetGlobal.lastSelectRole].mDBID;
		if (m_RoleSetting == null || m_RoleSettingDBID != dbid)
		{
			m_RoleSetting = new Hashtable();
			m_RoleSettingDBID = dbid;
			foreach (string line in PlayerPrefs.GetString("RoleSetting" + dbid).Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0)
					m_RoleSetting[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}
		return m_RoleSetting;
	}

	public string GetRoleSetting(string key)
	{
		string value = RoleSetting()[key] as string;
		return value == null ? string.Empty : value;
	}

	/// <summary>
	/// Changes the role's setting until SendClientConfigUpdate keeps it.
	/// </summary>
	public void SetRoleSettingCach(string key, string value)
	{
		RoleSetting()[key] = value;
	}

	public void SetRoleSetting(string key, string value)
	{
		SetRoleSettingCach(key, value);
		SendClientConfigUpdate();
	}

	/// <summary>
	/// Keeps the role's settings and sends them to the server in the client config block.
	/// </summary>
	public void SendClientConfigUpdate()
	{
		string text = string.Empty;
		foreach (DictionaryEntry entry in RoleSetting())
			text += entry.Key + "=" + entry.Value + "\n";
		PlayerPrefs.SetString("RoleSetting" + m_RoleSettingDBID, text);
		PlayerPrefs.Save();
		CliProto.CS_CLIENT_CONFIG_UPDATE msg = new CliProto.CS_CLIENT_CONFIG_UPDATE();
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
		Array.Copy(bytes, msg.m_ConfigInfo, Math.Min(bytes.Length, msg.m_ConfigInfo.Length));
		SDNetGlobal.SendMessage(msg);
	}

	public sdHashtable GetTable(string name)
	{
		return m_Table[name] as sdHashtable;
	}

	/// <summary>
	/// Loads a comma-separated table from Resources at once and keeps it under its path.
	/// </summary>
	public sdCSVFile _LoadCSVResource(string file)
	{
		TextAsset text = Resources.Load(file, typeof(TextAsset)) as TextAsset;
		if (text == null)
		{
			Debug.LogError("sdConfDataMgr: no table " + file);
			return null;
		}
		sdCSVFile csv = new sdCSVFile();
		csv.Load(text.text);
		m_Table[file] = csv;
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		return csv;
	}

	/// <summary>
	/// Loads a comma-separated table by its bundle path on a later frame and keeps it under its
	/// file name: "$Conf/ShowStr.txt" is the table "ShowStr".
	/// </summary>
	public void _LoadCSV(string file)
	{
		sdCSVFile.Load(file, OnLoadCSV, false);
	}

	void OnLoadCSV(string file, sdCSVFile csv)
	{
		if (csv == null)
		{
			Debug.LogError("sdConfDataMgr: no table " + file);
			return;
		}
		string name = System.IO.Path.GetFileNameWithoutExtension(file);
		m_Table[name] = csv;
		Debug.Log("sdConfDataMgr: table " + name + " (" + csv.Count + " rows)");
	}

	/// <summary>
	/// The text the ShowStr table holds for the key, or the key itself when it has none.
	/// </summary>
	public string GetShowStr(string key)
	{
		sdHashtable table = GetTable("ShowStr");
		sdHashtable row = table == null ? null : table[key] as sdHashtable;
		if (row == null)
			return key;
		return row.ValueByIndex(1) as string;
	}

	/// <summary>
	/// The row of the npcinformation table whose Preferb is the NPC's object name.
	/// </summary>
	public sdHashtable GetNpcInformationValueByPreferb(string name)
	{
		sdHashtable table = GetTable("npcinformation");
		for (int i = 0; table != null && i < table.Count; ++i)
		{
			sdHashtable row = table.ValueByIndex(i) as sdHashtable;
			if (row["Preferb"] as string == name)
				return row;
		}
		return null;
	}

	public void LoadJobAtlas(int job, UISprite sprite)
	{
		if (sprite == null)
			return;
		sprite.atlas = jobAtlas;
		sprite.spriteName = GetJobIcon(job);
	}

	/// <summary>
	/// The head of a role by gender, hair style and colour, from the job atlas.
	/// </summary>
	public void SetHeadPic(int gender, int hairStyle, int color, UISprite sprite)
	{
		sprite.atlas = jobAtlas;
		sprite.spriteName = "head" + gender + "_" + hairStyle + "_" + color;
	}

	/// <summary>
	/// The frame of a role's portrait, one of the five quality frames by its military level.
	/// </summary>
	public string GetRoleQuilityBorder(int militaryLevel)
	{
		return "IconFrame" + Mathf.Clamp(militaryLevel, 1, 5);
	}

	public static DateTime GetOpenTime()
	{
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	}

	/// <summary>
	/// Server milliseconds since the Unix epoch, as the device's local time.
	/// </summary>
	public DateTime ConvertServerTimeToClientTime(double dbMilliseconds)
	{
		return GetOpenTime().AddMilliseconds(dbMilliseconds).ToLocalTime();
	}

	/// <summary>
	/// The colour as the six hex digits NGUI reads in a [RRGGBB] text tag.
	/// </summary>
	public string GetColorHex(Color color)
	{
		return string.Format("{0:x2}{1:x2}{2:x2}", Mathf.RoundToInt(Mathf.Clamp01(color.r) * 255f), Mathf.RoundToInt(Mathf.Clamp01(color.g) * 255f), Mathf.RoundToInt(Mathf.Clamp01(color.b) * 255f));
	}

	public enum eROLE_JOB
	{
		WARRIOR = 1,
		MAGE = 4,
		RANGER = 7,
		CLERIC = 10,
	}

	public enum Job
	{
		MAGIC_WARRIOR = 1,
		MAGIC_MAGIC = 4,
		MAGIC_ARCHER = 7,
		MAGIC_AVENGER = 10,
	}

	public enum ElementSpriteType
	{
		STAGE,
		DAILY,
		PARTY,
	}

	public enum FashionItemsType
	{
		fmg_itemA,
		fmg_itemB,
		fmg_merger,
	}

	public enum FashionTabType
	{
		tab_hat,
		tab_clothes,
		tab_pants,
		tab_cloak,
		tab_accessory,
		tab_wing,
	}

	static Color[] s_QuilityColor = new Color[] { Color.white, Color.white, new Color(0.2f, 0.9f, 0.2f), new Color(0.2f, 0.6f, 1f), new Color(0.8f, 0.3f, 1f), new Color(1f, 0.6f, 0.1f), new Color(1f, 0.2f, 0.2f) };

	/// <summary>
	/// The colour of an item's name by its quality, from 1 (common) to 6.
	/// </summary>
	public Color GetItemQuilityColor(int quility)
	{
		return s_QuilityColor[Mathf.Clamp(quility, 0, s_QuilityColor.Length - 1)];
	}

	/// <summary>
	/// The NGUI colour tag that starts the name of an item of that quality.
	/// </summary>
	public string GetColorTxtByAbility(int ability)
	{
		return "[" + GetColorHex(GetItemQuilityColor(ability)) + "]";
	}

	public string GetChatLinkColorTxtByAbility(int ability)
	{
		return GetColorTxtByAbility(ability);
	}

	/// <summary>
	/// The colour of a role's name by its military rank: the item colour of the quality one above it.
	/// </summary>
	public Color GetMilitaryColor(int militaryLevel)
	{
		return GetItemQuilityColor(militaryLevel + 1);
	}

	public string GetItemQuilityBorder(int quility)
	{
		return "IconFrame" + Mathf.Clamp(quility, 1, 6);
	}

	public string GetNewItemQuilityBorder(int quility)
	{
		return "NewIconFrame" + Mathf.Clamp(quility, 0, 6);
	}

	public string GetItemQuilityEffect(int quility)
	{
		return "IconEffect" + Mathf.Clamp(quility, 1, 6);
	}

	public string Get_pet_grade_sprite_id(int grade)
	{
		return "PetGrade" + grade;
	}

	public string Get_pet_border_sprite_id(int grade)
	{
		return "PetBorder" + grade;
	}

	public string GetJobIcon(int job, bool bSmall = false)
	{
		return bSmall ? "job" + job + "_s" : "job" + job;
	}

	public string GetCategoryIconPath(int categoryID)
	{
		return "housing_category" + categoryID;
	}

	/// <summary>
	/// The sprite of a stage's element as the world map, the daily dungeons or the party window
	/// show it.
	/// </summary>
	public string GetElementResourcePath(string element, ElementSpriteType type)
	{
		return type.ToString().ToLower() + "_" + element;
	}

	/// <summary>
	/// Every job's icon is in the job atlas.
	/// </summary>
	public UIAtlas GetAtlas(string jobName)
	{
		return jobAtlas;
	}

	/// <summary>
	/// The text of a stage's star goal (0 to 2), empty for a goal the stage has not.
	/// </summary>
	public string GetScoreResult(int levelID, int index)
	{
		sdHashtable row = GetRow("levelscore", levelID);
		string text = row == null ? null : row["Result" + (index + 1)] as string;
		return text == null ? string.Empty : text;
	}

	public List<Vector3> m_FantasyCubePosition = new List<Vector3>();
	List<SapDropItem> m_SapDropDB = new List<SapDropItem>();
	List<WorldBossBarrage> m_WorldBossBarrageDB = new List<WorldBossBarrage>();

	/// <summary>
	/// The places of the fantasy cubes, by their index in the table.
	/// </summary>
	public Vector3 GetFantasyCubePosition(int index)
	{
		return m_FantasyCubePosition[index];
	}

	public SapDropItem GetSapDropItem(int sapID)
	{
		return m_SapDropDB.Find(item => item.iSapID == sapID);
	}

	/// <summary>
	/// The bullet-comment row of a lane (BulletType).
	/// </summary>
	public WorldBossBarrage GetWorldBossBarrageByType(int type)
	{
		return m_WorldBossBarrageDB.Find(item => item.iFontType == type);
	}

	public UIAtlas PetAtlas = null;
	public UIAtlas skillpiconAtlas = null;
	public UIAtlas tipimgAtlas = null;
	Hashtable m_PetSkillAtlas = new Hashtable();

	/// <summary>
	/// The pet atlas, loaded on a later frame; the delegate runs once it is there.
	/// </summary>
	public void LoadPetAtlas(EventDelegate cb)
	{
		ResLoadParams param = new ResLoadParams();
		param.userdata0 = cb;
		Singleton<sdResourceMgr>.Instance.LoadResource("UI/Icon/$icon_pet/pet.prefab", OnLoadPetAtlas, param, typeof(UIAtlas));
	}

	void OnLoadPetAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		PetAtlas = obj as UIAtlas;
		EventDelegate cb = param.userdata0 as EventDelegate;
		if (cb != null)
			cb.Execute();
	}

	public UIAtlas GetPetSkillAtlas(int index)
	{
		if (!m_PetSkillAtlas.ContainsKey(index))
		{
			ResLoadParams param = new ResLoadParams();
			param.userdata0 = index;
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/Icon/$icon_petskill/petskill" + index + ".prefab", OnLoadPetSkillAtlas, param, typeof(UIAtlas));
		}
		return m_PetSkillAtlas[index] as UIAtlas;
	}

	void OnLoadPetSkillAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		m_PetSkillAtlas[(int)param.userdata0] = obj as UIAtlas;
	}

	/// <summary>
	/// Loads the tip image atlas, and gives it to the sprite, if it is not there yet.
	/// </summary>
	public void LoadTipimgAtlas(UISprite sprite)
	{
		if (tipimgAtlas == null)
			Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/Icon/$icon_tip/tipimg.prefab", OnLoadTipimgAtlas, null, typeof(UIAtlas));
		if (sprite != null)
			sprite.atlas = tipimgAtlas;
	}

	void OnLoadTipimgAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		tipimgAtlas = obj as UIAtlas;
	}

	/// <summary>
	/// The card backs of the result window are sprites of its own atlas.
	/// </summary>
	public void Set_result_wnd_atlas(UISprite sprite, string spriteName)
	{
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/UIPrefab/$Result/result.prefab", OnLoadResultAtlas, null, typeof(UIAtlas));
		sprite.atlas = m_ResultAtlas;
		sprite.spriteName = spriteName;
	}

	UIAtlas m_ResultAtlas = null;

	void OnLoadResultAtlas(ResLoadParams param, UnityEngine.Object obj)
	{
		m_ResultAtlas = obj as UIAtlas;
	}

	public string GetJobBack(int job)
	{
		return "jobback" + job;
	}

	public string GetJobNameByIndex(string job)
	{
		return GetShowStr("Job" + job);
	}

	public string GetItemClassName(string itemClass, string subClass)
	{
		return GetShowStr("ItemClass" + itemClass + "_" + subClass);
	}

	public string GetItemQuilityName(int quility)
	{
		return GetShowStr("Quility" + quility);
	}

	public string GetGemBg(int color)
	{
		return "gembg" + color;
	}

	public string GetGemColorStr(int color)
	{
		return GetShowStr("GemColor" + color);
	}

	public string ConvertServerTimeToStrClientTime(ulong dbMilliseconds)
	{
		return ConvertServerTimeToClientTime(dbMilliseconds).ToString("yyyy-MM-dd HH:mm");
	}

	public string ConvertServerTimeToStrClientDate(float dbMilliseconds)
	{
		return ConvertServerTimeToClientTime(dbMilliseconds).ToString("yyyy-MM-dd");
	}

	/// <summary>
	/// Plays the animation of a model shown in a window, looping or once.
	/// </summary>
	public void OnModelPlayAnm(GameObject model, string animation, bool bLoop = true)
	{
		Animation anim = model == null ? null : model.GetComponentInChildren<Animation>();
		if (anim == null || anim[animation] == null)
			return;
		anim[animation].wrapMode = bLoop ? WrapMode.Loop : WrapMode.Once;
		anim.Play(animation);
	}

	public void OnModelPlayIdleAnm(GameObject model)
	{
		OnModelPlayAnm(model, "idle01", true);
	}

	/// <summary>
	/// A touched model plays one of its animations, picked at random, once.
	/// </summary>
	public void OnModelClickRandomPlayAnm(GameObject model)
	{
		Animation anim = model == null ? null : model.GetComponentInChildren<Animation>();
		if (anim == null)
			return;
		List<string> names = new List<string>();
		foreach (AnimationState state in anim)
			names.Add(state.name);
		if (names.Count > 0)
			OnModelPlayAnm(model, names[UnityEngine.Random.Range(0, names.Count)], false);
	}

	/// <summary>
	/// Models shown in windows are sized to the window's units.
	/// </summary>
	public void SetModelScale(GameObject model)
	{
		model.transform.localScale = Vector3.one * 150f;
	}

	public UIAtlas commonAtlas3 = null;
	public Dictionary<int, stFeverInfo> m_DicFeverInfo = new Dictionary<int, stFeverInfo>();
	public reviewConditionData m_reviewConditionData;
	public List<ActCenterItem> m_actCenterDB = new List<ActCenterItem>();
	public List<ActCenterItem> m_guildActDB = new List<ActCenterItem>();
	public List<GuildBossLevelItem> m_guildBossLevelDB = new List<GuildBossLevelItem>();
	List<GuildBossAwardItem> m_guildBossAwardDB = new List<GuildBossAwardItem>();

	/// <summary>
	/// The weights (in ten-thousandths) of each property in a power score.
	/// </summary>
	public sdActorProperty m_Score = new sdActorProperty();

	/// <summary>
	/// Sets each int or string field of the record from the row's column of that name.
	/// </summary>
	static void FillFields(object record, sdHashtable row)
	{
		foreach (System.Reflection.FieldInfo field in record.GetType().GetFields())
		{
			string value = row[field.Name] as string;
			if (value == null)
				continue;
			if (field.FieldType == typeof(string))
				field.SetValue(record, value);
			else if (field.FieldType == typeof(int[]))
				field.SetValue(record, Array.ConvertAll(value.Split('|'), int.Parse));
			else if (field.FieldType.IsPrimitive)
				field.SetValue(record, Convert.ChangeType(value, field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	void OnLoadRecords(string file, sdCSVFile csv)
	{
		if (csv == null)
		{
			Debug.LogError("sdConfDataMgr: no table " + file);
			return;
		}
		Debug.Log("sdConfDataMgr: table " + file + " (" + csv.Count + " rows)");
		string name = System.IO.Path.GetFileNameWithoutExtension(file);
		for (int i = 0; i < csv.Count; ++i)
		{
			sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
			switch (name)
			{
				case "actcenter":
				case "guildact":
					ActCenterItem act = new ActCenterItem();
					FillFields(act, row);
					(name == "actcenter" ? m_actCenterDB : m_guildActDB).Add(act);
					break;
				case "guildbosslevel":
					GuildBossLevelItem boss = new GuildBossLevelItem();
					FillFields(boss, row);
					m_guildBossLevelDB.Add(boss);
					break;
				case "guildbossaward":
					GuildBossAwardItem award = new GuildBossAwardItem();
					FillFields(award, row);
					m_guildBossAwardDB.Add(award);
					break;
				case "score":
					FillFields(m_Score, row);
					break;
				case "fantasycube":
					m_FantasyCubePosition.Add(new Vector3(float.Parse(row["x"] as string, System.Globalization.CultureInfo.InvariantCulture), float.Parse(row["y"] as string, System.Globalization.CultureInfo.InvariantCulture), float.Parse(row["z"] as string, System.Globalization.CultureInfo.InvariantCulture)));
					break;
				case "sapdrop":
					SapDropItem drop = new SapDropItem();
					drop.iSapID = int.Parse(row["iSapID"] as string);
					List<int> boxes = ParseIntList(row["iBoxSID"] as string);
					List<int> pers = ParseIntList(row["iBoxPer"] as string);
					boxes.CopyTo(drop.iBoxSID);
					pers.CopyTo(drop.iBoxPer);
					m_SapDropDB.Add(drop);
					break;
				case "worldbossbarrage":
					WorldBossBarrage barrage = new WorldBossBarrage();
					FillFields(barrage, row);
					barrage.listTxt.AddRange((row["listTxt"] as string).Split(';'));
					m_WorldBossBarrageDB.Add(barrage);
					break;
				case "review":
					m_reviewConditionData.level = int.Parse(row["level"] as string);
					m_reviewConditionData.url_android = row["url_android"] as string;
					m_reviewConditionData.url_ios = row["url_ios"] as string;
					break;
				case "fever":
					stFeverInfo fever = new stFeverInfo();
					fever.Index = int.Parse(row["Index"] as string);
					fever.Job = int.Parse(row["Job"] as string);
					fever.Fever1_StartPoint = int.Parse(row["Fever1_StartPoint"] as string);
					fever.Fever1_BuffID = ParseIntList(row["Fever1_BuffID"] as string);
					fever.Fever2_StartPoint = int.Parse(row["Fever2_StartPoint"] as string);
					fever.Fever2_BuffID = ParseIntList(row["Fever2_BuffID"] as string);
					fever.Fever3_StartPoint = int.Parse(row["Fever3_StartPoint"] as string);
					fever.Fever3_BuffID = ParseIntList(row["Fever3_BuffID"] as string);
					fever.FeverDurationTime = float.Parse(row["FeverDurationTime"] as string, System.Globalization.CultureInfo.InvariantCulture);
					m_DicFeverInfo[fever.Job] = fever;
					break;
			}
		}
	}

	static List<int> ParseIntList(string text)
	{
		List<int> list = new List<int>();
		foreach (string id in text.Split(';'))
		{
			if (id.Length > 0)
				list.Add(int.Parse(id));
		}
		return list;
	}

	public GuildBossLevelItem GetGuildBossLevelItem(int tid)
	{
		return m_guildBossLevelDB.Find(item => item.iTID == tid);
	}

	public GuildBossAwardItem GetGuildBossAwardItem(int uid)
	{
		return m_guildBossAwardDB.Find(item => item.iUID == uid);
	}

	/// <summary>
	/// A cell of the demon tower table, "0" for a tower it has not.
	/// </summary>
	public string GetFmTowerValueByStringKey(int towerID, string key)
	{
		sdHashtable row = GetRow("fmtower", towerID);
		if (row == null || row[key] == null)
			return "0";
		return row[key] as string;
	}

	/// <summary>
	/// A cell of the demon tower box table by the box's step, 0 for a step it has not.
	/// </summary>
	public int GetFmTowerBoxValueByStringKey(int step, string key)
	{
		sdHashtable row = GetRow("fmtowerbox", step);
		if (row == null || row[key] == null)
			return 0;
		return int.Parse(row[key] as string);
	}

	/// <summary>
	/// The power score of a property: the sum of its values by their weights.
	/// </summary>
	public int GetScore(sdActorProperty property)
	{
		long score = 0;
		for (int i = 0; i < sdActorInterface.BasePropertyName.Length; ++i)
			score += (long)property.Get(i) * m_Score.Get(i);
		return (int)(score / 10000);
	}

	public int PlayerScore()
	{
		sdMainChar mainChar = Singleton<sdGlobalDatabase>.Instance.mainChar;
		return mainChar == null || mainChar.Property == null ? 0 : GetScore(mainChar.Property);
	}

	public void LoadCommon3Atlas()
	{
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately("UI/$Common/common3.prefab", OnLoadCommon3Atlas, null, typeof(UIAtlas));
	}

	void OnLoadCommon3Atlas(ResLoadParams param, UnityEngine.Object obj)
	{
		commonAtlas3 = obj as UIAtlas;
	}

	/// <summary>
	/// Item icons are in atlases of their icon id.
	/// </summary>
	public void LoadItemAtlas(int iconID, ResLoadDelegate cb)
	{
		Singleton<sdResourceMgr>.Instance.LoadResource("UI/Icon/$icon_item/item" + iconID + ".prefab", cb, null, typeof(UIAtlas));
	}

	public Hashtable m_BaseSummon = new Hashtable();

	public Hashtable m_BaseSkillEffect = new Hashtable();

	public Hashtable m_MonsterSkillAction = new Hashtable();

	public sdHashtable m_Buff = new sdHashtable();

	/// <summary>
	/// The passive skills of the table whose parent is the skill with the template id.
	/// </summary>
	public static sdHashtable GetPassiveSkill(int templateID, sdHashtable allSkill)
	{
		sdHashtable passive = new sdHashtable();
		for (int i = 0; allSkill != null && i < allSkill.Count; ++i)
		{
			sdSkillProperty skill = allSkill.ValueByIndex(i) as sdSkillProperty;
			if (skill != null && skill.byIsPassive != 0 && skill.parentid / 100 == templateID)
			{
				passive[skill.dwTemplateID] = skill;
			}
		}
		return passive;
	}

	public Hashtable MonsterProperty = new Hashtable();

	public Hashtable m_missionDB = new Hashtable();
	public Hashtable m_rmbChargeDB = new Hashtable();
	public Hashtable m_vipUpgradeDB = new Hashtable();
	public Hashtable m_vipConfigDB = new Hashtable();
	public Hashtable m_dianJinDB = new Hashtable();
	public Hashtable m_randomQuestCostDB = new Hashtable();
	public Hashtable m_MonsterSkillInfo = new Hashtable();
	public sdHashtable PetProperty = new sdHashtable();
	/// <summary>
	/// Each job's skills (the common ones, job 0, in every job's) by their template, the skill
	/// table's uid: a mirrored role's skill id is its template times 100 plus its level.
	/// </summary>
	public Dictionary<int, sdHashtable> m_vecJobSkillInfo = new Dictionary<int, sdHashtable>();
	public Dictionary<int, eyeScenario.STRUCT_SCENARIO_BUNDLE> m_dicScenario = new Dictionary<int, eyeScenario.STRUCT_SCENARIO_BUNDLE>();
	public Dictionary<int, Dictionary<string, eyePetScript.STR_SCIRPT_DATA>> m_dicPetScript = new Dictionary<int, Dictionary<string, eyePetScript.STR_SCIRPT_DATA>>();
	Hashtable m_ItemDB = new Hashtable();
	Hashtable m_SkillDB = new Hashtable();
	Hashtable m_HousingCategoryDB = new Hashtable();
	Hashtable m_HousingBuildingDB = new Hashtable();
	Hashtable m_HousingLevelDB = new Hashtable();
	Hashtable m_HousingActionPointDB = new Hashtable();

	/// <summary>
	/// Loads the tables that only the features past the town read, each a comma-separated text: the
	/// record tables (id → record of the table's type), the row tables (kept under their name like
	/// the text tables, with the integer cells as ints, as a packed table gives them), the housing
	/// records and the collection book's lists. A table that is not shipped stays empty.
	/// </summary>
	void LoadFeatureTables()
	{
		foreach (string table in new string[] { "item", "mission", "rmbcharge", "vipupgrade", "vipconfig", "dianjin", "randomquestcost", "monsterskill", "skill", "pet", "level", "buff", "monster", "skillaction" })
			sdCSVFile.Load("$Conf/" + table + ".txt", OnLoadTextRecords, false);
		foreach (string table in new string[] { "copy", "teamscenes", "chaoscost", "chaosrank", "itemup", "itemupgroup", "formula", "gemlevel", "dmdssuitconfig.suits", "sap", "runeitemup", "itemsource", "levelexp", "monthcard", "rmbfirstcharge", "petbr", "petup", "petlearnskill", "petgroup", "petsap", "worldbossrank", "worldboss", "buffproperty", "guide", "scenario", "petscript", "worldmappath", "npcposition", "militarylevel", "passiveaction", "activityonline", "guildpartyintroduce", "guildactivityintroduce", "fashionintroduce", "dmdssystemconfig.commons", "dmdsshopconfig.commonshops", "dmdsshopconfig.commonshops_goodspool", "dailyaward", "upgradeaward", "dmdsguildconfig.guildparty", "dmdsguildconfig.guildtechconfig", "dmdsguildconfig.guildtechlevelconfig", "dmdsguildconfig.guildtechbuff", "dmdscreatureconfig.skywars", "dmdscreatureconfig.skyworships", "dmdscreatureconfig.pvpbuytime", "dmdscreatureconfig.Chatemoti", "dmdscreatureconfig.Chattext", "dmdsskyrankconfig.skyranks", "dmdsxactivitytemplateconfig.pttemplates", "dmdsxactivitytemplateconfig.mdtemplates", "dmdsxactivitytemplateconfig.fdtemplates" })
			sdCSVFile.Load("$Conf/" + table + ".txt", OnLoadPackedRows, false);
		sdCSVFile.Load("$Conf/dmdscreatureconfig.emoticons.txt", OnLoadPackedRows, false);
		sdCSVFile.Load("$Conf/dmdsguildconfig.guildpray.txt", OnLoadPackedRows, false);
		foreach (string table in new string[] { "housingcategory", "housingbuilding", "housinglevel", "housingactionpoint" })
			sdCSVFile.Load("$Conf/" + table + ".txt", OnLoadFeatureRecords, false);
		collecting_data_mgr.Initialize();
		sdCSVFile.Load("$Conf/Collecting_pet.txt", (file, csv) => { if (csv != null) collecting_data_mgr.Load(col_data.eType.pet, csv); }, false);
		sdCSVFile.Load("$Conf/Collecting_avatar.txt", (file, csv) => { if (csv != null) collecting_data_mgr.Load(col_data.eType.avatar, csv); }, false);
	}

	void OnLoadTextRecords(string file, sdCSVFile csv)
	{
		if (csv == null)
			return;
		Type type;
		switch (System.IO.Path.GetFileNameWithoutExtension(file))
		{
			case "item": type = typeof(sdItemProperty); break;
			case "mission": type = typeof(Mission); break;
			case "rmbcharge": type = typeof(RmbCharge); break;
			case "vipupgrade": type = typeof(VipUpgrade); break;
			case "vipconfig": type = typeof(VipConfigTable); break;
			case "dianjin": type = typeof(DianJinTemplate); break;
			case "randomquestcost": type = typeof(RandomQuestCost); break;
			case "pet": type = typeof(sdPetProperty); break;
			case "level": type = typeof(sdLevelProperty); break;
			case "buff": type = typeof(SBuffProperty); break;
			case "monster": type = typeof(sdMonsterProperty); break;
			case "skillaction": type = typeof(sdSkillAction); break;
			default: type = typeof(sdSkillProperty); break;
		}
		Hashtable records = new Hashtable();
		for (int i = 0; i < csv.Count; ++i)
		{
			sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
			object record = Activator.CreateInstance(type);
			FillFields(record, row);
			records[record is RmbCharge ? (object)((RmbCharge)record).UId : row.id] = record;
		}
		OnLoadPackedRecords(file, records);
	}

	void OnLoadPackedRecords(string file, object data)
	{
		Hashtable records = data as Hashtable;
		string name = System.IO.Path.GetFileNameWithoutExtension(file);
		if (records == null)
			return;
		Debug.Log("sdConfDataMgr: table " + name + " (" + records.Count + " rows)");
		Hashtable db = null;
		switch (name)
		{
			case "item":
				db = m_ItemDB;
				break;
			case "mission":
				db = m_missionDB;
				break;
			case "rmbcharge":
				db = m_rmbChargeDB;
				break;
			case "vipupgrade":
				db = m_vipUpgradeDB;
				break;
			case "vipconfig":
				db = m_vipConfigDB;
				break;
			case "dianjin":
				db = m_dianJinDB;
				break;
			case "randomquestcost":
				db = m_randomQuestCostDB;
				break;
			case "monsterskill":
				db = m_MonsterSkillInfo;
				break;
			case "skill":
				db = m_SkillDB;
				break;
			case "monster":
				db = MonsterProperty;
				break;
			case "skillaction":
				db = m_MonsterSkillAction;
				break;
			case "level":
				sdLevelInfo.SetLevelTable(records);
				return;
		}
		foreach (DictionaryEntry entry in records)
		{
			if (db != null)
				db[entry.Key] = entry.Value;
			else if (name == "pet")
				PetProperty[entry.Key] = entry.Value;
			else
				m_Buff[entry.Key] = entry.Value;
			sdSkillProperty skill = entry.Value as sdSkillProperty;
			for (int job = 0; db == m_SkillDB && skill != null && job < (int)HeaderProto.ERoleJob.ROLE_JOB_Max; ++job)
			{
				if (skill.byJob != 0 && skill.byJob != job)
					continue;
				if (!m_vecJobSkillInfo.ContainsKey(job))
					m_vecJobSkillInfo[job] = new sdHashtable();
				m_vecJobSkillInfo[job][skill.uid] = skill;
			}
		}
	}

	void OnLoadPackedRows(string file, sdCSVFile csv)
	{
		string name = System.IO.Path.GetFileNameWithoutExtension(file);
		if (csv == null)
			return;
		m_Table[name] = csv;
		Debug.Log("sdConfDataMgr: table " + name + " (" + csv.Count + " rows)");
		for (int i = 0; i < csv.Count; ++i)
		{
			sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
			foreach (string header in csv.HeaderString)
			{
				int cell;
				if (int.TryParse(row[header] as string, out cell))
					row[header] = cell;
			}
			if (name == "scenario")
			{
				int levelID = Convert.ToInt32(row["LevelID"]);
				eyeScenario.ENUM_TIME time = (eyeScenario.ENUM_TIME)Convert.ToInt32(row["DialogueType"]);
				eyeScenario.STRUCT_SCENARIO_BUNDLE bundle;
				if (!m_dicScenario.TryGetValue(levelID, out bundle))
					bundle.ScenarioArray = new eyeScenario.STRUCT_SCENARIO?[(int)eyeScenario.ENUM_TIME.Max];
				bundle.ScenarioArray[(int)time] = new eyeScenario.STRUCT_SCENARIO(Convert.ToInt32(row["idx"]), levelID, Convert.ToInt32(row["MainTaskID"]), time, row["TypeParam"].ToString(), Convert.ToInt32(row["DialogueID"]));
				m_dicScenario[levelID] = bundle;
			}
			else if (name == "petscript")
			{
				int petID = Convert.ToInt32(row["PetID"]);
				if (!m_dicPetScript.ContainsKey(petID))
					m_dicPetScript[petID] = new Dictionary<string, eyePetScript.STR_SCIRPT_DATA>();
				string scriptCase = ((eyePetScript.ENUM_SCRIPT_CASE)Convert.ToInt32(row["Case"])).ToString();
				eyePetScript.STR_SCIRPT_DATA script;
				if (!m_dicPetScript[petID].TryGetValue(scriptCase, out script))
					script.scriptRateArray = new eyePetScript.STR_SCRIPT_RATE[0];
				script.fHeight = Convert.ToSingle(row["Height"], System.Globalization.CultureInfo.InvariantCulture);
				eyePetScript.STR_SCRIPT_RATE rate;
				rate.fRate = Convert.ToSingle(row["Rate"], System.Globalization.CultureInfo.InvariantCulture);
				rate.strScript = row["Script"].ToString();
				List<eyePetScript.STR_SCRIPT_RATE> rates = new List<eyePetScript.STR_SCRIPT_RATE>(script.scriptRateArray);
				rates.Add(rate);
				script.scriptRateArray = rates.ToArray();
				m_dicPetScript[petID][scriptCase] = script;
			}
		}
	}

	void OnLoadFeatureRecords(string file, sdCSVFile csv)
	{
		string name = System.IO.Path.GetFileNameWithoutExtension(file);
		if (csv == null)
			return;
		Debug.Log("sdConfDataMgr: table " + name + " (" + csv.Count + " rows)");
		for (int i = 0; i < csv.Count; ++i)
		{
			sdHashtable row = csv.ValueByIndex(i) as sdHashtable;
			object record = null;
			switch (name)
			{
				case "housingcategory":
					record = new HousingBuildingCategory();
					m_HousingCategoryDB[row.id] = record;
					break;
				case "housingbuilding":
					record = new HousingBuildingData();
					m_HousingBuildingDB[row.id] = record;
					break;
				case "housinglevel":
					record = new HousingBuildingLevel();
					m_HousingLevelDB[row.id] = record;
					break;
				case "housingactionpoint":
					record = new HousingActionPoints();
					m_HousingActionPointDB[row.id] = record;
					break;
			}
			FillFields(record, row);
		}
	}

	public sdItemProperty GetItemById(int id)
	{
		return m_ItemDB[id] as sdItemProperty;
	}

	/// <summary>
	/// The skill of the table a role's job may learn.
	/// </summary>
	public sdSkillProperty GetSelfSkill(int id)
	{
		return m_SkillDB[id] as sdSkillProperty;
	}

	/// <summary>
	/// The row of a table by its key, null for a key or a table that is not there.
	/// </summary>
	sdHashtable GetRow(string table, int key)
	{
		sdHashtable rows = GetTable(table);
		return rows == null ? null : rows[key] as sdHashtable;
	}

	public sdHashtable GetCopyInfo(int id)
	{
		return GetRow("copy", id);
	}

	public sdHashtable GetTeamScenesList()
	{
		return GetTable("teamscenes");
	}

	public sdHashtable GetChaosCost(int times)
	{
		return GetRow("chaoscost", times);
	}

	public sdHashtable GetChaosCostTable()
	{
		return GetTable("chaoscost");
	}

	public sdHashtable GetChaosRankConfig(int rank)
	{
		return GetRow("chaosrank", rank);
	}

	public sdHashtable GetChaosRankData()
	{
		return GetTable("chaosrank");
	}

	public sdHashtable GetFormula(int templateID)
	{
		return GetRow("formula", templateID);
	}

	public sdHashtable GetGemLevel(int level)
	{
		return GetRow("gemlevel", level);
	}

	public sdHashtable GetSuit(int suitID)
	{
		return GetRow("dmdssuitconfig.suits", suitID);
	}

	public sdHashtable GetSap(int sapID)
	{
		return GetRow("sap", sapID);
	}

	public sdHashtable GetItemSourceValueByStringKey(int source)
	{
		return GetRow("itemsource", source);
	}

	public sdHashtable GetMonthCardInfo()
	{
		return GetTable("monthcard");
	}

	public sdHashtable GetMonthCardInfoById(int id)
	{
		return GetRow("monthcard", id);
	}

	public sdHashtable GetRmbFirstChargeTable()
	{
		return GetTable("rmbfirstcharge");
	}

	public sdHashtable GetPetBr(int id)
	{
		return GetRow("petbr", id);
	}

	public sdHashtable GetPetUp(int id)
	{
		return GetRow("petup", id);
	}

	public sdHashtable ParsedPetGroupsTable
	{
		get
		{
			return GetTable("petgroup");
		}
	}

	public sdHashtable ParsedPetSapsTable
	{
		get
		{
			return GetTable("petsap");
		}
	}

	public sdHashtable GetWorldBossRankItem(int index)
	{
		return GetRow("worldbossrank", index);
	}

	public sdHashtable GetWorldBossTemplate(int id)
	{
		return GetRow("worldboss", id);
	}

	/// <summary>
	/// The enhance row of an item at a level: rows are keyed by template * 100 + level.
	/// </summary>
	public sdHashtable GetItemUp(int templateID, int level)
	{
		return GetRow("itemup", templateID * 100 + level);
	}

	public sdHashtable GetRuneItemUp(int templateID, int level)
	{
		return GetRow("runeitemup", templateID * 100 + level);
	}

	public int GetMaxItemUp(int templateID)
	{
		sdItemProperty item = GetItemById(templateID);
		return item == null ? 0 : item.MaxUp;
	}

	/// <summary>
	/// The extra properties an enhance group opens, by the level that opens them: level →
	/// (property name → value).
	/// </summary>
	public SortedDictionary<int, Dictionary<string, int>> GetItemUpGroup(int group)
	{
		SortedDictionary<int, Dictionary<string, int>> levels = new SortedDictionary<int, Dictionary<string, int>>();
		sdHashtable table = GetTable("itemupgroup");
		for (int i = 0; table != null && i < table.Count; ++i)
		{
			sdHashtable row = table.ValueByIndex(i) as sdHashtable;
			if (Convert.ToInt32(row["Group"]) != group)
				continue;
			int level = Convert.ToInt32(row["UpLevel"]);
			if (!levels.ContainsKey(level))
				levels[level] = new Dictionary<string, int>();
			levels[level][row["Property"].ToString()] = Convert.ToInt32(row["Value"]);
		}
		return levels;
	}

	/// <summary>
	/// The experience a job needs to pass the level, 0 past the last level.
	/// </summary>
	public int GetLevelExp(int job, int level)
	{
		sdHashtable row = GetRow("levelexp", level);
		return row == null || row["Job" + job] == null ? 0 : Convert.ToInt32(row["Job" + job]);
	}

	/// <summary>
	/// The non-zero properties of an item, under the names the ShowStr table gives them; the two
	/// attack values show as one "Atk".
	/// </summary>
	public Hashtable GetProperty(int templateID)
	{
		Hashtable table = new Hashtable();
		sdItemProperty item = GetItemById(templateID);
		if (item == null)
			return table;
		for (int i = 0; i < sdActorInterface.BasePropertyName.Length; ++i)
		{
			string name = sdActorInterface.BasePropertyName[i];
			int value = item.Get(i);
			if (name.Length == 0 || value == 0)
				continue;
			if (name == "AtkDmgMin" || name == "AtkDmgMax")
				table["Atk"] = value;
			else
				table[GetShowStr(name)] = value;
		}
		return table;
	}

	public Hashtable GetGemProperty(int gemID)
	{
		return GetProperty(gemID);
	}

	/// <summary>
	/// The power score of an item at its enhance level: the weighted sum of its properties, raised
	/// by the enhance coefficient (in ten-thousandths) of that level.
	/// </summary>
	int GetItemScore(int templateID, int upLevel)
	{
		sdItemProperty item = GetItemById(templateID);
		if (item == null)
			return 0;
		long score = 0;
		for (int i = 0; i < sdActorInterface.BasePropertyName.Length; ++i)
			score += (long)item.Get(i) * m_Score.Get(i);
		sdHashtable up = GetItemUp(templateID, upLevel);
		int coe = up == null ? 0 : Convert.ToInt32(up["UpMainTypeCoe"]);
		return (int)(score * (10000 + coe) / 10000 / 10000);
	}

	public int GetItemScore(sdGameItem item)
	{
		return item == null ? 0 : GetItemScore(item.templateID, item.upLevel);
	}

	public int GetItemScore(ulong instanceID)
	{
		return GetItemScore(Singleton<sdGameItemMgr>.Instance.getItem(instanceID));
	}

	public int GetNextItemScore(sdGameItem item)
	{
		return item == null ? 0 : GetItemScore(item.templateID, item.upLevel + 1);
	}

	/// <summary>
	/// The properties a buff adds: up to eight property index, value and int-or-percent columns.
	/// A new list each call, since callers change its items.
	/// </summary>
	public List<PropertyItem> GetBuffProperty(int buffID)
	{
		List<PropertyItem> list = new List<PropertyItem>();
		sdHashtable row = GetRow("buffproperty", buffID);
		for (int i = 1; row != null && i <= 8; ++i)
		{
			if (row["PropIndex" + i] == null || Convert.ToInt32(row["PropIndex" + i]) <= 0)
				continue;
			PropertyItem item = new PropertyItem();
			item.propIndex = Convert.ToInt32(row["PropIndex" + i]);
			item.iValue = Convert.ToInt32(row["Value" + i]);
			item.iIntOrPercent = Convert.ToInt32(row["IntOrPercent" + i]);
			list.Add(item);
		}
		return list;
	}

	/// <summary>
	/// The guide steps by their class (class id → steps in order), a fresh copy for the role
	/// to work through; null when the guide table is not there.
	/// </summary>
	public Hashtable GetGuideList(string roleName)
	{
		sdHashtable table = GetTable("guide");
		if (table == null)
			return null;
		Hashtable list = new Hashtable();
		for (int i = 0; i < table.Count; ++i)
		{
			sdHashtable row = table.ValueByIndex(i) as sdHashtable;
			sdGuide guide = new sdGuide();
			guide.id = Convert.ToInt32(row["id"]);
			guide.classId = Convert.ToInt32(row["classId"]);
			guide.conType = (GuideConditionType)Convert.ToInt32(row["conType"]);
			guide.conParam = row["conParam"].ToString();
			guide.opType = (sdGuide.EOperationMode)Convert.ToInt32(row["opType"]);
			guide.opParam = row["opParam"].ToString();
			guide.eventType = (GuidePlayerEvetnType)Convert.ToInt32(row["eventType"]);
			guide.eventParam = row["eventParam"].ToString();
			if (!list.ContainsKey(guide.classId))
				list[guide.classId] = new List<sdGuide>();
			(list[guide.classId] as List<sdGuide>).Add(guide);
		}
		foreach (List<sdGuide> steps in list.Values)
			steps.Sort();
		return list;
	}

	public HousingActionPoints GetHousingActionPointInfo(int level)
	{
		return m_HousingActionPointDB[level] as HousingActionPoints;
	}

	public Hashtable GetHousingBuildingCategoryList()
	{
		return m_HousingCategoryDB;
	}

	public HousingBuildingData GetHousingBuildingData(int bid)
	{
		return m_HousingBuildingDB[bid] as HousingBuildingData;
	}

	public Hashtable GetHousingBuildingDataList()
	{
		return m_HousingBuildingDB;
	}

	public HousingBuildingLevel GetHousingBuildingLavel(int id)
	{
		return m_HousingLevelDB[id] as HousingBuildingLevel;
	}

	public Hashtable GetHousingBuildingLavelList()
	{
		return m_HousingLevelDB;
	}

	public sdPetProperty GetPetTemplate(uint templateID)
	{
		return PetProperty[(int)templateID] as sdPetProperty;
	}

	/// <summary>
	/// A cell of the pet skill table, "0" for a skill it has not.
	/// </summary>
	public string GetPetLearnSkillValueByStringKey(int skillID, string key)
	{
		sdHashtable row = GetRow("petlearnskill", skillID);
		if (row == null || row[key] == null)
			return "0";
		return row[key].ToString();
	}

	/// <summary>
	/// The material of a pet breakthrough slot (0 to 5) of the breakthrough row.
	/// </summary>
	public void Get_petbr_material_data(int brIndex, int slot, out int itemID, out int count)
	{
		sdHashtable row = GetPetBr(brIndex);
		itemID = row == null ? 0 : Convert.ToInt32(row["Material" + (slot + 1) + ".ItemID"]);
		count = row == null ? 0 : Convert.ToInt32(row["Material" + (slot + 1) + ".Count"]);
	}

	public string GetPetElementResourcePath(sdPetProperty pet)
	{
		return pet == null ? string.Empty : pet.get_element_sprite_name((int)GMDefine.pet_element_info.ELEMENT_INFO_2);
	}

	public int GetPetScore(ulong dbid)
	{
		sdPetProperty pet = Singleton<sdNewPetMgr>.Instance.GetPetInfo(dbid);
		return pet == null ? 0 : GetScore(pet);
	}

	/// <summary>
	/// The score of a pet of the template at the quality and level, with the stats it has there.
	/// </summary>
	public int GetPetScoreByTemplateID(long templateID, int up, int level)
	{
		sdPetProperty pet = Singleton<sdNewPetMgr>.Instance.GetPetInfoByTemplateID((uint)templateID, up, level, 0);
		return pet == null ? 0 : GetScore(pet);
	}
}
