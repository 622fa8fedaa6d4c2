/*
 * Sets the level's main light to this component's colour and intensity while enabled, and puts
 * back the earlier values when disabled.
 */
using UnityEngine;

public class sdLightControl : MonoBehaviour {

    private float mLightIndensityS; //改变之前

    private Color mLightColorS; //改变之前

    public float mLightIndensity = 1;
    public Color mLightColor = Color.white;
	// Use this for initialization
	void Start () {        
        
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnEnable()
    {
        if (sdGameLevel.instance == null)
        {
            return;
        }

        // The scene's values are saved before any change, so OnDisable can put them back later.
        mLightColorS = sdGameLevel.instance.MajorLight;
        mLightIndensityS = sdGameLevel.instance.MajorLightIntensity;

        if (mLightColorS != mLightColor || mLightIndensityS != mLightIndensity)
        {
            //改变场景灯光  
            sdGameLevel.instance.MajorLight = mLightColor;
            sdGameLevel.instance.MajorLightIntensity = mLightIndensity;
        }
    }

    void OnDisable()
    {
        if (sdGameLevel.instance == null)
        {
            return;
        }

        // The saved values are written back only when the current light differs from them, so a
        // light that already matches is left alone.
        if (mLightColorS != sdGameLevel.instance.MajorLight ||
            mLightIndensityS != sdGameLevel.instance.MajorLightIntensity)
        {
            //恢复  
            sdGameLevel.instance.MajorLight = mLightColorS;
            sdGameLevel.instance.MajorLightIntensity = mLightIndensityS;
        }
    }
}
