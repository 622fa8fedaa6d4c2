/*
 * Takes a screenshot of the game view, with the finger object and UI camera either hidden or shown
 * first, and then brings them back. Do sets their visibility from the option and writes a PNG with
 * a timestamp in its name under the data path. It then schedules ShowGUI two seconds later.
 * ShowGUI always turns the finger object and UI camera back on and clears EyeGlobal.isHideOnGUI,
 * whichever option was used.
 */
using System;
using UnityEngine;

public class EyeScreenCapture : Singleton<EyeScreenCapture>
{
    public CaptureOption m_captureOption;

    public EyeScreenCapture()
    {
    }

    /// <summary>
    /// The default hides the GUI. WIthGUI forces the finger object and UI camera on rather than
    /// leaving them as they were.
    /// </summary>
    public void Do(CaptureOption option = CaptureOption.NoneGUI)
    {
        m_captureOption = option;
        switch (m_captureOption)
        {
            case CaptureOption.NoneGUI:
                if (Singleton<sdGlobalDatabase>.Instance.mFingerObject != null)
                {
                    Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(false);
                }

                if (Singleton<sdGlobalDatabase>.Instance.UICamera != null)
                {
                    Singleton<sdGlobalDatabase>.Instance.UICamera.enabled = false;
                }

                EyeGlobal.isHideOnGUI = true;
                break;

            case CaptureOption.WIthGUI:
                if (Singleton<sdGlobalDatabase>.Instance.mFingerObject != null)
                {
                    Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);
                }

                if (Singleton<sdGlobalDatabase>.Instance.UICamera != null)
                {
                    Singleton<sdGlobalDatabase>.Instance.UICamera.enabled = true;
                }

                EyeGlobal.isHideOnGUI = false;
                break;
        }

        // The timestamp has one-second resolution, so two captures in the same second get the same
        // file name.
        string fileName = Application.dataPath + "/DSM_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png";
        

        Debug.LogError("CaptureScreenshot : " + fileName);
        Application.CaptureScreenshot(fileName);

		// ShowGUI is looked up by name, so renaming it stops the restore. The GUI stays hidden for
		// the delay so the screenshot is taken without it.
		Invoke("ShowGUI", 2f);
    }

	public void ShowGUI()
	{
		Debug.Log("ShowGUI");	
		if (Singleton<sdGlobalDatabase>.Instance.mFingerObject != null)
		{
			Singleton<sdGlobalDatabase>.Instance.mFingerObject.SetActive(true);
		}

		if (Singleton<sdGlobalDatabase>.Instance.UICamera != null)
		{
			Singleton<sdGlobalDatabase>.Instance.UICamera.enabled = true;
		}

		EyeGlobal.isHideOnGUI = false;
	}
}
