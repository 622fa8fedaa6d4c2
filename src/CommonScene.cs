/*
 * Tools provides static formatters for elapsed seconds and for byte counts expressed in megabytes,
 * which the memory logging uses. CommonScene has empty lifecycle methods and a coroutine that
 * unloads unused assets before forcing a generation-0 collection.
 */
using UnityEngine;
using System.Collections;
using System;

public class Tools
{
    /// <summary>
    /// For example, 3725 gives sec 5, min 62, hour 1 and then min 2, producing "01:02:05". 125
    /// gives "02:05".
    /// </summary>
    public static string getTimeString(int time)
    {
        int sec = time % 60;

        int min = time / 60;
        int hour = min / 60;
        
        min = min % 60;

        if (hour == 0)
            return string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", sec);
        else
            return string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", sec);
    }

    /// <summary>
    /// Divides by 1024 twice to get megabytes, so 1.5 MB gives "1.5". Values below 1 get a "0"
    /// prefix because "#.###" drops it, so 0.25 gives "0.25".
    /// </summary>
    public static string getSizeString(uint size)
    {
        float value = (float)size / 1024 / 1024;

        if (value >= 1.0f)
        {
            return value.ToString("#.#");
        }
        return "0" + value.ToString("#.###");
    }
    public static float getSizeFloat(uint size)
    {
        float value = (float)size / 1024 / 1024;
        return value;
    }
}

public class CommonScene : MonoBehaviour {



    // Use this for initialization
    void Awake()
    {


    }

    IEnumerator ClearResource()
    {
        yield return Resources.UnloadUnusedAssets();
        GC.Collect(0,GCCollectionMode.Forced);
    }
    // Update is called once per frame
    void Update()
    {

    }

}
