/*
 * Records timestamps and managed-heap sizes in eight numbered slots, so a later call can log how
 * far it has moved from an earlier one. Each call stores its reading in slot idx when idx is not
 * negative. If show is set, it logs either the raw reading or the difference from slot compidx.
 * With mEnable false, both methods return zero and touch nothing.
 */
using System;
using UnityEngine;

public class PCheck {
    public static bool mEnable = true;
    static float[] mTimeCheck = new float[8];
    static long[]  mMemCheck = new long[8];

    public static float    CheckTime(int idx, bool show=false, string msg=null, int compidx=-1) {
        if (!mEnable)
            return 0.0f;

        float t = Time.realtimeSinceStartup;
        if (idx >= 0) {
            mTimeCheck[idx] = t;
        }

        if (show) {
            if (msg == null)
                msg = "[TIMECHECK]: ";
            if (compidx >= 0)
                Debug.Log(msg + "COMPARE -- " + (t - mTimeCheck[compidx]));
            else
                Debug.Log(msg + t + " [" + idx + "]");
        }
        return t;
    }

    public static long    CheckMem(int idx, bool show = false, string msg = null, int compidx = -1) {
        if (!mEnable)
            return 0L;

		// Forcing a collection first makes the reading reflect live objects rather than garbage
		// still waiting to be collected.
		System.GC.Collect();
		long  m = System.GC.GetTotalMemory (true);
        if (idx >= 0) {
            mMemCheck[idx] = m;
        }

        if (show) {
            if (msg == null)
                msg = "[MEMCHECK]: ";
            if (compidx >= 0)
                Debug.Log(msg + "COMPARE -- " + (m - mMemCheck[compidx]));
            else
                Debug.Log(msg + m + " [" + idx + "]");
        }
        return m;
    }
}
