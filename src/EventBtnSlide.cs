using UnityEngine;

/// <summary>
/// Toggles between two button sets each time a slide animation finishes.
/// </summary>
public class EventBtnSlide : MonoBehaviour 
{
	bool bAniDirFoward = false;

	public GameObject BtnSlideShow;
	public GameObject BtnSlideHide;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void FinishSlide()
	{
		if(bAniDirFoward == true)	//앞에서 뒤로..(지금은 앞에 보이는 화면..
		{
			Debug.Log("foward=======================");
			BtnSlideHide.SetActive(true);		//뒤에 화면을 보이고.
			BtnSlideShow.SetActive(false);		//앞에 화면을 숨긴다.
			
		}else
		{
			Debug.Log("reverse=======================");
			BtnSlideHide.SetActive(false);
			BtnSlideShow.SetActive(true);
		}
		// The direction flips after every call, so calls must alternate with the animation's
		// forward and reverse plays.
		bAniDirFoward = !bAniDirFoward;		//변경.
	}
	
}
