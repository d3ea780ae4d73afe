/*
 * Acts as the broker between one scanning server and any number of client processes over .NET
 * Remoting IPC. The server calls SubscribeServer, which also asks every client listed in a
 * connection file to resubscribe. Clients subscribe through SendMessageToServer, which records
 * them in DictClients and on disk and sends them the last known scanner state. Client requests go
 * to the subscribed server, and server broadcasts go to the subscribed clients, each on its own
 * BackgroundWorker so callers do not wait for handlers to finish. The last scanner state is kept
 * in static fields so that new clients can be told it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using MiraTro.Components.Branding;
using MiraTro.Components.Logging;

namespace MiraTro.QuickScanBroker
{
    public class SharedComponent : MarshalByRefObject
    {
        private const string ClassName = "SharedComponent";
        /// <summary>
        /// Extension of the per-client connection files in the broker folder;
        /// RequestClientsResubscribe finds clients by this pattern.
        /// </summary>
        private const string ConnectionFileExtension = ".qsc";

        public const string MainServerPortName = "QuickScanBroker";
        public const string MainServerSharedComponentName = "SharedComponent";

        private static readonly DirectoryInfo QuickScanBrokerDataDir = new DirectoryInfo(ccNameFactory.QUICKSCANBROKER_FOLDER);

        /// <summary>
        /// The one subscribed server. It is null until SubscribeServer succeeds, and while it is
        /// null, client requests are dropped and broadcasts reach no one.
        /// </summary>
        private IServer Server;
        /// <summary>
        /// Holds the last scanner state seen in any ScannerStateChange broadcast. The field is
        /// static, so every SharedComponent in the process shares it, and it is false until the
        /// first broadcast.
        /// </summary>
        private static bool ScanningEnabled;
        private static bool ScannerIsCalibrated;

        private static SharedComponent SharedComponentInstance;

        /// <summary>
        /// Creates the proxy on first use and caches it. Activator.GetObject does not contact the
        /// broker, so a missing broker shows up only as a RemotingException on the first remote
        /// call.
        /// </summary>
        public static SharedComponent Instance
        {
            get
            {
                if (SharedComponentInstance == null)
                {
                    RegisterChannelIfNeeded();
                    SharedComponentInstance = (SharedComponent)Activator.GetObject(typeof(SharedComponent), "ipc://QuickScanBroker/SharedComponent");
                }
                return SharedComponentInstance;
            }
        }

        /// <summary>
        /// Messages are passed by reference, so Quick Scan calls back into the process that sent
        /// them. A process that hosts no IPC channel yet (the main program) gets one on a port of
        /// its own.
        /// </summary>
        private static void RegisterChannelIfNeeded()
        {
            // Any IpcChannel already registered in this process is enough, and a second
            // registration is skipped.
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
            {
                if (channel is IpcChannel)
                {
                    return;
                }
            }
            IDictionary properties = new Hashtable();
            // For a process with id 4242, the port name is QuickScanBrokerClient4242, which keeps
            // ports distinct between processes.
            properties["portName"] = MainServerPortName + "Client" + Process.GetCurrentProcess().Id;
            ChannelServices.RegisterChannel(new IpcChannel(properties, null, null), false);
        }

        public static string ServerAppName = "Quick Scan";

        /// <summary>
        /// Subscribed clients, keyed by ClientName. A client that subscribes under a name already
        /// present replaces the earlier entry.
        /// </summary>
        private readonly Dictionary<string, IClient> DictClients = new Dictionary<string, IClient>();

        /// <summary>
        /// Starts both loggers and makes sure the connection-file folder exists before any client
        /// file is written.
        /// </summary>
        public SharedComponent()
        {
            ccErrorLogger.startLogging(false, false, false, 0, Debugger.IsAttached);
            ccMessageLogger.startLogging(ccMessageLogger.ALL);
            CreateBrokerDirIfNeeded();
        }

        private static void CreateBrokerDirIfNeeded()
        {
            if (!QuickScanBrokerDataDir.Exists)
            {
                QuickScanBrokerDataDir.Create();
            }
        }

        public static bool ServerIsRunning
        {
            get
            {
                Process[] runningQuickScans = Process.GetProcessesByName(ccNameFactory.QUICKSCAN_PROCESS_NAME);
                // True when a process with the configured name is listed locally; otherwise it
                // falls back to a round trip to the broker.
                return runningQuickScans.Length > 0 || BrokerAnswers();
            }
        }

        /// <summary>
        /// Under Mono a Quick Scan started as "mono MiraTro.QuickScan.exe" is not listed by its
        /// name, but the broker it hosts answers while it runs.
        /// </summary>
        private static bool BrokerAnswers()
        {
            try
            {
                Instance.ToString();
                return true;
            }
            catch (RemotingException)
            {
                return false;
            }
        }

        public void SubscribeServer(IServer server)
        {
            // Accepts the first server, or a resubscription from a server with the same ServerID.
            // While one server is registered, a server with another ID is ignored without error.
            if ((Server == null) || (Server.ServerID == server.ServerID))
            {
                int retries = 0;
                bool bSuccess = false;
                while (bSuccess == false)
                {
                    try
                    {
                        if (server.ServerID != "")
                        {
                            Server = server;
                            // Server is set first, so any client that subscribes in response
                            // already finds a registered server and receives the state message.
                            RequestClientsResubscribe();
                            bSuccess = true;
                        }
                    }
                    catch (RemotingException ex)
                    {
                        ccErrorLogger.logError(ClassName, "SubscribeServer(IServer)", ex, "Failed to subscribe server on attempt #" + retries, false, true);
                        // Only the pipe-closing failure is retried, up to five more times, so
                        // there are at most six attempts and the log numbers the first one #0. Any
                        // other RemotingException, or a sixth failure, is rethrown to the caller.
                        if (ex.Message.Contains("Failed to write to an IPC Port: The pipe is being closed.") && retries < 5)
                        {
                            retries++;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
        }

        private void SubscribeClient(IClient client)
        {
            int retries = 0;
            bool bResult = false;
            while (bResult == false)
            {
                try
                {
                    // The client is recorded in memory and in its connection file before the state
                    // message is sent, so a server that subscribes later can still reach it
                    // through that file.
                    DictClients[client.ClientName] = client;
                    WriteClientConnectionInfoToDisk(client);
                    // Sends the last recorded state, which is false for both values before any
                    // broadcast. Nothing is sent while no server is subscribed, because
                    // IsServerRegistered then returns false.
                    BroadcastMessageToClient(Server, client, new ScannerStateMessage(ScanningEnabled, ScannerIsCalibrated));
                    bResult = true;
                }
                catch (RemotingException ex)
                {
                    ccErrorLogger.logError(ClassName, "SubscribeClient(IClient)", ex, "Failed to subscribe client on attempt #" + retries, false, true);
                    if (ex.Message.Contains("Failed to write to an IPC Port: The pipe is being closed.") && retries < 5)
                    {
                        retries++;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        private void UnsubscribeClient(IClient client)
        {
            try
            {
                // Reading ClientName is itself a remote call. If it fails with RemotingException,
                // the request ends quietly and DictClients is left as it was.
                string clientName = client.ClientName;
                UnsubscribeClient(clientName);
            }
            catch (RemotingException)
            {
                // Ignore... we don't need to throw up over this.
            }
        }

        private void UnsubscribeClient(string clientName)
        {
            try
            {
                // The client's connection file stays on disk, so a later server subscription will
                // still ask this client to resubscribe.
                DictClients.Remove(clientName);
            }
            catch (RemotingException)
            {
                // Ignore... we don't need to throw up over this.
            }
        }

        public static void StartServerProcess(IClient client)
        {
            // The connection file is written before launch, so that once the new server
            // subscribes, RequestClientsResubscribe finds this client and asks it to subscribe.
            WriteClientConnectionInfoToDisk(client);

            Process proc = new Process();

            FileInfo executingDLLFile = new FileInfo(Assembly.GetExecutingAssembly().Location);
            ccMessageLogger.logMessage(ccMessageLogger.INFO, "Attempting to start MiraTro.QuickScan.exe in directory '" + executingDLLFile.DirectoryName + "'.");
            ccMessageLogger.logToLogNow();
            // The executable is looked up beside this assembly, not on the PATH. The method
            // returns as soon as the process starts, without waiting for its broker to answer.
            string executable = Path.Combine(executingDLLFile.DirectoryName, ccNameFactory.QUICKSCAN_EXECUTABLE);

            proc.StartInfo = new ProcessStartInfo(executable);
            proc.StartInfo.UseShellExecute = true;
            proc.Start();
        }

        public static bool QuickScanProcessExists(bool inAnotherSessionOnly)
        {
            Process[] processes = Process.GetProcessesByName(ccNameFactory.QUICKSCAN_PROCESS_NAME);

            if (processes.Length == 0)
            {
                return false;
            }

            // Example: this process is in session 1 and the matching processes are in sessions 1
            // and 2. With inAnotherSessionOnly true the result is true because of session 2; with
            // only session 1 present it is false.
            if (!inAnotherSessionOnly)
            {
                return true;
            }

            Process thisProcess = Process.GetCurrentProcess();

            foreach (Process process in processes)
            {
                if (process.SessionId != thisProcess.SessionId)
                {
                    return true;
                }
            }

            return false;
        }

        public void SendMessageToServer(IClient client, IMessage message)
        {
            switch (message.MessageType)
            {
                // Subscription changes are handled here synchronously and never reach the server.
                case MessageTypes.SubscribeClient:
                    SubscribeClient(client);
                    break;
                case MessageTypes.UnsubscribeClient:
                    UnsubscribeClient(client);
                    break;
                default:
                    // While no server is subscribed, other requests are dropped silently.
                    // Otherwise they run on a BackgroundWorker, so the calling client does not
                    // wait for the server's handler.
                    if (Server != null)
                    {
                        BackgroundWorker messageThread = new BackgroundWorker();
                        messageThread.DoWork += messageThread_DoWork;
                        messageThread.RunWorkerAsync(message);
                    }
                    break;
            }
        }

        void messageThread_DoWork(object sender, DoWorkEventArgs e)
        {
            IMessage message = (IMessage)e.Argument;
            // Server is read when the worker runs, not when the request was queued.
            Server.HandleClientMessage(message);
        }

        public void BroadcastMessageToClient(IServer server, IClient client, IMessage message)
        {
            // Wraps one client in a temporary dictionary so it goes through the normal broadcast
            // path, including state recording and the server check.
            Dictionary<string, IClient> dictClient = new Dictionary<string, IClient>();
            dictClient.Add(client.ClientName, client);
            BroadcastMessageToClients(server, dictClient, message);
        }

        public void BroadcastMessageToClients(IServer server, IMessage message)
        {
            BroadcastMessageToClients(server, DictClients, message);
        }

        private void BroadcastMessageToClients(IServer server, Dictionary<string, IClient> clients, IMessage message)
        {
            // Record the scanner state in the broker for maintainence purposes.
            if (message.MessageType == MessageTypes.ScannerStateChange)
            {
                ScannerStateMessage scannerStateMessage = (ScannerStateMessage) message;
                ScanningEnabled = scannerStateMessage.Available;
                ScannerIsCalibrated = scannerStateMessage.Calibrated;
            }

            // The state above is recorded even when the calling server is not the registered one;
            // only delivery depends on this check.
            if (IsServerRegistered(server))
            {
                // Names are copied to a list first, so UnsubscribeClient can remove an entry
                // inside the loop without breaking the enumeration.
                List<string> clientNames = new List<string>(clients.Keys);

                foreach (string clientName in clientNames)
                {
                    try
                    {
                        // Each name is resolved against DictClients, and each delivery gets its
                        // own worker, so a slow or hung client does not hold up the rest. The
                        // broadcaster returns before any client has handled the message.
                        IClient client = DictClients[clientName];
                        BroadcastMessageArgs messageArgs = new BroadcastMessageArgs(client, message);
                        BackgroundWorker broadcastThread = new BackgroundWorker();
                        broadcastThread.DoWork += broadcastThread_DoWork;
                        broadcastThread.RunWorkerAsync(messageArgs);
                    }
                    catch (RemotingException)
                    {
                        UnsubscribeClient(clientName);
                    }
                }
            }
        }

        static void broadcastThread_DoWork(object sender, DoWorkEventArgs e)
        {
            BroadcastMessageArgs messageArgs = (BroadcastMessageArgs)e.Argument;
            messageArgs.Client.HandleMessage(messageArgs.Message);
        }

        private bool IsServerRegistered(IServer callingServer)
        {
            // False while no server is subscribed; otherwise the two IDs must match by ordinal
            // string equality.
            return ((Server != null) && (Server.ServerID == callingServer.ServerID));
        }

        private static void WriteClientConnectionInfoToDisk(IClient client)
        {
            // To be extra securely sure this exists...
            CreateBrokerDirIfNeeded();
            // Both paths are normalised and compared without regard to case, so a name that
            // resolves outside the broker folder is rejected. For example, ..\x would land in the
            // parent folder and a\b in a subfolder, so both throw ArgumentException before
            // anything is written.
            string brokerDir = Path.GetFullPath(QuickScanBrokerDataDir.FullName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string filepath = Path.GetFullPath(QuickScanBrokerDataDir.FullName + "\\" + client.ClientName + ConnectionFileExtension);
            string fileDir = Path.GetDirectoryName(filepath);
            if (fileDir == null || !string.Equals(fileDir.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), brokerDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The client name is not a valid connection file name.");
            }
            ccMessageLogger.logMessage(ccMessageLogger.INFO, "Attempting to write client connection info for " + client.ClientName + " to the file '" + filepath + "'.");
            ccMessageLogger.logToLogNow();
            // Any earlier file for the same name is deleted, so the file always holds only the
            // single line written below.
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
            StreamWriter streamWriter = new StreamWriter(filepath);
            streamWriter.WriteLine(client.ClientName + "," + client.ClientName);
            streamWriter.Close();
        }

        private static void RequestClientsResubscribe()
        {
            // Every connection file in the folder is tried, including those of clients that have
            // since exited.
            FileInfo[] clientInfoFiles = QuickScanBrokerDataDir.GetFiles("*" + ConnectionFileExtension);

            foreach (FileInfo clientInfoFile in clientInfoFiles)
            {
                ccMessageLogger.logMessage(ccMessageLogger.INFO, "Attempting to read client connection info from the file " + clientInfoFile.FullName + "'.");
                ccMessageLogger.logToLogNow();
                StreamReader streamReader = new StreamReader(clientInfoFile.FullName);

                string[] connectionInfo = new string[0];
                string line;
                if ((line = streamReader.ReadLine()) != null)
                {
                    connectionInfo = line.Split(",".ToCharArray());
                }
                streamReader.Close();

                // A file with no first line leaves connectionInfo empty and is skipped.
                if (connectionInfo.Length > 0)
                {
                    Client client = (Client) Activator.GetObject(typeof(Client), "ipc://" + connectionInfo[0] + "/" + connectionInfo[1]);
                    try
                    {
                        // The proxy does not contact the client until this call, so a client that
                        // has gone away fails here with RemotingException and is skipped. The
                        // state message follows so the client learns the current availability even
                        // before it resubscribes.
                        client.HandleMessage(new SubscribeRequestMessage(client));
                        client.HandleMessage(new ScannerStateMessage(ScanningEnabled, ScannerIsCalibrated));
                    }
                    catch (RemotingException)
                    {
                        // Ignore... we don't need to throw up over this.
                    }
                }
            }
        }

        public override object InitializeLifetimeService()
        {
            // Object never expires
            return null;
        }
    }

    /// <summary>
    /// Bundles the target client and the message into the single argument that RunWorkerAsync
    /// accepts.
    /// </summary>
    class BroadcastMessageArgs : EventArgs
    {
        readonly IClient _client;
        readonly IMessage _message;

        public BroadcastMessageArgs(IClient client, IMessage message)
        {
            _client = client;
            _message = message;
        }

        public IClient Client
        {
            get { return _client; }
        }

        public IMessage Message
        {
            get { return _message; }
        }
    }
}
