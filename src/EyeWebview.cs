/*
 * UI click handler that opens a web view with the configured title and URL.
 */
using UnityEngine;

public class EyeWebview : MonoBehaviour
{
    public string m_title = string.Empty;
    public string m_url = string.Empty;

    public void OnClick()
    {
        EyeSDK.ShowWebView(m_title, m_url, null);
    }
}
