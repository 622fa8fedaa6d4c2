/*
 * Plays a keyframed Vector4 track onto one property each frame: local position, local scale, local
 * rotation as axis plus angle in w, or a material vector named matName. LateUpdate turns elapsed
 * time into a normalized key according to the wrap mode. It then interpolates between the
 * surrounding keys and overwrites only the components whose X/Y/Z/W flags are set, keeping the
 * others from the current property. key and value are indexed in parallel, with key times
 * ascending within 0..1.
 */
using UnityEngine;

public class sdAnimation : MonoBehaviour {
    public enum AnimMode { POS, SCALE, ROT, MAT_COLOR }
	public	float[] key;
    public Vector4[] value;	
	public	AnimMode	mode = AnimMode.POS;	
	
    private float current = 0.0f;

    public  string  matName;
	
  	public  bool    X = true;
	public  bool    Y = true;	
	public  bool    Z = true;
	public  bool    W = true;	
	public  float   totalTime = 1.0f;

    public  WrapMode wrap = WrapMode.Loop;

    static float Lerp1(float v0, float v1, float t) {
        return v0 * (1.0f - t) + v1 * t;
    }

    static Vector4 Lerp4(Vector4 v0, Vector4 v1, float t) {
        return new Vector4(Lerp1(v0.x, v1.x, t), Lerp1(v0.y, v1.y, t), Lerp1(v0.z, v1.z, t), Lerp1(v0.w, v1.w, t));
    }

    // interface
    protected virtual void Awake()
    {
        // Keeps CalcCurrentKey from dividing by zero.
        if (totalTime < 0.001f)
            totalTime = 0.001f;
        matName = matName.Replace("\r\n", string.Empty);

        // Applies the first keyframe immediately, before any LateUpdate runs.
        if (value.Length > 0)
        {
            Vector4 assiginV = Modify(GetOldValue(), value[0]);
            SetValue(assiginV);
        }
    }
    protected virtual void LateUpdate()
    {
        float currentKey = CalcCurrentKey();
        Vector4 velue = CalcValue(currentKey);

        Vector4 newValue = Modify(GetOldValue(), velue);
        SetValue(newValue);
    }

    protected virtual float CalcCurrentKey() {
	    current += Time.deltaTime;

	    if (wrap == WrapMode.Loop) {
		    float t = current / totalTime;

		    return t - Mathf.Floor(t);
	    }
	    else if (wrap == WrapMode.PingPong) {
		    float t = current / totalTime;

		    // Odd cycles run backwards; e.g. current 1.5 with totalTime 1 is cycle 1, giving 1 -
		    // 1.5 + 1 = 0.5 on the way down.
		    int istime = (int)(Mathf.FloorToInt(t)) & 1;

		    if (istime == 0)
			    return t - Mathf.Floor(t);
    	
		    return 1.0f - t + Mathf.Floor(t);
	    }
	    else {
	        // Any other wrap mode clamps at the end and holds key 1.
	        if (current > totalTime)
			    current = totalTime;

		    return current / totalTime;
	    }
    }

    protected virtual Vector4 CalcValue(float k) {
	    for (int i = 1; i < key.Length; ++i) {
		    float v0 = key[i - 1];
		    float v1 = key[i];
		    // A k outside every segment, including exactly 1 or anything before key[0], falls
		    // through to the last value.
		    if(k >= v0 && k < v1) {
		        float m = v1-v0;
		        // A segment shorter than 0.0001 jumps straight to its end value instead of being
		        // divided by.
		        if (m < 0.0001f) {
		            return value[i];
		        }
			    // e.g. keys 0.2 and 0.6 with k 0.5 give t = 0.3 / 0.4 = 0.75.
			    float t = (k - v0) / (v1 - v0);
		   	    return Lerp4(value[i-1], value[i], t);
		    }
    	}
    	return value[value.Length - 1];
    }

    // value -> new value (after animation)
    protected virtual Vector4 GetOldValue() {
	    if (mode == AnimMode.POS)
		    return transform.localPosition;
	    else if (mode == AnimMode.SCALE)
		    return transform.localScale;
	    else if (mode == AnimMode.ROT) {
		    Vector3 axis = new Vector3(0, 0, 0);
		    float aaa = 0.0f;
		    // Stores the axis in xyz and the angle in degrees in w, the form SetValue rebuilds
		    // with Quaternion.AngleAxis.
		    transform.localRotation.ToAngleAxis(out aaa, out axis);
		    return new Vector4(axis.x, axis.y, axis.z, aaa);
	    }
    	else if (mode == AnimMode.MAT_COLOR) {
    	    return renderer.material.GetVector(matName);
    	}
	    return Vector4.zero;
    }

    protected virtual Vector4 Modify(Vector4 oldV, Vector4 newV) {
	    Vector4 r = oldV;
	
	    if (X)
		    r.x = newV.x;
	    if (Y)
		    r.y = newV.y;
	    if (Z)
		    r.z = newV.z;
	    if (W)
		    r.w = newV.w;
	    return r;
    }

    protected virtual void SetValue(Vector4 v) {
	    if (mode == AnimMode.POS)
		    transform.localPosition = v;
	    else if (mode == AnimMode.SCALE)
		    transform.localScale = v;
	    else if (mode == AnimMode.ROT)
		    transform.localRotation = Quaternion.AngleAxis(v.w, new Vector3(v.x, v.y, v.z));
    	else if (mode == AnimMode.MAT_COLOR) {
    	    renderer.material.SetVector(matName, v);
    	}
    }
}
