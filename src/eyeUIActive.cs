/*
 * Shows or hides its GameObject on demand; AcitveTween also enables the object and plays each
 * tweener in m_tweenList forward.
 */
using UnityEngine;
using System.Collections.Generic;


public class eyeUIActive : MonoBehaviour
{
	public List<UITweener> m_tweenList = new List<UITweener>();

	// Use this for initialization
	protected void Start ()
	{

	}
	
	// Update is called once per frame
	protected void Update ()
	{

	}

	public void Activate()
	{
		gameObject.SetActive(true);
	}
	
	public void Deactive()
	{
		gameObject.SetActive(false);
	}

	public void AcitveTween()
	{
		gameObject.SetActive(true);

		foreach (UITweener tween in m_tweenList)
		{
			tween.PlayForward();
		}
	}

};
