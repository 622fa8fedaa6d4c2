/*
 * Serializable four-int parameter block whose array other triggers pass to their receivers.
 */
using UnityEngine;

[System.Serializable]
public class TriggerParam{

    public int[] v = new int[4];

    public int this[int idx]
    {
        get { return v[idx]; }
        set { v[idx] = value; }
    }
}
