using UnityEngine;

/// <summary>
/// Component with no behaviour of its own.
/// </summary>
public class sdAvatar : MonoBehaviour 
{
    public sdAvatar()
    {      
    }
    // Use this for initialization
    void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
