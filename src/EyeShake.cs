/*
 * Shakes the GameObject's position along a direction using a sine wave whose strength falls
 * linearly to zero. StartShake or AddRandomShake sets the parameters and resets time. Each Update
 * then removes the previous frame's offset and applies the new one. When the shake ends, the
 * object is back exactly where it would be without the shake.
 */
using System;
using UnityEngine;

public class EyeShake : MonoBehaviour
{
    private bool isShake = false;
    private Vector3 shakeDir = Vector3.zero;
    private float shakeTime = 0.0f;
    private float shakeW = 0.0f;
    private float shakeAtt = 0.0f;
    private Vector3 shakeOffset = Vector3.zero;
    
    public EyeShake()
    {
    }

    // <summary>
    // 사인함수이용한 진폭
    // </summary>
	public void Update()
	{
        if (isShake)
        {
            // With attenuation 2, power reaches zero after 0.5 seconds. With attenuation zero or
            // negative, the shake never ends.
            float shakePower = 1.0f - shakeAtt * shakeTime;
            
            if (shakePower <= 0.0f)
            {
                isShake = false;
                gameObject.transform.position -= shakeOffset;
                shakeOffset = Vector3.zero;
            }
            else
            {
                Vector3 frameMove = shakeDir * Mathf.Sin(shakeTime * shakeW) * shakePower;
                
                shakeTime += Time.deltaTime;
                
                // Only the change in offset is applied, so movement made by other code is kept.
                // frameMove is computed from the time before this frame's delta is added.
                gameObject.transform.position += frameMove - shakeOffset;
                shakeOffset = frameMove;
            }
        }
	}

    // <summary>
    // 진폭시작
    // </summary>
    // <param name="dir">진폭방향</param>
    // <param name="w">진폭</param>
    // <param name="attanuation">반감계수</param>
    public void StartShake(Vector3 dir, float w, float attanuation)
    {
        isShake = true;
        shakeDir = dir;
        shakeW = w;
        shakeAtt = attanuation;        
        // shakeOffset is not reset here, so restarting a shake mid-run still lets Update remove
        // the old displacement.
        shakeTime = 0.0f;
    }


    /// <summary>
    /// 임의진폭시작
    /// </summary>
    /// <param name="minPower">진폭파워 최소크기</param>
    /// <param name="maxPower">진폭파워 최대크기</param>
    /// <param name="w">진폭</param>
    /// <param name="attenuation">반감계수</param>
    public void AddRandomShake(float minPower, float maxPower, float w, float attenuation)
    {
        Vector3 dir = new Vector3(UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f), UnityEngine.Random.Range(-1.0f, 1.0f));
        float power = UnityEngine.Random.Range(minPower, maxPower);

        // A random vector of zero length stays zero after Normalize, which gives no shake.
        dir.Normalize();
        dir *= power;

        StartShake(dir, w, attenuation);
    }
}
