/*
 * Drives a floating name and health bar for a game actor. Init sets the name, colour and draw
 * order. LateUpdate turns the bar to suit the camera and scales the health fill to HP over MaxHP.
 * Update hides the emoticon once its timer runs out. Other calls set the guild name, element icon
 * and resurrection gauge shown with the bar. Awake gives the health-bar and VIP renderers their
 * own material copies, so colour and render-queue changes made here affect only this bar.
 */
using UnityEngine;

public class sdHPBar : MonoBehaviour
{

	void Awake()
	{
		// Without the copy, SetColor and renderQueue would change the shared material and so every
		// bar that uses it.
		hpBar.material = new Material(hpBar.material);
		VIP.material = new Material(VIP.material);
	}

	[SerializeField]
	private TextMesh text;
	[SerializeField]
	private TextMesh textBG;
	[SerializeField]
	private TextMesh text_Guild;
	[SerializeField]
	private TextMesh text_Guild_bg;
	[SerializeField]
	private MeshRenderer bgBar;
	[SerializeField]
	private MeshRenderer hpBar;
	[SerializeField]
	private MeshRenderer frame;
	[SerializeField]
	private MeshRenderer VIP;
	[SerializeField]
	private GameObject RotateObj;
	[SerializeField]
	private GameObject emoticon;
	[SerializeField]
	private bool FaceToCamera = true;

	public sdGameActor m_Actor;

	// element
	[SerializeField]
	private MeshRenderer Element = null;
	[SerializeField]
	private Material[] ElementMats = null;

	// 부활 섹션 처리
	public GameObject m_go_resurrection = null;
	public UISprite m_sp_resurrection_gauge = null;
	public UILabel m_lb_resurrection_desc = null;
	private int m_resurrection_gauge = 0;

	private float m_Emoticon_life_cycle_time = 0.0f;
	private bool emoticonVisible = false;

	void Start()
	{
		// The camera may not exist yet; LateUpdate fetches it again while it is null.
		m_camera = sdGameLevel.instance.mainCamera;
		if (m_Actor != null)
		{
			// The name is checked once here, which decides how LateUpdate places the bar.
			isAvatarOrSpriteAvatar = m_Actor.name == "Avatar" || m_Actor.name=="Sprite_avatar";
		}
	}

	public void Set_GuildName(string _name)
	{
		if (null == _name || _name == string.Empty)
		{
			text_Guild.gameObject.SetActive(false);
		}
		else
		{
			text_Guild.gameObject.SetActive(true);
			text_Guild.text = text_Guild_bg.text = _name;
		}
	}

	public void Init(string name, Color c, int VIPLevel)
	{
		// Queues 3000, 3001 and 3002 draw the background, the fill and then the frame, in that
		// order, within Unity's transparent range.
		bgBar.material.renderQueue = 3000;
		hpBar.material.renderQueue = 3001;
		frame.material.renderQueue = 3002;
		if (null == name)
		{
			text.gameObject.SetActive(false);
		}
		else
		{
			text.gameObject.SetActive(true);
			text.text = textBG.text = name;
			if (m_Actor != null)
			{
				text.color = sdConfDataMgr.Instance().GetMilitaryColor(m_Actor.MilitaryLevel);
			}
		}
		// Black hides the background bar and leaves the fill colour unchanged.
		if (Color.black == c)
		{
			bgBar.gameObject.SetActive(false);
		}
		else
		{
			bgBar.gameObject.SetActive(true);
			hpBar.material.SetColor("_Color", c);
		}

		VIP.gameObject.SetActive(false);

		// ShowEmoticon sets the three-second timer even when hiding, so CheckEmoticonLifeTime
		// deactivates the emoticon again later.
		ShowEmoticon(false, null);

		Show_resurrection(false);
	}

    public void SetSpriteAnimationFPS(int FPS)
    {
        UISpriteAnimation spriteAmination = emoticon.transform.GetComponent<UISpriteAnimation>();
        if (spriteAmination)
        {
            spriteAmination.framesPerSecond = FPS;
        }
    }

	public void ShowEmoticonWorld(bool bVisible, string spriteName)
	{
		ShowEmoticon(bVisible, spriteName);

		UIPanel panel = emoticon.transform.parent.GetComponent<UIPanel>();
		panel.depth = 30;

		emoticon.transform.parent.localPosition = new Vector3(0,0.4f,0);
		emoticon.transform.localRotation = Quaternion.identity;
	}

	public void Show_Emoticon_PartyLobby(bool isVisible, string strSprite)
	{
		ShowEmoticon(isVisible, strSprite);
		UIPanel panel = emoticon.transform.parent.GetComponent<UIPanel>();
		panel.depth = 900;

		emoticon.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
		emoticon.transform.position = this.transform.position;
	}

	void ShowEmoticon(bool bVisible, string spriteName)
	{
		if (spriteName != null)
		{
			UISpriteAnimation spriteAmination = emoticon.transform.GetComponent<UISpriteAnimation>();
			if (spriteAmination)
			{
				// The static sprite gets the frame named prefix plus "1", while namePrefix lets
				// UISpriteAnimation cycle through the sprites whose names start with that prefix.
				emoticon.GetComponent<UISprite>().spriteName = spriteName + "1";
				emoticon.GetComponent<UISprite>().MakePixelPerfect();

				spriteAmination.namePrefix = spriteName;

				if(m_Actor.name == "Sprite_avatar")
					emoticon.GetComponent<UISprite>().flip = UIBasicSprite.Flip.Horizontally;
			}
		}

		const float EMOTICON_LIFE_TIME = 3.0f;

		// 지속시간 셋
		m_Emoticon_life_cycle_time = EMOTICON_LIFE_TIME;

		emoticonVisible = true;

		//emoticon의 Tweener 초기화
		UITweener[] tweener = emoticon.GetComponents<UITweener>();
		if(tweener != null)
		{
			for(int i=0; i<tweener.Length; ++i)
			{
				tweener[i].ResetToBeginning();
			}
		}
		emoticon.SetActive(bVisible);
	}

	public void SetElementIcon(string _element)
	{
		SetElementResourcePath(_element);
	}

	public void ShowElement(bool _show)
	{
		if( Element != null )
			Element.gameObject.SetActive(_show);
	}

	void SetElementResourcePath( string _element )
	{
		// Needs at least five materials, ordered Fire, Water, Wood, Light, Dark. Any other string
		// leaves the material as it is.
		if( ElementMats.Length < 5 )
			return;

		if(_element.CompareTo("Fire") == 0)
		{
			Element.material = ElementMats[0];
		}
		else if(_element.CompareTo("Water") == 0)
		{
			Element.material = ElementMats[1];
		}
		else if(_element.CompareTo("Wood") == 0)
		{
			Element.material = ElementMats[2];
		}
		else if(_element.CompareTo("Light") == 0)
		{
			Element.material = ElementMats[3];
		}
		else if(_element.CompareTo("Dark") == 0)
		{
			Element.material = ElementMats[4];
		}
	}

	void Update()
	{
		CheckEmoticonLifeTime();
	}

	void CheckEmoticonLifeTime()
	{
		if (!emoticonVisible)
			return;

		m_Emoticon_life_cycle_time -= Time.deltaTime;

		// 시간 끝에 도달했다면 Off
		if (m_Emoticon_life_cycle_time <= 0.0f)
		{
			emoticon.SetActive(false);
			emoticonVisible = false;
		}
	}

	private bool isAvatarOrSpriteAvatar = false;

	private sdGameCamera m_camera;
	void LateUpdate()
	{
		if (FaceToCamera)
		{
			if (isAvatarOrSpriteAvatar)
			{
				// For avatars the bar is not rotated. Instead RotateObj is offset along the
				// normalized cameraRelativeDistance, scaled by 1.5 times the actor's radius; a
				// radius of 0.4 gives an offset of 0.6 units. Without an actor the offset has unit
				// length.
				Vector3 v = sdGameLevel.instance.cameraRelativeDistance;
				v.Normalize();
				if (m_Actor != null)
				{
					v *= m_Actor.getRadius() * 1.5f;
				}
				RotateObj.transform.localPosition = RotateObj.transform.InverseTransformDirection(v);
			}
			else
			{
				if (null == m_camera)
				{
					m_camera = sdGameLevel.instance.mainCamera;
				}
				if (null != m_camera)
				{
					// Looks at a point one unit along the camera's forward axis, with the camera's
					// up, so the bar lies parallel to the view plane.
					transform.LookAt(transform.position + m_camera.transform.rotation * Vector3.forward, m_camera.transform.rotation * Vector3.up);
                }
			}
		}

		LateUpdateHPBar();
	}
	public void LateUpdateHPBar()
	{
		if(m_Actor == null)
			return;

		if(m_Actor.Property == null)
			return;

		float total = m_Actor.Property.MaxHP;
		float value = m_Actor.Property.HP;
		// A MaxHP of 0 leaves the bar as it was. For a ratio of 0.25, the scale is 0.25 and x is
		// -0.375, which keeps the left edge at -0.5 for a unit-wide quad centred on its pivot. z =
		// -0.01 puts the fill just in front of the background.
		if (total != 0)
		{
			value = value / total;
			hpBar.transform.localScale = new Vector3(value, 1, 1);
			hpBar.transform.localPosition = new Vector3(value * 0.5f - 0.5f, 0, -0.01f);
		}
	}

	// 부활 섹션을 보여준다.
	public void Show_resurrection(bool _is_show)
	{
		m_go_resurrection.SetActive(_is_show);
	}

	// 부활 게이지를 셋팅한다.
	public void Set_resurrection_gauge(int _value)
	{
		// Caps the gauge at 100. The label shows the use count plus one over the free maximum plus
		// one; with 0 uses and a maximum of 2 it reads "(1/3)".
		int cur_use_relive_count = 0;
		int max_use_relive_count = Singleton<sdTeamMgr>.Instance.m_Max_relive_for_free;
		if (m_Actor != null)
			cur_use_relive_count = m_Actor.m_resurrection_cnt;

		if (_value > 100) _value = 100;

		if (m_Actor)
		{
			// Compares the new value with the stored one before it is overwritten below. The
			// collider is enabled while the gauge holds or rises and disabled when it falls.
			if (_value >= m_resurrection_gauge)
				m_Actor.Set_resurrection_collider_state(true);
			else
				m_Actor.Set_resurrection_collider_state(false);
		}

		m_resurrection_gauge = _value;
		m_sp_resurrection_gauge.fillAmount = (float)_value / 100.0f;
		m_lb_resurrection_desc.text = string.Format("{0} ( {1}/{2})", EyeLocale.GetLocalText("6547"), (cur_use_relive_count+1), (max_use_relive_count+1));
	}
}
