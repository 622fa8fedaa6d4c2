/// <summary>
/// A single named index, ChatEmotiSpriteName, with the value 1.
/// </summary>
public enum EEmotiTableIndex
{
	ChatEmotiSpriteName = 1,
}
