/*
 * Runs the reveal sequence for a pet-draw result on an NGUI panel. Awake caches child widgets,
 * starts loading four quality effects and collects the tweens of the first card slot. BuyPetAck
 * waits until all four effects exist; OnBuyPetAck then turns the server reply into m_templatelist,
 * swaps already-owned pets for a 20-count item, sets up each card slot and calls DealingCard. From
 * there Update drives a timed state machine in m_eDCSTstep, with m_fTime as the per-step clock and
 * m_CardIndex as the card being revealed, calling FlapCard and OpenItem for items and LoadPetModel
 * for pets. A pet reveal waits in eDCS_CardShowing until CardShowOver is called; after the last
 * card, the icon colliders and the continue button are enabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static HeaderProto;

public class FreePetReseultPanel : MonoBehaviour
{
    /// <summary>
    /// Result layout whose children named "item" plus an index each hold one card slot; OnBuyPetAck
    /// and Update look slots up by the entry's index in m_templatelist.
    /// </summary>
    private GameObject m_onecard;
    private GameObject m_Continue;
    private GameObject m_DrawResult;
    private GameObject m_Drawing;
    private GameObject m_CardShow;

    //+++NGUI
    private GameObject m_effect1;
    private GameObject m_effect2;
    private GameObject m_rainbowEffect;
    private GameObject m_blueEffect;
    private GameObject m_purpleEffect;
    private GameObject m_smallEffect;

    /// <summary>
    /// Background templates that CloneEffectBg picks for pet frame grades 1 to 3; grade 0 uses
    /// m_EffectBg instead.
    /// </summary>
    public GameObject m_EffectBg_grade1;
    public GameObject m_EffectBg_grade2;
    public GameObject m_EffectBg_grade3;

    //+++UGUI
    private GameObject m_mofaqiu;
    private GameObject m_mofaqiuEffect;
    private GameObject m_EffectBg;
    private GameObject m_EffectBgCopy;

    private UILabel m_lbTips;
    private UILabel m_lbPetName;
    private UILabel m_lbDescription;
    private UISprite m_drawCharacter;
    /// <summary>
    /// Pet ids (item template id modulo 1000) treated as owned. OnBuyPetAck checks it through
    /// hasPet and appends each new pet it grants, so a second copy of the same pet in one reply is
    /// already converted.
    /// </summary>
    public List<uint> m_petlst = new List<uint>();
    /// <summary>
    /// One entry per drawn reward, in reply order. OnBuyPetAck may rewrite an entry's template id
    /// and count, and the Count == 1 checks throughout select the single-card animations.
    /// </summary>
    private List<stItem> m_templatelist = new List<stItem>();
    /// <summary>
    /// Set when BuyPetAck has to wait for effects to load. OnEffectLoad forwards the reply only
    /// while it is set, and OnBuyPetAck clears it, so only the first load that completes the set of
    /// four starts the reveal.
    /// </summary>
    private bool m_bNeedBuyPetAck = false;
    /// <summary>
    /// Raised by FlapCard for an in-range card and consumed once in eDCS_CardFlaping to show that
    /// card's effect objects.
    /// </summary>
    private bool m_bSmallEffectStart = false;
    public HeaderProto.EBuyPetType m_buyType = HeaderProto.EBuyPetType.EBuyPetType_Cheap;
    /// <summary>
    /// Holds the tween handles of slot item0 built in Awake; only element 0 is used, and only when
    /// a single card is drawn.
    /// </summary>
    private List<stOneTweenUI> m_onetweenUI = new List<stOneTweenUI>();

    /// <summary>
    /// Accumulates unscaled time in Update and drops back by one second whenever it passes 1.
    /// </summary>
    private float m_fInterval = 1;

    /// <summary>
    /// Index into m_templatelist of the card being revealed; it equals m_templatelist.Count once
    /// every card is done.
    /// </summary>
    private byte m_CardIndex = 0;
    /// <summary>
    /// Seconds spent in the current m_eDCSTstep; each step change resets it to zero.
    /// </summary>
    private float m_fTime = 0.0f;
    public eDrawCardStep m_eDCSTstep;

    /// <summary>
    /// Each half of a coin or diamond flap lasts this long, so an in-and-out flap takes about 0.5
    /// s.
    /// </summary>
    static float ms_flapTime = 0.25f;
    /// <summary>
    /// Length of eDCS_Drawing; the character sprite fades out over its last 1.5 s.
    /// </summary>
    static float ms_drawingTime = 2.5f;

    static float ms_tendrawingEnd = 3.4f;
    /// <summary>
    /// Delay before the single card is flipped in eDCS_DrawingEnd.
    /// </summary>
    static float ms_onedrawingEnd = 0.9f;

    /// <summary>
    /// Per-card flip time in eDCS_CardFlaping: 0.34 s when several cards are drawn, 1.0 s for a
    /// single card.
    /// </summary>
    static float ms_tenflapcardTime = 0.34f;
    static float ms_oneflapcardTime = 1.0f;

    /// <summary>
    /// These flags are static, so every instance shares them. Each is raised when a step starts and
    /// lowered when its sound plays, so the sound plays once per step.
    /// </summary>
    static bool ms_bDealCardSound = false;
    static float ms_fDealOneCardSoundTime = 0.5f;
    static bool ms_bCardShowSound = false;
    static bool ms_bPetSound = false;
    static float ms_fCardShowSoundTime = 0.5f;
    static float ms_fPetSoundTime = 1.5f;

    /// <summary>
    /// Local position that OnBuyPetAck gives the tips label.
    /// </summary>
    static Vector3 ms_oneTipsPos = new Vector3(15f, 153f, 0f);
    static Vector3 ms_diamonddrawPos = new Vector3(121, -200f, 0f);
    /// <summary>
    /// Child lookups assume the prefab hierarchy is present; a missing child makes FindChild return
    /// null and the following member access throws.
    /// </summary>
    void Awake()
    {
        Transform transRoot = gameObject.transform;
        //+++NGUI
        m_DrawResult = transRoot.FindChild("drawresult").gameObject;
        m_Continue = m_DrawResult.transform.FindChild("continue").gameObject;
        m_lbTips = m_Continue.transform.FindChild("Label").GetComponent<UILabel>();
        m_onecard = m_DrawResult.transform.FindChild("Sprite_one").gameObject;

        m_Drawing = transRoot.FindChild("drawing").gameObject;
        
        m_CardShow = transRoot.FindChild("cardshow").gameObject;
		m_drawCharacter = m_Drawing.transform.FindChild ("character").GetComponent<UISprite> ();

        m_lbPetName = m_CardShow.transform.FindChild("nameWdg").FindChild("Label_name").GetComponent<UILabel>();
        m_lbDescription = m_CardShow.transform.FindChild("nameWdg").FindChild("Label_description").GetComponent<UILabel>();

        m_effect1 = m_CardShow.transform.FindChild("effect1").gameObject;
        m_effect2 = m_CardShow.transform.FindChild("effect2").gameObject;


        // The fields are still null here, so LoadEffect only starts loading. OnLoadEffect stores
        // each instance in the field named by the third argument. No reply is attached, so the
        // reveal cannot start from these loads.
        LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect");
        LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect");
        LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect");
        LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect");


        // Collects the tweens of slot item0 only; DealingCard, FlapCard and OpenItem drive them
        // for single-card draws.
        stOneTweenUI UI_drwadeal = new stOneTweenUI();
        
        Transform trans = m_onecard.transform.FindChild("item0");
        Transform trans2 = trans.FindChild("item_Y");
        Transform trans3 = trans2.FindChild("card");

        // Each TweenScale on the card is stored under its tweenGroup. DealingCard expects groups 0
        // and 1, and FlapCard expects groups 2 and 3.
        TweenScale[] arr_cardscale = trans3.GetComponents<TweenScale>();
        for (int i = 0; i < arr_cardscale.Length; ++ i)
        {
            UI_drwadeal.card_scale[arr_cardscale[i].tweenGroup] = arr_cardscale[i];
        }

        sdUIObjectRotation card_rotate = trans3.GetComponent<sdUIObjectRotation>();
        UI_drwadeal.card_objrotate = card_rotate;

        Transform itemTrans = trans2.FindChild("item");

        UI_drwadeal.item_scale = itemTrans.GetComponent<TweenScale>();
        UI_drwadeal.effect_scale = trans2.FindChild("effect").GetComponent<TweenScale>();
        UI_drwadeal.effect1_scale = trans2.FindChild("effect2").GetComponent<TweenScale>();
        UI_drwadeal.sprite_title = m_onecard.transform.FindChild("Sprite_title").GetComponent<TweenScale>();

        m_onetweenUI.Add(UI_drwadeal);
    }

    /// <summary>
    /// Returns to eDCS_Init, a step Update does not act on, so nothing animates until a reply or an
    /// effect load sets a new step.
    /// </summary>
    public void Init()
    {
        m_DrawResult.SetActive(false);
        m_Drawing.SetActive(false);
        m_CardShow.SetActive(false);

        m_eDCSTstep = eDrawCardStep.eDCS_Init;
    }

    /// <summary>
    /// The effect argument is a copy of the field reference, so clearing it here leaves the field
    /// unchanged; OnLoadEffect checks the field itself before creating an instance. The reply
    /// travels in userdata0 so that the load callback can pass it on.
    /// </summary>
    private void LoadEffect(GameObject effect, string strName, string strType, CliProto.SC_SHOP_BUY_PET_ACK msg = null)
    {
        if (effect)
        {
            GameObject.Destroy(effect);
        }
        effect = null;

        ResLoadParams param = new ResLoadParams();
        param.info = strType;
        param.userdata0 = msg;

        Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strName, OnLoadEffect, param);
    }
    /// <summary>
    /// Dispatches on param.info. Each branch instantiates only while its field is still null, so a
    /// repeated load keeps the first instance; a null asset is ignored.
    /// </summary>
    private void OnLoadEffect(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Both magic-ball keys build the same effect under m_mofaqiu, then start eDCS_Drawing with
        // the card index and timer reset.
        if (param.info == "mofaqiu1")
        {
            if (m_mofaqiuEffect != null)
            {
                return;
            }

            m_mofaqiuEffect = GameObject.Instantiate(obj) as GameObject;
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;

            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            // Scales differ by effect: 1000 for the magic ball, 0.05 for the three quality glows
            // and 200 for the small effect. OnBuyPetAck rescales its clones.
            m_mofaqiuEffect.transform.localScale = new Vector3(1000f, 1000f, 1000f);
            m_mofaqiuEffect.SetActive(true);

            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0.0f;
            m_Drawing.SetActive(true);

            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/magic_ball.wav", 1f, 0);
        }
        else if (param.info == "mofaqiu2")
        {
            if (m_mofaqiuEffect != null)
            {
                return;
            }

            m_mofaqiuEffect = GameObject.Instantiate(obj) as GameObject;
            m_mofaqiuEffect.transform.parent = m_mofaqiu.transform;

            m_mofaqiuEffect.transform.localPosition = Vector3.zero;
            m_mofaqiuEffect.transform.localRotation = Quaternion.identity;
            m_mofaqiuEffect.transform.localScale = new Vector3(1000f, 1000f, 1000f);
            m_mofaqiuEffect.SetActive(true);

            m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
            m_CardIndex = 0;
            m_fTime = 0.0f;
            m_Drawing.SetActive(true);

            Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/magic_ball.wav", 1f, 0);
        }
        else if (param.info == "rainbowEffect")
        {
            if (m_rainbowEffect != null)
            {
                return;
            }
            m_rainbowEffect = GameObject.Instantiate(obj) as GameObject;
            m_rainbowEffect.transform.parent = m_DrawResult.transform;

            m_rainbowEffect.transform.localPosition = Vector3.zero;
            m_rainbowEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            // Kept inactive as a template; OnBuyPetAck clones it for each card.
            m_rainbowEffect.SetActive(false);

            // Each of the four effect branches reports back so that OnEffectLoad can check whether
            // the whole set is ready.
            OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
        }
        else if (param.info == "blueEffect")
        {
            if (m_blueEffect != null)
            {
                return;
            }
            m_blueEffect = GameObject.Instantiate(obj) as GameObject;
            m_blueEffect.transform.parent = m_DrawResult.transform;

            m_blueEffect.transform.localPosition = Vector3.zero;
            m_blueEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_blueEffect.SetActive(false);

            OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
        }
        else if (param.info == "purpleEffect")
        {
            if (m_purpleEffect != null)
            {
                return;
            }
            m_purpleEffect = GameObject.Instantiate(obj) as GameObject;
            m_purpleEffect.transform.parent = m_DrawResult.transform;

            m_purpleEffect.transform.localPosition = Vector3.zero;
            m_purpleEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
            m_purpleEffect.SetActive(false);

            OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
        }
        else if (param.info == "smallEffect")
        {
            if (m_smallEffect != null)
            {
                return;
            }
            m_smallEffect = GameObject.Instantiate(obj) as GameObject;
            m_smallEffect.transform.parent = m_DrawResult.transform;

			m_smallEffect.transform.localPosition = Vector3.zero;
			m_smallEffect.transform.localScale = new Vector3(200f, 200f, 200f);
            m_smallEffect.SetActive(false);

            OnEffectLoad((CliProto.SC_SHOP_BUY_PET_ACK)param.userdata0);
        }

    }

    /// <summary>
    /// Called after each template load. It forwards the reply only when one is waiting and all four
    /// templates now exist.
    /// </summary>
    private void OnEffectLoad(CliProto.SC_SHOP_BUY_PET_ACK refmsg)
    {
        if (m_bNeedBuyPetAck)
        {
            if (m_smallEffect != null && m_purpleEffect != null && m_blueEffect != null && m_rainbowEffect != null)
            {
                OnBuyPetAck(refmsg);
            }

        }
    }
    /// <summary>
    /// Linear search of m_petlst by pet id.
    /// </summary>
    private bool hasPet(uint id)
    {
        for (int i = 0; i < m_petlst.Count; i++)
        {
            if (m_petlst[i] == id)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// When the four templates are ready, the reveal starts at once. Otherwise the reply is
    /// attached to four new loads, and OnEffectLoad starts the reveal once the last of them is in
    /// place.
    /// </summary>
    public void BuyPetAck(CliProto.SC_SHOP_BUY_PET_ACK refMsg)
    {
        if (m_blueEffect != null && m_purpleEffect != null && m_smallEffect != null && m_rainbowEffect != null)
        {
            OnBuyPetAck(refMsg);
        }
        else
        {
            m_bNeedBuyPetAck = true;
            LoadEffect(m_rainbowEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_rainbow.prefab", "rainbowEffect", refMsg);
            LoadEffect(m_blueEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Languang.prefab", "blueEffect", refMsg);
            LoadEffect(m_purpleEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Ziguang.prefab", "purpleEffect", refMsg);
            LoadEffect(m_smallEffect, "Effect/MainChar/FX_UI/$Fx_Chouka/Fx_Chouka_Xiaoshan.prefab", "smallEffect", refMsg);
        }
    }
    /// <summary>
    /// Clearing the flag first stops later effect loads from starting the reveal a second time,
    /// even when the reply is null.
    /// </summary>
    private void OnBuyPetAck(CliProto.SC_SHOP_BUY_PET_ACK refMsg)
    {
        m_bNeedBuyPetAck = false;

        if (refMsg == null)
        {
            return;
        }
        m_lbTips.text = string.Format(EyeLocale.GetLocalText("6172"));

        m_buyType = (HeaderProto.EBuyPetType)refMsg.m_Type;

        GameObject root = m_onecard;
        m_lbTips.transform.localPosition = ms_oneTipsPos;

        m_templatelist.Clear();
        // m_Count sets how many rewards are read, and only element [1] of each reward's
        // m_BuyPetInfo list is used.
        for (int i = 0; i < refMsg.m_Count; ++i)
        {
            stItem pItem = new stItem();
            pItem.templateID = refMsg.m_BuyPetInfos[i].m_BuyPetInfo[1].m_ItemTemplateID;
            pItem.count = refMsg.m_BuyPetInfos[i].m_BuyPetInfo[1].m_Num;

            m_templatelist.Add(pItem);
        }

        for (int i = 0; i < m_templatelist.Count; ++i)
        {
            Transform petCard = null;
            // Each slot is reset: the card is active at zero scale with no rotation so that the
            // deal tween grows it, and the reward icon is hidden and unclickable until
            // eDCS_FlapContinue.
            GameObject card = root.transform.FindChild("item" + (i).ToString()).FindChild("item_Y").FindChild("card").gameObject;
            card.SetActive(true);
            card.transform.localScale = Vector3.zero;
            card.transform.localRotation = Quaternion.identity;

            petCard = root.transform.FindChild("item" + (i).ToString()).FindChild("item_Y").FindChild("item");
            petCard.gameObject.SetActive(false);
            petCard.GetComponent<BoxCollider>().enabled = false;
            petCard.localScale = Vector3.zero;
            sdItemIcon iconIcon = petCard.GetComponent<sdItemIcon>();
            iconIcon.panelType = PanelType.Panel_PVPRankReward;

            uint template_id = m_templatelist[i].templateID;
            sdItemProperty pcard_info = sdConfDataMgr.Instance().GetItemById((int)template_id);

            Transform itemeffect = root.transform.FindChild("item" + (i).ToString()).FindChild("item_Y").FindChild("effect");
            // Removes effect clones from a previous draw. Destroy is deferred to the end of the
            // frame, so DetachChildren is what empties the container right away.
            for (int j = 0; j < itemeffect.childCount; ++j)
            {
                Transform transeffect = itemeffect.GetChild(j);
                if (transeffect != null) GameObject.Destroy(transeffect.gameObject);
            }
            itemeffect.DetachChildren();

            Transform itemeffect2 = root.transform.FindChild("item" + (i).ToString()).FindChild("item_Y").FindChild("effect2");
            for (int j = 0; j < itemeffect2.childCount; ++j)
            {
                Transform transeffect = itemeffect2.GetChild(j);
                if (transeffect != null) GameObject.Destroy(transeffect.gameObject);
            }
            itemeffect2.DetachChildren();

            GameObject effect = null;
            // Class 101 with SubClass 1 marks a pet card, and the pet id is the template id modulo
            // 1000: template 1005 gives pet 5. If pet 5 is already owned, the reward becomes
            // template 7005 with count 20 and bPet false; otherwise it is flagged as a new pet and
            // pet 5 is recorded.
            if (pcard_info.Class == 101 && pcard_info.SubClass == 1)//宠物卡
            {
                m_templatelist[i].petcard = true;
                uint petid = template_id % 1000;
                if (hasPet(petid))
                {
                    template_id = petid + 7000;
                    m_templatelist[i].templateID = template_id;

                    m_templatelist[i].count = 20;

                    m_templatelist[i].bPet = false;

                    pcard_info = sdConfDataMgr.Instance().GetItemById((int)template_id);
                }
                else
                {
                    m_templatelist[i].bPet = true;

                    m_petlst.Add(petid);
                }
            }
            else
            {
                // Item rewards get a clone of the small effect under effect2. The clone stays
                // hidden with its parent until the card is flipped.
                itemeffect2.gameObject.SetActive(false);
                m_templatelist[i].petcard = false;
                effect = (GameObject.Instantiate(m_smallEffect) as GameObject);
                effect.SetActive(true);
                effect.transform.parent = itemeffect2;
                effect.transform.localScale = new Vector3(100f, 100f, 100f);
                effect.transform.localRotation = Quaternion.identity;
                effect.transform.localPosition = Vector3.zero;
            }

            GameObject levelEffect = null;
            // Quality 3, 4 and 5 select the blue, purple and rainbow clones; any other quality
            // gets no glow.
            if (pcard_info.Quility == 4)
            {
                levelEffect = (GameObject.Instantiate(m_purpleEffect) as GameObject);
            }
            else if (pcard_info.Quility == 3)
            {
                levelEffect = (GameObject.Instantiate(m_blueEffect) as GameObject);
            }
            else if (pcard_info.Quility == 5)
            {
                levelEffect = (GameObject.Instantiate(m_rainbowEffect) as GameObject);
            }

            if (levelEffect != null)
            {
                levelEffect.SetActive(true);
                levelEffect.transform.parent = itemeffect;
                levelEffect.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                levelEffect.transform.localRotation = Quaternion.identity;
                levelEffect.transform.localPosition = Vector3.zero;
                // For a single card the glow container stays hidden until the flip step or
                // OpenItem shows it.
                if (m_templatelist.Count == 1)
                {
                    itemeffect.gameObject.SetActive(false);
                }

            }

            // For a converted pet, the icon gets the new template id and a count of 20.
            uint itemcount = m_templatelist[i].count;

            iconIcon.SetInfo(template_id,(int)itemcount);
            UILabel label = petCard.FindChild("Label_name").GetComponent<UILabel>();
            label.text = pcard_info.ShowName;
            label.color = sdConfDataMgr.Instance().GetItemQuilityColor(pcard_info.Quility);
        }

        m_onecard.SetActive(true);

        // The result panel is hidden and then activated again just before DealingCard, which
        // replaces the eDCS_Drawing step set here with eDCS_DrawingEnd.
        m_DrawResult.SetActive(false);
        m_CardShow.SetActive(false);
        m_Continue.SetActive(false);

        m_eDCSTstep = eDrawCardStep.eDCS_Drawing;
        m_CardIndex = 0;
        m_fTime = 0.0f;
        m_DrawResult.SetActive(true);
        DealingCard();

        // The magic-ball effect is dropped once dealing starts.
        if (m_mofaqiuEffect != null)
        {
            GameObject.Destroy(m_mofaqiuEffect);
            m_mofaqiuEffect = null;
        }
    }

    /// <summary>
    /// Each branch advances m_fTime only for the current step; eDCS_Init, eDCS_FlapOver and
    /// eDCS_Over have no branch, so they hold still.
    /// </summary>
    void Update()
    {
        EyeUtil.Log("m_eDCSTstep : " + m_eDCSTstep);
        // All four flap pairs follow one pattern: after ms_flapTime the In step moves to its Out
        // step, and after another ms_flapTime it moves to eDCS_FlapOver.
        if (m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapIn)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_CoinFlapOut;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CoinFlapOut)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapOver;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapIn)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_DiamondFlapOut;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_DiamondFlapOut)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapOver;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapIn)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_Coin2FlapOut;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_Coin2FlapOut)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapOver;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapIn)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_Diamond2FlapOut;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_Diamond2FlapOut)
        {
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_flapTime)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapOver;
                m_fTime = 0.0f;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_Drawing)
        {
            // After 2.5 s the drawing view closes and the cards are dealt.
            m_fTime += Time.deltaTime;
            if (m_fTime > ms_drawingTime)
            {
                m_Drawing.SetActive(false);
                m_DrawResult.SetActive(true);
                DealingCard();
            }
            else if (m_fTime > ms_drawingTime - 1.5f)
            {
                // From 1.0 s to 2.5 s the character's alpha falls linearly from 1 to 0; at m_fTime
                // 1.75 it is 1 - 0.75 / 1.5 = 0.5.
                Color color = m_drawCharacter.color;
                m_drawCharacter.color =new Color(color.r, color.g, color.b, 1 - (m_fTime - (ms_drawingTime - 1.5f))/ 1.5f);
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_DrawingEnd)
        {
            // Only single draws advance here: the appear sound plays at 0.5 s and the card flips
            // at 0.9 s. With several cards this branch only advances the timer.
            m_fTime += Time.deltaTime;

            if (m_templatelist.Count == 1)
            {
                if (ms_bDealCardSound && m_fTime > ms_fDealOneCardSoundTime)
                {
                    ms_bDealCardSound = false;

                    Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/card_appear.wav", 1f, 0);
                }

                if (m_fTime > ms_onedrawingEnd)
                {
                    FlapCard(m_CardIndex);
                }
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowing)
        {
            // Plays the reveal sound at 0.5 s and, for a newly gained pet, its voice at 1.5 s;
            // this step ends only through CardShowOver.
            m_fTime += Time.deltaTime;

            if (ms_bCardShowSound && m_fTime > ms_fCardShowSoundTime)
            {
                ms_bCardShowSound = false;

                Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_pet.wav", 1f, 0);
            }


            if (ms_bPetSound && m_fTime > ms_fPetSoundTime)
            {
                ms_bPetSound = false;

                if (m_templatelist[m_CardIndex].bPet)
                {
                    // bPet entries keep their original template, so modulo 1000 gives the pet id
                    // used for the voice.
                    Singleton<sdUICharacter>.Instance.PlayPetVoice(m_templatelist[m_CardIndex].templateID % 1000);
                }
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardShowingEnd)
        {
            // Waits 0.8 s after a pet reveal with several cards, or 1.3 s with one, then flips the
            // next card. An index past the end makes FlapCard only reset the step and timer, so
            // eDCS_CardFlaping finishes the sequence.
            m_fTime += Time.deltaTime;

            bool bOneCard = m_templatelist.Count == 1 ? true : false;
            bool bShowingEnd = ((m_fTime > 0.8f) && !bOneCard) || ((m_fTime > 1.3f) && bOneCard);
            if (bShowingEnd)
            {
                m_CardIndex++;
                FlapCard(m_CardIndex);
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_CardFlaping)
        {
            // After the flip time, a pet card is handed to the showing step. An item card plays
            // its sound, shows its effects and flips the next card.
            m_fTime += Time.deltaTime;

            if ((m_fTime > ms_tenflapcardTime && m_templatelist.Count > 1) ||
                (m_fTime > ms_oneflapcardTime && m_templatelist.Count == 1))
            {                
                if (m_CardIndex < m_templatelist.Count)
                {
                    GameObject FreePetrewardcard = m_onecard;

                    // A pet card stops the loop here; m_CardIndex does not advance until
                    // eDCS_CardShowingEnd.
                    if (m_templatelist[m_CardIndex].petcard)
                    {
                        m_eDCSTstep = eDrawCardStep.eDCS_CardShowing;
                        m_fTime = 0;
                        ms_bCardShowSound = true;
                        ms_bPetSound = true;

                        LoadPetModel(m_templatelist[m_CardIndex].templateID);
                    }
                    else
                    {
                        Singleton<sdUICharacter>.Instance.PlayAudio("$UI_sound_2/one_item.wav", 1f, 0);

                        if (m_templatelist.Count == 1)
                        {
                            // For a single item card both effect containers are shown, the glow
                            // starting at zero scale so that OpenItem's tween grows it; with
                            // several cards only effect2 is shown.
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                FreePetrewardcard.transform.FindChild("item" + (m_CardIndex).ToString()).FindChild("item_Y").FindChild("effect2").gameObject.SetActive(true);
                                FreePetrewardcard.transform.FindChild("item" + (m_CardIndex).ToString()).FindChild("item_Y").FindChild("effect").localScale = Vector3.zero;
                                FreePetrewardcard.transform.FindChild("item" + (m_CardIndex).ToString()).FindChild("item_Y").FindChild("effect").gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            if (m_bSmallEffectStart)
                            {
                                m_bSmallEffectStart = false;
                                FreePetrewardcard.transform.FindChild("item" + (m_CardIndex).ToString()).FindChild("item_Y").FindChild("effect2").gameObject.SetActive(true);
                            }
                        }

                        // Moving past the last card leaves m_CardIndex equal to Count, which the
                        // check below turns into eDCS_FlapContinue.
                        m_CardIndex++;

                        if (m_CardIndex < m_templatelist.Count)
                        {
                            FlapCard(m_CardIndex);
                        }
                    }
                }
            }

            if (m_CardIndex >= m_templatelist.Count)
            {
                m_eDCSTstep = eDrawCardStep.eDCS_FlapContinue;
            }
        }
        else if (m_eDCSTstep == eDrawCardStep.eDCS_FlapContinue)
        {

            // Runs for a single frame: makes every revealed icon clickable, shows the continue
            // button and ends in eDCS_Over.
            for (int i = 0; i < m_templatelist.Count; ++i)
            {
                GameObject FreePetrewardcard = m_onecard;

                Transform petCard = FreePetrewardcard.transform.FindChild("item" + (i).ToString()).FindChild("item_Y").FindChild("item");
                petCard.GetComponent<BoxCollider>().enabled = true;

            }

            m_Continue.SetActive(true);
            m_eDCSTstep = eDrawCardStep.eDCS_Over;
        }

        // Keeps m_fInterval within about one second by removing a whole second each time it passes
        // 1.
        m_fInterval += Time.unscaledDeltaTime;
        if (m_fInterval > 1)
        {
            m_fInterval--;
        }
    }
    /// <summary>
    /// Ends a pet reveal: returns to the result panel, opens the current card's icon and waits in
    /// eDCS_CardShowingEnd before the next flip.
    /// </summary>
    public void CardShowOver()
    {
        m_CardShow.SetActive(false);
        m_DrawResult.SetActive(true);
        OpenItem(m_CardIndex);
        m_eDCSTstep = eDrawCardStep.eDCS_CardShowingEnd;
        m_fTime = 0;
    }

    /// <summary>
    /// Enters eDCS_DrawingEnd and arms the deal sound. For a single card it restarts tween groups 0
    /// and 1 and the title from zero scale with rotation off, and disables the icon and glow tweens
    /// until OpenItem.
    /// </summary>
    private void DealingCard()
    {
        ms_bDealCardSound = true;
        m_eDCSTstep = eDrawCardStep.eDCS_DrawingEnd; 
        m_fTime = 0.0f;
        if (m_templatelist.Count == 1)
        {

            stOneTweenUI petCardUI = m_onetweenUI[0];

            petCardUI.card_scale[0].enabled = true;
            petCardUI.card_scale[1].enabled = true;
            petCardUI.sprite_title.enabled = true;
            petCardUI.card_objrotate.enabled = false;

            petCardUI.card_scale[0].ResetToBeginning();
            petCardUI.card_scale[1].ResetToBeginning();
            petCardUI.sprite_title.ResetToBeginning();
            
            petCardUI.card_scale[1].transform.localScale = Vector3.zero;
            petCardUI.card_scale[1].transform.localRotation = Quaternion.identity;

            petCardUI.sprite_title.transform.localScale = Vector3.zero;

            petCardUI.card_scale[0].PlayForward();
            petCardUI.card_scale[1].PlayForward();
            petCardUI.sprite_title.PlayForward();

            petCardUI.item_scale.enabled = false;
            petCardUI.effect1_scale.enabled = false;
            petCardUI.effect_scale.enabled = false;
            petCardUI.effect_scale.transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Always enters eDCS_CardFlaping with a new timer, even for an out-of-range index; that is how
    /// the last card ends the sequence. For a single card it plays groups 2 and 3, the rotation and
    /// the effect2 tween. Item cards open at once, and pet cards open later in CardShowOver.
    /// </summary>
    private void FlapCard(int index)
    {
        m_eDCSTstep = eDrawCardStep.eDCS_CardFlaping;
        m_fTime = 0.0f;


        if (index >= 0 && index < m_templatelist.Count)
        {
            m_bSmallEffectStart = true;
            if (m_templatelist.Count == 1)
            {
                stOneTweenUI petUI = m_onetweenUI[0];
                petUI.card_scale[2].enabled = true;
                petUI.card_scale[3].enabled = true;
                petUI.card_objrotate.enabled = true;
                petUI.effect1_scale.enabled = true;
                petUI.card_objrotate.Reset();
                petUI.card_scale[2].ResetToBeginning();
                petUI.card_scale[3].ResetToBeginning();
                petUI.effect1_scale.ResetToBeginning();
                petUI.card_scale[2].PlayForward();
                petUI.card_scale[3].PlayForward();
                petUI.effect1_scale.PlayForward();
            }

            if (!m_templatelist[index].petcard)
            {
                OpenItem(index);
            }
        }
    }

    /// <summary>
    /// Animates only single-card draws: the icon and glow tweens restart from zero scale and their
    /// objects are activated. With several cards nothing happens.
    /// </summary>
    private void OpenItem(int index)
    {
        if (index >= 0 && index < m_templatelist.Count)
        {
            if (m_templatelist.Count == 1)
            {
                stOneTweenUI itemCardUI = m_onetweenUI[0];

                itemCardUI.item_scale.enabled = true;
                itemCardUI.effect_scale.enabled = true;
   
                itemCardUI.item_scale.ResetToBeginning();
                itemCardUI.effect_scale.ResetToBeginning();

                itemCardUI.effect_scale.gameObject.SetActive(true);

                itemCardUI.item_scale.transform.localScale = Vector3.zero;

                itemCardUI.item_scale.PlayForward();
                itemCardUI.effect_scale.PlayForward();

                itemCardUI.item_scale.gameObject.SetActive(true);

            }
        }
    }
    /// <summary>
    /// Fills the showcase panel for the current card and requests its UI model. A pet id with no
    /// template leaves the panel hidden while Update stays in eDCS_CardShowing.
    /// </summary>
    void LoadPetModel(uint templateID)
    {
        uint petid = templateID % 1000;
        sdPetProperty petpro = sdConfDataMgr.Instance().GetPetTemplate(petid);

        if (petpro != null)
        {
            m_lbPetName.text = petpro.Name;

            sdItemProperty itempro = sdConfDataMgr.Instance().GetItemById((int)templateID);
            m_lbPetName.color = sdConfDataMgr.Instance().GetItemQuilityColor(itempro.Quility);
            // Locale text 5513 is used for a newly gained pet and 5514 for one converted to items.
            if (m_templatelist[m_CardIndex].bPet)
            {
                m_lbDescription.text = EyeLocale.GetLocalText("5513");
            }
            else
            {
                m_lbDescription.text = EyeLocale.GetLocalText("5514");
            }

            m_CardShow.SetActive(true);

            if (m_templatelist.Count == 1)
            {
                m_onecard.transform.FindChild("item" + m_CardIndex.ToString()).FindChild("item_Y").FindChild("effect").gameObject.SetActive(false);
            }

            // The pet's frame grade picks the background that CloneEffectBg copies into the panel.
            CloneEffectBg(petpro.FrameGrade);

            Singleton<sdUICharacter>.Instance.OnPlayTweenAnimation(m_CardShow);

            ResLoadParams param = new ResLoadParams();
            param.pos = new Vector3(0f, -130f, -200f);
            param.scale = new Vector3(140f, 140f, 140f);


            // The UI model path inserts "_UI" before the extension: "a/pet.prefab" becomes
            // "a/pet_UI.prefab".
            string strModelPath = petpro.Res.Replace(".prefab", "_UI.prefab");
            Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(strModelPath, OnPetLoad, param);
        }
    }

    /// <summary>
    /// Destroys the current background clone, if any, and clears the reference so that the next
    /// clone replaces it.
    /// </summary>
    void DestoryEffectBgCopy()
    {
        if (m_EffectBgCopy)
        {
            GameObject.Destroy(m_EffectBgCopy);
        }

        m_EffectBgCopy = null;
    }
    /// <summary>
    /// Replaces the background clone with a copy of the template for the grade: grade 0 uses
    /// m_EffectBg, and grades 1 to 3 use the public fields. Any other grade, or an unset template,
    /// leaves no background.
    /// </summary>
    void CloneEffectBg(int grade = 0)
    {
        Debug.LogWarning(" CloneEffectBg : " + grade);

        DestoryEffectBgCopy();

        GameObject effectBg = null;

        switch (grade)
        {
            case 0:
                effectBg = m_EffectBg;
                break;

            case 1:
                effectBg = m_EffectBg_grade1;
                break;

            case 2:
                effectBg = m_EffectBg_grade2;
                break;

            case 3:
                effectBg = m_EffectBg_grade3;
                break;
        }

        if (effectBg)
        {
            m_EffectBgCopy = GameObject.Instantiate(effectBg) as GameObject;
            m_EffectBgCopy.transform.parent = m_CardShow.transform;
            m_EffectBgCopy.transform.localPosition = new Vector3(0, 0, 0f);
            m_EffectBgCopy.transform.localScale = Vector3.one;
            m_EffectBgCopy.SetActive(true);
        }
    }
    /// <summary>
    /// Places the loaded model in front of the pet camera and shows that camera's texture in the
    /// card-show panel.
    /// </summary>
    void OnPetLoad(ResLoadParams param, UnityEngine.Object obj)
    {
        if (obj == null)//加载资源失败
        {
            return;
        }

        GameObject model = GameObject.Instantiate(obj) as GameObject;
        sdConfDataMgr.Instance().OnModelPlayAnm(model, "cheer02");
        model.name = "petModel";

        //清除老的宠物形象
        if (sdGameLevel.instance.petCamera.transform.FindChild("petModel") != null)
        {
            // DestroyImmediate removes the old model at once. The new model is named petModel but
            // is not yet parented, so this lookup can only find the previous one.
            GameObject.DestroyImmediate(sdGameLevel.instance.petCamera.transform.FindChild("petModel").gameObject);
        }

        model.transform.parent = sdGameLevel.instance.petCamera.transform;
        model.transform.localPosition = new Vector3(0.0f, -1.0f, 5.0f);

        model.transform.localRotation = Quaternion.AngleAxis(180, Vector3.up);

        model.transform.localScale *= 1.5f;

        // Every descendant gets the PetNode layer, not just the root, because Unity layers are set
        // per GameObject.
        int nLayer = LayerMask.NameToLayer("PetNode");
        Transform[] ts = model.GetComponentsInChildren<Transform>();
        foreach (Transform t in ts)
        {
            t.gameObject.layer = nLayer;
        }

        // The card-show Texture widget is pointed at sdGameLevel's petTexture, and the pet camera
        // is enabled before the widget is shown.
        UITexture tex = transform.FindChild("cardshow/Texture").GetComponent<UITexture>();
        tex.mainTexture = sdGameLevel.instance.petTexture;

        sdGameLevel.instance.petCamera.enabled = true;
        tex.gameObject.SetActive(true);
    }
}
