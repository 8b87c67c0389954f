/*
 * Holds one WS-Management connection to an AMT host, with its settings taken from the
 * Configuration singleton, and offers static helpers that run KVM and remote-control operations.
 * Each helper turns exceptions into an int result and error text. GetInstance builds the
 * connection on the first call and re-reads every setting on each later call, so a configuration
 * change takes effect at the next access. The Invoke helpers pass the work to RemoteControlWsman
 * and KVMWsman, return 0 on success and nonzero on failure, and report the message through the ref
 * err parameter. Each helper has a delegate type with the same signature.
 */
using System;
using System.Linq;
using Intel.Management.Wsman;
using Intel.Manageability.KVM;
using static Intel.Manageability.KVM.Configuration;
using System.Windows.Forms;

namespace KVMControlApplication
{
    /// <summary>
    /// Singleton: callers get the object only through GetInstance, because the constructor is
    /// private.
    /// </summary>
    public class WsmanOperation
    {
        /// <summary>
        /// Created at most once, under the type lock in GetInstance.
        /// </summary>
        private static WsmanOperation _instance;
        /// <summary>
        /// Set up by the constructor and updated in place by UpdateSettings, so all callers share
        /// the same connection object.
        /// </summary>
        private WsmanConnection _wsmanConnection;

        #region Constructors

        /// <summary>
        /// Runs only from GetInstance, on the first call.
        /// </summary>
        private WsmanOperation()
        {
            try
            {
                _wsmanConnection = new WsmanConnection();
                if (!Configuration.GetInstance().Basic.AmtHost.Contains(":"))
                    _wsmanConnection.Address = Configuration.GetInstance().Basic.TlsEnable ?
                        "https://" + Configuration.GetInstance().Basic.AmtHost + ":16993/wsman" :
                        "http://" + Configuration.GetInstance().Basic.AmtHost + ":16992/wsman";
                else
                    _wsmanConnection.Address = Configuration.GetInstance().Basic.TlsEnable ?
                        "https://[" + Configuration.GetInstance().Basic.AmtHost + "]:16993/wsman" :
                        "http://[" + Configuration.GetInstance().Basic.AmtHost + "]:16992/wsman";
                // With Windows authentication the username and password are blanked and the scheme
                // is Negotiate. Otherwise the configured AMT credentials are used with Digest.
                _wsmanConnection.Username = Configuration.GetInstance().Basic.WindowsAuthentication ? "" : Configuration.GetInstance().Basic.AmtUsername;
                _wsmanConnection.Password = Configuration.GetInstance().Basic.WindowsAuthentication ? "" : Configuration.GetInstance().Basic.AmtPassword;
                _wsmanConnection.AuthenticationScheme = Configuration.GetInstance().Basic.WindowsAuthentication ? "Negotiate" : "Digest";

                // The proxy is set only when CIRA is enabled; turning CIRA off later clears the
                // proxy address when the settings are applied again.
                if (Configuration.GetInstance().Basic.CIRAEnable)
                {
                    _wsmanConnection.Options.ProxyAddress = "http://" + Configuration.GetInstance().Proxy.ProxyHostHttp + ":" +
                        Configuration.GetInstance().Proxy.ProxyPortHttp;
                    // Proxy credentials are set only when both the username and the password are
                    // non-empty; if either is empty, neither is assigned here.
                    if (Configuration.GetInstance().Proxy.ProxyUsernameHttp != string.Empty && Configuration.GetInstance().Proxy.ProxyPasswordHttp != string.Empty)
                    {
                        _wsmanConnection.Options.ProxyUser = Configuration.GetInstance().Proxy.ProxyUsernameHttp;
                        _wsmanConnection.Options.ProxyPassword = Configuration.GetInstance().Proxy.ProxyPasswordHttp;
                    }
                }

                // The client certificate is assigned whatever the TLS or CIRA setting is.
                _wsmanConnection.Options.ClientCertificate = Configuration.GetInstance().Certificate.PersonalCertificateObj;
            }
            catch (UriFormatException ex)
            {
                // A UriFormatException skips every setting after the point where it was thrown and
                // shows an error box. The constructor still returns, so the singleton exists with
                // partial settings.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Invalid Host", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies the same settings as the constructor to the existing connection. Unlike the
        /// constructor, it also clears the proxy address when CIRA is off.
        /// </summary>
        private void UpdateSettings()
        {
            try
            {
                if (!Configuration.GetInstance().Basic.AmtHost.Contains(":"))
                    _wsmanConnection.Address = Configuration.GetInstance().Basic.TlsEnable ?
                        "https://" + Configuration.GetInstance().Basic.AmtHost + ":16993/wsman" :
                        "http://" + Configuration.GetInstance().Basic.AmtHost + ":16992/wsman";
                else
                    _wsmanConnection.Address = Configuration.GetInstance().Basic.TlsEnable ?
                        "https://[" + Configuration.GetInstance().Basic.AmtHost + "]:16993/wsman" :
                        "http://[" + Configuration.GetInstance().Basic.AmtHost + "]:16992/wsman";
                _wsmanConnection.Username = Configuration.GetInstance().Basic.WindowsAuthentication ? "" : Configuration.GetInstance().Basic.AmtUsername;
                _wsmanConnection.Password = Configuration.GetInstance().Basic.WindowsAuthentication ? "" : Configuration.GetInstance().Basic.AmtPassword;
                _wsmanConnection.AuthenticationScheme = Configuration.GetInstance().Basic.WindowsAuthentication ? "Negotiate" : "Digest";

                if (Configuration.GetInstance().Basic.CIRAEnable)
                {
                    _wsmanConnection.Options.ProxyAddress = "http://" + Configuration.GetInstance().Proxy.ProxyHostHttp + ":" +
                        Configuration.GetInstance().Proxy.ProxyPortHttp;
                    if (Configuration.GetInstance().Proxy.ProxyUsernameHttp != string.Empty && Configuration.GetInstance().Proxy.ProxyPasswordHttp != string.Empty)
                    {
                        _wsmanConnection.Options.ProxyUser = Configuration.GetInstance().Proxy.ProxyUsernameHttp;
                        _wsmanConnection.Options.ProxyPassword = Configuration.GetInstance().Proxy.ProxyPasswordHttp;
                    }
                }
                else
                {
                    // Without CIRA the requests go straight to the host, not through a proxy set before.
                    _wsmanConnection.Options.ProxyAddress = string.Empty;
                }

                _wsmanConnection.Options.ClientCertificate = Configuration.GetInstance().Certificate.PersonalCertificateObj;
            }
            catch (UriFormatException ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Invalid Host", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// The lock on the type object makes creation and refresh happen one caller at a time. The
        /// first call constructs the object, and each later call runs UpdateSettings before
        /// returning the shared instance.
        /// </summary>
        public static WsmanOperation GetInstance()
        {
            lock (typeof(WsmanOperation))
            {
                try
                {
                    if (_instance == null)
                    {
                        _instance = new WsmanOperation();
                    }
                    else
                        _instance.UpdateSettings();
                }
                catch (Exception err) { throw err; }
            }

            return _instance;
        }

        /// <summary>
        /// Exposes the connection through its interface so callers can issue their own requests.
        /// </summary>
        public Intel.Management.Wsman.IWsmanConnection WsmanConnection
        {
            get { return _wsmanConnection; }
        }

        /// <summary>
        /// Goes through GetInstance, so the settings are refreshed before the query. Get sends the
        /// request, and connection or lookup failures propagate to the caller.
        /// </summary>
        public string GetCoreVersion()
        {
            IManagedReference coreVersionRef = WsmanOperation.GetInstance()._wsmanConnection.NewReference("SELECT * FROM CIM_SoftwareIdentity WHERE InstanceID='AMT FW Core Version'");
            IManagedInstance coreVersionInstance = coreVersionRef.Get();
            return coreVersionInstance.GetProperty("VersionString").ToString();
        }

        public int GetNumberOfScreens()
        {
            // Reads the SecIO service instance; this also refreshes the settings through
            // GetInstance.
            IManagedReference secIOService = WsmanOperation.GetInstance()._wsmanConnection.NewReference("SELECT * FROM IPS_SecIOService WHERE Name='SecIO'");
            IManagedInstance secIOServiceInstance = secIOService.Get();
            // The value is parsed as an int when present. A non-numeric value makes int.Parse
            // throw, and a firmware version string that Version cannot parse throws too.
            IWsmanItem numberOfScreens = secIOServiceInstance.GetProperty("NumberOfScreens");
            if (numberOfScreens.IsNull)
            {
                // When the service leaves NumberOfScreens null, the count is inferred from the
                // firmware version: below 8.0 gives 2, otherwise 3, comparing the version's
                // numbers, so "10.0" counts as above "8.0".
                if (new Version(GetCoreVersion()) < new Version(8, 0))
                    return 2;
                else
                    return 3;
            }
            else
                return int.Parse(numberOfScreens.ToString());
        }


        public delegate int InvokeRemoteControl_D(REMOTE_CONTROL_OPERATION rco,
                                                          ref string err);

        /// <summary>
        /// The operation's status value is cast to int, so 0 means success here. Any exception
        /// returns 1.
        /// </summary>
        public static int InvokeRemoteControl(REMOTE_CONTROL_OPERATION rco, ref string err)
        {
            int ret = 0;
            try
            {
                ret = (int)RemoteControlWsman.ExecuteRemoteControl(rco);
            }
            catch (WsmanConnectionException ex)
            {
                // A connection exception sets err only when its inner exception is a WebException.
                // Otherwise ret becomes 1 and err keeps its earlier value.
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                ret = 1;
            }
            catch (System.Exception ex)
            {
                ret = 1;
                err = ex.Message;
            }
            return ret;
        }

        public delegate int InvokeChangeDefaultScreen_D(ref string err);

        /// <summary>
        /// Calls the overload without arguments, so the library picks the screen to switch to.
        /// </summary>
        public static int InvokeChangeDefaultScreen(ref string err)
        {
            int ret = 0;
            try
            {
                ret = KVMWsman.ChangeDefaultScreen();
            }
            catch (WsmanConnectionException ex)
            {
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                ret = 1;
            }
            catch (System.Exception ex)
            {
                ret = 1;
                err = ex.Message;
            }
            return ret;
        }

        public delegate int InvokeSetDefaultScreen_D(VISIBLE_SCREEN defaultScreen,
                                                         ref string err);

        /// <summary>
        /// Passes the chosen screen to the library; the return value and error handling are the
        /// same as in InvokeChangeDefaultScreen.
        /// </summary>
        public static int InvokeSetDefaultScreen(VISIBLE_SCREEN defaultScreen, ref string err)
        {
            int ret = 0;
            try
            {
                ret = KVMWsman.ChangeDefaultScreen(defaultScreen);
            }
            catch (WsmanConnectionException ex)
            {
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                ret = 1;
            }
            catch (System.Exception ex)
            {
                ret = 1;
                err = ex.Message;
            }
            return ret;
        }

        public delegate int InvokeGetCapabilities_D(out KVMCapabilities capabilitiesOUT,
                                                        ref string err);

        public static int InvokeGetCapabilities(out KVMCapabilities capabilitiesOUT, ref string err)
        {
            // Assigned first so the out parameter has a value on every path, including the catch
            // blocks.
            capabilitiesOUT = new KVMCapabilities();
            int ret = 0;
            try
            {
                ret = KVMWsman.GetCapabilities(out capabilitiesOUT);
            }
            catch (WsmanConnectionException ex)
            {
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                ret = 1;
            }
            catch (System.Exception ex)
            {
                ret = 1;
                err = ex.Message;
            }

            return ret;
        }

        public delegate int InvokeSetCapabilities_D(KVMCapabilities capabilitiesIN,
                                                        ref string err);

        /// <summary>
        /// Writes the capabilities, then enables the ports for the requested kvmState. The result
        /// is nonzero if either step fails or throws.
        /// </summary>
        public static int InvokeSetCapabilities(KVMCapabilities capabilitiesIN, ref string err)
        {
            int ret = 0;
            try
            {
                ret = KVMWsman.SetCapabilities(capabilitiesIN);
                // The KVM ports are enabled only after the settings were written, and either
                // failure is the result.
                if (ret == 0)
                    ret = (int)KVMWsman.EnableKVMPorts(capabilitiesIN.kvmState);
            }
            catch (WsmanConnectionException ex)
            {
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                ret = 1;
            }
            catch (System.Exception ex)
            {
                ret = 1;
                err = ex.Message;
            }

            // A failure that left err empty gets a hint to check that KVM is enabled in the
            // firmware setup.
            if (ret != 0 && string.IsNullOrEmpty(err))
            {
                // Example: a connection exception without a WebException inner exception sets ret
                // to 1 and leaves err empty, so the caller receives this hint.
                err = "Make sure that KVM is enabled in the MEBX";
            }
            return ret;
        }

        /// <summary>
        /// Gets system power state
        /// </summary>
        /// <returns>power state</returns>
        public static RemoteControlWsman.PowerState GetSystemPowerState(ref string err)
        {
            // Never throws to the caller. Any failure returns PowerState.Unknown, and err is set
            // when a message is available.
            try
            {
                return RemoteControlWsman.GetSystemPowerState();
            }
            catch (WsmanConnectionException ex)
            {
                if (ex.InnerException != null && ex.InnerException is System.Net.WebException)
                    err = ex.InnerException.Message;
                return RemoteControlWsman.PowerState.Unknown;
            }
            catch (System.Exception ex)
            {
                err = ex.Message;
                return RemoteControlWsman.PowerState.Unknown;
            }
        }

        #endregion

    }
}
