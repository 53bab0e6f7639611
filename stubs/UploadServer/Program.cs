// Stand-in upload server, started as: UploadServer.exe <port> [receive folder]
// It serves on 127.0.0.1:<port>, reads uploadserver.json beside the program and puts the dictations into
// the receive folder (default: "received" beside the program) until ENTER is pressed (or, without console input, until it is ended).
using System;
using System.IO;
using System.Threading;

namespace UploadServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: UploadServer.exe <port> [receive folder]");
				return 1;
			}
			string baseDir = AppDomain.CurrentDomain.BaseDirectory;
			string receiveFolder = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(baseDir, "received");
			var server = new Server(Path.Combine(baseDir, "uploadserver.json"), receiveFolder);
			server.Start(port);
			Console.WriteLine("press ENTER to stop");
			if (Console.ReadLine() == null)
			{
				// no console input (started in the background): serve until the process is ended
				Thread.Sleep(Timeout.Infinite);
			}
			server.Stop();
			return 0;
		}
	}
}
