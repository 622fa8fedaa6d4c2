using UnityEngine;

public class sdTempBtn : MonoBehaviour {
    // Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// A "job2" click does nothing. "job1" and "job3" show a yellow message line, and any other
    /// name is ignored.
    /// </summary>
    void OnClick()
    {
        if (this.gameObject.name == "job2")
        {

        }
        else if (this.gameObject.name == "job1" || this.gameObject.name == "job3")
        {
            Singleton<sdUICharacter>.Instance.ShowMsgLine(EyeLocale.GetLocalText("5573"), MSGCOLOR.Yellow);
        }
    }
}
