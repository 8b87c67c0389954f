/*
 * Wraps a native KVM library through P/Invoke and turns its callbacks into managed configuration
 * lookups and readable status messages. KVMInit passes the native side a delegate that fills a
 * ConnectionInfo record from the Configuration singleton, then registers a second delegate that
 * receives connection status codes. That status delegate maps each code to a Portuguese message
 * and raises the static OnStatusCallback event. The remaining public methods forward straight to
 * the native exports and return their integer result. All state is static, so there is a single
 * set of callbacks per process.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Intel.Manageability.KVM
{
    /// <summary>
    /// Holds only static members; the delegates it hands to native code live in static fields and
    /// are replaced on every KVMInit call.
    /// </summary>
    public class KVMLibSDK
    {

        #region Constants

        /// <summary>
        /// Shared by every DllImport below, so all exports must come from this one library.
        /// </summary>
        private const string KVMSharedlibrary = "KVMLib.dll";
        /// <summary>
        /// Length of each inline string buffer in ConnectionInfo; a value longer than the buffer is
        /// cut to fit when marshaled.
        /// </summary>
        private const int MAX_STRING_FIELD_SIZE = 256;

        #endregion

        #region Declarations

        /// <summary>
        /// doGetConnectionInfo chooses 16995 when TLS is enabled in configuration and 16994
        /// otherwise.
        /// </summary>
        private enum AMT_PORTS
        {
            NON_SECURE = 16994,
            SECURE = 16995
        }

        
        /// <summary>
        /// The native side reports these as plain integers, so the numbering (Disconnected = 1,
        /// then 2 through 10 in declaration order) decides which message is shown; inserting or
        /// reordering members shifts every later value.
        /// </summary>
        public enum ConnectionStatus
        {
            Disconnected = 1,
            DisconnectedSessionManagerFailed,
            DisconnectedTLSFailed,
            DisconnectedSocksError,
            DisconnectedSocksAuthFailed,
            DisconnectedAuditLogFullOrLocked,
            DisconnectedInvalidParameter,
            DisconnectedAuthFailed,
            DisconnectedClientBusy,
            DisconnectedUnsupported,
        };


        public delegate void StatusCallback(string statusReason);
        /// <summary>
        /// Called by the native library to fill a ConnectionInfo in place; doGetConnectionInfo is
        /// the implementation wired in by KVMInit.
        /// </summary>
        public delegate void getConnectionInfo(ref ConnectionInfo s);
        /// <summary>
        /// Receives a status code plus client id from native code; KVMStatusCallback always returns
        /// 0 to it.
        /// </summary>
        public delegate int getStatusCallback(ConnectionStatus status, uint clientID);
        /// <summary>
        /// Raised with the message text chosen for a recognised status; nothing is raised when
        /// there are no subscribers.
        /// </summary>
        public static event StatusCallback OnStatusCallback;


        #endregion

        #region Variables

        /// <summary>
        /// Kept in a static field so the delegate stays reachable after KVMInit returns while the
        /// native library still holds a pointer to it.
        /// </summary>
        private static getConnectionInfo _info;
        /// <summary>
        /// Kept static for the same reason as _info, because native code may invoke it at any later
        /// time.
        /// </summary>
        private static getStatusCallback _statusCallback;

        #endregion

        #region Imports
        /// <summary>
        /// Sequential layout with Pack = 1 makes field order and size the binary contract with the
        /// native struct, so fields must not be reordered or retyped.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ConnectionInfo
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String host;
            public ushort host_port;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String user;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String pwd;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String proxy;
            public ushort proxy_port;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String proxy_user;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String proxy_pwd;
            /// <summary>
            /// Not assigned by doGetConnectionInfo, so it keeps whatever value the native caller
            /// supplied.
            /// </summary>
            public UInt32 clientID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_STRING_FIELD_SIZE)]
            public String domain;
        };


        /// <summary>
        /// Receives certificate paths or data plus the connection-info delegate; its integer result
        /// is returned unchanged by KVMInit.
        /// </summary>
        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern int KVM_Init(String root_cert, String personal_cert, String personal_pwd, getConnectionInfo p);

        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern int KVM_Deinit();

        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern int KVM_SetCertificates(String root_cert, String personal_cert, String personal_pwd);

        /// <summary>
        /// The port is passed by reference, and KVMStart passes the caller's variable straight
        /// through.
        /// </summary>
        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern int KVM_Start(ref ushort port);

        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern int KVM_Stop();

        [DllImport(KVMSharedlibrary, CallingConvention = CallingConvention.Cdecl)]
        static private extern void KVM_RegisterStatusCallback(getStatusCallback statusCallback);

        /// <summary>
        /// Every field is read fresh from Configuration on each call, so configuration changes
        /// apply to the next connection the native side sets up.
        /// </summary>
        protected static void doGetConnectionInfo(ref ConnectionInfo info)
        {
            // Set the target's address
            info.host = Configuration.GetInstance().Basic.AmtHost;
            // Determine which port to use
            info.host_port = ((Configuration.GetInstance().Basic.TlsEnable) ? (ushort)KVMLibSDK.AMT_PORTS.SECURE : (ushort)KVMLibSDK.AMT_PORTS.NON_SECURE);

            // Set target's credentials
            info.user = Configuration.GetInstance().Basic.AmtUsername;
            info.pwd = Configuration.GetInstance().Basic.AmtPassword;

            // Assume no domain is required
            info.domain = String.Empty;

            // Verify if domain parsing is needed
            String user = Configuration.GetInstance().Basic.AmtUsername;
            // The check uses a second read of AmtUsername while the split uses info.user; both
            // come from the same getter. For example, "CORP\alice" gives domain "CORP" and user
            // "alice". For "a\b\c" only the first two pieces are kept, and a trailing backslash as
            // in "CORP\" leaves the user empty.
            if (!String.IsNullOrEmpty(user) && user.Contains(@"\"))
            {
                // Prepare to obtain the username and the domain
                String[] parsed = info.user.Split(new char[] { '\\' });

                // Store the parsed data
                info.user = parsed[1];
                info.domain = parsed[0];
            }
            
            // Check if tunneling is required

                if (Configuration.GetInstance().Basic.CIRAEnable)
                {
                    // Set the proxy's address
                    info.proxy = Configuration.GetInstance().Proxy.ProxyHostSocks;
                    // Set the proxy's port
                    info.proxy_port = Configuration.GetInstance().Proxy.ProxyPortSocks;
                    // Set the proxy's credentials
                    info.proxy_user = Configuration.GetInstance().Proxy.ProxyUsernameSocks;
                    info.proxy_pwd = Configuration.GetInstance().Proxy.ProxyPasswordSocks;

                }
                else
                {
                    // Provide empty values for proxy information
                    info.proxy = String.Empty;
                    // wariness, KVMViewer still needs ProxyPortSocks value for establish non tunneling connection
                    info.proxy_port = Configuration.GetInstance().Proxy.ProxyPortSocks;
                    info.proxy_user = String.Empty;
                    info.proxy_pwd = String.Empty;
                }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The -1 is always overwritten by the native result. The status callback is created and
        /// registered even when KVM_Init reports failure, and calling this again replaces both
        /// stored delegates.
        /// </summary>
        public static int KVMInit(String root_cert, String personal_cert, String personal_pwd)
        {
            // Prepare the return code
            int ret = -1;

            // Create the KVM information request delegate
            _info = new getConnectionInfo(doGetConnectionInfo);

            // Call native initialization routine
            ret = KVM_Init(root_cert, personal_cert, personal_pwd, _info);

            // Create the KVM status callback delegate
            _statusCallback = new getStatusCallback(KVMStatusCallback);

            // Register status callback
            KVM_RegisterStatusCallback(_statusCallback);

            // Return the status
            return ret;
        }

        /// <summary>
        /// Returns 0 on every path: with no subscribers it returns at once, and a code outside the
        /// listed cases returns from the default branch without raising the event.
        /// </summary>
        protected static int KVMStatusCallback(ConnectionStatus status, uint clientID)
        {
            // See if the event can be forwarded to a consumer
            if (OnStatusCallback != null)
            {
                // Prepare to obtain the status reason
                String reason = String.Empty;

                // Disconnected and DisconnectedUnsupported both direct the user to the remote
                // machine's KVM settings and suggest the redirection ports instead of the default
                // one.
                switch (status)
                {
                    case ConnectionStatus.Disconnected:
                        {
                            reason = "Máquina remota não está disponível ou o KVM está desabilitado. Favor verificar se o KVM está habilitado em Configurações de Máquina > Editar configurações KVM da máquina remota. Também tente utilizar as portas de redirecionamento ao invés da porta padrão.";
                            break;
                        }
                    case ConnectionStatus.DisconnectedSessionManagerFailed:
                        {
                            reason = "Autenticação de redirecionamento falhou";
                            break;
                        }
                    case ConnectionStatus.DisconnectedSocksAuthFailed:
                        {
                            reason = "Autenticação SOCKS falhou";
                            break;
                        }
                    case ConnectionStatus.DisconnectedSocksError:
                        {
                            reason = "Falha ao estabelecer uma conexão SOCKS";
                            break;
                        }
                    case ConnectionStatus.DisconnectedTLSFailed:
                        {
                            reason = "Falha ao estabelecer uma conexão TLS";
                            break;
                        }
                    case ConnectionStatus.DisconnectedAuditLogFullOrLocked:
                        {
                            reason = "Operação falhou pois o log de auditoria está cheio ou trancado";
                            break;
                        }
                    case ConnectionStatus.DisconnectedInvalidParameter:
                        {
                            reason = "Desconectado devido a um parâmetro inválido";
                            break;
                        }
                    case ConnectionStatus.DisconnectedAuthFailed:
                        {
                            reason = "Desconectado pois a autenticação falhou";
                            break;
                        }
                    case ConnectionStatus.DisconnectedClientBusy:
                        {
                            reason = "Desconectado pois já existe uma sessão aberta com o cliente";
                            break;
                        }
                    case ConnectionStatus.DisconnectedUnsupported:
                        {
                            reason = "O KVM está desabilitado na máquina remota. Favor verificar as opções em Configurações de Máquina > Editar configurações KVM da máquina remota. Também tente utilizar as portas de redirecionamento ao invés da porta padrão.";
                            break;
                        }
                    // Covers any integer from native code that is not one of the ten declared
                    // values, including 0.
                    default:
                        // Ignore
                        return 0;
                }

                // Forward the reason
                OnStatusCallback(reason);
            }

            // Return the status
            return 0;
        }

        /// <summary>
        /// Returns the native result unchanged; the initial -1 never reaches the caller.
        /// </summary>
        public static int KVMDeinit()
        {
            // Prepare the return code
            int ret = -1;

            // Call native method
            ret = KVM_Deinit();

            // Return the status
            return ret;
        }

        /// <summary>
        /// Lets certificates be changed after KVMInit without supplying the connection-info
        /// delegate again.
        /// </summary>
        public static int KVMSetCertificates(String root_cert, String personal_cert, String personal_pwd)
        {
            // Prepare the return code
            int ret = -1;

            // Call native method
            ret = KVM_SetCertificates(root_cert, personal_cert, personal_pwd);

            // Return the status
            return ret;
        }

        /// <summary>
        /// Forwards the caller's port variable by reference and returns the native result
        /// unchanged.
        /// </summary>
        public static int KVMStart(ref ushort port)
        {
            // Prepare the return code
            int ret = -1;

            // Call native method
            ret = KVM_Start(ref port);

            // Return the status
            return ret;
        }

        /// <summary>
        /// Returns KVM_Stop's result; the delegates stay stored and registered after stopping.
        /// </summary>
        public static int KVMStop()
        {
            // Prepare the return code
            int ret = -1;

            // Call native method
            ret = KVM_Stop();

            // Return the status
            return ret;
        }

        #endregion
    }
}
