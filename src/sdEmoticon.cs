/*
 * Sets up one emoticon cell: an ID of 0 or less clears and hides the sprite; otherwise it stores
 * the ID and, when a sprite animation is present, starts it from the prefix's first frame.
 */
using UnityEngine;

public class sdEmoticon : MonoBehaviour
{
	public GameObject _emoticon = null;
	public int ID = -1;

	void Start ()
	{
	}
	void Update ()
	{
	}
	
	public void setEmoticon (int _id, string nameprefix)
	{           	

		UISpriteAnimation _as = _emoticon.GetComponent<UISpriteAnimation> ();

		
		// This path leaves ID at its previous value.
		if(_id <= 0)
		{
			_emoticon.GetComponent<UISprite>().spriteName = string.Empty; //emoticon name
			if (_as)
				_as.namePrefix = string.Empty;
			_emoticon.SetActive(false);
			
			return;
		}


		ID = _id;
				// Without a UISpriteAnimation only ID changes; the sprite is not set or activated.
				if (_as) {

			// The first frame name is the prefix plus "1", e.g. "smile" gives "smile1".
			_emoticon.GetComponent<UISprite>().spriteName = nameprefix + "1";
						_as.namePrefix = nameprefix;


						_emoticon.SetActive (true);				
				}
	}
}
