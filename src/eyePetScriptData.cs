/*
 * Holds one row of pet speech data: an ID, a case name, a bubble height and three script lines,
 * each with its own rate. Clone copies every field into a new object; strings are immutable, so
 * the copy shares nothing that can change.
 */
using System;
using UnityEngine;

public class eyePetScriptData
{
    public int                  ID;
    public string               Type;
    public float                Height;
    public string               Script1;
    public float                Rate1;
    public string               Script2;
    public float                Rate2;
    public string               Script3;
    public float                Rate3;

    public eyePetScriptData Clone()
    {
        eyePetScriptData scriptData   = new eyePetScriptData();

        scriptData.ID       = ID;
        scriptData.Type     = Type;
        scriptData.Height   = Height;
        scriptData.Script1  = Script1;
        scriptData.Rate1    = Rate1;
        scriptData.Script2  = Script2;
        scriptData.Rate2    = Rate2;
        scriptData.Script3  = Script3;
        scriptData.Rate3    = Rate3;

        return scriptData;
    }
}
