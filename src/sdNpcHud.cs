/*
 * Fills an NPC's world-space head display from its configuration row, which is found by the
 * GameObject's name, and reacts to the NPC. Awake writes the first and second names into text
 * meshes and their background copies. It also sets up the icon, hides the feeling sprite that
 * shows event quests, and reads a list of idle clips that Update then plays at random.
 * ShowFeelingOf displays the NPC's event marker and progress. OnClick either walks the main
 * character to an open event or opens the feature screen tied to the NPC type.
 */
using UnityEngine;

public class sdNpcHud : MonoBehaviour
{
    public eNpcType m_eNpcType;
    public Material m_iconMaterial = null;

    public float m_distance = 15;
    private UISprite npcEvent;
    private UILabel progress;
    /// <summary>
    /// Stays -1 when the NPC has no Feeling child, so ShowFeelingOf matches no ID.
    /// </summary>
    private int npcID = -1;

    private string[] petAniAry;
    private Animation petAni;

    void Awake()
    {
        sdHashtable data = sdConfDataMgr.Instance().GetNpcInformationValueByPreferb(gameObject.name);

        // Each missing row or child logs and returns at once, skipping all later setup, including
        // feeling and pet animations.
        if (data == null)
        {
            Debug.LogError("Can't find npc in table : " + gameObject.name);
            return;
        }
        Transform NpcHUD = transform.FindChild("NpcHUD");
        if (null == NpcHUD)
        {
            Debug.LogError("Can't find NpcHUD");
            return;
        }

        NpcHUD.localRotation = Quaternion.Euler(0, 0, 0);

        Transform Name = NpcHUD.FindChild("Name");
        if (null == Name)
        {
            Debug.LogError("Can't find Name");
            return;
        }

        Transform NameBG = Name ? Name.FindChild("NameBG") : null;
        if (null == NameBG)
        {
            Debug.LogError("Can't find NameBG");
            return;
        }

		TextMesh npcName = Name.GetComponent< TextMesh >();
        TextMesh npcNameBG = NameBG.GetComponent< TextMesh >();
		npcName.text = (string)( data ["FirstName"].ToString() );
		npcNameBG.text = (string)( data ["FirstName"].ToString() );

        Transform Name2 = NpcHUD.FindChild("Name2");
        if (null == Name2)
        {
            Debug.LogError("Can't find Name2");
            return;
        }

        Transform NameBG2 = Name2.FindChild("NameBG");
        if (null == NameBG2)
        {
            Debug.LogError("Can't find NameBG2");
            return;
        }

        TextMesh npcName2 = Name2.GetComponent<TextMesh>();
        TextMesh npcNameBG2 = NameBG2.GetComponent<TextMesh>();
        npcName2.text = (string)(data["SecondName"].ToString());
        npcNameBG2.text = (string)(data["SecondName"].ToString());

        Transform Icon = NpcHUD.FindChild("Icon");
        Renderer IconRenderer = null;
        if (null == Icon)
        {
            Debug.LogError("Can't find Icon");
            return;
        }
        else
        {
            IconRenderer = Icon.gameObject.GetComponent<Renderer>();
            if(null == IconRenderer)
            {
                Debug.LogError("Can't find Icon Renderer");
                return;
            }

            if (m_iconMaterial != null)
            {
                // The material array is a copy, so the slot is replaced and the whole array
                // assigned back for the change to take effect.
                Material[] mats = IconRenderer.materials;   // <-- important. The array contains copies of the Material's!
                mats[0] = m_iconMaterial;
                IconRenderer.materials = mats;
            }
            else
            {
                IconRenderer.enabled = false;
            }
        }

        if(Icon != null)
        {
            // The icon is deactivated in all cases here, even after a material is set.
            Icon.gameObject.SetActive(false);
        }
        //note: feelingTalk
        Transform feeling = NpcHUD.FindChild("Feeling");
        if (feeling)
        {
            npcEvent = feeling.GetComponent<UISprite>();
            npcEvent.enabled = false;
            progress = feeling.FindChild("LB_Progress").GetComponent<UILabel>();
            progress.text = string.Empty;
            // If parsing fails, TryParse sets npcID to 0.
            if(!int.TryParse(data["ID"].ToString(), out npcID))
            {
                EyeSDK.Log("NPC ID is not correct");
            }
        }
        //pet ani
        string petAniList = data["PetAniList"].ToString();
        // The list is semicolon-separated with empty entries dropped, so "idle;;jump" yields two
        // clip names.
        petAniAry = petAniList.Split(new char[]{';'}, System.StringSplitOptions.RemoveEmptyEntries);
        EyeSDK.Log(string.Format("sdNpcHud petAniList.Length:{0}", petAniAry.Length));
        for (int i = 0; i < petAniAry.Length; i++)
        {
            EyeSDK.Log(string.Format("sdNpcHud petAni name:{0}", petAniAry[i]));
        }
        if (petAniAry.Length > 0)
        {
            petAni = GetComponentInChildren<Animation>();
            // Stopped so Update starts with a randomly chosen clip.
            petAni.Stop();
        }
    }

    public void ShowFeelingOf(int npcID)
    {
        // Calls for other NPC IDs are ignored. The event lookup result is dereferenced, so an
        // event must exist for this NPC.
        if (npcEvent && this.npcID == npcID)
        {
            HeaderProto.SEventNPCTaskConfig eventData = Singleton<NPCEvent>.Instance.GetEventByNPC(npcID);
            CliProto.SEventNpcTaskProgress eventProgress = Singleton<NPCEvent>.Instance.GetProgress(eventData.m_Index);
            
			// ShowFeeling clears the progress text, so only type-2 events show a count. For
			// example, 3 of 5 shows "3/5".
			ShowFeeling (true);
            if (eventData.m_Type == 2)
            {
                npcEvent.spriteName = "btn_EventQuest2";
                int curProgress = 0;
                if (eventProgress != null)
                {
                    curProgress = eventProgress.m_Progress;
                }
                progress.text = string.Format("{0}/{1}", curProgress, eventData.m_TypeParam);
            }
            else
            {
                npcEvent.spriteName = "btn_EventQuest1";
            }
            // Fix rotation
            Vector3 feelVec = npcEvent.transform.localRotation.eulerAngles;
            Vector3 npcVec = npcEvent.transform.parent.parent.localRotation.eulerAngles;
            
            // The sprite's yaw is set opposite to the NPC root's local yaw, two parents up, so the
            // icon cancels the NPC's turn.
            npcEvent.transform.localRotation = Quaternion.Euler(feelVec.x, -npcVec.y, feelVec.z);
        }
    }

    public void ShowFeeling(bool bShow)
    {
        if (npcEvent)
        {

            npcEvent.enabled = bShow;
            progress.text = string.Empty;
        }
    }

	void Update()
	{
        if (petAni != null && petAniAry.Length > 0 && !petAni.isPlaying)
        {
            // Random.Range with integers excludes the upper bound, so every index is valid. Each
            // clip plays once, and a new one is chosen when it ends.
            int index = Random.Range(0, petAniAry.Length);
            petAni.Play(petAniAry[index]);
            petAni.wrapMode = WrapMode.Once;
        }
    }

    public void OnClick()
    {
        // An NPC with an open event walks the hero up to it; the event's window opens on arrival.
        HeaderProto.SEventNPCTaskConfig eventData = Singleton<NPCEvent>.Instance.GetEventByNPC(npcID);
        if (eventData != null)
        {
            // The event index is stored before walking, and the same index goes to the move-end
            // callback.
            Singleton<NPCEvent>.Instance.serverIndex = eventData.m_Index;
            FingerControl finger = (FingerControl)Singleton<sdGlobalDatabase>.Instance.mainChar.AutoFightSystem;
            finger.mPlayerAutoState.SetPoint(sdRoleWndButton.GoNearby(transform.position, 2f, 2f), finger, Singleton<NPCEvent>.Instance.NPCEvent_MoveEndCB, eventData.m_Index);
            return;
        }
        // Most types forward to a button found by its scene name; types not listed do nothing.
        switch (m_eNpcType)
        {
		case eNpcType.eNT_PVP:
            GameObject.Find( "Btn_Pvp" ).GetComponent< sdRoleWndButton >().OnClick();
            break;
		case eNpcType.eNT_PetShop:
            Singleton<sdUICharacter>.Instance.ShowPetShop();
            break;
        case eNpcType.eNT_MysterShop:
            GameObject.Find( "sercetshop" ).GetComponent< sdRoleWndButton >().OnClick();
            break;
        case eNpcType.eNT_Act:
            GameObject.Find( "Btn_Act" ).GetComponent< sdRoleWndButton >().OnClick();
            break;
		case eNpcType.eNT_World1:
            case eNpcType.eNT_World2:
                Singleton<sdUICharacter>.Instance.GetTownUI().GetComponent<sdTown>().ShowWorldmap(false);
                break;
		case eNpcType.eNT_Guild:
            GameObject.Find("Btn_Guild").GetComponent<sdRoleWndButton>().OnClick();
            break;
        case eNpcType.eNT_Quest:
            UIMgr.Show(eUI.MISSION_REWARD, null);
            break;
        case eNpcType.eNT_ItemUp:
            GameObject.Find( "Btn_DoItemup" ).GetComponent< sdRoleWndButton >().OnClick();
            break;
        }

    }
}
