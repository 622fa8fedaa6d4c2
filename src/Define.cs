/// <summary>
/// Holds constants in nested classes; EAudioChannel.UI is audio channel 0.
/// </summary>
public class Define
{
	public class EAudioChannel
	{
		public const int UI = 0;
	}
}
