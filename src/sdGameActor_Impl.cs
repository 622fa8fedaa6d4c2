using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A character put together from a create info, as the other players are: init takes its identity
/// and model node, the resources it asks for are counted in needLoadCount, and once RequestEnd has
/// been called and the last one has come in, OnAllLoadFinished runs.
/// </summary>
public class sdGameActor_Impl : sdGameActor
{
	public bool bResLoadImm = true;

	public bool bLoadVisiable = true;

	public bool bPropertyTransform = true;

	public int needLoadCount = 0;

	protected ulong mGuildID = 0;

	protected int mVipLevel = 0;

	protected bool mRequestEnd = false;

	protected bool mVisible = true;

	protected float mLastHeightFixTime = 0f;

	protected Hashtable m_summonInfo;

	protected Hashtable m_SkillEffect;

	public GameObject CommonHPBar;

	public bool IsVisible
	{
		get { return mVisible; }
	}

	protected virtual void Awake()
	{
	}

	/// <summary>
	/// Takes the identity of the create info and the "@RenderNode" model node with its Animation.
	/// Until everything has loaded the model stays hidden unless bLoadVisiable is set.
	/// </summary>
	public bool init(sdGameActorCreateInfo kInfo)
	{
		mDBID = kInfo.mDBID;
		mJob = kInfo.mJob;
		mGuildID = kInfo.mGuildID;
		mVipLevel = kInfo.vipLevel;
		actorType = ActorType.AT_Player;
		groupid = GroupIDType.GIT_PlayerB;
		Transform kRenderNode = transform.FindChild("@RenderNode");
		if (kRenderNode == null)
		{
			GameObject kNode = new GameObject("@RenderNode");
			kNode.transform.parent = transform;
			kNode.transform.localPosition = Vector3.zero;
			kNode.transform.localRotation = Quaternion.identity;
			kRenderNode = kNode.transform;
		}
		renderNode = kRenderNode.gameObject;
		mAnimController = renderNode.GetComponent<Animation>();
		if (mAnimController == null)
		{
			mAnimController = renderNode.AddComponent<Animation>();
		}
		CreateSummon_SkillEffectTable();
		SetVisiable_WhenLoading(bLoadVisiable);
		return true;
	}

	/// <summary>
	/// The equipment shows only on the model.
	/// </summary>
	public void updateAvatar(uint[] auiEquip, uint uiCount)
	{
	}

	/// <summary>
	/// All loads are asked for; the actor finishes as soon as none is left.
	/// </summary>
	public void RequestEnd()
	{
		mRequestEnd = true;
		CheckLoadFinished();
	}

	protected void CheckLoadFinished()
	{
		if (mRequestEnd && needLoadCount <= 0)
		{
			mRequestEnd = false;
			OnAllLoadFinished();
		}
	}

	protected virtual void OnAllLoadFinished()
	{
	}

	/// <summary>
	/// Asks for the body of the role's job and gender, counted until it has come in.
	/// </summary>
	protected void LoadBody(sdGameActorCreateInfo kInfo)
	{
		needLoadCount++;
		Singleton<sdResourceMgr>.Instance.LoadResource("Prefab/$Role/role_" + kInfo.mBaseJob + "_" + kInfo.mGender + ".prefab", OnLoadNake, new ResLoadParams());
	}

	/// <summary>
	/// A body model has come in: it goes under the model node, whose Animation it brings.
	/// </summary>
	protected virtual void OnLoadNake(ResLoadParams param, Object obj)
	{
		needLoadCount--;
		if (this == null)
		{
			return;
		}
		GameObject kBody = obj == null ? null : Object.Instantiate(obj) as GameObject;
		if (kBody != null)
		{
			kBody.transform.parent = renderNode.transform;
			kBody.transform.localPosition = Vector3.zero;
			kBody.transform.localRotation = Quaternion.identity;
			Animation kAnimation = kBody.GetComponent<Animation>();
			if (kAnimation != null)
			{
				mAnimController = kAnimation;
			}
		}
		CheckLoadFinished();
	}

	public void SetVisiable_WhenLoading(bool bVisible)
	{
		mVisible = bVisible;
		if (renderNode != null)
		{
			renderNode.SetActive(bVisible);
		}
	}

	/// <summary>
	/// The shadow only shows.
	/// </summary>
	public IEnumerator activateShadow(bool bActive)
	{
		yield break;
	}

	/// <summary>
	/// The bar over the head only shows.
	/// </summary>
	public void ActiveCommonHPBar(bool bActive, Color color, bool bShowName, bool bShowHP, bool bShowGuild)
	{
	}

	public void UpdateCommonHPBar()
	{
	}

	/// <summary>
	/// The hit flash only shows.
	/// </summary>
	public void DoHittedLight()
	{
	}

	/// <summary>
	/// A town character plays its special idle only on the model.
	/// </summary>
	public void UpdateSpecialIdle(bool bIdle)
	{
	}

	public void AddMilitaryBuff(int iMilitaryLevel)
	{
	}

	public void UpdateHexagonInject()
	{
	}

	/// <summary>
	/// Puts the actor on the ground below it, when there is ground within reach.
	/// </summary>
	public void CorrectHeight()
	{
		mLastHeightFixTime = Time.time;
		RaycastHit kHit;
		Vector3 vFrom = transform.position + Vector3.up * 2f;
		if (Physics.Raycast(vFrom, -Vector3.up, out kHit, 10f, 1 << LayerMask.NameToLayer("Ground")))
		{
			transform.position = kHit.point;
		}
	}

	public virtual sdActorProperty GetBaseProperty()
	{
		return Property;
	}

	protected virtual void CreateSummon_SkillEffectTable()
	{
	}

	public virtual void MainCityWalkingHosting()
	{
	}

	public virtual void QuitMainCityWalkingHosting()
	{
	}

	public virtual List<Vector3> SetMainCityPositions()
	{
		return new List<Vector3>();
	}

	public virtual void OnLoadSummonFinished(sdSkillSummon summon, ResLoadParams param)
	{
	}

	/// <summary>
	/// A summon's model has come in: it is placed, given its summon behaviour and its row (by the
	/// template id in userdata3) and handed on.
	/// </summary>
	protected void OnLoadSummon(ResLoadParams param, Object obj)
	{
		if (obj == null || this == null)
		{
			return;
		}
		GameObject kObject = Object.Instantiate(obj) as GameObject;
		if (kObject == null)
		{
			return;
		}
		kObject.transform.position = param.pos;
		kObject.transform.rotation = param.rot;
		sdSkillSummon kSummon = kObject.GetComponent<sdSkillSummon>();
		if (kSummon == null)
		{
			kSummon = kObject.AddComponent<sdSkillSummon>();
		}
		kSummon.castActor = this;
		if (m_summonInfo != null && param.userdata3 is int)
		{
			kSummon.info = m_summonInfo[(int)param.userdata3] as sdSummonAction;
		}
		OnLoadSummonFinished(kSummon, param);
	}

	/// <summary>
	/// An effect has come in. Two layouts arrive here: the node in userdata0 as the hit effects have it,
	/// or the lifetime in userdata0 with the effect at param.pos in the world.
	/// </summary>
	protected void OnLoadEffect(ResLoadParams param, Object obj)
	{
		if (this == null)
		{
			return;
		}
		if (param.userdata0 is Transform)
		{
			OnLoadHitEffect(param, obj);
			return;
		}
		GameObject kEffect = obj == null ? null : Object.Instantiate(obj) as GameObject;
		if (kEffect == null)
		{
			return;
		}
		kEffect.transform.position = param.pos;
		kEffect.transform.rotation = param.rot;
		kEffect.transform.localScale = param.scale;
		sdAutoDestory kAutoDestory = kEffect.GetComponent<sdAutoDestory>();
		if (kAutoDestory == null)
		{
			kAutoDestory = kEffect.AddComponent<sdAutoDestory>();
		}
		kAutoDestory.Life = (float)param.userdata0;
	}

	/// <summary>
	/// Sounds are not played.
	/// </summary>
	protected void OnLoadAudio(ResLoadParams param, Object obj)
	{
	}

	protected virtual void OnDestroy()
	{
	}
}
