// The start: does Unity's part for the game. It creates the first scene's objects, runs the frame
// loop and reads commands from standard input so that a person can act as the touch screen.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Program
{
	const float Step = 1f / 30f;

	public static int Main(string[] args)
	{
		EyeActivity.Arguments = args;
		PlayerLoop.sceneLoader = Scenes.Load;
		PlayerLoop.LoadLevel(Scenes.First);
		string line;
		while (!PlayerLoop.quitRequested && (line = Console.ReadLine()) != null)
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
			case "click":
				Touch.Click(line.Substring(parts[0].Length).Trim());
				break;
			case "type":
				Touch.Type(parts.Length > 1 ? parts[1] : "", parts.Length > 2 ? parts[2] : "");
				break;
			case "swipe":
				Touch.Swipe(parts.Length > 1 ? parts[1] : "", Step);
				break;
			case "show":
				Touch.Show(parts.Length > 1 ? line.Substring(parts[0].Length).Trim() : null);
				break;
			case "resume":
				PlayerLoop.ApplicationPause(true);
				PlayerLoop.ApplicationPause(false);
				Console.WriteLine("resumed");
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
		Stopwatch clock = Stopwatch.StartNew();
		int frames = (int)Math.Round(seconds / Step);
		for (int i = 1; i <= frames && !PlayerLoop.quitRequested; i++)
		{
			PlayerLoop.Frame(Step);
			int ahead = (int)(i * Step * 1000f - clock.ElapsedMilliseconds);
			if (ahead > 0)
			{
				Thread.Sleep(ahead);
			}
		}
	}
}
