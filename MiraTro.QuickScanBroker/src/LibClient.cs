/*
 * Receives broker messages inside a client process and passes the two kinds it understands to
 * handlers that the host registers. Because it derives from MarshalByRefObject, other processes
 * hold a proxy, and every call on that proxy runs here. HandleMessage switches on MessageType and
 * invokes the stored subscribe-request or scanner-state delegate. Set the handlers before
 * subscribing; until then, messages reach the empty defaults and are dropped.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Serialization;

namespace MiraTro.QuickScanBroker
{
    public abstract class AClient : MarshalByRefObject, IClient
    {
        public abstract string ClientName { get; set; }
        public abstract void HandleMessage(IMessage message);
        public abstract void SetSubscribeRequestHandler(SubscribeRequestDelegate subscribeRequestDelegate);
        public abstract void SetScannerStateChangeHandler(ScannerStateChangeDelegate scannerStateChangeDelegate);

        // Object never expires
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    [Serializable]
    public class Client : AClient, ISerializable
    {
        [NonSerialized] private string _clientName;

        public override string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; }
        }

        /// <summary>
        /// Both handler fields start as empty anonymous methods, so HandleMessage can be called
        /// before any Set call. Setting a handler to null makes the next matching message throw
        /// NullReferenceException.
        /// </summary>
        [NonSerialized]
        private SubscribeRequestDelegate _subscribeRequestDelegate = delegate { };

        [NonSerialized]
        private ScannerStateChangeDelegate _scannerStateChangeDelegate = delegate { };

        public override void HandleMessage(IMessage message)
        {
            // The cast below trusts the sender's MessageType. A message that reports
            // ScannerStateChange but is not a ScannerStateMessage throws InvalidCastException.
            switch (message.MessageType)
            {
                case MessageTypes.SubscribeRequest:
                    _subscribeRequestDelegate();
                    break;
                case MessageTypes.ScannerStateChange:
                    ScannerStateMessage scannerStateMessage = (ScannerStateMessage) message;
                    _scannerStateChangeDelegate(scannerStateMessage.Available, scannerStateMessage.Calibrated);
                    break;
                default:
                    throw new ArgumentException("The message is of an unexpected type.");
            }
        }

        /// <summary>
        /// Each Set method replaces the stored handler rather than adding to it, so only the last
        /// one set is called.
        /// </summary>
        public override void SetSubscribeRequestHandler(SubscribeRequestDelegate subscribeRequestDelegate)
        {
            _subscribeRequestDelegate = subscribeRequestDelegate;
        }

        public override void SetScannerStateChangeHandler(ScannerStateChangeDelegate scannerStateChangeDelegate)
        {
            _scannerStateChangeDelegate = scannerStateChangeDelegate;
        }

        /// <summary>
        /// Writes no values into info. The fields are also NonSerialized, so none of this object's
        /// state travels by serialization.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
