/*
 * Implements the MSMAPI MAPIMessagesEvents interface and keeps the AxMAPIMessages instance passed
 * to its constructor.
 */
#pragma warning disable 1591

namespace AxMSMAPI {


    public class AxMAPIMessagesEventMulticaster : MSMAPI.MAPIMessagesEvents {
        
        private AxMAPIMessages parent;
        
        public AxMAPIMessagesEventMulticaster(AxMAPIMessages parent) {
            this.parent = parent;
        }
    }
}
