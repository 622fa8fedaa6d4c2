/*
 * Each time the window is enabled it shows the reward section and moves the control section lower
 * for PVE levels, and hides the reward section and moves the controls up for any other level.
 */
using UnityEngine;

public class sdConfigWndF : MonoBehaviour
{
    // Use this for initialization
    void Start() 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnEnable()
    {
        Transform trans1 = this.transform.FindChild("sp_reward");
        Transform trans2 = this.transform.FindChild("sp_control");

        // If either child is missing, neither change is made.
        if (trans1 != null && trans2 != null)
        {
            if (sdGameLevel.instance.levelType == sdGameLevel.LevelType.PVE)
            {
                trans1.gameObject.SetActive(true);
                trans2.transform.localPosition = new Vector3(0, 55, 0);
            }
            else
            {
                trans1.gameObject.SetActive(false);
                trans2.transform.localPosition = new Vector3(0, 190, 0);
            }
        }
    }
}
