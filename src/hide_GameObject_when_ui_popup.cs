/*
 * Registers its GameObject with sdUICharacter's collected objects on Start and removes it again
 * when destroyed.
 */
using UnityEngine;

public class hide_GameObject_when_ui_popup : MonoBehaviour
{
	void OnEnable() 
	{
	}

	void OnDisable() 
	{
	}
	
	// Use this for initialization
	void Start () 
	{
		Singleton<sdUICharacter>.Instance.Add_collected_go(this.gameObject);
	}

	void OnDestroy()
	{
		if (this.gameObject && Singleton<sdUICharacter>.Instance)
		{
			Singleton<sdUICharacter>.Instance.Remove_collected_go(this.gameObject);

		}
	}

}
