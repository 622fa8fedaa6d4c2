/*
 * Fills the level preparation panel for one composed level ID. ShowLevelInfo sets the title with a
 * difficulty suffix, colours the player's score against the level's required power, records the
 * energy cost and top-score state, shows up to four drop icons chosen by the main character's base
 * job, resets the buff choice and refreshes the pet slots. LevelClicks reads m_iLevelID,
 * m_iLevelSprite, m_bTopScore, m_iChooseBuff, m_strLevelName and the buff costs from here when
 * starting, sweeping or picking a buff. Awake caches the six pet slot heads and marks, which
 * UpdatePet fills from the pet manager and marks by progress and character level.
 */
using UnityEngine;

public class LevelPrepare : MonoBehaviour {

    private const int MAX_PET_SLOT = 6;

    public UILabel m_Title;
    public UILabel m_PowerNeed;
    public UILabel m_PowerMy;
    public sdItemIcon[] m_DroupoutBtn = new sdItemIcon[4];
    public GameObject m_BuffSelect1;
    public GameObject m_BuffSelect2;
    /// <summary>
    /// -1 means no buff chosen; ChooseBuff only ever stores 2, 3 or -1.
    /// </summary>
    public int m_iChooseBuff = -1;
    public int m_iLevelID;
    public int m_iLevelSprite;
    public string m_strLevelName = string.Empty;
    public bool m_bTopScore = false;
    public int m_iLevelIdx = 0;
    public UISprite sweepBtn;
    public UILabel m_lbBuffCost3;
    public UILabel m_lbBuffCost4;

    /// <summary>
    /// Crystal prices for the two buff buttons. Start copies them into their labels, and
    /// LevelClicks compares the player's crystals against them.
    /// </summary>
    public uint m_BuffCost3 = 10;
    public uint m_BuffCost4 = 10;

    private sdUIPetHead[] m_Pet_slot = new sdUIPetHead[MAX_PET_SLOT];
    private UISprite[] m_spPet_slot_mark = new UISprite[MAX_PET_SLOT];

	void Awake()
	{
        // Clears the start flag when the panel wakes, so a leftover value does not trigger a scene
        // switch from LevelClicks.Update.
        Singleton<sdGlobalDatabase>.Instance.TuituAck = 0;
		Transform pet_Parent = EyeUtil.FindChild(transform, "sp_pet");
		for (int i = 0; i < MAX_PET_SLOT; ++i)
		{
			// Expects children "pet_slot_0" to "pet_slot_5" under "sp_pet", each holding
			// "$PetHead" and "sp_mark".
			Transform it_child = EyeUtil.FindChild(pet_Parent, "pet_slot_"+i);
			m_Pet_slot[i] = EyeUtil.FindChild(it_child,"$PetHead").GetComponent<sdUIPetHead>();
			m_spPet_slot_mark[i]		= EyeUtil.FindChild(it_child,"sp_mark").GetComponent<UISprite>();
		}
			

	}	

	// Use this for initialization
	void Start () {
        m_lbBuffCost3.text = m_BuffCost3.ToString();
        m_lbBuffCost4.text = m_BuffCost4.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowLevelInfo(int iLevelID)
    {
        m_iLevelID = iLevelID;
        // Recovers the button index from the composed ID. Example: 12032 / 10 = 1203, 1203 % 100 =
        // 3, minus one gives index 2.
        m_iLevelIdx = m_iLevelID / 10 % 100 - 1;
        // Opening a level always clears the previous buff choice.
        m_iChooseBuff = -1;
        if (Singleton<sdGlobalDatabase>.Instance.MainCharBaseProp.Level < 10)
        {
            sweepBtn.spriteName = "btn_2d";
        }
        else
        {
            sweepBtn.spriteName = "btn";
        }
        for (int i = 0; i < sdLevelInfo.levelInfos.Length; ++i)
        {
            if (sdLevelInfo.levelInfos[i].ID == iLevelID)
            {            
                string postfix = string.Empty;
                // The last digit of the ID is the campaign difficulty added by
                // LevelBtns.GetLevelID; other digits get no suffix.
                if (iLevelID % 10 == 2)
                {
                    //普通
                    postfix = " (" + EyeLocale.GetLocalText("331") + ")";
                }
                else if (iLevelID % 10 == 3)
                {
                    //精英
                    postfix = " (" + EyeLocale.GetLocalText("314") + ")";
                }
                m_strLevelName = sdLevelInfo.levelInfos[i].ShowName + postfix;
                m_Title.text = m_strLevelName;

                string color = "[ffff00]";
                int playerScore = sdConfDataMgr.Instance().PlayerScore();
                int powerNeed = sdLevelInfo.levelInfos[i].PowerNeed;
                // A required power of zero or less keeps the ratio at 10000, which always lands in
                // the top colour band.
                float ratio = 10000f;
                if (powerNeed > 0)
                {
                    ratio = (float)playerScore / (float)powerNeed;
                }
                // The colour tag depends on score divided by required power. Example: score 800
                // against 1000 gives 0.8, which is below 0.85 but not below 0.65, so it takes the
                // second tag. Ratios from 0.85 to 1.15 keep the default tag.
                if (ratio < 0.65f)
                {
                    color = "[ff1111]";
                }
                else if (ratio < 0.85f)
                {
                    color = "[ff8800]";
                }
                else if (ratio > 1.35f)
                {
                    color = "[00ff00]";
                }
                else if (ratio > 1.15f)
                {
                    color = "[66ff66]";
                }

                m_PowerNeed.text = sdLevelInfo.levelInfos[i].PowerNeed.ToString();
                m_PowerMy.text = string.Format(EyeLocale.GetLocalText("5655"), color, playerScore);

                m_iLevelSprite = sdLevelInfo.levelInfos[i].Energy;

                // Only a crystal count of exactly 3 enables sweeping.
                if (sdLevelInfo.levelInfos[i].crystal == 3)
                {
                    m_bTopScore = true;
                }
                else
                {
                    m_bTopScore = false;
                }

                // Without a main character the drop icons keep their previous state.
                if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
                {
                    int[] drop = sdLevelInfo.levelInfos[i].Drop;
                    int j = 0;
                    int rightCount = 0;
                    int leftBound = 0;
                    // Up to four drops are all shown. A longer list is read as four entries per
                    // base job: 0-3, 4-7, 8-11 and 12-15, with the end clamped to the list length.
                    // A job outside these cases keeps both bounds at 0, so no icon is shown.
                    if (drop.Length <= 4)
                    {
                        rightCount = drop.Length;
                    }
                    else
                    {
                        int job = Singleton<sdGlobalDatabase>.Instance.mainChar.BaseJob;
                        switch (job)
                        {
                            case (int)sdConfDataMgr.Job.MAGIC_WARRIOR: leftBound = 0; rightCount = 4; break;
                            case (int)sdConfDataMgr.Job.MAGIC_AVENGER: leftBound = 4; rightCount = 8; break;
                            case (int)sdConfDataMgr.Job.MAGIC_ARCHER: leftBound = 8; rightCount = 12; break;
                            case (int)sdConfDataMgr.Job.MAGIC_MAGIC: leftBound = 12; rightCount = 16; break;
                        }
                        if (rightCount > drop.Length)
                        {
                            rightCount = drop.Length;
                        }
                    }
                    // j counts icon slots while leftBound walks the drop list. A zero drop ID ends
                    // the list early.
                    for (; leftBound < rightCount; ++j, ++leftBound)
                    {
                        if (drop[leftBound] == 0) { break; }
                        if (null == m_DroupoutBtn[j])
                        {
                            continue;
                        }
                        m_DroupoutBtn[j].gameObject.SetActive(true);
                        m_DroupoutBtn[j].SetInfo((ulong)drop[leftBound], 1);
                    }
                    // Hides every icon slot after the last one filled.
                    for (; j < 4; ++j)
                    {
                        m_DroupoutBtn[j].gameObject.SetActive(false);
                    }
                }

                // Both buff markers are hidden to match the choice reset above.
                m_BuffSelect1.SetActive(false);
                m_BuffSelect2.SetActive(false);
                UpdatePet();
                break;
            }
        }
    }

    /// <summary>
    /// Works as a toggle: the marker of the current choice is hidden first; choosing the same index
    /// again clears the choice to -1, while a different index shows its own marker. Example: 2 then
    /// 3 shows only the second marker, and 3 again hides it and leaves -1.
    /// </summary>
    public void ChooseBuff(int idx)
    {
        if (m_iChooseBuff == 2)
        {
            m_BuffSelect1.SetActive(false);
        }

        if (m_iChooseBuff == 3)
        {
            m_BuffSelect2.SetActive(false);
        }

        if (m_iChooseBuff == idx)
        {
            m_iChooseBuff = -1;
        }
        else
        {
            m_iChooseBuff = idx;
            if (m_iChooseBuff == 2)
            {
                m_BuffSelect1.SetActive(true);
            }

            if (m_iChooseBuff == 3)
            {
                m_BuffSelect2.SetActive(true);
            }
        }
    }
	
	private void Open_slot(int _idx, bool _is_open)
	{
		m_spPet_slot_mark[_idx].spriteName = _is_open ? "petframe2" : "petframe2";
	}

	public void UpdatePet(){
		for( int i = 0 ; i < MAX_PET_SLOT ; ++i){
			// Slot i shows the pet at position i of the pet manager's in-use list.
			ulong pet_dbid = Singleton<sdNewPetMgr>.Instance.Get_using_dbid(i);
			m_Pet_slot[i].SetPetHead(pet_dbid);
		}

		// With no main character the level stays 0, so only slot 0 counts as open once the
		// progress check passes.
		int level = 0;
		sdMainChar main_char = Singleton<sdGlobalDatabase>.Instance.mainChar;
		if( main_char != null ){
			level = main_char.Level;
		}

		if(!sdWorldMapPath.IsLevelValid(12011))
		{ //如果当前进度还没开放宠物功能，则所有槽位都锁掉。
			for(int i = 0 ; i < MAX_PET_SLOT ; ++i){
				Open_slot(i,false);
			}
			return;
		}

		//1号位
		Open_slot(0,true);

		//2号位
		if( level < 10 ){
			// Slot 1 opens at character level 10 and slots 2 to 5 at level 20.
			Open_slot(1,false);
		}else
		{
			Open_slot(1,true);
		}

		//3,4,5,6号位
		if( level < 20 ){
			for(int i = 2 ; i < MAX_PET_SLOT ; ++i){
				Open_slot(i,false);
			}
		}
		else{
			for(int i = 2 ; i < MAX_PET_SLOT ; ++i){
				Open_slot(i,true);
			}
		}
	}
}
