using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
public class CMessage
{
	public ushort id;

	public virtual MemberInfo[] GetDesc()
	{
		return new MemberInfo[0];
	}

	public virtual object GetMemberValue(int idx)
	{
		return 0;
	}
}
