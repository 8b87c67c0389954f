using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Intel.Manageability.Cim;

namespace ManageabilityStack
{
    /// <summary>Connection state of an AmtSystem. Monitored is the connected state under its other name.</summary>
    public enum AmtSystemObjState
    {
        DISCONNECTED,
        CONNECTING,
        CONNECTED,
        ERROR,
        Monitored = CONNECTED
    }

    /// <summary>Result of a call to the device; SUCCESS is 0, the others are the device's return values.</summary>
    public enum AmtCallStatus
    {
        SUCCESS = 0,
        INTERNAL_ERROR = 1,
        NOT_PERMITTED = 2,
        INVALID_PARAMETER = 36,
        INVALID_CODE = 2066,
        CALL_FAILED = -1
    }

    /// <summary>
    /// One managed PC, reached through its management firmware: WS-Management for the calls, the
    /// redirection port for the serial and IDE redirection sessions. Ports are settings; TLS takes the
    /// TLS ports.
    /// </summary>
    public class AmtSystem : IDisposable
    {
        public delegate void ObjectStateHandler(AmtSystem system);

        /// <summary>Raised off the UI thread each time State changes</summary>
        public event ObjectStateHandler OnStateChanged;

        public string HostName { get; private set; }
        public bool UseTls { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }
        public int HttpPort { get; set; }
        public int RedirectionPort { get; set; }
        public AmtSystemObjState State { get; private set; }

        /// <summary>Major version of the firmware, and the version as a number (8.1 for "8.1.20")</summary>
        public int AmtRev { get; private set; }
        public double CoreVersion { get; private set; }
        public bool IsMobile { get; private set; }

        public AmtRemoteControl Remote { get; private set; }
        public AmtRedirection Redirection { get; private set; }
        public AmtSecurityAdmin SecurityAdmin { get; private set; }
        public AmtUserConsent UserConsent { get; private set; }
        public AmtRedirectorWrapper RedirectorWrapper { get; private set; }

        /// <summary>The device's agent presence watchdog; null when the device has none</summary>
        public CimReference Watchdog { get; private set; }

        internal WsmanClient Wsman { get; private set; }

        public AmtSystem(string hostName, string user, string password, bool useTls)
        {
            HostName = hostName;
            User = user;
            Password = password;
            UseTls = useTls;
            HttpPort = useTls ? 16993 : 16992;
            RedirectionPort = useTls ? 16995 : 16994;
            State = AmtSystemObjState.DISCONNECTED;
        }

        /// <summary>Connects on a thread of its own: CONNECTING, then CONNECTED or ERROR</summary>
        public void Connect()
        {
            State = AmtSystemObjState.CONNECTING;
            new Thread(ConnectThread) { IsBackground = true, Name = "Connect " + HostName }.Start();
        }

        private void ConnectThread()
        {
            SetState(AmtSystemObjState.CONNECTING);
            try
            {
                Wsman = new WsmanClient(HostName, HttpPort, UseTls, User, Password);
                string version = Wsman.Get(WsmanClient.CimSchema + "CIM_SoftwareIdentity")["VersionString"];
                string[] parts = version.Split('.');
                AmtRev = Int32.Parse(parts[0]);
                CoreVersion = Double.Parse(parts[0] + "." + (parts.Length > 1 ? parts[1] : "0"), CultureInfo.InvariantCulture);
                int package = Int32.Parse(Wsman.Get(WsmanClient.CimSchema + "CIM_Chassis")["PackageType"]);
                IsMobile = package == 8 || package == 9 || package == 10 || package == 14;
                Remote = new AmtRemoteControl(this);
                Redirection = new AmtRedirection(this);
                SecurityAdmin = new AmtSecurityAdmin(this);
                UserConsent = AmtRev >= 6 ? new AmtUserConsent(this) : null;
                Watchdog = GetWatchdog();
                RedirectorWrapper = new AmtRedirectorWrapper(this);
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Information, "Connected to " + HostName, "Firmware " + version);
                SetState(AmtSystemObjState.CONNECTED);
            }
            catch (Exception e)
            {
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Error, "Connection to " + HostName + " failed", e.Message);
                SetState(AmtSystemObjState.ERROR);
            }
        }

        /// <summary>The device's agent presence watchdog when a Get of it succeeds; null when the device has none</summary>
        private CimReference GetWatchdog()
        {
            string resourceUri = WsmanClient.AmtSchema + "AMT_AgentPresenceWatchdog";
            try
            {
                return new CimReference(resourceUri, "DeviceID", Wsman.Get(resourceUri)["DeviceID"]);
            }
            catch (WsmanException)
            {
                return null;
            }
        }

        public void Disconnect()
        {
            if (RedirectorWrapper != null)
            {
                RedirectorWrapper.Close();
            }
            State = AmtSystemObjState.DISCONNECTED;
            ThreadPool.QueueUserWorkItem(delegate { SetState(AmtSystemObjState.DISCONNECTED); });
        }

        /// <summary>The certificates the device showed over TLS; null without TLS or before a call</summary>
        public X509Certificate2[] GetTlsCertificates()
        {
            if (!UseTls || Wsman == null || Wsman.ServerCertificate == null)
            {
                return null;
            }
            return new X509Certificate2[] { Wsman.ServerCertificate };
        }

        public void Dispose()
        {
            Disconnect();
        }

        private void SetState(AmtSystemObjState state)
        {
            State = state;
            if (OnStateChanged != null)
            {
                OnStateChanged(this);
            }
        }
    }
}
