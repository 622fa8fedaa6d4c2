public enum ChatType
{
	ChatType_Level = HeaderProto.EChatType.CHAT_TYPE_BALLOON,
}
