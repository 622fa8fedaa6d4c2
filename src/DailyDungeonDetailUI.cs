/*
 * Fills one daily-dungeon card and starts a run from it. load_ui finds the labels, sprites and
 * three item icons for each difficulty under the children level_1 to level_3. It must run before
 * set_type, because it builds the MapInfo_byDifficulty entries that set_type reads. set_type picks
 * texts and sprites by event type, and has each difficulty entry read its template row, level info
 * and drops. OnClick_Enter takes the difficulty from the clicked object's name, checks the
 * player's EP against that entry's cost, records the choice in sdPTManager and sdGlobalDatabase,
 * and sends a CS_LEVEL_REQ.
 */
using static HeaderProto;
using UnityEngine;

public class DailyDungeonDetailUI : MonoBehaviour
{
	public UILabel m_lb_left_time;
	public UILabel m_lb_title;
	public UILabel m_lb_desc;
	public UISprite m_sp_img;

	/// <summary>
	/// Number of difficulty rows per card. It sizes m_mapInfo, bounds every per-difficulty loop and
	/// matches the children level_1 to level_3 searched by load_ui.
	/// </summary>
	const int MAX_DIFFICULTY = 3;

	/// <summary>
	/// Type last applied by set_type, which OnClick_Enter branches on. It starts at
	/// ESeasonEventType_MAX so the first set_type call is never skipped by its same-type check.
	/// </summary>
	ESeasonEventType m_type = ESeasonEventType.ESeasonEventType_MAX;

	//Children class
	public class MapInfo_byDifficulty
	{
		public UISprite sp_mark;

		public UILabel lb_cost;
		public UILabel lb_difficulty;
		public UILabel lb_recommend_lv;
		public UISprite element;

		/// <summary>
		/// Both keep their last values when the template table has no row for a level, so a missing
		/// row leaves 0 on first use.
		/// </summary>
		public int map_id = 0;
		public int need_ep = 0;

		/// <summary>
		/// Exactly three icon slots, matching the children item0 to item2 and the three drop ids
		/// read in set_rewards.
		/// </summary>
		public sdItemIcon[] itemicon = new sdItemIcon[3];

        public MapInfo_byDifficulty() { }

        /// <summary>
        /// Chooses the template table from the event type, using mdtemplates for every type other
        /// than PT and FD. It then fills map_id and need_ep from the row keyed level+1 and sets the
        /// labels. Example: _level 2 reads row 3 and difficulty text id 6443.
        /// </summary>
        public void set_data_by_type(ESeasonEventType _type, int _level)
        {
            sdConfDataMgr confMgr = sdConfDataMgr.Instance();
            sdHashtable table = null;

            string TEMPLATE_TABLE_PART = "dmdsxactivitytemplateconfig.mdtemplates";
            switch (_type)
            {
                case ESeasonEventType.ESeasonEventType_PT_Abyss:
                    TEMPLATE_TABLE_PART = "dmdsxactivitytemplateconfig.pttemplates";
                    break;
                case ESeasonEventType.ESeasonEventType_FD_Abyss:
                    TEMPLATE_TABLE_PART = "dmdsxactivitytemplateconfig.fdtemplates";
                    break;
                default:
                    TEMPLATE_TABLE_PART = "dmdsxactivitytemplateconfig.mdtemplates";
                    break;
            }

            table = confMgr.GetTable(TEMPLATE_TABLE_PART);

            int key = _level + 1;

            if (table.ContainsKey(key))
            {
                sdHashtable template = table[key] as sdHashtable;
                map_id = System.Int32.Parse(template["LevelID"].ToString());
                // Direct unboxing cast, so the Tili value must be stored as a boxed int, while
                // LevelID is parsed from its text form.
                need_ep = (int)template["Tili"];
            }

            int desc_id = 6441 + _level;

            lb_difficulty.text = EyeLocale.GetLocalText(desc_id.ToString());

            // Uses map_id even when no template row was found, so it can look up 0. A null result
            // leaves the recommend label and element sprite unchanged.
            sdLevelProperty level_prop = sdLevelInfo.get_info(map_id);
            if(level_prop!=null)
            {
                lb_recommend_lv.text = EyeLocale.GetLocalText("6469") + level_prop.PowerNeed.ToString();
            }            

            if( element != null && level_prop != null)
            {
                element.spriteName = confMgr.GetElementResourcePath(level_prop.Elementalview, sdConfDataMgr.ElementSpriteType.DAILY);
            }            
        }

		/// <summary>
		/// Reads the first three drop ids for map_id, so GetDrop must return at least three
		/// entries. A slot whose id has no item entry is hidden; the others are shown with a count
		/// of 1.
		/// </summary>
		public void set_rewards()
		{
			int[] drop_ids = sdLevelInfo.GetDrop(map_id);
			for (int i = 0; i < 3; i++)
			{
				int id = drop_ids[i];

				sdItemProperty ip = sdConfDataMgr.Instance().GetItemById(id);
				sdItemIcon itemIcon = itemicon[i];

				if (ip == null)
				{
					itemIcon.gameObject.SetActive(false);
					continue;
				}
				itemIcon.gameObject.SetActive(true);

				itemIcon.SetInfo((ulong)id, 1);
			}
		}
	}

	/// <summary>
	/// Filled only by load_ui. Until it runs the entries are null, and set_type or OnClick_Enter
	/// would fail on them.
	/// </summary>
	MapInfo_byDifficulty[] m_mapInfo = new MapInfo_byDifficulty[MAX_DIFFICULTY];
	/// <summary>
	/// Searches each level_N child (N = 1 to 3) for its widgets. FindChild results are used without
	/// null checks, so the prefab must contain every named child. The cost label stays empty until
	/// set_type writes it.
	/// </summary>
	public void load_ui()
	{
		for (int i = 0; i < MAX_DIFFICULTY; ++i)
		{
			m_mapInfo[i] = new MapInfo_byDifficulty();

			MapInfo_byDifficulty mapInfo = m_mapInfo[i];
			
			GameObject root = null;
			string childNodeName = "level_" + (i + 1);

			//lb_cost
			root = EyeUtil.FindChild(gameObject, childNodeName);
			mapInfo.lb_cost = EyeUtil.FindChild(root, "lb_enter").GetComponent<UILabel>();
			mapInfo.lb_cost.text = "";

			//sp_mark
			GameObject childobject = EyeUtil.FindChild(root, "sp_lv_mark");
			mapInfo.sp_mark = childobject.GetComponent<UISprite>();

			//lb_difficulty
			mapInfo.lb_difficulty = EyeUtil.FindChild(root, "lb_difficulty").GetComponent<UILabel>();


			//lb_recommend_lv
			mapInfo.lb_recommend_lv = EyeUtil.FindChild(root, "lb_recommend_lv").GetComponent<UILabel>();

			// Element
			mapInfo.element = EyeUtil.FindChild(root, "Element").GetComponent<UISprite>();

			//itemicon
			for(int j = 0; j < 3; ++j)
			{
				childNodeName = "item" + j;
				mapInfo.itemicon[j] = EyeUtil.FindChild(root, childNodeName).GetComponent<sdItemIcon>();
			}
		}
	}

    public void set_type(ESeasonEventType _type)
	{
		// Skips the whole rebuild when the type is unchanged, so labels, costs and rewards are
		// reloaded only on a type change.
		if (m_type == _type)
			return;

        m_type = _type;

        switch (_type)
		{
            case ESeasonEventType.ESeasonEventType_PT_Abyss:
				{
					m_lb_desc.text = EyeLocale.GetLocalText("6143");
					m_lb_title.text = EyeLocale.GetLocalText("327");
					m_sp_img.spriteName = "FB13";
					for (int i = 0; i < MAX_DIFFICULTY; ++i)
					{
                        MapInfo_byDifficulty mapInfo = m_mapInfo[i];
						mapInfo.set_data_by_type(_type, i);

						// Mark sprite names end in 01, 02 or 03: difficulty index 0 gives
						// icon_mercenary01.
						mapInfo.sp_mark.spriteName = "icon_mercenary0" + (i + 1);
						mapInfo.lb_cost.text = mapInfo.need_ep + " " + EyeLocale.GetLocalText("349");

						mapInfo.set_rewards();
					}
				}
				break;
            case ESeasonEventType.ESeasonEventType_FD_Abyss:
				{
					m_lb_desc.text = EyeLocale.GetLocalText("6145");
					m_lb_title.text = EyeLocale.GetLocalText("310");
					m_sp_img.spriteName = "FB12";
					for (int i = 0; i < MAX_DIFFICULTY; ++i)
					{
                        MapInfo_byDifficulty mapInfo = m_mapInfo[i];
						mapInfo.set_data_by_type(_type, i);
						
						mapInfo.sp_mark.spriteName = "icon_equipment0" + (i + 1);
						mapInfo.lb_cost.text = mapInfo.need_ep + " " + EyeLocale.GetLocalText("349");

						mapInfo.set_rewards();
					}
				}
				break;
			default:
				{
                    m_lb_desc.text = EyeLocale.GetLocalText("6144");
                    m_lb_title.text = EyeLocale.GetLocalText("110");
					m_sp_img.spriteName = "FB11";
					for (int i = 0; i < MAX_DIFFICULTY; ++i)
					{
                        MapInfo_byDifficulty mapInfo = m_mapInfo[i];
						mapInfo.set_data_by_type(_type, i);
						
						mapInfo.sp_mark.spriteName = "icon_gold0" + (i + 1);
						mapInfo.lb_cost.text = mapInfo.need_ep + " " + EyeLocale.GetLocalText("349");

						mapInfo.set_rewards();
					}
				}
				break;
		}

		// Default text only; DailyDungeonUI.update_ui overwrites it right after set_type with the
		// computed remaining time.
		Set_left_time(EyeLocale.GetLocalText("3746"));
	}

	public void Set_left_time(string _str)
	{
		m_lb_left_time.text = _str;
	}

	/// <summary>
	/// Expects a number after the first underscore of the object name: level_2 gives lv 2 and index
	/// 1, which picks m_mapInfo[1]. A name without an underscore, or with a value outside 1 to 3,
	/// throws.
	/// </summary>
	public void OnClick_Enter(GameObject _go)
	{
		string[] split = _go.name.Split('_');
		
		byte lv = byte.Parse(split[1]);

        Debug.Log("OnClick_Enter Type =" + m_type + "/ lv = " + lv);
		sdPlayerProperty prop = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
		int level_difficulty = lv - 1;
		MapInfo_byDifficulty mapInfo = m_mapInfo[level_difficulty];

		int ep = prop.EP;
		int need_ep = mapInfo.need_ep;
		// Not enough EP: opens the buy panel and returns before any selection state is written or
		// a request is sent.
		if (ep < need_ep)
		{
			Singleton<BuyActionPanel>.Instance.OpenPanel();
			return;
		}

		Singleton<sdGlobalDatabase>.Instance.LevelDifficulty = level_difficulty;

		Singleton<sdPTManager>.Instance.m_ChoiceObjName = lv.ToString();
		switch (m_type)
		{
			case ESeasonEventType.ESeasonEventType_PT_Abyss:
				// The chained assignment stores the same activity type in both
				// m_ChoiceActivityType and m_eATType.
				Singleton<sdPTManager>.Instance.m_ChoiceActivityType = Singleton<sdPTManager>.Instance.m_eATType = eActivityType.ATYPE_BATTLE_TRAIN_PARTNER;
                Singleton<sdPTManager>.Instance.m_ChoiceLevel = lv;
				break;
            case ESeasonEventType.ESeasonEventType_FD_Abyss:
                Singleton<sdPTManager>.Instance.m_ChoiceActivityType = Singleton<sdPTManager>.Instance.m_eATType = eActivityType.ATYPE_EDT;
                Singleton<sdPTManager>.Instance.m_FDChoiceLevel = lv;

                break;
			default:
				Singleton<sdPTManager>.Instance.m_ChoiceActivityType = Singleton<sdPTManager>.Instance.m_eATType = eActivityType.ATYPE_BATTLE_TRAIN_MONEY;
                Singleton<sdPTManager>.Instance.m_MDChoiceLevel = lv;
				break;
		}

        CliProto.CS_LEVEL_REQ b = new CliProto.CS_LEVEL_REQ();
		switch (m_type)
		{
			case ESeasonEventType.ESeasonEventType_PT_Abyss:
				sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.PET_TRAIN, sdConfDataMgr.Instance().GetShowStr("ptloading"), null, string.Empty, string.Empty);
                b.m_LevelBattleType = (byte)LEVEL_BATTLE_TYPE.LBT_PET_TRAIN;
				break;
			case ESeasonEventType.ESeasonEventType_FD_Abyss:
				sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.FD_Level, sdConfDataMgr.Instance().GetShowStr("fdloading"), null, string.Empty, string.Empty);
                b.m_LevelBattleType = (byte)LEVEL_BATTLE_TYPE.Level_EDT;
				break;
			default:
				sdLevelLoading.ActiveLoadingUI(sdGameLevel.LevelType.MD_Level, sdConfDataMgr.Instance().GetShowStr("mdloading"), null, string.Empty, string.Empty);
                b.m_LevelBattleType = (byte)LEVEL_BATTLE_TYPE.MoneyTrain;
				break;
		}

        // m_AbyssDBID carries the 1-based lv, not the 0-based index stored in LevelDifficulty.
        // m_ChoiceLevel is then set from it for every type, after the PT branch above has already
        // set it.
        b.m_LevelID = (uint)mapInfo.map_id;
        b.m_AbyssDBID = lv;

		sdLevelInfo.SetCurLevelId((int)b.m_LevelID);
		Singleton<eyeLevelMgr>.Instance.SaveLevel(sdGameLevel.LevelType.None, sdLevelInfo.get_info(mapInfo.map_id));
		Singleton<sdPTManager>.Instance.m_ChoiceLevel = (byte)b.m_AbyssDBID;

        b.m_QuickEnd = 0;

		// The request goes out after the current level id and saved level are recorded, and the
		// temporary bag is cleared only after sending.
		SDNetGlobal.SendMessage(b);
		SDGlobal.tmpBag.Clear();
	}
}
