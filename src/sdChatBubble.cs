/*
 * Shows a speech bubble over an actor in UI space and fades it out. On the first call no bubble
 * window exists yet, so SetInfo packs its arguments into ResLoadParams and loads a prefab. The
 * load callback instantiates the window under the level's bubble root and calls SetInfo again;
 * that second call fills the text, sizes the background and starts the fade coroutine. While the
 * coroutine runs it repositions the window each frame through GetScreenPos. The DBID overload
 * targets chat windows, and the actor overload targets in-stage script bubbles with a different
 * prefab and height padding.
 */
using UnityEngine;
using System.Collections;
public class sdChatBubble : MonoBehaviour
{
    const int _start_x_of_label = 20;


    /// <summary>
    /// The instantiated bubble window; null until a load callback creates it, which is what SetInfo
    /// branches on.
    /// </summary>
    GameObject m_hudWnd = null;
    UISprite sprite_bg;
    BoxCollider m_Collider;
    UILabel lb_text;
    public float m_DurationTime;    
    private sdGameActor m_Actor = null;
    private __CallBack_Func m_CallBack = null;
    Camera m_mainCam;
    Camera m_uiCam;
    Vector3 m_vScreenTempPos;
    Vector3 m_vTempPos;
    /// <summary>
    /// True when the tg_PetTalk setting is 0; IsHideScript then hides monster bubbles.
    /// </summary>
    bool hasBubble = false;
    float m_margin_y_on_mainchar = 0.75f;

    void Awake()
    {
        if ((null == m_mainCam) && (null != Camera.main))
            m_mainCam = Camera.main;

        if (null == m_uiCam)
        {
            GameObject uiCamObj = GameObject.Find(@"NGUIRoot/UICamera");
            if (null != uiCamObj)
                m_uiCam = uiCamObj.GetComponent< Camera >();
        }
        string strTg_PetTalk = sdConfDataMgr.Instance().GetSetting("tg_PetTalk");
        // int.Parse throws if the setting is not an integer.
        hasBubble = (int.Parse(strTg_PetTalk) == 0)? true:false;
    }

    public void SetInfo(ulong DBID, string msg, string _sprite_id = "", __CallBack_Func _CallBack = null, float _DurationTime = 4.0f)
    {
        // No bubble is shown at all while an object with this name exists in the scene.
        GameObject root = GameObject.Find("sq_pet_gacha_01");
        if (null != root)
            return;
        if (m_hudWnd)
        {
            m_DurationTime = _DurationTime;

            m_hudWnd.SetActive(true);
            sprite_bg = m_hudWnd.transform.FindChild("Sprite_bg").GetComponent<UISprite>();
            m_Collider = sprite_bg.GetComponent<BoxCollider>();
            UIEventListener.Get(sprite_bg.gameObject).onClick = delegate(GameObject go) {
                DoCallBack_Func(go);
            };

            lb_text = sprite_bg.gameObject.transform.FindChild("Label").GetComponent<UILabel>();

            lb_text.text = msg;
            sprite_bg.color = new Color(1, 1, 1, 1);
            lb_text.color = new Color(0, 0, 0, 1);

            sprite_bg.spriteName = _sprite_id;
            sprite_bg.MakePixelPerfect();

            int size_x = (int)lb_text.printedSize.x;

            int size_y = (int)lb_text.height;

            // The background is the label's printed width plus 25 on each side, and the label
            // height plus 50. A 120 x 40 label gives a 170 x 90 background with the label placed
            // at y = 90 / 2 + 5 = 50, using integer division.
            sprite_bg.width = 25 + size_x + 25;
            sprite_bg.height = size_y + 50;
            
            lb_text.transform.localPosition = new Vector3(-5.0f, sprite_bg.height / 2 + 5, 0.0f);
            m_CallBack = _CallBack;
            // The coroutine is started by name so that this string-based StopCoroutine can end a
            // fade already running before the new one starts.
            StopCoroutine("TransparentScripte_Corutine");
            StartCoroutine("TransparentScripte_Corutine");
        }
        else
        {            
            ResLoadParams param = new ResLoadParams();
            param.info = "dbid";
            param.userdata0 = DBID;
            param.userdata1 = msg;
            param.userdata2 = _sprite_id;
            param.userdata3 = _CallBack;
            param.userdata4 = _DurationTime;

            Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$Home3/ChatBubbleWnd.prefab", OnLoadWnd, param);
        }    
    }

    public void SetInfo(sdGameActor actor, string strScript, string strSprit = "", __CallBack_Func _CallBack = null, float fDurationTime = 1.5f, float fAddHeight = 0.75f)
    {
        if (m_hudWnd)
        {
            m_Actor     = actor;
            m_DurationTime = fDurationTime;

            m_hudWnd.SetActive(true);

            sprite_bg    = m_hudWnd.transform.FindChild("Sprite_bg").GetComponent<UISprite>();
            m_Collider   = sprite_bg.GetComponent<BoxCollider>();

            // Callback
            UIEventListener.Get(sprite_bg.gameObject).onClick = delegate(GameObject go) { 
                DoCallBack_Func(go);
            };
            
            lb_text = sprite_bg.gameObject.transform.FindChild("Label").GetComponent<UILabel>();
            
            lb_text.text = strScript;
            sprite_bg.color = new Color(1, 1, 1, 1);
            lb_text.color = new Color(0, 0, 0, 1);
            
            sprite_bg.spriteName = strSprit;
            sprite_bg.MakePixelPerfect();

            int size_x = (int)lb_text.printedSize.x;
            int size_y = (int)lb_text.height;

            sprite_bg.width = 25 + size_x + 25;
            // Uses 30 of vertical padding here instead of the chat overload's 50.
            sprite_bg.height = size_y + 30;

            lb_text.transform.localPosition = new Vector3(-5.0f, sprite_bg.height / 2 + 5, 0.0f);
            
            // The passed callback is not kept in this branch, so clicks on a script bubble only
            // log.
            m_CallBack = null;

            // GetScreenPos later replaces any margin above 1.0 with 0.75.
            m_margin_y_on_mainchar = fAddHeight;

            StopCoroutine("TransparentScripte_Corutine");
            StartCoroutine("TransparentScripte_Corutine");
        }
        else
        {
            ResLoadParams param = new ResLoadParams();
            param.info = "actor";
            param.userdata0 = actor;
            param.userdata1 = strScript;
            param.userdata2 = strSprit;
            param.userdata3 = _CallBack;
            param.userdata4 = fDurationTime;

            Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$FightUI/ScriptBubbleWnd.prefab", OnLoadInStage, param);
        }    
    }

    void OnLoadWnd(ResLoadParams param, UnityEngine.Object obj)
    {
        if ((obj == null) || (this == null))
        {
            Debug.Log("ChatBubbleWnd error");
            return;
        }

        GameObject infoRoot    = sdGameLevel.instance.chatBubble_root;
        if (infoRoot == null)
            return;

        sdGameActor actor = null;
        // The info tag set by SetInfo selects how the actor is looked up: "dbid" looks it up by
        // database ID. No bubble is created if no actor is found.
        if (param.info.Equals("actor"))
        {
            actor = sdGameLevel.instance.actorMgr.FindActorbyName((string)param.userdata0.ToString());
        }
        else if (param.info.Equals("dbid"))
        {
            ulong tg_dbid = (ulong)param.userdata0;
            actor = sdGameLevel.instance.actorMgr.FindActorbyDBID(tg_dbid);
        }

        if (null == actor)
            return;
        // Chat bubbles are hidden along with their root while the world map camera is active.
        infoRoot.SetActive(!sdGameLevel.instance.worldmapCamera.activeSelf);
        m_hudWnd = Instantiate(obj) as GameObject;
        m_hudWnd.transform.parent           = infoRoot.transform;
        // Positioned before SetInfo so the window starts at the right place before the fade
        // coroutine takes over positioning.
        m_hudWnd.transform.position         = GetScreenPos();
        m_hudWnd.transform.localRotation    = Quaternion.identity;
        m_hudWnd.transform.localScale       = Vector3.one;
        m_hudWnd.name = (string)(param.userdata0.ToString());
        SetInfo((ulong)param.userdata0, (string)param.userdata1.ToString(), (string)param.userdata2, (__CallBack_Func)param.userdata3, (float)param.userdata4);
        
        m_hudWnd.SetActive(true);
    }

    void OnLoadInStage(ResLoadParams param, UnityEngine.Object obj)
    {
        if ((null == obj) || (null == this))
        {
            Debug.LogError("ChatBubbleWnd is null");
            return;
        }

        GameObject infoRoot = sdGameLevel.instance.chatBubble_root;
        if (null == infoRoot)
        {
            Debug.LogError("Chat root is null");
            return;
        }
        
        sdGameActor actor = (sdGameActor)param.userdata0;

        if (null == actor)
            return;

        // Unlike chat bubbles, the stage root is forced active regardless of the world map.
        infoRoot.SetActive(true);

        m_hudWnd = Instantiate(obj) as GameObject;
        m_hudWnd.transform.parent           = infoRoot.transform;
        m_hudWnd.transform.position         = GetScreenPos();
        m_hudWnd.transform.localRotation    = Quaternion.identity;
        m_hudWnd.transform.localScale       = Vector3.one;
        m_hudWnd.name = (string)(param.userdata0.ToString());
        SetInfo((sdGameActor)param.userdata0, (string)param.userdata1.ToString(), (string)param.userdata2, (__CallBack_Func)param.userdata3, (float)param.userdata4);

        m_hudWnd.SetActive(true);
    }

    void OnDisable()
    {
        if (m_hudWnd && m_hudWnd.activeSelf)
        {
            m_hudWnd.SetActive(false);
        }
    }

    void OnDeactive()
    {
        // Dereferences m_hudWnd directly, so the window is expected to be loaded.
        m_hudWnd.SetActive(false);
    }

    void OnDestroy()
    {
        // The bubble window is parented under the level root, not this object, so it is destroyed
        // explicitly with this component.
        Destroy(m_hudWnd);
    }

    Vector3 GetScreenPos()
    {
        // If a camera is missing, it refetches the main camera and the global UI camera.
        // Vector3.zero is returned if either is still absent.
        if ((null == m_mainCam) || (null == m_uiCam))
        {
            m_mainCam = Camera.main;
            m_uiCam = Singleton< sdGlobalDatabase >.Instance.UICamera;

            if ((null == m_mainCam) || (null == m_uiCam))
            {
                Debug.LogError("ChatBubble - Camera is null");
                return Vector3.zero;
            }
        }

        // Projects this object's world position through the main camera to screen space, then back
        // into the UI camera's world space. Z is flattened so the bubble lies on the UI plane, and
        // the margin lifts it above the actor.
        m_vScreenTempPos    = m_mainCam.WorldToScreenPoint(this.gameObject.transform.position);
        m_vTempPos          = m_uiCam.ScreenToWorldPoint(m_vScreenTempPos);
        m_vTempPos.z = 0.0f;
        if (m_margin_y_on_mainchar > 1.0f)
            m_margin_y_on_mainchar = 0.75f;
        m_vTempPos.y += m_margin_y_on_mainchar;
        return m_vTempPos;
    }

    void DoCallBack_Func( GameObject _go)
    {
        EyeUtil.Log("DoCallBack_Func = " + _go.name);        
        // The callback fires at most once per SetInfo; it is cleared after the first click.
        if( m_CallBack != null )
        {
            m_CallBack();
            m_CallBack = null;
        }
    }

    IEnumerator TransparentScripte_Corutine()
    {
        if (null != m_hudWnd && (m_hudWnd.activeSelf))
        {
            float time = m_DurationTime;
            while (time > 0.0f)
            {
                time -= Time.deltaTime;
                m_hudWnd.transform.position = GetScreenPos();

                // Alpha fades linearly over the final two seconds: at 1.0 s left it is 0.5. A
                // duration of 1.5 s, the script-bubble default, starts already at 0.75.
                if (time < 2.0f)
                {
                    float fAlpha = 1.0f * (time / 2.0f);
                    sprite_bg.color = new Color(1.0f, 1.0f, 1.0f, fAlpha);
                    lb_text.color = new Color(0, 0, 0, fAlpha);
                }

                if (false != IsHideScript())
                {
                    Debug.Log("ChatBubble hide : " + m_hudWnd.gameObject.name);
                    break;
                }
                yield return null;
            }
            // The bubble is hidden whether the time ran out or IsHideScript cut it short.
            m_DurationTime = 0.0f;
            Debug.Log("ChatBubble deactive : " + m_hudWnd.gameObject.name);
            m_hudWnd.SetActive(false);
        }
        else
        {
            Debug.LogError("ChatBubble hud is missing");
        }
    }

    bool IsHideScript()
    {
        // Only monster actors can be hidden early. Their bubble closes when the monster is
        // deactivated, a movie scene plays, or the setting flag is on.
        if ((null != m_Actor) && (m_Actor is sdGameMonster))
        {
            if (!m_Actor.gameObject.activeSelf || sdMovieScene.MovieScene || hasBubble)   // 몬스터가 꺼지면 끄기
            {
                return true;
            }
        }
        return false;
    }

    void UdpateKey()
    {
        // Debug keys nudge the height margin by 0.1 per press.
        if (EyeUtil.__DebugKeyUp(KeyCode.UpArrow))
        {
            m_margin_y_on_mainchar += 0.1f;
            Debug.Log(m_margin_y_on_mainchar);
        }
        if (EyeUtil.__DebugKeyUp(KeyCode.DownArrow))
        {
    	    m_margin_y_on_mainchar -= 0.1f;
            Debug.Log(m_margin_y_on_mainchar);
        }
    }
    
}
