/*
 * Animates a hint arrow in 0.1-second steps until StopMove is called. In slider mode it moves 20
 * units right and jumps back to beginObj's x once it passes endObj's x plus 10. Otherwise it rocks
 * by stepping rotation z between 0 and 1/12.
 */
using UnityEngine;

public class sdArrow : MonoBehaviour
{
    float time;
    public bool isSlider = false;
    private bool isAdd = true;
    private bool isMove = true;
    public GameObject beginObj;
    public GameObject endObj;

    public void StopMove()
    {
        isMove = false;
    }

    // Update is called once per frame
    void Update() {
        if (isMove == true) {
            // Uses unscaled time, so the arrow keeps moving while timeScale is 0.
            time += Time.unscaledDeltaTime;

            if (time > 0.1f) {
                time = 0;
                if (isSlider) {
                    Vector3 temp = this.transform.localPosition;
                    temp.x += 20;
                    this.transform.localPosition = temp;
                    if (temp.x >= endObj.transform.localPosition.x + 10) {
                        Vector3 beginPos = beginObj.transform.localPosition;
                        temp.x = beginPos.x;
                        this.transform.localPosition = temp;
                    }
                }
                else {
                    Quaternion temp = this.transform.localRotation;
                    if (isAdd) {
                        temp.z += 1.0f / 36;
                    }
                    else {
                        temp.z -= 1.0f / 36;
                    }
                    // Three steps of 1/36 reach 1/12, after which the direction reverses until z
                    // drops back to 0.
                    if (temp.z >= 1.0f / 12) {
                        isAdd = false;
                    }
                    else if (temp.z <= 0) {
                        isAdd = true;
                    }
                    this.transform.rotation = temp;
                }
            }            
        }            
    }
}
