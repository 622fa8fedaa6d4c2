// Stand-in for the game's server: starts the HTTP front (server list, login) and the TCP session on 127.0.0.1.
using System;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		int httpPort = GameServer.DefaultHttpPort;
		int tcpPort = GameServer.DefaultTcpPort;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--http")
			{
				httpPort = int.Parse(args[i + 1]);
			}
			else if (args[i] == "--tcp")
			{
				tcpPort = int.Parse(args[i + 1]);
			}
		}
		GameServer server = new GameServer(httpPort, tcpPort);
		server.Start();
		Console.WriteLine("game server on 127.0.0.1: http " + httpPort + ", tcp " + tcpPort);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
