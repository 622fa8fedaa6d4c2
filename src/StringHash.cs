/// <summary>
/// Hashes a string by multiplying the running value by 131 and adding each character; overflow
/// wraps in an unchecked context.
/// </summary>
public class StringHash  {
	static int seed = 131;
	public static int BKDR (string str) 
	{
		int hash=0;
		for (int i = 0; i < str.Length; i++) // Loop through each character of string.
		{
			hash = hash * seed + str[i];
		}
		return  hash;
	}

}
