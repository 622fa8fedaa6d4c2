using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Runs the tests in a home folder of their own, so that PlayerPrefs and saved files start empty on
/// every run and the player's own saves are left alone.
/// </summary>
static class TestHome
{
	[ModuleInitializer]
	internal static void Use()
	{
		string home = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		Directory.CreateDirectory(home);
		Environment.SetEnvironmentVariable("HOME", home);
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(home, true);
	}
}
