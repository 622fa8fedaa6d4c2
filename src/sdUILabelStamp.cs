using UnityEngine;

//보통 확대가 기본에서 약간 축소 될 경우 더 어색함
//보통은 확대된 값에서 좀 더 확대배율을 증가 시키거나, 기본에서 확대 되는 방식으로 사용

public class sdUILabelStamp : MonoBehaviour {
	
	private bool bStart;
	private float fTime;
	
	//최대 보여지는 시간 - 상수 값 거치지 말고 변수 값으로 조정
	private float fMaxScale = 1.5f;
	private float fAnmTime = 0.5f;	//class 외부에서 변경 가능하도록 조정
	
	// Use this for initialization
	void Awake () 
	{
		
	}
	
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if( bStart )
		{
			if( fTime <= fAnmTime )
			{
				// Scale falls linearly from fMaxScale to 1 over fAnmTime. With 1.5 and 0.5 s, it
				// is 1.25 at 0.25 s.
				float fscale = fMaxScale - ((fTime * (fMaxScale-1.0f)) / fAnmTime);
				
				gameObject.transform.localScale = new Vector3( fscale, fscale, fscale );
			}
			else if( fTime > fAnmTime )
			{
				bStart = false;
				fTime = 0.0f;

				gameObject.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
			}
			
			fTime += Time.deltaTime;
		}
	}
	
	//fM : 최대 크기, fT : 효과가 지속되는 시간
	public void BeginAnm( float fM, float fT )
	{
		gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		
		bStart = true;
		fTime = 0.0f;
		fMaxScale = fM;
		
		// A zero or negative duration falls back to 0.5 s.
		if( fT <= 0.0f )
		{
			fAnmTime = 0.5f;
		}
		else
		{
			fAnmTime = fT;
		}

	}
}
