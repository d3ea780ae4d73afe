using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace ElmeRen.SPI.Core.IPC
{
    /// <summary>
    /// Client end of a named pipe to a local pipe server. Each message travels as one
    /// length-prefixed UTF-8 string (BinaryWriter/BinaryReader framing), so one Write is answered
    /// by one Read.
    /// </summary>
    public class ClientPipeConnection
    {
        #region Private Fields

        /// <summary>
        /// How long Connect waits for the server end before it throws a TimeoutException.
        /// </summary>
        private const int ConnectTimeout = 5000;

        private readonly NamedPipeClientStream _pipe;
        private BinaryReader _reader;
        private BinaryWriter _writer;

        #endregion

        #region Constructors

        public ClientPipeConnection(string pipeName)
        {
            _pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
        }

        #endregion

        #region Public Methods

        public void Connect()
        {
            _pipe.Connect(ConnectTimeout);
            _reader = new BinaryReader(_pipe, Encoding.UTF8, true);
            _writer = new BinaryWriter(_pipe, Encoding.UTF8, true);
        }

        public void Write(string message)
        {
            _writer.Write(message);
            _writer.Flush();
        }

        public string Read()
        {
            return _reader.ReadString();
        }

        public void Close()
        {
            _pipe.Close();
        }

        #endregion
    }
}
