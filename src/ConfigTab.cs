/// <summary>
/// Four tabs with the implicit values 0 Normal, 1 Account, 2 Channel and 3 Notify.
/// </summary>
public enum ConfigTab
{
	Normal,
	Account,
	Channel,
	Notify,
}
