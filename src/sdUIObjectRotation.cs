/*
 * Spins the object without end once a start delay has passed. On each axis where from and To
 * differ, the angle starts at from and moves every frame in the direction of To, wrapping between
 * 0 and 360. To only picks the direction, and axes where the two values are equal stay fixed.
 */
using UnityEngine;

public class sdUIObjectRotation : MonoBehaviour
{
	//from to 
	public Vector3 from = Vector3.zero;
	public Vector3 To = Vector3.zero;
	public float fSpeed = 1.0f;

	public float fDelay;
	bool mStarted = false; 
	float mStartTime; 

	private Vector3 nowRot = Vector3.zero;

	void Awake()
	{
		nowRot = from;
	}

	void Start()
	{
		nowRot = from;
		Reset();
	}

	public void Reset()
	{

		mStarted = false; 
		gameObject.transform.localRotation = Quaternion.Euler( from );
	}

	// 1.0/30.0 = 0.0333;
	//frame에 영향을 줄이기 위해서~
	void Update()
	{
		float time = Time.time;

		// If we haven't started yet, start the timer
		if (!mStarted)
		{
			mStarted = true;
			// The delay counts from the first Update after Start or Reset, not from Awake.
			mStartTime = time + fDelay;
		}

		// If we're still delaying, stop here
		if (time < mStartTime)
			return;


		// fSpeed is in degrees per 1/30-second frame. At 60 fps deltaTime is about 0.0167, so
		// fScale is about 0.5 and each frame turns half of fSpeed.
		float fScale = Time.deltaTime / 0.0333f;
		bool bRot = false;

		if( from.x != To.x )
		{
			float degree = nowRot.x;

			if( To.x < from.x )
			{
				//360 -> 0
				degree = nowRot.x - fSpeed * fScale;
			}
			else
			{
				degree = nowRot.x + fSpeed * fScale;
			}
		
			// The wrap snaps to the opposite end instead of carrying the remainder, so 360.5
			// becomes 0.
			if( degree > 360.0f ) degree = 0.0f;
			else if( degree < 0.0f ) degree = 360.0f;

			nowRot = new Vector3( degree, nowRot.y, nowRot.z );
			bRot = true;
		}

		if( from.y != To.y )
		{		
			float degree = nowRot.y;
		
			if( To.y < from.y )
			{
				//360 -> 0
				degree = nowRot.y - fSpeed * fScale;
			}
			else
			{
				degree = nowRot.y + fSpeed * fScale;
			}
		
			if( degree > 360.0f ) degree = 0.0f;
			else if( degree < 0.0f ) degree = 360.0f;

			nowRot = new Vector3( nowRot.x, degree, nowRot.z );
			bRot = true;
		}

		if( from.z != To.z )
		{
			float degree = nowRot.z;
		
			if( To.z < from.z )
			{
				//360 -> 0
				degree = nowRot.z - fSpeed * fScale;
			}
			else
			{
				degree = nowRot.z + fSpeed * fScale;
			}
		
			if( degree > 360.0f ) degree = 0.0f;
			else if( degree < 0.0f ) degree = 360.0f;

			nowRot = new Vector3( nowRot.x, nowRot.y, degree );
			bRot = true;
		}

		if( bRot )
        	gameObject.transform.localRotation = Quaternion.Euler( nowRot );

	}
}
