using System;
using Intel.Manageability.KVM;

namespace KVMControlApplication {
    /// <summary>
    /// Class thats contains the connection state event raised when the 
    /// control is in the process or connecting state.
    /// </summary>
    public class ConnectionStateEventArgs : EventArgs {
        private ConnectionStateEvents _connectionStateEvent;
        private LINK_PREFERENCE _linkPreference;

        public ConnectionStateEventArgs(ConnectionStateEvents connectionStateEvent, LINK_PREFERENCE linkPreference) {
            _connectionStateEvent = connectionStateEvent;
            _linkPreference = linkPreference;
        }

        public ConnectionStateEvents ConnectionState {
            get {
                return _connectionStateEvent;
            }
        }

        /// <summary>
        /// Link preference that was in effect when this connection state was raised.
        /// </summary>
        public LINK_PREFERENCE LinkPreference {
            get {
                return _linkPreference;
            }
        }
    }
}
