/*
 * Sets this object's visibility on Awake. With needLevel set, it stays active only while level
 * startId is valid and endId is not; otherwise it registers itself by name in sdGuideMgr's
 * hideList, replacing any entry of that name, and starts hidden.
 */
using UnityEngine;

public class sdHideItem : MonoBehaviour {
	
	public bool needLevel = false;
	public int endId = 0;
	public int startId = 0;
	// Use this for initialization
	void Awake () {

        if (needLevel)
        {
            if (sdLevelInfo.GetLevelValid(startId) && !sdLevelInfo.GetLevelValid(endId))
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
		else
		{
			if(Singleton<sdGuideMgr>.Instance.hideList.Contains(name) )
			{
				Singleton<sdGuideMgr>.Instance.hideList[name] = this.gameObject;
			}
			else
			{
				Singleton<sdGuideMgr>.Instance.hideList.Add(name, gameObject);
			}
			gameObject.SetActive(false);
		}
	}

    void Start()
    {

    }
}
