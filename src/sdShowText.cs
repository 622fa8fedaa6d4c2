/*
 * On start, sets the attached UILabel to the configured string for strId, passed as {0} into
 * format when format is set.
 */
using UnityEngine;

public class sdShowText : MonoBehaviour {
	public string strId = string.Empty;
	public string format = string.Empty;

	// Use this for initialization
	void Start () {
		string str = string.Empty;
		if(format != string.Empty)
		{
			str = string.Format(format, sdConfDataMgr.Instance().GetShowStr(strId));
		}
		else
		{
			str = sdConfDataMgr.Instance().GetShowStr(strId);
		}
		gameObject.GetComponent<UILabel>().text = str;
	}
}
