/*
 * Plays this object's Animation as a countdown after SetTime is called. Once the level-loading
 * check reports the scene complete, the animation stopping counts as time over: Update sets the
 * static isSceneLoadedOver flag, runs the stored callback and schedules the object's own
 * destruction.
 */
using UnityEngine;
using System.Collections;

public class sdTimeCountDown2 : MonoBehaviour
{
	bool isSceneLoaded;
	public static bool isSceneLoadedOver = false;
	EventDelegate m_Callback_when_Counting_finish;
	bool mbStop;
	Animation m_AniEffect;
	void Awake()
	{
		m_AniEffect = GetComponent<Animation>();
		StartCoroutine(WaitSceneLoaded());
	}
	IEnumerator WaitSceneLoaded()
	{
		// Both flags are reset on every Awake, so isSceneLoadedOver stays false until this
		// instance's animation finishes.
		isSceneLoaded = false;
		isSceneLoadedOver = false;
		while(!sdLevelLoading.IsSceneLoadComplete())
		{
			yield return null;
		}
		isSceneLoaded = true;
	}

	//time over 하면 불리워지는 callback
	public void SetTime( float ftime, EventDelegate _callback )
	{
		m_Callback_when_Counting_finish = _callback;
		mbStop = false;
		SetTime( ftime );
		m_AniEffect.Play();
	}
	void	OnTimeOver()
	{
		isSceneLoadedOver = true;
	}
	void	SetTime( float ftime )
	{	
	}
	
	void	DestroyMyself()
	{
		DestroyImmediate(gameObject);	
	}

	void Update()
	{
		if (!isSceneLoaded)
		{
			return;
		}
		if ( mbStop )
			return;
		if ( false == m_AniEffect.isPlaying )
		{
			// mbStop is set before the callback and the deferred destroy so that later frames
			// return early and the finish path runs only once.
			mbStop = true;
			OnTimeOver();
			if ( m_Callback_when_Counting_finish!=null )
				m_Callback_when_Counting_finish.Execute();
			Invoke("DestroyMyself",0f);
		}
	}
}
