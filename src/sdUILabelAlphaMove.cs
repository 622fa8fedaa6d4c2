using UnityEngine;

//텍스트를 일정 시간에 걸쳐 위로 올라가며 사라지는 markDamage 애니메이션

public class sdUILabelAlphaMove : MonoBehaviour {

	private bool bStart;
	private float fTime;

	private float fPosY;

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
			//0.2s 후에 up moving
			if( fTime > 0.2f && fTime <= 1.2f )
			{
				//한 1초에 걸쳐서 up 위로 올라가고 사라지도록~
				float fUP = (fTime - 0.2f) * 70.0f;
				gameObject.transform.localPosition = new Vector3( gameObject.transform.localPosition.x, fPosY + fUP, gameObject.transform.localPosition.z );

				//alpha 값
				float falpha = 1.0f - (fTime - 0.2f);
				if( falpha < 0.0f ) falpha = 0.0f;
				UILabel label = gameObject.GetComponent<UILabel>();
				if( label ) label.alpha = falpha;
				
			}
			else if( fTime > 1.2f )
			{
				bStart = false;
				fTime = 0.0f;
				
				Object.Destroy( gameObject );
			}
			
			fTime += Time.deltaTime;
		}
	}
	
	public void BeginAnm( string strText )
	{
		UILabel label = gameObject.GetComponent<UILabel>();
		if( label )
		{
			label.text = strText;
			label.alpha = 1.0f;
		}
		
		bStart = true;
		fTime = 0;
		
		// The rise is measured from the y position at the moment BeginAnm is called.
		fPosY = gameObject.transform.localPosition.y;
	}
}
