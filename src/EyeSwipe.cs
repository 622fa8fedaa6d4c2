/*
 * Turns one mouse press and release into a left, right, top or bottom swipe, recorded as an index
 * into mMessage. Update saves the press position and time, then on release checks speed and
 * distance. It then checks the angle against the x axis and then the y axis. OnGUI is empty, so
 * nothing here draws the message.
 */
using UnityEngine;

public class EyeSwipe : MonoBehaviour {
	
	private const int mMessageWidth = 200;
	private const int mMessageHeight = 64;
	private const float mAngleRange = 30.0f;
	private const float mMinSwipeDist = 50.0f;
	private const float mMinVelocity = 1000.0f;
	
	private readonly  Vector2 mXAxis = new Vector2(1, 0);
	private readonly  Vector2 mYAxis = new Vector2(0, 1);
	public int mMessageIndex; 
	private readonly string[] mMessage = { string.Empty, "Swipe Left", "Swipe Right", "Swipe Top", "Swipe Bottom" }; 
	
	private Vector2 mStartPosition; private float mSwipeStartTime;
	public float velocity;
	// Use this for initialization
	
	void Start () {}
	
	// Update is called once per frame
	void Update () { 
		if (Input.GetMouseButtonDown(0)) 
		{ mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y); mSwipeStartTime = Time.time; } 
		if (Input.GetMouseButtonUp(0)) {
			float swipeTime = Time.time - mSwipeStartTime; 
			Vector2 endPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y); 
			Vector2 swipe = endPosition - mStartPosition; 
			// Pixels per second over the whole drag; for example 200 px in 0.1 s gives 2000, which
			// passes the 1000 minimum.
			velocity = swipe.magnitude / swipeTime;
			if (velocity > mMinVelocity && swipe.magnitude > mMinSwipeDist) {
				swipe.Normalize();
				// After normalizing, the dot with +x is the cosine, so Acos gives 0 to 180
				// degrees: under 30 means right, over 150 means left.
				float angleOfSwipe = Vector2.Dot(swipe, mXAxis);
				angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg; 
				if (angleOfSwipe < mAngleRange)
					 OnSwipeRight();
				else if ((180.0f - angleOfSwipe) < mAngleRange) 
					OnSwipeLeft(); 
				else { 
					// Unity's mouse y grows upward, so an angle near 0 from +y is a top swipe and
					// near 180 is a bottom swipe.
					angleOfSwipe = Vector2.Dot(swipe, mYAxis); 
					angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg; 
					if (angleOfSwipe < mAngleRange)
						OnSwipeTop();
					else if ((180.0f - angleOfSwipe) < mAngleRange)
						OnSwipeBottom();
					else mMessageIndex = 0;
				}
			}
		}
	}
	void OnGUI() { }
	
	private void OnSwipeLeft() { 
		mMessageIndex = 1;
	}
	
	private void OnSwipeRight() { 
		mMessageIndex = 2;
	} 
	
	private void OnSwipeTop() { 
		mMessageIndex = 3;
	} 
	
	private void OnSwipeBottom() { 
		mMessageIndex = 4;
	}
}
