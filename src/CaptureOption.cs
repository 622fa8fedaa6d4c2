/// <summary>
/// Whether EyeScreenCapture hides the game's GUI (NoneGUI) or keeps it (WIthGUI) in the shot.
/// </summary>
public enum CaptureOption
{
	NoneGUI,
	WIthGUI
}
