/*
 * Subscribes to Tapjoy's connect success and failure events on Start; each handler only writes a
 * debug log line.
 */
using UnityEngine;
using TapjoyUnity;

public class EyeTapjoyConfirm : MonoBehaviour
{

    void Start()
    {
        Tapjoy.OnConnectSuccess += HandleConnectSuccess;
        Tapjoy.OnConnectFailure += HandleConnectFailure;
    }

    public void HandleConnectSuccess()
    {
        Debug.Log("Tapjoy Handle Connect Success");
    }

    public void HandleConnectFailure()
    {
        Debug.Log("Tapjoy Handle Connect Failure");
    }
}
