using UnityEngine;

//숫자를 롤링해서 적용하는 방식

public class sdUILabelNumRoll : MonoBehaviour {

	private int iOldNum;
	private int iNewNum;

	private string strHead = string.Empty;
	
	//진행시간은 변하지 않는다. 항상 0.5초 간격
	private float fTime = 0.5f;	//진행시간이 지나면 dataNum = showNum

	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if( iNewNum != iOldNum )
		{
			int idiff = iNewNum - iOldNum;
			
			//still have time
			float fscale = 0.0f;
			if( fTime <= 0.0f ) 
			{
				fscale = idiff;
			}
			else
			{
				// The remaining gap is spread over the remaining time. A gap of 100 with 0.5 s
				// left and a 0.02 s frame gives 4 per frame. Once the time runs out, the whole gap
				// is added at once.
				fscale = (float)idiff / fTime * Time.deltaTime;

			}

			fTime -= Time.deltaTime;
			
			idiff = (int)fscale;
			// The step is at least 1 per frame, so the count always reaches the target.
			if( idiff < 1 ) idiff = 1;
			
			iOldNum = iOldNum + idiff;
			
			//string
			if( iOldNum < iNewNum )
			{
				UILabel label = gameObject.GetComponent<UILabel>();
				if( label ) label.text = strHead + iOldNum.ToString();
			}
			else
			{
				UILabel label = gameObject.GetComponent<UILabel>();
				if( label ) label.text = strHead + iNewNum.ToString();
					
				iOldNum = iNewNum;
				
				fTime = 0.5f;
			}
		}
		
	}

	public void AnmInit( int iNum, string str = "" )
	{
		iOldNum = iNum;
		iNewNum = iNum;
		
		strHead = str;
		
		UILabel label = gameObject.GetComponent<UILabel>();
		if( label )
		{
			label.text = str + iNum.ToString();
		}
	}
	
	public void Set( int iNew )
	{
		// Only increases are taken. A lower or equal value is ignored.
		if( iNew > iOldNum )
		{
			iNewNum = iNew;
			fTime = 0.5f;	//진행시간
		}
	}
}
