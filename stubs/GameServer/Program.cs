// Stand-in for the game's web server: the console program. Its first argument is the address to
// listen on (loopback only), by default http://127.0.0.1:8090/.
using System;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
			Server.Start(prefix);
			Console.WriteLine("Game server stand-in listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
