/*
 * Scales a transform in and out as a pop effect. Appear starts it enlarged and it settles toward
 * its original size. Disappear holds briefly and then shrinks it to nothing. Update drives both
 * from the current timer.
 */
using UnityEngine;

public class UISkillEffect : MonoBehaviour {
    public float current = 1f;
    public float appearTime = 0.1f;
    public float disappearTime = 0.1f;
    public float scaleFactor = 1.2f;
    Vector3 orginScale = Vector3.one;
    public bool disappear = true;
    
    float fDisappearDelay = 0.1f;

	void Awake () {
        // The scale set in the editor becomes the base for every later factor, and the object
        // starts hidden at zero scale.
        orginScale = transform.localScale;
        transform.localScale = Vector3.zero;
	}
	
	void Update () {
        current += Time.deltaTime;
        if (disappear)
        {
            if (current < fDisappearDelay)
            {

            }
            else if (current < disappearTime + fDisappearDelay)
            {
                // With the defaults, current 0.15 gives 1 - (0.05 / 0.1) = 0.5, half size.
                float factor = 1 - ((current - fDisappearDelay) / disappearTime);
                transform.localScale = orginScale * factor;
            }
            else
            {
                transform.localScale = orginScale * 0;
            }
        }
        else
        {
            if (current < appearTime)
            {
                // The factor goes from scaleFactor down to 1; with the defaults, current 0.05
                // gives 1.1.
                float factor = Mathf.Lerp(scaleFactor, 1, current / appearTime);
                transform.localScale = orginScale * factor;
            }
        }
	}

    public void Appear(Vector3 pos)
    {
        transform.position = pos;
        current = 0;
        transform.localScale = orginScale * scaleFactor;
        disappear = false;
    }
    
    public void AppearNoScale(Vector3 pos)
    {
        transform.position = pos;
        // Setting current to appearTime skips the scale-in branch, so the original scale stays as
        // set.
        current = appearTime;
        transform.localScale = orginScale;
        disappear = false;
    }

    public void Disappear()
    {
        // Calling this while already disappearing does not restart the shrink.
        if (disappear == false)
        {
            disappear = true;
            current = 0;
        }
    }

    public void DisappearNoScale()
    {
        disappear = true;
        // Placing current past both the delay and the shrink keeps Update on the zero-scale
        // branch.
        current = disappearTime+fDisappearDelay;
        transform.localScale = orginScale * 0;
    }
}
