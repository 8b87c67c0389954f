/*
 * Holds the application's connection and session settings as one process-wide object made of five
 * nested settings groups, each itself a lazily created single instance. GetInstance creates the
 * outer object on first use, and its constructor fetches the group instances, so every
 * Configuration reference and every direct group GetInstance call share the same mutable state.
 * The nested enums pair each value with a Portuguese display Description and an AttributeEnumOrder
 * number, so code that reads those attributes can list and sort the choices. The certificate group
 * reads a PEM file from disk each time its subject or certificate object is requested.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Text;
namespace Intel.Manageability.KVM
{
    public class Configuration
    {
        public const string FullScreen = "Tela Cheia";

        #region definition of enumerators

        /// <summary>
        /// The underlying integers are what RFBSettings.ColorLevel stores, and they do not rise in
        /// the same order as the AttributeEnumOrder numbers, so sort by the attribute and not by
        /// the value.
        /// </summary>
        [Description("Nível de Cor")]
        public enum COLOR_LEVEL
        {
            [Description("Todas as cores disponíveis"), AttributeEnumOrder(1)]
            COLOR_LEVEL_FULL = 135174,
            [Description("Médio (32768 cores)"), AttributeEnumOrder(2)]
            COLOR_LEVEL_MEDIUM = 135173,
            [Description("Baixo (256 cores)"), AttributeEnumOrder(3)]
            COLOR_LEVEL_LOW = 198659,
            [Description("Muito baixo (8 cores)"), AttributeEnumOrder(4)]
            COLOR_LEVEL_VERY_LOW = 5197634,
        }

        /// <summary>
        /// ZRLE has order 1 and is also the value the RFBSettings constructor starts with.
        /// </summary>
        [Description("Codificação")]
        public enum ENCODING_TYPE
        {
            [Description("ZRLE"), AttributeEnumOrder(1)]
            ENCODING_TYPE_ZRLE = 16,
            [Description("Raw"), AttributeEnumOrder(2)]
            ENCODING_TYPE_RAW = 0
        }

        /// <summary>
        /// Value type grouping KVM state, opt-in flag, visible screen, two timeouts, a link policy
        /// flag and an RFB password; as a struct it is copied on assignment, so changing a copy
        /// leaves the source unchanged.
        /// </summary>
        public struct KVMCapabilities
        {
            public KVM_STATE kvmState;
            public bool optInPolicyEnable;
            public VISIBLE_SCREEN visibleScreen;
            public uint tcpSessionTimeout;
            public uint optInPolicyTimeout;
            public bool linkPolicyEnable;
            public string rfbPassword;
        }

        /// <summary>
        /// BasicSettings starts with KVM_PORT_MODE_DEFAULT.
        /// </summary>
        [Description("KVM Port Mode")]
        public enum KVM_PORT_MODE
        {
            [Description("Porta padrão"), AttributeEnumOrder(1)]
            KVM_PORT_MODE_DEFAULT = 0,
            [Description("Portas de redirecionamento"), AttributeEnumOrder(2)]
            KVM_PORT_MODE_REDIRECTION = 1
        }

        /// <summary>
        /// Here the order numbers start at 0 and equal the underlying values, so sorting by either
        /// gives the same sequence; WSMANSettings starts in KVM_STATE_DISABLED.
        /// </summary>
        [Description("Estado do KVM")]
        public enum KVM_STATE
        {
            [Description("Habilitar KVM Somente Porta Padrão"), AttributeEnumOrder(0)]
            KVM_DEFAULT_PORT_ENABLE_ONLY = 0,
            [Description("Habilitar KVM Somente Portas de Redirecionamento"), AttributeEnumOrder(1)]
            KVM_REDIRECTION_ENABLE_ONLY = 1,
            [Description("Habilitar KVM"), AttributeEnumOrder(2)]
            KVM_STATE_ENABLE = 2,
            [Description("Desabilitar KVM"), AttributeEnumOrder(3)]
            KVM_STATE_DISABLED = 3
        }

        /// <summary>
        /// These members carry no Description or AttributeEnumOrder, so attribute lookups on them
        /// find nothing.
        /// </summary>
        public enum KVM_VIEWER_STATES
        {
            KVM_VIEWER_READY,
            KVM_VIEWER_CONNECTED,
            KVM_VIEWER_CONNECTING
        }

        /// <summary>
        /// Values are 0 and 1, while WSMANSettings keeps opt-in as a bool that starts true.
        /// </summary>
        [Description("Estado das Políticas Opt-In")]
        public enum OPT_IN_POLICY
        {
            [Description("Desabilitar Opt-In"), AttributeEnumOrder(1)]
            OPT_IN_POLICY_DISABLE = 0,
            [Description("Habilitar Opt-In"), AttributeEnumOrder(2)]
            OPT_IN_POLICY_ENABLE = 1
        }

        /// <summary>
        /// Order numbers are 1 and 3 with no 2, so sorting still puts power-up first, but the
        /// numbers are not list positions.
        /// </summary>
        [Description("Controle Remoto")]
        public enum REMOTE_CONTROL_OPERATION
        {
            [Description("Ligar"), AttributeEnumOrder(1)]
            REMOTE_CONTROL_OPERATION_POWER_UP = 2,
            [Description("Resetar"), AttributeEnumOrder(3)]
            REMOTE_CONTROL_OPERATION_RESET = 10
        }

        /// <summary>
        /// Underlying values 0 to 2 match the monitor numbers in the descriptions, while the order
        /// numbers run 1 to 3.
        /// </summary>
        [Description("Monitor Visível Padrão")]
        public enum VISIBLE_SCREEN
        {
            [Description("Monitor 0"), AttributeEnumOrder(1)]
            VISIBLE_SCREEN_DEFAULT_SCREEN = 0,
            [Description("Monitor 1"), AttributeEnumOrder(2)]
            VISIBLE_SCREEN_EXTERNAL_SCREEN = 1,
            [Description("Monitor 2"), AttributeEnumOrder(3)]
            VISIBLE_SCREEN_EXTERNAL_SCREEN2 = 2
        }

        #endregion

        #region members
        #region configuration groups

        /// <summary>
        /// Each field is set once in the private constructor to its group's shared instance, so it
        /// points at the same object a direct call to that group's GetInstance returns.
        /// </summary>
        BasicSettings _basic;
        CertificateSettings _certificate;
        ProxySettings _proxy;
        RFBSettings _rfb;
        WSMANSettings _wsman;

        /// <summary>
        /// Getter-only, so the group object cannot be swapped, but its properties are mutable and
        /// any change is seen by every holder.
        /// </summary>
        public BasicSettings Basic
        {
            get { return _basic; }
        }

        public CertificateSettings Certificate
        {
            get { return _certificate; }
        }

        public ProxySettings Proxy
        {
            get { return _proxy; }
        }

        public RFBSettings RFB
        {
            get { return _rfb; }
        }

        public WSMANSettings WSMAN
        {
            get { return _wsman; }
        }

        /// <summary>
        /// Initialized before the constructor body runs; as a WinForms AutoCompleteStringCollection
        /// it can serve as a text box's autocomplete source, and its entries last as long as the
        /// singleton.
        /// </summary>
        public AutoCompleteStringCollection NamesCollection = new AutoCompleteStringCollection();
        #endregion
        #endregion

        #region constructors

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance; each group GetInstance call
        /// here creates that group on first use or returns the existing one.
        /// </summary>
        private Configuration()
        {
            _basic = BasicSettings.GetInstance();
            _certificate = CertificateSettings.GetInstance();
            _proxy = ProxySettings.GetInstance();
            _rfb = RFBSettings.GetInstance();
            _wsman = WSMANSettings.GetInstance();
        }
        #endregion

        #region private static members

        /// <summary>
        /// Null until the first GetInstance call, then holds the one instance for the rest of the
        /// process.
        /// </summary>
        private static Configuration _configuration = null;
        #endregion

        #region methods

        public static Configuration GetInstance()
        {
            // The null check and creation run under a lock on the Configuration type object, so
            // two threads making the first call at once still create only one instance; the return
            // reads the field after it has been set.
            lock (typeof(Configuration))
            {
                if (_configuration == null)
                {
                    _configuration = new Configuration();
                }
            }

            return _configuration;
        }
        #endregion

        #region inner classes
        #region basic settings

        /// <summary>
        /// Host, credentials and transport flags for the connection; all strings start empty and
        /// all flags false.
        /// </summary>
        public class BasicSettings
        {
            // default names and passwords
            private const string DEFAULT_USERNAME = "admin";
            private const string DEFAULT_PASSWORD = "admin";
            private string _amtHost;
            private string _rfbPassword;
            private string _amtUsername;
            private string _amtPassword;
            private bool _tlsEnable;
            private bool _ciraEnable;
            private bool _windowsAuthentication;
            private KVM_PORT_MODE _portMode;

            private static BasicSettings _instance = null;

            /// <summary>
            /// Creates the instance on the first call and returns that same object afterwards; this
            /// method takes no lock itself, so its first call is only serialized when it runs
            /// inside Configuration.GetInstance.
            /// </summary>
            public static BasicSettings GetInstance()
            {
                if (_instance == null)
                {
                    _instance = new BasicSettings();
                }

                return _instance;
            }

            /// <summary>
            /// Strings start as String.Empty rather than null, so callers can compare against
            /// String.Empty or concatenate without null checks until something assigns null.
            /// </summary>
            private BasicSettings()
            {
                _amtHost = String.Empty;
                _rfbPassword = String.Empty;
                _amtUsername = String.Empty;
                _amtPassword = String.Empty;
                _tlsEnable = false;
                _ciraEnable = false;
                _windowsAuthentication = false;
                _portMode = KVM_PORT_MODE.KVM_PORT_MODE_DEFAULT;
            }

            #region basic properties

            public string AmtHost
            {
                get { return _amtHost; }
                set { _amtHost = value; }
            }

            public string RFBPassword
            {
                get { return _rfbPassword; }
                set { _rfbPassword = value; }
            }
            public string AmtUsername
            {
                get { return _amtUsername; }
                set { _amtUsername = value; }
            }

            public string AmtPassword
            {
                get { return _amtPassword; }
                set { _amtPassword = value; }
            }

            #endregion

            public bool TlsEnable
            {
                get { return _tlsEnable; }
                set { _tlsEnable = value; }
            }

            public bool CIRAEnable
            {
                get { return _ciraEnable; }
                set { _ciraEnable = value; }
            }

            public bool WindowsAuthentication
            {
                get { return _windowsAuthentication; }
                set { _windowsAuthentication = value; }
            }

            /// <summary>
            /// Stored as given; an integer cast to KVM_PORT_MODE that matches no member is kept as
            /// is.
            /// </summary>
            public KVM_PORT_MODE PortMode
            {
                get { return _portMode; }
                set { _portMode = value; }
            }
        }
        #endregion

        #region certificate settings

        /// <summary>
        /// Holds certificate file paths and a password; the subject and certificate-object
        /// properties parse the personal certificate file anew on every read.
        /// </summary>
        public class CertificateSettings
        {
            // certificate settings
            private string _rootCertificate;
            /// <summary>
            /// A file path, not certificate content: PersonalCertificateSubject and
            /// PersonalCertificateObj pass it to File.ReadAllText.
            /// </summary>
            private string _personalCertificate;
            private string _personalCertificatePwd;

            private static CertificateSettings _certificateSettings = null;

            private CertificateSettings()
            {
                _rootCertificate = String.Empty;
                _personalCertificate = String.Empty;
                _personalCertificatePwd = String.Empty;
            }

            /// <summary>
            /// Same lazy single-instance pattern as the other groups: created on the first call,
            /// reused after.
            /// </summary>
            public static CertificateSettings GetInstance()
            {
                if (_certificateSettings == null)
                {
                    _certificateSettings = new CertificateSettings();
                }

                return _certificateSettings;
            }

            public string RootCertificate
            {
                get { return _rootCertificate; }
                set { _rootCertificate = value; }
            }

            public string PersonalCertificate
            {
                get { return _personalCertificate; }
                set { _personalCertificate = value; }
            }

            /// <summary>
            /// Returns null when no path is set or the file holds no PEM certificate header. Only
            /// String.Empty is caught, so a null path reaches File.ReadAllText and throws, and a
            /// missing or unreadable file also throws out of this getter.
            /// </summary>
            public string PersonalCertificateSubject
            {
                get
                {
                    if (PersonalCertificate == String.Empty)
                        return null;

                    string content = File.ReadAllText(PersonalCertificate);

                    int index = content.IndexOf("-----BEGIN CERTIFICATE-----");

                    if (index == -1)
                        return null;

                    // Text before the header is dropped so the parser sees the PEM block first;
                    // for a file with attribute lines and then -----BEGIN CERTIFICATE-----, index
                    // lands on the header and everything from there to the end is kept.
                    string bufferContent = content.Substring(index);

                    // The ASCII bytes of the PEM text go to X509Certificate2, which throws a
                    // CryptographicException if it cannot parse them.
                    X509Certificate2 Certificate = new X509Certificate2(Encoding.ASCII.GetBytes(bufferContent));

                    // Only the subject is kept, so the certificate's handle is released at once.
                    using (Certificate)
                    {
                        return Certificate.Subject;
                    }
                }
            }

            /// <summary>
            /// Same lookup as PersonalCertificateSubject, but the certificate is returned
            /// undisposed; each read builds a new object, which the caller owns and must dispose.
            /// </summary>
            public X509Certificate2 PersonalCertificateObj
            {
                get
                {
                    if (PersonalCertificate == String.Empty)
                        return null;

                    string content = File.ReadAllText(PersonalCertificate);

                    int index = content.IndexOf("-----BEGIN CERTIFICATE-----");

                    if (index == -1)
                        return null;

                    string bufferContent = content.Substring(index);

                    X509Certificate2 Certificate = new X509Certificate2(Encoding.ASCII.GetBytes(bufferContent));

                    return Certificate;
                }
            }

            public string PersonalCertificatePwd
            {
                get { return _personalCertificatePwd; }
                set { _personalCertificatePwd = value; }
            }
        }
        #endregion

        #region proxy settings

        /// <summary>
        /// Host, port and credentials for an HTTP proxy and a SOCKS proxy, each with its own
        /// default port.
        /// </summary>
        public class ProxySettings
        {
            /// <summary>
            /// Ports are ushort, so any value from 0 to 65535 can be stored; these defaults hold
            /// until a caller sets the port.
            /// </summary>
            public const ushort DEFAULT_PROXY_HTTP_PORT = 8080;
            public const ushort DEFAULT_PROXY_SOCKS_PORT = 8090;

            private string _proxyHostHttp;
            private ushort _proxyPortHttp;
            private string _proxyUsernameHttp;
            private string _proxyPasswordHttp;
            private string _proxyHostSocks;
            private ushort _proxyPortSocks;
            private string _proxyUsernameSocks;
            private string _proxyPasswordSocks;


            private static ProxySettings _proxySettings = null;

            private ProxySettings()
            {
                _proxyHostHttp = String.Empty;
                _proxyUsernameHttp = String.Empty;
                _proxyPasswordHttp = String.Empty;
                _proxyPortHttp = DEFAULT_PROXY_HTTP_PORT;

                _proxyHostSocks = String.Empty;
                _proxyUsernameSocks = String.Empty;
                _proxyPasswordSocks = String.Empty;
                _proxyPortSocks = DEFAULT_PROXY_SOCKS_PORT;
            }

            public static ProxySettings GetInstance()
            {
                if (_proxySettings == null)
                {
                    _proxySettings = new ProxySettings();
                }

                return _proxySettings;
            }

            public string ProxyHostHttp
            {
                get { return _proxyHostHttp; }
                set { _proxyHostHttp = value; }
            }

            public ushort ProxyPortHttp
            {
                get { return _proxyPortHttp; }
                set { _proxyPortHttp = value; }
            }

            public string ProxyUsernameHttp
            {
                get { return _proxyUsernameHttp; }
                set { _proxyUsernameHttp = value; }
            }

            public string ProxyPasswordHttp
            {
                get { return _proxyPasswordHttp; }
                set { _proxyPasswordHttp = value; }
            }


            public string ProxyHostSocks
            {
                get { return _proxyHostSocks; }
                set { _proxyHostSocks = value; }
            }

            public ushort ProxyPortSocks
            {
                get { return _proxyPortSocks; }
                set { _proxyPortSocks = value; }
            }

            public string ProxyUsernameSocks
            {
                get { return _proxyUsernameSocks; }
                set { _proxyUsernameSocks = value; }
            }

            public string ProxyPasswordSocks
            {
                get { return _proxyPasswordSocks; }
                set { _proxyPasswordSocks = value; }
            }

            /// <summary>
            /// Host and port in "host:port" form, or an empty string when no HTTP host is set.
            /// </summary>
            public string FullProxyNameHttp
            {
                get
                {
                    return BuildProxyURL(_proxyHostHttp, _proxyPortHttp);
                }
            }

            /// <summary>
            /// Same rule as FullProxyNameHttp, built from the SOCKS host and port.
            /// </summary>
            public string FullProxyNameSocks
            {
                get
                {
                    return BuildProxyURL(_proxyHostSocks, _proxyPortSocks);
                }
            }


            /// <summary>
            /// Returns String.Empty when the host is String.Empty, whatever the port; otherwise it
            /// joins host, colon and port, so host "h" with 8080 gives "h:8080". A null host passes
            /// the check and C# concatenation treats it as empty, giving ":8080".
            /// </summary>
            private string BuildProxyURL(string proxyHost, ushort proxyPort)
            {
                if (proxyHost == String.Empty)
                    return String.Empty;

                return proxyHost + ":" + proxyPort;
            }
        }

        #endregion

        #region RFB settings

        /// <summary>
        /// Session stream options: encoding, colour level, two feature flags and a license key.
        /// </summary>
        public class RFBSettings
        {
            private static RFBSettings _instance = null;

            private ENCODING_TYPE _encoding;
            private COLOR_LEVEL _colorLevel;
            private string _licenseKey;

            public static RFBSettings GetInstance()
            {
                if (_instance == null)
                {
                    _instance = new RFBSettings();
                }

                return _instance;
            }

            /// <summary>
            /// Defaults are ZRLE and full colour; the two auto-properties are not set here and so
            /// start false.
            /// </summary>
            private RFBSettings()
            {
                _encoding = ENCODING_TYPE.ENCODING_TYPE_ZRLE;
                _colorLevel = COLOR_LEVEL.COLOR_LEVEL_FULL;
                _licenseKey = String.Empty;
            }

            public ENCODING_TYPE Encoding
            {
                get { return _encoding; }
                set { _encoding = value; }
            }

            public COLOR_LEVEL ColorLevel
            {
                get { return _colorLevel; }
                set { _colorLevel = value; }
            }

            /// <summary>
            /// Auto-property with a compiler-provided backing field; it starts false.
            /// </summary>
            public bool EnableRelativePointerMonitoring { get; set; }

            public bool UseScancodeExtension { get; set; }

            /// <summary>
            /// Starts as String.Empty and is stored as given, with no format check.
            /// </summary>
            public string LicenseKey
            {
                get { return _licenseKey; }
                set { _licenseKey = value; }
            }
        }
        #endregion

        #region wsman settings

        /// <summary>
        /// KVM state, opt-in, session timeout and visible screen, kept in one shared instance.
        /// </summary>
        public class WSMANSettings
        {
            private static WSMANSettings _instance = null;

            private KVM_STATE _kvmState;
            private bool _optInEnable;
            private uint _sessionTimeout;
            private VISIBLE_SCREEN _screenType;

            public static WSMANSettings GetInstance()
            {
                if (_instance == null)
                {
                    _instance = new WSMANSettings();
                }

                return _instance;
            }

            /// <summary>
            /// Starts with KVM disabled, opt-in on, session timeout 0 and the default monitor;
            /// these values hold until a caller overwrites them.
            /// </summary>
            private WSMANSettings()
            {
                _kvmState = KVM_STATE.KVM_STATE_DISABLED;
                _optInEnable = true;
                _sessionTimeout = 0;
                _screenType = VISIBLE_SCREEN.VISIBLE_SCREEN_DEFAULT_SCREEN;
            }

            public VISIBLE_SCREEN ScreenType
            {
                get { return _screenType; }
                set { _screenType = value; }
            }

            public KVM_STATE KVMState
            {
                get { return _kvmState; }
                set { _kvmState = value; }
            }

            /// <summary>
            /// Starts true in the constructor, unlike the other flags in these groups, which start
            /// false.
            /// </summary>
            public bool OPTINPolicy
            {
                get { return _optInEnable; }
                set { _optInEnable = value; }
            }

            /// <summary>
            /// A uint, so negative values cannot be stored; the starting value is 0.
            /// </summary>
            public uint SessionTimeout
            {
                get { return _sessionTimeout; }
                set { _sessionTimeout = value; }
            }

        }
        #endregion
        #endregion
    }
}
