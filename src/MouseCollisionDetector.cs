/*
 * Runs the onClick delegates when this collider is pressed, ignoring presses that arrive within
 * duration seconds of the last accepted press.
 */
using UnityEngine;
using System.Collections.Generic;

public class MouseCollisionDetector : MonoBehaviour
{
    private float lastTime;
    public float duration = 0.2f;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    
    void OnMouseDown()
    {
        if (Time.time - this.lastTime < duration)       //0.2秒内的重复点击直接无视
        {
            return;
        }

        lastTime = Time.time;

        EventDelegate.Execute(onClick);
    }
}
