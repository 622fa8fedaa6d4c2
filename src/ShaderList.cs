/*
 * Component holding a Shader array assigned in the Unity inspector.
 */
using UnityEngine;

public class ShaderList : MonoBehaviour {
	public Shader[] shaderList;
}
