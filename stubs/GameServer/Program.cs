// The game server stand-in: a console program on 127.0.0.1 that lets the client run.
// GameServer [--port N] [--http-port N] [--seed PATH]; commands on stdin: logout <loginName>, message <type> <text>, quit.
using System;
using System.IO;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 7100;
			int httpPort = 7101;
			string seed = Path.Combine(AppContext.BaseDirectory, "seed.json");
			for (int i = 0; i < args.Length; ++i)
			{
				string value = i + 1 < args.Length ? args[i + 1] : null;
				if (args[i] == "--port" && int.TryParse(value, out port)) ++i;
				else if (args[i] == "--http-port" && int.TryParse(value, out httpPort)) ++i;
				else if (args[i] == "--seed" && value != null) { seed = value; ++i; }
				else
				{
					Console.Error.WriteLine("usage: GameServer [--port N] [--http-port N] [--seed PATH]");
					return 2;
				}
			}

			// The game code's own log stays quiet; stderr carries the server's lines only.
			UnityEngine.Engine.Log = null;
			// The protocol's secrets live in the game's Global.
			global::Main.gGlobal = new Global();
			GameServer server = new GameServer(AccountStore.Load(seed));
			server.Start(port, httpPort);
			Console.Out.WriteLine("GameServer listening on 127.0.0.1:" + server.Port + ", server list http://127.0.0.1:" + server.HttpPort + "/");
			Console.Out.Flush();

			string line;
			while ((line = Console.In.ReadLine()) != null)
			{
				if (!server.Command(line))
					Environment.Exit(0);
			}
			// Stdin closed: keep serving.
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
