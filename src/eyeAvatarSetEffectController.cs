/*
 * Owns one set-buff effect object attached under this transform, plus its two named children, and
 * controls their visibility and layer. AddEffect creates the effect from a prefab only the first
 * time and re-parents it here. SetEffect adopts an object that already exists instead. Either call
 * caches the two children by name, and the Visible2DEffect and Visible3DEffect calls use that
 * cache. Until one of those calls has run, every visibility toggle and RefreshLayerMask does
 * nothing.
 */
using UnityEngine;

public class eyeAvatarSetEffectController : MonoBehaviour
{
	GameObject m_GO_SetBuff;
	GameObject m_GO_SetBuff_for_3d;
	GameObject m_GO_SetBuff_for_2d;

	public eyeAvatarSetEffectController()
	{}

	public void SetEffect(GameObject _objEffect)
	{
		m_GO_SetBuff		= _objEffect;
		// Transform.FindChild returns null for a missing name, so the .gameObject access throws
		// unless both named children exist.
		m_GO_SetBuff_for_3d = _objEffect.transform.FindChild("Fx_avatar_setbuff_01_01").gameObject;
		m_GO_SetBuff_for_2d	= _objEffect.transform.FindChild("Fx_avatar_setbuff_01_02").gameObject;
	}

	public void RefreshLayerMask()
	{
		if(m_GO_SetBuff == null)
			return;

		int layerAvatarNode =  LayerMask.NameToLayer("AvatarNode");
		m_GO_SetBuff.layer = layerAvatarNode;

		// This overload of GetComponentsInChildren includes the root but skips inactive children,
		// so hidden children keep their old layer.
		Transform[] trAllChildren	= m_GO_SetBuff.transform.GetComponentsInChildren<Transform>();
		for(int i = 0; i<trAllChildren.Length; i++)
		{
			trAllChildren[i].gameObject.layer = layerAvatarNode;
		}
	}

	public GameObject GetEffect()
	{
		return m_GO_SetBuff;
	}

	public GameObject AddEffect(Object _objEffect)
	{
		// Once an effect exists, later calls ignore the argument and return the cached object.
		if(m_GO_SetBuff != null)
			return m_GO_SetBuff;

		// The as-cast gives null for a non-GameObject asset, and the transform access below would
		// then throw.
		GameObject goEquipNodeEffect	= Object.Instantiate(_objEffect) as GameObject;

		// Assigning parent keeps the world pose, so the prefab's local values are saved here and
		// reapplied relative to this transform.
		Vector3 pos						= goEquipNodeEffect.transform.localPosition;
		Quaternion rot					= goEquipNodeEffect.transform.localRotation;
		Vector3 scale					= goEquipNodeEffect.transform.localScale;
		goEquipNodeEffect.transform.parent		= transform;
		goEquipNodeEffect.transform.localPosition = pos;
		goEquipNodeEffect.transform.localRotation = rot;
		goEquipNodeEffect.transform.localScale	= scale;
		goEquipNodeEffect.SetActive(true);

		int layerAvatarNode =  LayerMask.NameToLayer("AvatarNode");
		Transform[] trAllChildren	= goEquipNodeEffect.GetComponentsInChildren<Transform>();
		for(int i = 0; i<trAllChildren.Length; i++)
		{
			trAllChildren[i].gameObject.layer = layerAvatarNode;
		}

		m_GO_SetBuff = goEquipNodeEffect;
		m_GO_SetBuff_for_3d = m_GO_SetBuff.transform.FindChild("Fx_avatar_setbuff_01_01").gameObject;
		m_GO_SetBuff_for_2d = m_GO_SetBuff.transform.FindChild("Fx_avatar_setbuff_01_02").gameObject;
		return goEquipNodeEffect;
	}

	public void VisibleEffect(bool _visible)
	{
		if(m_GO_SetBuff != null)
			m_GO_SetBuff.SetActive(_visible);
	}

	public void Visible2DEffect(bool _visible)
	{
		if(m_GO_SetBuff_for_2d != null)
			m_GO_SetBuff_for_2d.SetActive(_visible);
	}

	public void Visible3DEffect(bool _visible)
	{
		if(m_GO_SetBuff_for_3d != null)
			m_GO_SetBuff_for_3d.SetActive(_visible);
	}

}
