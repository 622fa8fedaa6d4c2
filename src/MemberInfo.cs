/// <summary>
/// One field descriptor of a network message: its name, a type code from MIType, a size and a
/// count; message logging prints each name.
/// </summary>
public struct MemberInfo
{
	public static class MIType
	{
		public const byte eByte = 0;
		public const byte eShort = 1;
		public const byte eUShort = 2;
		public const byte eInt = 3;
		public const byte eUInt = 4;
		public const byte eInt64 = 5;
		public const byte eUInt64 = 6;
		public const byte eMessage = 7;
	}

	public string name;
	public byte type;
	public int size;
	public int count;
}
