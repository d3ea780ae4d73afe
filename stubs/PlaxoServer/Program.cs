// Replacement for the Plaxo contact web service, which is gone: a console server on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace PlaxoServer
{
	/// <summary>
	/// PlaxoServer.exe PORT [DATAFILE]: serves the Plaxo REST calls on http://127.0.0.1:PORT/ until
	/// stopped. The contacts, accounts and clients are kept in DATAFILE (default: PlaxoServer.xml in
	/// the user's application data folder); a new file holds one test account.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if(args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: PlaxoServer.exe PORT [DATAFILE]");
				return 2;
			}
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PlaxoServer", "PlaxoServer.xml");

			PlaxoService service = new PlaxoService(dataFile);
			service.Start(port);
			Console.WriteLine("Plaxo replacement listening on http://127.0.0.1:" + port + "/ (data: " + dataFile + ")");
			Console.WriteLine("Test account: " + ContactStore.TestLogin + " / " + ContactStore.TestPassword);

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
			stop.WaitOne();
			service.Stop();
			return 0;
		}
	}
}
