using System.Text;
using Xunit;

public class UtilityTests
{
	[Fact]
	public void StringHashIsBkdrWithSeed131()
	{
		Assert.Equal(0, StringHash.BKDR(""));
		Assert.Equal('a' * 131 + 'b', StringHash.BKDR("ab"));
		Assert.NotEqual(StringHash.BKDR("ab"), StringHash.BKDR("ba"));
	}

	[Fact]
	public void Arc4DecodeUndoesEncode()
	{
		arc4.Init();
		byte[] plain = Encoding.UTF8.GetBytes("role list request");
		byte[] cipher = new byte[plain.Length + 2];
		arc4.Encode(plain, 0, cipher, 2, (uint)plain.Length);
		Assert.NotEqual(plain, cipher[2..]);
		byte[] back = new byte[plain.Length];
		arc4.Decode(cipher, 2, back, 0, (uint)plain.Length);
		Assert.Equal(plain, back);
	}
}
