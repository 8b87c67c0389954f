/*
 * Watches the target's wireless port by polling it over WS-Management every WATCH_INTERVAL
 * milliseconds on a background thread, and sets its link preference on another. A session counter
 * ties each polling loop to the start call that launched it. Every BeginStart or BeginStop
 * increments the counter, and a loop exits once its captured number no longer matches. State
 * changes go to the OnStateChanged delegate, while connection and preference outcomes go to the
 * two events. All of these can fire on background threads.
 */
using System;
using System.Threading;
using Intel.Management.Wsman;
using Intel.Wsman.Scripting;

namespace KVMControlApplication
{
    /// <summary>
    /// The wireless link preference of the target's wireless port: the firmware (ME) or the host's OS.
    /// Other is any value the port reports besides those two.
    /// </summary>
    public enum LINK_PREFERENCE
    {
        /// <summary>
        /// The numeric values are sent to SetLinkPreference and parsed back from LinkPreference, so
        /// they must match the port's codes.
        /// </summary>
        Other = 0,
        ME = 1,
        Host = 2
    }

    /// <summary>What ConnectionStateEventArgs reports: the wireless session started or ended.</summary>
    public enum ConnectionStateEvents
    {
        Connected,
        Disconnected
    }

    /// <summary>What PreferenceChangeEventArgs reports about a link preference change.</summary>
    public enum PreferenceChangeEvents
    {
        ChangeStarted,
        ChangeSucceeded,
        ChangeFailed
    }

    /// <summary>
    /// Watches the target's wireless port over WS-Management while a session runs: Running while the port's
    /// wireless is on, Ended when it is off or the watch stops. Sets the link preference.
    /// </summary>
    public class WirelessControl
    {
        /// <summary>
        /// Stopped holds only before the first start; after that the state moves among Starting,
        /// Running and Ended.
        /// </summary>
        public enum WirelessControlState
        {
            Stopped,
            Starting,
            Running,
            Ended
        }

        public delegate void StateChanged(WirelessControlState state);

        /// <summary>Told of every state change; one listener, assigned.</summary>
        public StateChanged OnStateChanged;

        public event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;
        public event EventHandler<PreferenceChangeEventArgs> PreferenceChanged;

        private const string WIFI_PORT_SERVICE = "SELECT * FROM AMT_WiFiPortConfigurationService";
        /// <summary>
        /// Milliseconds between polls.
        /// </summary>
        private const int WATCH_INTERVAL = 5000;

        private static WirelessControl _instance;
        private WirelessControlState _state = WirelessControlState.Stopped;
        private LINK_PREFERENCE _linkPreference = LINK_PREFERENCE.Other;
        /// <summary>
        /// Generation counter compared by each watch loop.
        /// </summary>
        private int _session;

        private WirelessControl()
        {
        }

        public static WirelessControl GetInstance()
        {
            lock (typeof(WirelessControl))
            {
                if (_instance == null)
                {
                    _instance = new WirelessControl();
                }
            }
            return _instance;
        }

        public WirelessControlState State
        {
            get { return _state; }
        }

        public LINK_PREFERENCE LinkPreference
        {
            get { return _linkPreference; }
        }

        /// <summary>Starts watching the wireless port; the callback gets the state reached.</summary>
        public void BeginStart(BeginRunHandle callback)
        {
            // Gives this run its own number. For example, a first start gets 1 and a second gets
            // 2, and the loop holding 1 exits at its next check.
            int session = Interlocked.Increment(ref _session);
            ChangeState(WirelessControlState.Starting);
            // A background thread does not keep the process alive after the windows close.
            new Thread(() => Watch(session, callback)) { IsBackground = true, Name = "Wireless watch" }.Start();
        }

        /// <summary>Stops watching; the callback gets the state reached.</summary>
        public void BeginStop(BeginRunHandle callback)
        {
            // The increment makes any running loop exit at its next check. A loop caught
            // mid-request leaves at the recheck without touching the state.
            Interlocked.Increment(ref _session);
            // A stopped or ended watch is left as it is, so no extra Ended change or Disconnected
            // event is raised.
            if (_state == WirelessControlState.Starting || _state == WirelessControlState.Running)
            {
                End();
            }
            if (callback != null)
            {
                // Runs synchronously on the caller's thread with the state now reached.
                callback(_state);
            }
        }

        /// <summary>Asks the port for a link preference; the change is reported through PreferenceChanged.</summary>
        public void SetPreference(LINK_PREFERENCE linkPreference)
        {
            // Raised on the caller's thread before the worker starts.
            RaisePreference(PreferenceChangeEvents.ChangeStarted);
            new Thread(() =>
            {
                bool done = false;
                try
                {
                    IManagedReference service = WsmanOperation.GetInstance().WsmanConnection.NewReference(WIFI_PORT_SERVICE);
                    IManagedInstance input = service.CreateMethodInput("SetLinkPreference");
                    input.SetProperty("LinkPreference", ((int)linkPreference).ToString());
                    // Success requires ReturnValue to be exactly "0". Any exception also counts as
                    // a failure.
                    done = service.InvokeMethod(input).GetProperty("ReturnValue").ToString() == "0";
                }
                catch (Exception)
                {
                }
                if (done)
                {
                    // Stored before the events so the Connected event below carries the new
                    // preference.
                    _linkPreference = linkPreference;
                }
                RaisePreference(done ? PreferenceChangeEvents.ChangeSucceeded : PreferenceChangeEvents.ChangeFailed);
                if (done)
                {
                    RaiseConnection(ConnectionStateEvents.Connected);
                }
            }) { IsBackground = true, Name = "Wireless link preference" }.Start();
        }

        private void Watch(int session, BeginRunHandle callback)
        {
            try
            {
                WatchLoop(session, callback);
            }
            catch (InvalidOperationException)
            {
                // A listener's window was gone
            }
        }

        private void WatchLoop(int session, BeginRunHandle callback)
        {
            while (session == _session)
            {
                // If the request fails, these defaults apply, so one failed poll counts as
                // wireless off and ends the watch.
                bool enabled = false;
                LINK_PREFERENCE preference = LINK_PREFERENCE.Other;
                try
                {
                    IManagedInstance port = WsmanOperation.GetInstance().WsmanConnection.NewReference(WIFI_PORT_SERVICE).Get();
                    enabled = port.GetProperty("WirelessEnabled").ToString() == "true";
                    int value;
                    // Codes outside the enum fall back to Other; for example, 5 reads as Other.
                    if (int.TryParse(port.GetProperty("LinkPreference").ToString(), out value) && Enum.IsDefined(typeof(LINK_PREFERENCE), value))
                    {
                        preference = (LINK_PREFERENCE)value;
                    }
                }
                catch (Exception)
                {
                }
                // A stop or restart during the request makes this result stale, so the loop leaves
                // before changing any state.
                if (session != _session)
                {
                    break;
                }
                if (!enabled)
                {
                    End();
                }
                else if (_state != WirelessControlState.Running || preference != _linkPreference)
                {
                    _linkPreference = preference;
                    ChangeState(WirelessControlState.Running);
                    RaiseConnection(ConnectionStateEvents.Connected);
                }
                // The callback is called once, after the first completed poll, with Running or
                // Ended.
                if (callback != null)
                {
                    callback(_state);
                    callback = null;
                }
                // A disabled port ends this loop; watching again needs a new BeginStart.
                if (!enabled)
                {
                    break;
                }
                Thread.Sleep(WATCH_INTERVAL);
            }
        }

        private void End()
        {
            // Taken before ChangeState overwrites the state, so Disconnected is raised only for a
            // session that was Running.
            bool wasRunning = (_state == WirelessControlState.Running);
            ChangeState(WirelessControlState.Ended);
            if (wasRunning)
            {
                RaiseConnection(ConnectionStateEvents.Disconnected);
            }
        }

        private void ChangeState(WirelessControlState state)
        {
            _state = state;
            // Copying to a local keeps the delegate from becoming null between the check and the
            // call.
            StateChanged listener = OnStateChanged;
            if (listener != null)
            {
                listener(state);
            }
        }

        private void RaiseConnection(ConnectionStateEvents connectionState)
        {
            // The same local-copy pattern applies to ConnectionStateChanged, and the current
            // _linkPreference goes into each event.
            EventHandler<ConnectionStateEventArgs> handler = ConnectionStateChanged;
            if (handler != null)
            {
                handler(this, new ConnectionStateEventArgs(connectionState, _linkPreference));
            }
        }

        private void RaisePreference(PreferenceChangeEvents preferenceEvent)
        {
            EventHandler<PreferenceChangeEventArgs> handler = PreferenceChanged;
            if (handler != null)
            {
                handler(this, new PreferenceChangeEventArgs(preferenceEvent));
            }
        }
    }
}
