/*
 * Enlarges the button by num while pressed and divides it back on release, with isBig keeping
 * repeated press events from compounding the scale; OnEnable restores the scale captured in Awake.
 */
using UnityEngine;

public class sdPressBtn : MonoBehaviour
{
    bool isBig = false;
    public float num = 1.1f;
    Vector3 originScale = Vector3.one;

	void Awake () {
        originScale = transform.localScale;
	}

    void OnEnable()
    {
        transform.localScale = originScale;
    }

    void OnPress(bool isDown)
    {
        if (isDown)
        {
            if (!isBig)
            {
                gameObject.transform.localScale *= num;
                isBig = true;
            }
        }
        else
        {
            if (isBig)
            {
                gameObject.transform.localScale /= num;
                isBig = false;
            }
        }
    }
}
