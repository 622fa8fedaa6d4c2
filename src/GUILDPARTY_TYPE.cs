/// <summary>
/// Two guild party types that reuse the HeaderProto.EGuildParty T1 and T2 values.
/// </summary>
public enum GUILDPARTY_TYPE
{
	GUILDPARTY_TYPE_DEFENCE = HeaderProto.EGuildParty.GuildParty_T1,
	GUILDPARTY_TYPE_HUSTLE = HeaderProto.EGuildParty.GuildParty_T2,
}
