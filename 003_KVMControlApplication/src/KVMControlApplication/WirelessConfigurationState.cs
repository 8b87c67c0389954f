/*
 * Holds what the wireless window shows, kept as three values: a control state, the link preference
 * and a status message. Each value raises its own event whenever it is set. The single instance is
 * created on first GetInstance and subscribes to WirelessControl's connection and preference
 * events. WirelessControl raises those events from its worker threads and from BeginStop's caller,
 * so these setters and their listeners run on those threads too. If a session already runs at
 * creation time, a Connected event is replayed so the values start out matching it.
 */
using System;

namespace KVMControlApplication
{
    /// <summary>
    /// What the wireless configuration window shows, kept from WirelessControl's events: whether a link
    /// preference can be chosen, the current preference and a message.
    /// </summary>
    public class WirelessConfigurationState
    {
        /// <summary>
        /// DISABLE means no session, ENABLE means a preference can be chosen, and
        /// OPERATION_IN_PROGRESS means a change is pending.
        /// </summary>
        public enum WIRELESS_CONTROL_STATE
        {
            DISABLE,
            ENABLE,
            OPERATION_IN_PROGRESS
        }

        public delegate void StateChange(WIRELESS_CONTROL_STATE state);
        public delegate void LinkPreferenceChanged(LINK_PREFERENCE linkPreference);
        public delegate void MessageChange(string message);

        public event StateChange OnStateChanged;
        public event LinkPreferenceChanged OnPreferenceChanged;
        public event MessageChange OnMessageChanged;

        private static WirelessConfigurationState _instance;
        /// <summary>
        /// These values hold until WirelessControl reports a connection or preference event.
        /// </summary>
        private WIRELESS_CONTROL_STATE _state = WIRELESS_CONTROL_STATE.DISABLE;
        private LINK_PREFERENCE _linkPreference = LINK_PREFERENCE.Other;
        private string _message = "Sessão wireless não iniciada";

        private WirelessConfigurationState()
        {
            // Subscribing here means only the first GetInstance call wires the handlers, because
            // the constructor runs once.
            WirelessControl.GetInstance().ConnectionStateChanged += new EventHandler<ConnectionStateEventArgs>(WirelessControl_ConnectionStateChanged);
            WirelessControl.GetInstance().PreferenceChanged += new EventHandler<PreferenceChangeEventArgs>(WirelessControl_PreferenceChanged);
            // A session that runs already is shown as it is
            if (WirelessControl.GetInstance().State == WirelessControl.WirelessControlState.Running)
                WirelessControl_ConnectionStateChanged(this, new ConnectionStateEventArgs(ConnectionStateEvents.Connected, WirelessControl.GetInstance().LinkPreference));
        }

        public static WirelessConfigurationState GetInstance()
        {
            // The lock makes lazy creation happen once even with concurrent callers.
            lock (typeof(WirelessConfigurationState))
            {
                if (_instance == null)
                {
                    _instance = new WirelessConfigurationState();
                }
            }
            return _instance;
        }

        /// <summary>Setting it, even to the same value, tells the listeners.</summary>
        public WIRELESS_CONTROL_STATE WirelessControlState
        {
            get { return _state; }
            set
            {
                _state = value;
                // Listeners run synchronously on the setter's thread.
                if (OnStateChanged != null) OnStateChanged(value);
            }
        }

        public LINK_PREFERENCE LinkPreference
        {
            get { return _linkPreference; }
            set
            {
                _linkPreference = value;
                if (OnPreferenceChanged != null) OnPreferenceChanged(value);
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                if (OnMessageChanged != null) OnMessageChanged(value);
            }
        }

        private void WirelessControl_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            if (e.ConnectionState == ConnectionStateEvents.Connected)
            {
                // The state is set last, so listeners reacting to ENABLE already see the new
                // preference and message.
                LinkPreference = e.LinkPreference;
                Message = "Sessão wireless em execução. Preferência de link: " + e.LinkPreference;
                WirelessControlState = WIRELESS_CONTROL_STATE.ENABLE;
            }
            else
            {
                Message = "Sessão wireless encerrada";
                WirelessControlState = WIRELESS_CONTROL_STATE.DISABLE;
            }
        }

        private void WirelessControl_PreferenceChanged(object sender, PreferenceChangeEventArgs e)
        {
            switch (e.LinkPreferenceEvent)
            {
                // A success leaves the state alone because SetPreference follows a success with a
                // Connected event, which sets ENABLE through the handler above.
                case PreferenceChangeEvents.ChangeStarted:
                    Message = "Alterando a preferência de link...";
                    WirelessControlState = WIRELESS_CONTROL_STATE.OPERATION_IN_PROGRESS;
                    break;
                case PreferenceChangeEvents.ChangeSucceeded:
                    Message = "Preferência de link alterada";
                    break;
                // No Connected event follows a failure, so ENABLE is restored here to allow
                // another attempt.
                case PreferenceChangeEvents.ChangeFailed:
                    Message = "Não foi possível alterar a preferência de link";
                    WirelessControlState = WIRELESS_CONTROL_STATE.ENABLE;
                    break;
            }
        }
    }
}
