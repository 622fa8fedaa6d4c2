/// <summary>
/// Aliases the guild level-up tech ID from HeaderProto.EGuildTechID, value for value.
/// </summary>
public enum EGuildTechType
{
	EGuildTechType_Level = HeaderProto.EGuildTechID.EGuildTechID_GuildLevelUp,
}
