/*
 * Turns all direct children on while the player gives movement input, and off when input stops or
 * AutoMode is on. The children are captured once in Awake. Show tracks the current state, so
 * SetActive runs only on a change.
 */
using UnityEngine;

public class sdDirectionShow : MonoBehaviour
{
	private GameObject[] objChild;
	public bool Show = true;
	// Use this for initialization
	void Awake()
	{
		objChild = new GameObject[transform.childCount];
		for (int i=0; i<transform.childCount; ++i)
			objChild[i] = transform.GetChild(i).gameObject;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (sdGameLevel.instance != null)
		{
			if (sdGameLevel.instance.AutoMode)
			{
				// AutoMode hides the children regardless of input.
				if (Show)
					ShowRenderer(false);
			}
			else
			{
				if (!Show)
				{
					if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
					{
						float forward=0.0f;
						float right=0.0f;
						sdGameLevel.instance.mainCharMoveControl(out forward, out right);
						// Input counts as movement when either axis exceeds 0.0001 in magnitude.
						if (Mathf.Abs(forward) > 0.0001f || Mathf.Abs(right) > 0.0001f)
						{
							ShowRenderer(true);
						}
					}
				}
				else
				{
					if (Singleton<sdGlobalDatabase>.Instance.mainChar != null)
					{
						float forward=0.0f;
						float right=0.0f;
						sdGameLevel.instance.mainCharMoveControl(out forward, out right);
						if (Mathf.Abs(forward) < 0.0001f && Mathf.Abs(right) < 0.0001f)
						{
							ShowRenderer(false);
						}
					}
				}
			}
		}
	}
	
	void ShowRenderer(bool bShow)
	{
		Show = bShow;
		for (int i=0; i<objChild.Length; ++i)
		{
			objChild[i].SetActive(Show);
		}
	}
}
