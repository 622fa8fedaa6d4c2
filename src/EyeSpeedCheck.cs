/*
 * Measures the time between BeginTest and EndTest with a Stopwatch. EndTest returns the time as a
 * TimeSpan string and resets the Stopwatch, so the next test starts from zero.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class EyeSpeedCheck
{
    private System.Diagnostics.Stopwatch Timer = new Stopwatch();

    public EyeSpeedCheck()
    {
    }

    public void BeginTest()
    {
        Timer.Start();
    }

    public string EndTest()
    {
        Timer.Stop();
        System.TimeSpan time = Timer.Elapsed;
        String strTime = time.ToString();
        Timer.Reset();
        return strTime;
    }
}
