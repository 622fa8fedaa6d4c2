/*
 * Shows a text banner above the game actor with a given DBID, loading the banner prefab on first
 * use and reusing that instance afterward. SetInfo either refreshes the existing banner or
 * requests the load, and OnLoadWnd parents the new instance to the actor and calls SetInfo again
 * to fill it. Update tilts the banner toward the main camera each frame.
 */
using UnityEngine;
public class sdPartyBanner : MonoBehaviour
{
	GameObject m_hudWnd;
	ulong m_RoleId;
	
	public sdPartyBanner()
	{

	}

	public ulong ROLE_ID
	{
		get
		{
			return m_RoleId;
		}
	}

	public void SetInfo(ulong DBID, string msg)
	{
		// 파티배너가 켜져있으면 정보를 갱신
		if (m_hudWnd)
		{
			m_hudWnd.SetActive(true);

			// 텍스트
			Transform text = m_hudWnd.transform.FindChild("Name");
			// These early returns also skip storing the DBID, so m_RoleId keeps its previous
			// value.
			if (null == text) return;
			TextMesh textMesh = text.GetComponent<TextMesh>();
			if (null == textMesh) return;
			textMesh.text = msg;

			// 파티배너 back
			Transform back = m_hudWnd.transform.FindChild("PartyBannerBack");
			if (null == back) return;
			int length = msg.Length; // 텍스트의 길이를 계산, 거기에 맞춰 사이즈 조절
			// The back's width scales with the text length: 14 characters give partScale 1 and
			// width 2.5, while 28 characters give width 5.0.
			float partScale = length / 14.0f;
			Vector3 scale = new Vector3(2.5f, 0.4f, 0.01f);
			scale.x = scale.x * partScale;
			back.transform.localScale = scale;

			m_RoleId = DBID;

			Debug.Log("Party banner scale change");
		}
		// 보여지지 않으면 생성
		else
		{
			ResLoadParams p = new ResLoadParams();
			// The DBID and message ride in the load params so that OnLoadWnd can find the actor
			// and replay SetInfo.
			p.userdata0 = DBID;
			p.userdata1 = msg;
			Singleton<sdResourceMgr>.Instance.LoadResource("UI/UIPrefab/$TownUI/PartyBannerWnd.prefab", OnLoadWnd, p);
		}
	}

	public void OffPartyBanner()
	{
		if (m_hudWnd)
		{
			m_hudWnd.SetActive(false);

			m_RoleId = 0;
		}
	}

	private void OnLoadWnd(ResLoadParams param, Object obj)
	{
		if (obj == null || this == null)
			return;

		sdGameActor actor = sdGameLevel.instance.actorMgr.FindActorbyDBID((ulong)param.userdata0);
		if (actor == null)
			return;

		GameObject parent = actor.gameObject;
		if (parent == null)
			return;

		// The actor is hidden while the world map camera is active.
		parent.SetActive(!sdGameLevel.instance.worldmapCamera.activeSelf);

		m_hudWnd = Object.Instantiate(obj) as GameObject;
		m_hudWnd.transform.parent = parent.transform;

		m_hudWnd.transform.localPosition = new Vector3(0.0f, 2.3f, 0.0f);
		m_hudWnd.transform.localRotation = Quaternion.identity;
		m_hudWnd.transform.localScale = Vector3.one;

		SetInfo((ulong)param.userdata0, param.userdata1.ToString());
	}

	void Update()
	{
		// 파티배너가 없으면
		if (m_hudWnd == null)
		{
			return;
		}

		// 배너가 항상 플레이어를 보게 만들기
		float fRad = Mathf.Atan2(sdGameLevel.instance.mainCamera.transform.position.y - m_hudWnd.transform.position.y,
			sdGameLevel.instance.mainCamera.transform.position.z - m_hudWnd.transform.position.z);
		float pi = Mathf.Acos(-1.0f);
		// Converts radians to degrees. For a camera 1 unit above and 1 unit along z, atan2 gives
		// pi/4, so fAngle is -45, which is then clamped to -35.
		float fAngle = -(fRad / pi) * 180;

		if (fAngle < -35.0f)
			fAngle = -35.0f;

		m_hudWnd.transform.rotation = Quaternion.AngleAxis(fAngle, new Vector3(1, 0, 0))
			* Quaternion.AngleAxis(-180.0f, new Vector3(0, 1, 0));
	}

	void DoCallBack_Func(GameObject _go)
	{
		EyeUtil.Log("DoCallBack_Func = " + _go.name);
		// This uses the stored DBID, which is 0 after OffPartyBanner.
		Singleton<PartyBannerMgr>.Instance.Show_PartyInfomation(m_RoleId);
	}
}
