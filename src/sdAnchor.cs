/*
 * Scales a UIAnchor's vertical relative offset by how the screen's aspect ratio differs from
 * 1280x720.
 */
using UnityEngine;

public class sdAnchor : MonoBehaviour 
{
    
    public float standard_width = 1280.0f;
    public float standard_height = 720.0f;
	
	// Use this for initialization
	void Start () 
    {
        // For example, on a 4:3 screen the ratio is 1.778 / 1.333 = 1.333, so an offset of 0.3
        // becomes 0.225.
        float temp_rate = standard_width / standard_height / ((float)Screen.width / (float)Screen.height);

        UIAnchor anchor = gameObject.GetComponent<UIAnchor>();
		if( anchor != null )
		{
			anchor.relativeOffset.y /= temp_rate;
		}
	}
}
