/*
 * Handles a click by the GameObject's name: "bt_close" hides ReadyUI on the world map or else
 * returns to the world map, and "bt_back0" hides the level prepare panel.
 */
using UnityEngine;

public class ReadyClose : MonoBehaviour
{
    public GameObject ReadyUI;      
    
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    
    void OnClick()
    {
		if( gameObject.name == "bt_close" )
		{
			if (EyeGlobal.IsWorldMap("now"))
			{
				ReadyUI.SetActive(false);
				Singleton<sdUICharacter>.Instance.ShowFullScreenUI(false);
			}
			else
				Singleton<sdUICharacter>.Instance.TuiTu_To_WorldMap();
		}	
		else  if( gameObject.name == "bt_back0" )
		{
			Singleton<sdUICharacter>.Instance.HideLevelPrepare();
		}
	}
}
