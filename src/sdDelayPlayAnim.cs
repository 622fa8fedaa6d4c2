/*
 * Keeps the object's children hidden for fDelayTime seconds after it is enabled, then shows them
 * and hides them again once Life more seconds have passed. Reset runs on Start and on every
 * OnEnable, so each activation restarts the cycle.
 */
using UnityEngine;

public class sdDelayPlayAnim : MonoBehaviour 
{
    public float fDelayTime = 0.0f;
    public float Life = 1.0f;
    private float current = 0.0f;
    private bool bDelayFinished = false;

    void Start()
    {
        Reset();
    }

    void Update()
    {
        current += Time.deltaTime;
        if (bDelayFinished)
        {
            if (current > Life)
            {
               ActiveObject(false);
            }
        }
        else
        {
            if (current >= fDelayTime)
            {
                ActiveObject(true);
                bDelayFinished = true;
                // Carries the overshoot into the life timer. With a delay of 0.5, a frame that
                // ends at 0.52 starts the life count at 0.02.
                current = current - fDelayTime;
            }
        }
    }

    public void OnEnable()
    {
        Reset();
    }

    public void Reset()
    {
        current = 0.0f;
        // A delay of zero or less shows the children at once and starts the life timer.
        if (fDelayTime > 0.0f)
        {
            ActiveObject(false);
            bDelayFinished = false;
        }
        else
        {
            ActiveObject(true);
            bDelayFinished = true;
        }
    }

    void ActiveObject(bool active)
    {
        // Only direct children are toggled, so this component keeps updating.
        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(active);
        }
    }	
}
