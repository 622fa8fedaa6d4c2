/*
 * Component with an empty OnClick handler, so clicks have no effect.
 */
using UnityEngine;

public class BackToMainCity : MonoBehaviour {

    private void OnClick()
    {
    }
}
