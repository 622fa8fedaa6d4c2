/// <summary>
/// Ties LeveRuneUp to HeaderProto's ITEM_UP_RUNE value so both stay equal.
/// </summary>
public enum eReqItemUp
{
	LeveRuneUp = HeaderProto.EItemUpEvent.ITEM_UP_RUNE,
}
