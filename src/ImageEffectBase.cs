using UnityEngine;
 
[AddComponentMenu("")]
[RequireComponent (typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
	#region Variables
	public Shader shader;
	private Material m_Material;
	#endregion
 
	#region Properties
	protected virtual void Start()
	{
		// This disables the component, so OnRenderImage never runs without image effect support.
		if (!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}
 
		if (!shader || !shader.isSupported)
			enabled = false;
	}
 
	protected Material material
	{
		get
		{
			if (m_Material == null)
			{
				m_Material = new Material(shader);
				// Created on first use, kept out of the scene and not saved.
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	#endregion
 
	#region Functions
	protected virtual void OnDisable() 
	{
		// The getter recreates it if the component is enabled again.
		if(m_Material)
			DestroyImmediate(m_Material);
	}
	#endregion
}
