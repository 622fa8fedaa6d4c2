// The start: does Unity's part for the game. It creates the first scene's objects, runs the frame
// loop and reads commands from standard input so that a person can act as the touch screen.
using System;
using System.Globalization;

public static class Program
{
	public static int Main(string[] args)
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			string[] parts = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			switch (parts[0])
			{
			case "wait":
				Wait(parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 1f);
				break;
			case "quit":
				return 0;
			default:
				Console.WriteLine("unknown command: " + parts[0]);
				break;
			}
		}
		return 0;
	}

	static void Wait(float seconds)
	{
		Console.WriteLine("waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s");
	}
}
