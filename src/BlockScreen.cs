using UnityEngine;

public class BlockScreen : MonoBehaviour
{
    public BlockScreen()
    {
 
    }
	// Use this for initialization
	void Start()
    {
	}
	
	// Update is called once per frame
	void Update()
    {
	}

    /// <summary>
    /// A tap on the block screen hides it and every sub-menu.
    /// </summary>
    public void OnClick()
    {
        gameObject.SetActive(false);
        SubMenuBtnManager.Instance.CloseSubMenuBtnAll();
    }
}
