/*
 * Checks whether the internet is usable: first a reachability test, then one timed download of
 * m_pingAddress. The result is reported once, as true or false, through the optional callback.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;


public class pingChecker : MonoBehaviour {
	public string m_pingAddress = @"http://www.google.com" ;
    private const float  m_cutting_miliSec = 10000;
    private __CallBack_YesNo m_CallBack ;

	public void Reset (__CallBack_YesNo _CallBack = null) {

        m_CallBack = _CallBack ;
        bool isCorrect_network_type = false;
        Debug.Log("Cur State = " + Application.internetReachability );
        // Only carrier-data or local-area reachability counts. Any other state reports false at
        // once, without sending a request.
        switch (Application.internetReachability) {
            case NetworkReachability.ReachableViaCarrierDataNetwork :
            case NetworkReachability.ReachableViaLocalAreaNetwork : {
                isCorrect_network_type = true;
                break;
            }
        }
        if(!isCorrect_network_type) {
            Internet_is_not_available();
            return;
        }

        StartCoroutine("Checking");

    }
    IEnumerator  Checking(){
        // The loop ends with an unconditional break, so each call sends exactly one request.
        while(true) {
            
            // The measured time covers the whole response, not just the round trip. For example, a
            // 12000 ms download exceeds the 10000 ms limit and reports false.
            Stopwatch watch = new Stopwatch();
            watch.Start();

            WWW  w = new WWW(m_pingAddress) ;
            Debug.Log(m_pingAddress + "] test !!");
            
            
            yield return w;
            if(w.error == null) {
                float _ping = watch.ElapsedMilliseconds;    
                Debug.Log("ping result = " + _ping + "/" + m_cutting_miliSec);
                
                if(_ping <= m_cutting_miliSec){
                    Internet_is_available();
                } else {
                    Internet_is_not_available();
                }
            } else {
                // Any request error counts as unavailable, whatever the elapsed time.
                Debug.Log("ping Error !! = " + w.error);
                Internet_is_not_available();
            }

            watch.Reset();
            w.Dispose() ;
            w = null ;
            
            break;
        }
    }

    void Internet_is_available()
    {
        EyeUtil.Log("On_ping_check_ [ O ] ");
        // The callback is cleared after use, so each Reset reports at most once.
        if(null != m_CallBack) { m_CallBack(true) ; m_CallBack = null; }

    }
    void Internet_is_not_available()
    {
        EyeUtil.Log("On_ping_check_ [ X ] ");
        if(null != m_CallBack) { m_CallBack(false) ; m_CallBack = null; }
    }

}
