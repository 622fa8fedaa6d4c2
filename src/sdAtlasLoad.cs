/*
 * On Start, loads the atlas named in atlas through sdResourceMgr and assigns it to the sprite in
 * the callback.
 */
using UnityEngine;

public class sdAtlasLoad : MonoBehaviour {

	public UISprite sprite;
	public string atlas = string.Empty;

	// Use this for initialization
	void Start () {
		ResLoadParams param = new ResLoadParams();
		
		Singleton<sdResourceMgr>.Instance.LoadResourceImmediately(atlas,LoadAtlasFinish,param,typeof(UIAtlas));
        Debug.Log(name + "atlas");

    }

	void LoadAtlasFinish(ResLoadParams res, Object obj)
	{
        // A failed load leaves the sprite's current atlas unchanged.
        if ( null == obj )
		{
			return;
		}
        UIAtlas atlas = obj as UIAtlas;
        if (sprite != null)
        {
            sprite.atlas = atlas;
        }
	}
}
