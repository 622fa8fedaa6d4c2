using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The story dialogue window: shows the lines of one stage movie (sdConfDataMgr.m_Movie) one by
/// one, on a click or, with Auto, every SkipTime seconds, and tells the level when the last line
/// (EndFlag 1) is done.
/// </summary>
public class sdMovieDialogue : MonoBehaviour
{
	public enum ENUM_DIALOGUE_TYPE
	{
		Normal,
		Tutorial,
	}

	public UILabel m_lbName;

	public UILabel m_lbContent;

	public GameObject m_particle;

	public bool Auto = false;

	public float SkipTime;

	public ENUM_DIALOGUE_TYPE m_eType = ENUM_DIALOGUE_TYPE.Normal;

	public Action OnLoadDialogue;

	private List<stMovie> m_movieList;

	private int m_iLine;

	private float m_fTime;

	private bool m_bKeepCamera = true;

	public void SetMovieInfo(int iMovieID)
	{
		SetMovieInfo(iMovieID, false, true, Vector3.one, Vector3.zero);
	}

	/// <summary>
	/// bKeepCamera false: the caller took the camera off the main character for the movie, and it
	/// follows again once the dialogue ends.
	/// </summary>
	public void SetMovieInfo(int iMovieID, bool bLock, bool bKeepCamera, Vector3 scale, Vector3 pos)
	{
		m_bKeepCamera = bKeepCamera;
		transform.localScale = scale;
		transform.localPosition = pos;
		Hashtable movieTable = sdConfDataMgr.Instance().m_Movie;
		if (!movieTable.ContainsKey(iMovieID))
		{
			Debug.LogError("Movie dialogue not found : " + iMovieID);
			gameObject.SetActive(true);
			StartCoroutine(EndNextFrame());
			return;
		}
		m_movieList = ((stStageMovie)movieTable[iMovieID]).movieList;
		m_iLine = 0;
		if (m_eType == ENUM_DIALOGUE_TYPE.Tutorial && sdGameLevel.instance.gameObject.GetComponent<sdGuideDialogue>() == null)
		{
			sdGameLevel.instance.gameObject.AddComponent<sdGuideDialogue>();
		}
		gameObject.SetActive(true);
		ShowLine();
		if (OnLoadDialogue != null)
		{
			OnLoadDialogue();
		}
	}

	public bool IsWndActive()
	{
		return gameObject.activeSelf;
	}

	void Update()
	{
		if (!Auto || m_movieList == null)
		{
			return;
		}
		m_fTime += Time.deltaTime;
		if (m_fTime >= SkipTime)
		{
			NextLine();
		}
	}

	void OnClick()
	{
		if (m_movieList != null)
		{
			NextLine();
		}
	}

	private void ShowLine()
	{
		stMovie line = m_movieList[m_iLine];
		m_fTime = 0f;
		if (m_lbName != null)
		{
			m_lbName.text = line.npcName;
		}
		if (m_lbContent != null)
		{
			m_lbContent.text = line.content;
		}
	}

	private void NextLine()
	{
		if (m_movieList[m_iLine].EndFlag == 1 || m_iLine + 1 >= m_movieList.Count)
		{
			EndDialogue();
			return;
		}
		++m_iLine;
		ShowLine();
	}

	/// <summary>
	/// Callers listen for the end only after SetMovieInfo returns, so a movie that is missing ends
	/// a frame later.
	/// </summary>
	IEnumerator EndNextFrame()
	{
		yield return null;
		EndDialogue();
	}

	private void EndDialogue()
	{
		m_movieList = null;
		gameObject.SetActive(false);
		if (m_particle != null)
		{
			m_particle.SetActive(true);
		}
		if (!m_bKeepCamera && sdGameLevel.instance.mainCamera != null)
		{
			sdGameLevel.instance.mainCamera.MainCharFollow = true;
		}
		sdGameLevel.instance.GuideDialogueNotify();
	}
}
