// Replacement for the support-center web service, which is gone: a console server on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace SupportCenterServer
{
	/// <summary>
	/// SupportCenterServer.exe PORT [FOLDER]: answers the support-center SOAP calls on
	/// http://127.0.0.1:PORT/ (any path, e.g. /SupportCenterService.asmx) until stopped. Each report
	/// is kept in FOLDER\e-mail\time\ (default: SupportCenterServer\Reports in the user's application
	/// data folder). The settings QueryConfigs returns are read from SupportCenterServer.configs.txt
	/// beside the program.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if(args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: SupportCenterServer.exe PORT [FOLDER]");
				return 2;
			}
			string folder = args.Length > 1 ? args[1] : Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SupportCenterServer", "Reports");
			string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SupportCenterServer.configs.txt");

			SupportService service = new SupportService(folder, configFile);
			service.Start(port);
			Console.WriteLine("Support-center replacement listening on http://127.0.0.1:" + port + "/SupportCenterService.asmx (reports: " + folder + ")");
			Console.WriteLine("Test account: " + SupportService.TestEmail + " / upload code " + SupportService.TestUploadCode);

			ManualResetEvent stop = new ManualResetEvent(false);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
			stop.WaitOne();
			service.Stop();
			return 0;
		}
	}
}
