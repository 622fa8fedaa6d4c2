/*
 * Shows floating combat text on the NGUI layer: damage and heal numbers, miss and immunity
 * sprites, pet skill names and buff names. OnEnable requests each prefab and font through
 * sdResourceMgr, and the load callbacks store them; until a prefab arrives, the create methods
 * that need it do nothing. Each create method takes an object from a per-type pool or instantiates
 * a new one, parents it under the UI camera, places it and restarts its animation. It then
 * registers the object in m_ImageObjects. Update makes live entries follow their world object and
 * moves deactivated ones back into m_poolObjects, so the two dictionaries pass the same objects
 * back and forth.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class ImageFontWnd : MonoBehaviour
{
	/// <summary>
	/// Gameplay categories for a bubble; IsHurtOther is the only code here that reads them.
	/// </summary>
	public enum BubbleType
    {
        eBT_BaseHurt = 0,       // 无暴击无技能
        eBT_SkillHurt,          // 无暴击技能
        eBT_CriticalBaseHurt,   // 暴击无技能
        eBT_CriticalSkillHurt,	// 有暴击技能
        eBT_AddHp,				// 回血
        eBT_AddSp,				// 回蓝
        eBT_SelfHurt,			// 自身受伤
        eBT_Miss,				// Miss
        eBT_Immunity,			// 无敌
        eBT_PickUpMoney,		// 捡钱
        eBT_PickUpItem,			// 捡道具
        eBT_Dodge,				// 闪避
        eBT_PetHurt,			// 宠物伤害
        eBT_Max,
    };

    /// <summary>
    /// Kind of on-screen object, used as the key of both the active and pool dictionaries. Update
    /// walks the int values 0 to Max-1, so a new kind must go before Max to be tracked, and None
    /// (99) is never visited.
    /// </summary>
    public enum eImageType
    {
        Miss,               // 闪避
        AllDamageImmune,    // 免疫所有攻击
        MagicalImmune,      // 魔法免疫
        PhysicalImmune,     // 物理免疫
        Num,                // 数字
        Pet,                // 宠物技能释放提示
        Buff,               // buff
        Max,
        None = 99,
    }

    /// <summary>
    /// One pooled UI element: m_GameObject is the NGUI object shown, m_BornObject the world object
    /// it is anchored to, which is reassigned each time the element is reused.
    /// </summary>
    private class ImageObject
    {
        public GameObject m_BornObject = null;
        public GameObject m_GameObject = null;
        public eImageType type = eImageType.None;  
    };

    /// <summary>
    /// Animator state names passed to Animator.Play; they must match state names in the prefabs'
    /// controllers.
    /// </summary>
    private string m_NormAttackAnim = "NormTextAnim";
    private string m_CritAttackAnim = "CritTextAnim";
    private string m_MissAnim = "MissTextAnim";
    private string m_BeNormAttackedAnim = "AttNormTextAnim";
    private string m_BeCritAttackedAnim = "AttCritTextAnim";
    private string m_HPIncAnim = "HPIncTextAnim";
    private string m_SkillAnim = "SkillTextAnim";
    private string m_BuffAnim = "BuffTextAnim";

	/// <summary>
	/// Filled by the load callbacks started in OnEnable; null means the asset has not arrived yet.
	/// </summary>
	private GameObject	m_PrefabImageNumber = null;
    private UIFont m_FontPlayerDamage = null;
    private UIFont m_FontTargetDamageNorm = null;
    private UIFont m_FontTargetDamageCrit = null;
    private UIFont m_FontHPInc = null;
	private GameObject 	m_PrefabImageMiss = null;
    private GameObject 	m_PrefabImageAllDamageImmune = null;
    private GameObject 	m_PrefabImageMagicalImmune = null;
    private GameObject 	m_PrefabImagePhysicalImmune = null;
    private GameObject 	m_PrefabPetSkillText = null;
    private GameObject 	m_PrefabBuffText = null;
    private int m_nCritLen = 200;
    /// <summary>
    /// Live elements per kind, keyed by (int)eImageType, while m_poolObjects keys the idle ones by
    /// the enum itself; an element is in only one of the two at a time.
    /// </summary>
    private Dictionary<int, List<ImageObject>> m_ImageObjects = new Dictionary<int, List<ImageObject>>();
    private Dictionary<eImageType, List<ImageObject>> m_poolObjects = new Dictionary<eImageType, List<ImageObject>>(); 

    /// <summary>
    /// Number of buff texts currently stacked; each new buff text is placed one row higher, and
    /// Update lowers it as buff texts are recycled, never below 0.
    /// </summary>
    private float BuffYOffset = 0;
    private float DeBuffYOffset = 0;

    /// <summary>
    /// Static, so it is shared by every instance; it gates the sprite, pet-skill and buff creators,
    /// but not the number path unless the number is 0.
    /// </summary>
    static bool EnableBubble = true;
    public static void SetBubbleActive(bool bshow)
    {
        EnableBubble = bshow;
    }

    // 屏幕坐标(0-1)转NGUI坐标
    public static Vector3 ViewPointToNGUI(float x, float y)
    {
        // Only x and y are used; the z of 1 is dropped in the result.
        Vector3 sp = Vector3.one;
        sp.x = x;
        sp.y = y;
        GameObject obj = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if (obj)
        {
            UIRoot root = obj.GetComponent<UIRoot>();
            if (root != null)
            {
                // Maps viewport 0..1 to coordinates centred on 0, e.g. (0.67, 0.1) with
                // manualWidth 1280 and activeHeight 720 gives (217.6, -288, 0). Width comes from
                // manualWidth and height from activeHeight.
                return new Vector3((sp.x - 0.5f) * root.manualWidth, (sp.y - 0.5f) * root.activeHeight, 0);
            }
        }
        // Fallback when there is no NGUI root or no UIRoot on it: scales by the raw screen size
        // instead.
        return new Vector3((sp.x - 0.5f) * NGUITools.screenSize.x, (sp.y - 0.5f) * NGUITools.screenSize.y, 0);
    }

    // World坐标转NGUI屏幕坐标
    public static Vector3 WorldPointToNGUI(Vector3 p)
    {
        // Viewport point from the level's main camera; its z (depth) is discarded below, so only
        // the 2D screen position is kept.
        Vector3 sp = sdGameLevel.instance.mainCamera.camera.WorldToViewportPoint(p);
        GameObject obj = Singleton<sdGlobalDatabase>.Instance.NGUIRoot;
        if (obj)
        {
            UIRoot root = obj.GetComponent<UIRoot>();
            if (root != null)
            {
                // Same centring as ViewPointToNGUI; the result is meant as a localPosition under
                // the UI camera transform.
                return new Vector3((sp.x - 0.5f) * root.manualWidth, (sp.y - 0.5f) * root.activeHeight, 0);
            }
        }
        return new Vector3((sp.x - 0.5f) * NGUITools.screenSize.x, (sp.y - 0.5f) * NGUITools.screenSize.y, 0);
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Turns bubbles back on and requests each missing asset; the null checks keep an object that
    /// is disabled and enabled again from loading an asset it already has.
    /// </summary>
    void OnEnable()
    {
        SetBubbleActive(true);

        // One params object is shared by all the requests below.
        ResLoadParams loadParam = new ResLoadParams();
        if (m_PrefabImageNumber == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/ImageText_prefab.prefab", this.OnPrefabImageNumberLoaded, loadParam);
        }
        if (m_FontPlayerDamage == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/red_font.prefab", this.OnFontPlayerDamageLoaded, loadParam);
        }
        if (m_FontTargetDamageNorm == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/yellow_font.prefab", this.OnFontTargetDamageNormLoaded, loadParam);
        }
        if (m_FontTargetDamageCrit == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/violet_font.prefab", this.OnFontTargetDamageCritLoaded, loadParam);
        }
        if (m_FontHPInc == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/green_font.prefab", this.OnFontHPIncLoaded, loadParam);
        }
        if (m_PrefabImageMiss == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/ImageMissSprite_prefab.prefab", this.OnPrefabImageMissLoaded, loadParam);
        }
        if (m_PrefabImageAllDamageImmune == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/ImageAllDamageImmuneSprite_prefab.prefab", this.OnPrefabImageAllDamageImmuneLoaded, loadParam);
        }
        if (m_PrefabImageMagicalImmune == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/ImageMagicalImmuneSprite_prefab.prefab", this.OnPrefabImageMagicalImmuneLoaded, loadParam);
        }
        if (m_PrefabImagePhysicalImmune == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/ImagePhysicalImmuneSprite_prefab.prefab", this.OnPrefabImagePhysicalImmuneLoaded, loadParam);
        }
        if (m_PrefabPetSkillText == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/PetSkillText_prefab.prefab", this.OnPetSkillTextLoaded, loadParam);
        }
        if (m_PrefabBuffText == null)
        {
            Singleton<sdResourceMgr>.Instance.LoadResource("UI/$ImageFont/BuffText_prefab.prefab", this.OnBuffTextLoaded, loadParam);
        }
    }

    /// <summary>
    /// Each callback only stores its asset; nothing here checks whether obj is null.
    /// </summary>
    void OnBuffTextLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabBuffText = (obj as GameObject);
    }

    void OnPrefabImageNumberLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabImageNumber = (obj as GameObject);
    }
    void OnFontPlayerDamageLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        // Font callbacks keep the UIFont component of the loaded GameObject rather than the
        // GameObject itself.
        m_FontPlayerDamage = ((obj as GameObject).GetComponent<UIFont>());
    }
    void OnFontTargetDamageNormLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_FontTargetDamageNorm = ((obj as GameObject).GetComponent<UIFont>());
    }
    void OnFontTargetDamageCritLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_FontTargetDamageCrit = ((obj as GameObject).GetComponent<UIFont>());
    }
    void OnFontHPIncLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_FontHPInc = ((obj as GameObject).GetComponent<UIFont>());
    }

    void OnPrefabImageMissLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabImageMiss = (obj as GameObject);
    }

    void OnPrefabImageAllDamageImmuneLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabImageAllDamageImmune = (obj as GameObject);
    }

    void OnPrefabImageMagicalImmuneLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabImageMagicalImmune = (obj as GameObject);
    }

    void OnPrefabImagePhysicalImmuneLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabImagePhysicalImmune = (obj as GameObject);
    }

    void OnPetSkillTextLoaded(ResLoadParams param, UnityEngine.Object obj)
    {
        m_PrefabPetSkillText = (obj as GameObject);
    }

    /// <summary>
    /// Only the bookkeeping is dropped; the UI GameObjects are not destroyed here and stay wherever
    /// they were parented.
    /// </summary>
    public void Clear()
    {
        m_poolObjects.Clear();
        m_ImageObjects.Clear();
    }


    // Update is called once per frame
    void Update()
    {
        // Repositioning calls WorldPointToNGUI, which reads sdGameLevel.instance, so nothing is
        // done without a level.
        if (sdGameLevel.instance == null)
        {
            return;
        }

        for (int E = 0; E < (int)eImageType.Max; E++)
        {
            int type = E;
            // Kinds that never had an element created have no list yet.
            if (!m_ImageObjects.ContainsKey(E)) continue;
            List<ImageObject> list = m_ImageObjects[type];
            if (null == list) continue;

            List<ImageObject> listImage = list;
            // The index is advanced by hand because RemoveAt shifts the next element into the
            // current slot; incrementing after a removal would skip it.
            for (int index = 0; index < listImage.Count; )
            {
                ImageObject obj = listImage[index]; 

                if (null == obj)
                {
                    ++index;
                    continue;
                }

                // An element whose GameObject has been deactivated is finished: it leaves the live
                // list and joins the pool for its kind, which is created on first use.
                if (!obj.m_GameObject.activeSelf)
                {
                    listImage.RemoveAt(index);
                    List<ImageObject> pool = null;
                    if (!m_poolObjects.TryGetValue((eImageType)type, out pool))
                    {
                        pool = new List<ImageObject>();
                        m_poolObjects[(eImageType)type] = pool;
                    }
                    pool.Add(obj);
					
                    // Releasing a buff text frees one stacking row. Example: with three buff texts
                    // shown (offset 3), recycling one drops the offset to 2, so the next buff text
                    // lands at y 0.2.
                    if (type == (int)eImageType.Buff)
                    {
                        BuffYOffset--;
                        if (BuffYOffset < 0)
                        {
                            BuffYOffset = 0; 
                        }

                        // Re-places the recycled buff text at its world object's screen position;
                        // CreateBuffText overrides this with a stacking slot when it is reused.
                        Vector3 worldpos = obj.m_BornObject.transform.position;
                        obj.m_GameObject.transform.localPosition = WorldPointToNGUI(worldpos);
						obj.m_GameObject.transform.localScale = Vector3.one;
                    }

                } else
                {
                    // Live non-buff elements follow their world object every frame; buff texts
                    // keep their fixed screen slot.
                    if (type != (int)eImageType.Buff)
                    {
                        // Unity's == null is also true for a destroyed object, so an element whose
                        // owner is gone is left where it last was.
                        if (obj.m_BornObject == null)
                        {
                            ++index;
                            continue;
                        }

                        if (obj.m_BornObject == null)
                        {
                            ++index;
                            continue;
                        }

                        Vector3 worldpos = obj.m_BornObject.transform.position;
                        obj.m_GameObject.transform.localPosition = WorldPointToNGUI(worldpos);
                        obj.m_GameObject.transform.localScale = Vector3.one;
                    }

                    ++index;
                }
            }
        }
    }

    /// <summary>
    /// Shared path for all number bubbles; font, animation state and crit flag pick the look.
    /// </summary>
    private void CreateImageNumber(int num, UIFont font, string animStateName, GameObject bornObj, bool isCritDamage = false)
    {
        // No numbers while the boss movie is playing.
        if (Singleton<sdUICharacter>.Instance.bBossMovie) return;

        // A value of 0 shows the miss sprite instead of a "0", through CreateImageSprite, which
        // does check EnableBubble.
        if (num == 0)
        {
            CreateSelfMissImage(bornObj);
            return;
        }

        // Also skipped while the window returned by GetJiesuanWnd is active.
        GameObject jiesanWnd = Singleton<sdUICharacter>.Instance.GetJiesuanWnd();
        if (null != jiesanWnd && jiesanWnd.activeSelf) return;

        Camera pCam = sdGameLevel.instance.mainCamera.camera;
        if (bornObj != null && m_PrefabImageNumber != null)
        {
            ImageObject imageObj = null;

            List<ImageObject> itemObjectList = null;
            // Reuse takes the oldest pooled number object from the front of the list; only when
            // the pool is empty is a new one instantiated.
            if (m_poolObjects.ContainsKey(eImageType.Num))
            {
                itemObjectList = m_poolObjects[eImageType.Num];
            }
            if (itemObjectList != null && itemObjectList.Count > 0)
            {
                imageObj = itemObjectList[0];
				itemObjectList.RemoveAt(0);
            }
            else
            {
                imageObj = new ImageObject();
                imageObj.m_GameObject = UnityEngine.Object.Instantiate(m_PrefabImageNumber) as GameObject;
            }
            imageObj.m_BornObject = bornObj;
            imageObj.m_GameObject.SetActive(true);
            Vector3 worldPos = bornObj.transform.position;
            // Parenting under the UI camera makes localPosition an NGUI coordinate, which is what
            // WorldPointToNGUI returns.
            imageObj.m_GameObject.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
            imageObj.m_GameObject.transform.localPosition = WorldPointToNGUI(worldPos);
            imageObj.m_GameObject.transform.localScale = Vector3.one;

            UILabel pLabel = imageObj.m_GameObject.GetComponentInChildren<UILabel>();
            if (pLabel != null)
            {
                // Assumes the label's first child carries a UISprite; it is hidden at first and
                // shown again below only for crits.
                UISprite sprite = pLabel.transform.GetChild(0).GetComponent<UISprite>();
                sprite.gameObject.SetActive(false);

                pLabel.text = num.ToString();
                pLabel.bitmapFont = font;
                // Crit numbers are drawn slightly larger, 28 against 25.
                pLabel.fontSize = isCritDamage ? 28 : 25;

                Animator Animator = pLabel.gameObject.GetComponent<Animator>();
                if (Animator != null)
                {
                    // Rebind resets a reused Animator so the state plays from its start instead of
                    // continuing from where the previous use stopped.
                    Animator.Rebind();
                    Animator.Play(animStateName);
                }

                if (isCritDamage)
                {
                    sprite.gameObject.SetActive(true);
                }
                else
                {
                    sprite.gameObject.SetActive(false);
                }
            }

            // Registering the element lets Update track it and later move it back to the pool.
            List<ImageObject> componts = null;
            if (m_ImageObjects.ContainsKey((int)eImageType.Num))
            {
                componts = m_ImageObjects[(int)eImageType.Num];
            }
            else
            {
                componts = new List<ImageObject>();
                m_ImageObjects[(int)eImageType.Num] = componts;
            }
            componts.Add(imageObj);
        }
    }

    /// <summary>
    /// The public number entry points below differ only in font, animation and crit flag.
    /// </summary>
    public void CreateSelfDamageNumber(int num, GameObject bornObj)
    {
        CreateImageNumber(num, m_FontPlayerDamage, m_BeNormAttackedAnim, bornObj);
    }

    public void CreateSelfDamageCritNumber(int num, GameObject bornObj)
    {
        CreateImageNumber(num, m_FontPlayerDamage, m_BeCritAttackedAnim, bornObj, true);
    }

    public void CreateHPIncNumber(int num, GameObject bornObj)
    {
        CreateImageNumber(num, m_FontHPInc, m_HPIncAnim, bornObj);
    }

    public void CreateTargetDamageNormNumber(int num, GameObject bornObj)
    {
        CreateImageNumber(num, m_FontTargetDamageNorm, m_NormAttackAnim, bornObj);
    }

    /// <summary>
    /// Pet damage uses the violet crit font with the normal-hit animation; bCrit controls only size
    /// and crit marker.
    /// </summary>
    public void CreatePetDamageNumber(int num, GameObject bornObj, bool bCrit)
    {
        CreateImageNumber(num, m_FontTargetDamageCrit, m_NormAttackAnim, bornObj, bCrit);
    }

    /// <summary>
    /// Target crits keep the yellow normal font and differ by the crit animation, larger size and
    /// marker.
    /// </summary>
    public void CreateTargetDamageCritNumber(int num, GameObject bornObj)
    {
        CreateImageNumber(num, m_FontTargetDamageNorm, m_CritAttackAnim, bornObj, true);
    }

    /// <summary>
    /// Only the miss and immunity kinds have their own prefab; any other kind falls back to the
    /// miss prefab.
    /// </summary>
    GameObject GetImageTypePrefab(eImageType type)
    {
        switch (type)
        {
            case eImageType.Miss: return m_PrefabImageMiss;
            case eImageType.AllDamageImmune: return m_PrefabImageAllDamageImmune;
            case eImageType.MagicalImmune: return m_PrefabImageMagicalImmune;
            case eImageType.PhysicalImmune: return m_PrefabImagePhysicalImmune;
        }

        return m_PrefabImageMiss;
    }

    /// <summary>
    /// Creates a non-text sprite bubble of the given kind, pooled separately per kind so a reused
    /// object always has the right prefab.
    /// </summary>
    void CreateImageSprite(GameObject bornObj, string animStateName, eImageType type = eImageType.Miss)
    {
        Camera pCam = sdGameLevel.instance.mainCamera.camera;
        // The gate tests the miss prefab and EnableBubble; the prefab actually instantiated comes
        // from GetImageTypePrefab.
        if (bornObj != null && m_PrefabImageMiss != null && EnableBubble)
        {
            ImageObject imageObj = null;

            List<ImageObject> itemObjectList = null;
            if (m_poolObjects.ContainsKey(type))
            {
                itemObjectList = m_poolObjects[type];
            }
            if (itemObjectList != null && itemObjectList.Count > 0)
            {
                imageObj = itemObjectList[0];
                itemObjectList.RemoveAt(0);
            }
            else
            {
                imageObj = new ImageObject();
                imageObj.m_GameObject = UnityEngine.Object.Instantiate(GetImageTypePrefab(type)) as GameObject;
            }
            imageObj.m_BornObject = bornObj;
            imageObj.m_GameObject.SetActive(true);
            Vector3 worldPos = bornObj.transform.position;
            imageObj.m_GameObject.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
            imageObj.m_GameObject.transform.localPosition = WorldPointToNGUI(worldPos);
            imageObj.m_GameObject.transform.localScale = Vector3.one;

            // The Animator is searched in children, whereas the number and text paths take it from
            // the label's own GameObject.
            Animator tpAnimator = imageObj.m_GameObject.GetComponentInChildren<Animator>();
            if (tpAnimator != null)
            {
                tpAnimator.Rebind();
                tpAnimator.Play(animStateName);
            }

            List<ImageObject> componts = null;
            if (m_ImageObjects.ContainsKey((int)type))
            {
                componts = m_ImageObjects[(int)type];
            }
            else
            {
                componts = new List<ImageObject>();
                m_ImageObjects[(int)type] = componts;
            }
            componts.Add(imageObj);
        }
    }

    public void CreateSelfMissImage(GameObject bornObj)// 创建闪避提示图片
    {
        CreateImageSprite(bornObj, m_MissAnim, eImageType.Miss);
    }

    /// <summary>
    /// All three immunity images and the miss image share the same animation state name and differ
    /// only in prefab.
    /// </summary>
    public void CreatePhysicalImmunityImage(GameObject bornObj)//物理免疫提示
    {
        CreateImageSprite(bornObj, m_MissAnim, eImageType.PhysicalImmune);
    }

    public void CreateMagicalImmunityImage(GameObject bornObj)//魔法免疫提示
    {
        CreateImageSprite(bornObj, m_MissAnim, eImageType.MagicalImmune);

    }

	public void CreatePetSkillNameText(GameObject bornObj, string skillName)
    {
        CreateSkillNameText(bornObj, m_SkillAnim, skillName);
    }

    public void CreateImmunityImage(GameObject bornObj)
    {
        CreateImageSprite(bornObj, m_MissAnim, eImageType.AllDamageImmune);
    }
    /// <summary>
    /// Pet skill name bubble; it follows the same pool, place, animate and register steps as the
    /// number path, under the Pet kind.
    /// </summary>
    void CreateSkillNameText(GameObject bornObj, string animStateName, string skillName)
    {
        // Writes a log line on every call.
        Debug.Log("[CreateSkillNameText] : "+animStateName+ " - " + skillName);
        Camera pCam = sdGameLevel.instance.mainCamera.camera;
        if (bornObj != null && m_PrefabPetSkillText != null && EnableBubble)
        {
            ImageObject imageObj = null;

            List<ImageObject> itemObjectList = null;
            if (m_poolObjects.ContainsKey(eImageType.Pet))
            {
                itemObjectList = m_poolObjects[eImageType.Pet];
            }
            if (itemObjectList != null && itemObjectList.Count > 0)
            {
                imageObj = itemObjectList[0];
                itemObjectList.RemoveAt(0);
            }
            else
            {
                imageObj = new ImageObject();
                imageObj.m_GameObject = UnityEngine.Object.Instantiate(m_PrefabPetSkillText) as GameObject;
            }
            imageObj.m_BornObject = bornObj;
            imageObj.m_GameObject.SetActive(true);
            Vector3 worldPos = bornObj.transform.position;
            imageObj.m_GameObject.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
			imageObj.m_GameObject.transform.localPosition = WorldPointToNGUI(worldPos);
			imageObj.m_GameObject.transform.localScale = Vector3.one;

            UILabel pLabel = imageObj.m_GameObject.GetComponentInChildren<UILabel>();
            if (pLabel != null)
            {
                // The label gets the skill name verbatim, so any NGUI markup in it is interpreted.
                pLabel.text = skillName;

                Animator Animator = pLabel.gameObject.GetComponent<Animator>();
                if (Animator != null)
                {
                    Animator.Rebind();
                    Animator.Play(animStateName);
                }
            }


            List<ImageObject> componts = null;
            if (m_ImageObjects.ContainsKey((int)eImageType.Pet))
            {
                componts = m_ImageObjects[(int)eImageType.Pet];
            }
            else
            {
                componts = new List<ImageObject>();
                m_ImageObjects[(int)eImageType.Pet] = componts;
            }
            componts.Add(imageObj);
        }
	}

    /// <summary>
    /// IsDebuff is an int; only the value 1 selects the debuff style.
    /// </summary>
    public void CreateBuffText(GameObject bornObj, string buffName, int IsDebuff)
    {
        CreateBuffText(bornObj, m_BuffAnim, buffName, IsDebuff);
    }

    /// <summary>
    /// Buff texts are placed at fixed screen slots instead of over the world object, and stack
    /// upward with BuffYOffset.
    /// </summary>
    void CreateBuffText(GameObject bornObj, string animStateName, string buffName, int IsDebuff)
    {
        Camera pCam = sdGameLevel.instance.mainCamera.camera;
        if (bornObj != null && m_PrefabBuffText != null && EnableBubble)
        {
            ImageObject imageObj = null;

            List<ImageObject> itemObjectList = null;
            if (m_poolObjects.ContainsKey(eImageType.Buff))
            {
                itemObjectList = m_poolObjects[eImageType.Buff];
            }
            if (itemObjectList != null && itemObjectList.Count > 0)
            {
                imageObj = itemObjectList[0];
                itemObjectList.RemoveAt(0);
            }
            else
            {
                imageObj = new ImageObject();
                imageObj.m_GameObject = UnityEngine.Object.Instantiate(m_PrefabBuffText) as GameObject;
            }
            imageObj.m_BornObject = bornObj;
            imageObj.m_GameObject.SetActive(true);
            Vector3 worldPos = Singleton<sdGlobalDatabase>.Instance.UICamera.transform.position;
            imageObj.m_GameObject.transform.parent = Singleton<sdGlobalDatabase>.Instance.UICamera.transform;
            imageObj.m_GameObject.transform.localScale = Vector3.one;

            UIAnchor anchor = imageObj.m_GameObject.GetComponent<UIAnchor>();
            UILabel pLabel = imageObj.m_GameObject.GetComponentInChildren<UILabel>();
            if (pLabel != null)
            {
                // Debuffs go right of centre (x 0.67) in red, other buffs left (x 0.33) in green.
                // Both sides share one counter: after a buff at offset 0, a debuff lands at y
                // 0.15.
                if (IsDebuff == 1)
                {
                    // The colour hex is wrapped in square brackets, NGUI's inline colour markup,
                    // ahead of a plus sign and the name.
                    pLabel.text = String.Format("[{0}]+{1}",sdConfDataMgr.Instance().GetColorHex(Color.red), buffName);
                    imageObj.m_GameObject.transform.localPosition = ViewPointToNGUI(0.67f, 0.1f + BuffYOffset * 0.05f);
                    // The offset only grows when a label exists; if the prefab has no UILabel, the
                    // element is neither positioned nor counted.
                    BuffYOffset++;

                } else
                {
                    pLabel.text = String.Format("[{0}]+{1}", sdConfDataMgr.Instance().GetColorHex(new Color(0.16f, 1.0f, 0.0f, 1.0f)), buffName);
                    imageObj.m_GameObject.transform.localPosition = ViewPointToNGUI(0.33f, 0.1f + BuffYOffset * 0.05f);
                    BuffYOffset++;
                }

                Animator Animator = pLabel.gameObject.GetComponent<Animator>();
                if (Animator != null)
                {
                    Animator.Rebind();
                    Animator.Play(animStateName);
                }
            }


            List<ImageObject> componts = null;
            if (m_ImageObjects.ContainsKey((int)eImageType.Buff))
            {
                componts = m_ImageObjects[(int)eImageType.Buff];
            }
            else
            {
                componts = new List<ImageObject>();
                m_ImageObjects[(int)eImageType.Buff] = componts;
            }
            componts.Add(imageObj);
        }
    }


    /// <summary>
    /// True for the four damage-dealt kinds: base, skill, crit base and crit skill. It is false for
    /// every other kind, including self hurt, pet hurt, heals and miss.
    /// </summary>
    public static bool IsHurtOther(BubbleType type)
    {
        if (type == BubbleType.eBT_BaseHurt ||
            type == BubbleType.eBT_CriticalBaseHurt ||
            type == BubbleType.eBT_CriticalSkillHurt ||
            type == BubbleType.eBT_SkillHurt) return true;

        return false;
    }
}
