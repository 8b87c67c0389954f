/*
 * Hosts a RealVNC viewer control inside panelRemote and runs a KVM session to the configured AMT
 * host, either by connecting straight to the host (through a SOCKS proxy when CIRA is enabled) or
 * through a local redirection tunnel that KVMLibSDK opens on the loopback address. ChangedState
 * records the session state in _lastState and, from the previous state, decides the title, cursor,
 * menu enabling, error or closed-connection messages and the reconnect offer. Viewer and library
 * callbacks can arrive on other threads, so those handlers re-post themselves to the UI thread
 * with BeginInvoke before touching controls. Menus are built in code at construction and found
 * again later by Name or by Text, so those strings act as keys. Remote-control and visible-screen
 * commands run WS-Man calls asynchronously through delegate BeginInvoke, with the clicked item
 * disabled until the completion callback re-enables it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Intel.Wsman.Scripting;
using Intel.Manageability.KVM;
using KVM_VIEWER_STATES = Intel.Manageability.KVM.Configuration.KVM_VIEWER_STATES;
using KVM_PORT_MODE = Intel.Manageability.KVM.Configuration.KVM_PORT_MODE;
using COLOR_LEVEL = Intel.Manageability.KVM.Configuration.COLOR_LEVEL;
using REMOTE_CONTROL_OPERATION = Intel.Manageability.KVM.Configuration.REMOTE_CONTROL_OPERATION;
using VISIBLE_SCREEN = Intel.Manageability.KVM.Configuration.VISIBLE_SCREEN;
using RFBSettings = Intel.Manageability.KVM.Configuration.RFBSettings;
using System.Threading;
using System.Net;
using RealVNC.VNCViewerSDK;
using System.Runtime.Remoting.Messaging;

namespace KVMControlApplication
{
    /// <summary>
    /// Remote session form
    /// </summary>
    public partial class RemoteSessionForm : Form
    {
        #region Properties
        /// <summary>
        /// Captions and texts for the message boxes shown on connection failure, on connection
        /// loss, before remote-control operations and when AMT credentials are missing.
        /// </summary>
        private const String CAPTION_MSGBOX_ERROR_CONNECT = "Erro de conexão";
        private const String TXT_MSGBOX_ERROR_CONNECT = "Não foi possível conectar-se à máquina remota";
        private const String CAPTION_MSGBOX_WARNING_CONNECT = "Conexão encerrada";
        private const String TXT_MSGBOX_WARNING_CONNECT = "A conexão com a máquina remota foi encerrada";
        private const String TXT_MSGBOX_WARNING_ON_RCO = "Os comandos podem causar perdas de dados de usuários\nDeseja continuar?";
        private const String CAPTION_MSGBOX_RCO = "Controle Remoto";
        private const String TXT_MSGBOX_CREDENTIALS_NEEDED = "Para executar essa operação deve-se definir\ncredenciais Intel(r) AMT, deseja continuar?";
        private const String CAPTION_MSGBOX_CREDENTIALS_NEEDED = "Credenciais necessárias";
        private const string EX_POWER_ERROR = "A operação requisitada não é permitida no estado atual do sistema AMT.";

        /// <summary>
        /// Fragments joined into result messages, for example MSG_CHANGED + color-level enum name +
        /// MSG_TO + level name in handleColorLevel, or operation name + MSG_SUCCESS or MSG_FAILURE
        /// in endInvokeRCO.
        /// </summary>
        private const string MSG_TO = " para ";
        private const string MSG_CHANGED = "Alterado ";
        private const string MSG_SUCCESS = " executado com sucesso";
        private const string MSG_FAILURE = " falhou";

        /// <summary>
        /// The *_KEY constants and MENU_ITEM_NAME_* values are assigned as item Names and looked up
        /// with DropDownItems.Find, while the plain captions (Start, Stop, New, Scale and the like)
        /// are matched by Text in itemStartStop_Click and EnableOrDisableMenuStripStartStop;
        /// renaming either kind breaks those lookups.
        /// </summary>
        private const String MENU_ITEM_NAME_FULL_SCREEN = "toolStripMenuItemFullScreen";
        private const String MENU_ITEM_NEW = "Novo";
        private const String MENU_ITEM_STOP = "Parar";
        private const String MENU_ITEM_START = "Iniciar";
        private const String MENU_ITEM_REFRESH = "Atualizar";
        private const String MENU_ITEM_SET_CREDENTIALS = "Definir/Alterar Credenciais";
        private const String MENU_ITEM_SEND_KEYS = "Enviar Teclas";
        private const String MENU_ITEM_SEND_KEYS_KEY = "SendKeys";
        private const String MENU_ITEM_SEND_CTRL_ALT_DEL = "Enviar Ctrl-Alt-Del";
        private const String MENU_ITEM_SEND_CTRL_ALT_DEL_KEY = "SendCtrlAltDel";
        private const String MENU_ITEM_SEND_CTRL = "Enviar Ctrl";
        private const String MENU_ITEM_SEND_CTRL_KEY = "SendCtrlKey";
        private const String MENU_ITEM_SEND_ALT = "Enviar Alt";
        private const String MENU_ITEM_SEND_ALT_KEY = "SendAlt";
        private const String MENU_ITEM_SCALE = "Redimensionar";
        private const String MENU_ITEM_CHANGE_VISIBLE_MONITOR = "Alterar Monitor Visível";
        private const String MENU_ITEM_NAME_SCAN_CODE = "Usar Extensão Scan Code";
        private const String MENU_ITEM_NAME_REL_PTR = "Habilitar Cursor Relativo";
        private const String MENU_ITEM_ABOUT_KVM = "Sobre o KVM...";
        private const String MENU_ITEM_CONNECTION_DATA = "Dados de Conexão...";
        private const String MENU_ITEM_SET_LICENSE = "Definir Licença...";

        /// <summary>
        /// Window title prefixes; the connecting and connected ones get the AMT host appended in
        /// ChangedState.
        /// </summary>
        private const String STATUS_DISCONNECTED = "Desconectado";
        private const String STATUS_CONNECTING = "Tentativa de Conexão... ";
        private const String STATUS_CONNECTED = "Conectado a ";

        /// <summary>
        /// Set to true by the stop button, the Stop menu item and a confirmed close, and back to
        /// false by Start and New; ChangedState offers a reconnect only while it is false.
        /// </summary>
        private bool _connectionClosedByUser = false;

        /// <summary>
        /// Created in InitializeVNCControl and placed inside panelRemote; every viewer call in this
        /// form goes through it.
        /// </summary>
        private RealVNC.VNCViewerControl.VNCViewerControl _viewerPanel = null;

        /// <summary>
        /// The state recorded by the previous ChangedState call; ChangedState reads it to pick
        /// which message to show, and OnResize, handleColorLevel, SignIn and FormClosing act only
        /// when it is CONNECTED.
        /// </summary>
        private KVM_VIEWER_STATES _lastState = KVM_VIEWER_STATES.KVM_VIEWER_READY;

        /// <summary>
        /// Holds the latest status text from KVMLibSDK while this form is subscribed, that is
        /// between Start and Stop; cleared at library init and at every Start, and used by
        /// ChangedState as a fallback close reason.
        /// </summary>
        private string _lastKVMLibError;

        #endregion
        #region Constructors
        /// <summary>
        /// The call order matters: InitializeKVMLib ends in ChangedState(READY), which walks the
        /// connection menu built by InitializeMenuStrip and, through the Scale item, calls
        /// itemScaling_Click, which uses the viewer from InitializeVNCControl. If the library fails
        /// to initialise, the exception leaves the constructor and no form is created.
        /// </summary>
        public RemoteSessionForm()
        {
            InitializeComponent();
            InitializeMenuStrip();
            InitializeVNCControl();
            InitializeKVMLib();

            // The Wireless menu stays disabled until the wireless control reports Running through
            // RemoteSessionForm_OnStateChanged.
            changeWirelessEnableState(false);
            // Without credentials no wireless handler is attached here; SignIn and OpenNewSession
            // attach it later.
            if ( isCredentialsSet())
                WirelessControl.GetInstance().OnStateChanged = new WirelessControl.StateChanged(RemoteSessionForm_OnStateChanged);

            _connectionClosedByUser = false;

            // Starts the connection only once the form is shown, so the cursor centering and
            // message boxes in Start work on a visible window.
            Shown += new EventHandler(RemoteSessionForm_Shown);  
    
            // this is needed so that that the form loads
            // when called using MdiParent.Show()
            // http://social.msdn.microsoft.com/forums/en-US/winforms/thread/3cfdfa45-8d9d-4ca7-9102-498c9eec2c05/
            IntPtr handle = this.Handle;
        }
        #endregion

        #region Resize
        /// <summary>
        /// While connected, minimizing stops the viewer's display updates and any other window
        /// state turns them back on; in any other state the viewer is left alone.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
            {
                if (WindowState == FormWindowState.Minimized)
                    _viewerPanel.DisplayUpdatesEnabled = false;
                else
                    _viewerPanel.DisplayUpdatesEnabled = true;
            }
        }
        #endregion

        #region Wireless
        private delegate void changeWirelessEnableState_D(bool enable);

        /// <summary>
        /// May be called from any thread. Off the UI thread it posts itself with BeginInvoke and
        /// returns at once. The tooltip tells of the running session, and is cleared when disabling.
        /// </summary>
        private void changeWirelessEnableState(bool enable)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new changeWirelessEnableState_D(changeWirelessEnableState), new object[] { enable });
            else
            {
                this.toolStripMenuItemWireless.Enabled = enable;
                // The tooltip reports a running wireless session and is cleared when the item is
                // disabled.
                this.toolStripMenuItemWireless.ToolTipText = enable ? "Wireless em execução" : string.Empty;
                this.toolStripMenuItemWireless.AutoToolTip = true;
            }
        }

        /// <summary>
        /// Running enables the Wireless menu and tells the user about it; Ended disables the menu
        /// again; any other state is ignored. Enabling goes through changeWirelessEnableState,
        /// which marshals to the UI thread if needed.
        /// </summary>
        private void RemoteSessionForm_OnStateChanged(WirelessControl.WirelessControlState state)
        {
            if (state == WirelessControl.WirelessControlState.Running)
            {
                this.changeWirelessEnableState(true);
                MessageBox.Show("Sessão wireless disponível, se deseja alterar configurações wireless\nclique no menu Wireless", "Sessão wireless disponível",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else if (state == WirelessControl.WirelessControlState.Ended)
                this.changeWirelessEnableState(false);
        }
        #endregion
       
        #region Mouse
        #region Delegates

        private delegate void changeMouse_D(Cursor state);

        #endregion
        /// <summary>
        /// Sets the form's cursor from any thread, posting to the UI thread when called off it;
        /// ChangedState uses it for the wait and default cursors.
        /// </summary>
        private void changeMouse(Cursor state)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new changeMouse_D(changeMouse), new object[] { state });
            else
                this.Cursor = state;
        }
        #endregion
        #region Form Start and Stop method

        /// <summary>
        /// Each time the form is shown, a connection attempt starts.
        /// </summary>
        private void RemoteSessionForm_Shown(object sender, EventArgs e)
        {
            this.Start();
        }
        #endregion
        #region KVM INIT
        /// <summary>
        /// Starts the KVM library with the root certificate, personal certificate and its password
        /// from configuration; a return of 0 counts as success and records READY, and any other
        /// code throws.
        /// </summary>
        private void InitializeKVMLib()
        {
            _lastKVMLibError = string.Empty;

            // Init the KVM library
            int errorCode = KVMLibSDK.KVMInit(Configuration.GetInstance().Certificate.RootCertificate,
                Configuration.GetInstance().Certificate.PersonalCertificate,
                Configuration.GetInstance().Certificate.PersonalCertificatePwd);

            if (errorCode == 0)
            {
                // _lastState is still READY here, so ChangedState shows no message box and only
                // sets the disconnected menus and title.
                this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_READY, VNCViewerStatus.ccReady, string.Empty);
            }
            else
            {
                throw new Exception("Não foi possível iniciar a KVMLib");
            }
        }
        #endregion
        #region VNC Initialization
        /// <summary>
        /// Builds the viewer control and subscribes to its server-init, status, credentials and
        /// desktop-resize events; each handler is written to cope with being raised off the UI
        /// thread.
        /// </summary>
        private void InitializeVNCControl()
        {
            this._viewerPanel = new RealVNC.VNCViewerControl.VNCViewerControl();
            this._viewerPanel.ViewerEvents.OnServerInitCallback += this.ServerInitHandler;
            this._viewerPanel.ViewerEvents.OnStatusCallback += this.ViewerEvents_OnStatusCallback;
            this._viewerPanel.ViewerEvents.OnCredentialsCallback += this.CredentialsHandler;
            this._viewerPanel.ViewerEvents.OnDesktopResizeCallback += this.ViewerEvents_OnDesktopResizeCallback;

            this._viewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._viewerPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this._viewerPanel.AutoSize = false;
            this._viewerPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // The viewer starts in READY until a connection is attempted.
            _lastState = KVM_VIEWER_STATES.KVM_VIEWER_READY;

            this.panelRemote.Controls.Add(this._viewerPanel);
        }

        /// <summary>
        /// Copies the relative-pointer and scan-code settings from configuration both to the viewer
        /// and to the menu checks in one chained assignment; runs before every connection and after
        /// the new-session dialog, so settings changed there reach the viewer.
        /// </summary>
        private void InitScanCodeAndRelativePtr()
        {
            // SDK specific
            this._viewerPanel.RelativePointerMonitor = 
                itemRelPtr.Checked = Configuration.GetInstance().RFB.EnableRelativePointerMonitoring;
            this._viewerPanel.UseScancodeExtension = 
                itemScanCode.Checked = Configuration.GetInstance().RFB.UseScancodeExtension;
        }

        #region Events from VNC Control
        private delegate void ServerInitHandler_D(IVNCViewerEvents sender, Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat);

        /// <summary>
        /// Server init means the handshake finished, so the session moves to CONNECTED; the desktop
        /// size, name and pixel format passed in are not used here.
        /// </summary>
        private void ServerInitHandler(IVNCViewerEvents sender, Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ServerInitHandler_D(ServerInitHandler), new object[] { sender, desktopSize, desktopName, serverNativePixelFormat});
            else
                this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED, VNCViewerStatus.ccReady, string.Empty);
        }

        /// <summary>
        /// we could not display the dialog to login from here, because it locks
        /// the callback and the VNCViever is stuck on the reading of authentication method frame
        /// </summary>
        private void CredentialsHandler(IVNCViewerEvents sender,
            bool usernameRequired, out string username,
            bool passwordRequired, out string password)
        {
            // The username is not used at all. we need to pass something in case the library asked for it
            // in this case we can pass anything
            username = ( usernameRequired ? string.Empty : string.Empty);
            // The RFB password comes from configuration; when the server does not ask for one, an
            // empty string is returned.
            password = passwordRequired ? Configuration.GetInstance().Basic.RFBPassword : string.Empty;
        }

        private delegate void onDesktopResizeCallback_D(IVNCViewerEvents sender, Size size);

        /// <summary>
        /// Gives the viewer the remote desktop size. This only shows while scaling is off, when the
        /// viewer is not docked to fill and panelRemote scrolls over the larger area; when docked
        /// to fill, the docking overrides the size.
        /// </summary>
        void ViewerEvents_OnDesktopResizeCallback(IVNCViewerEvents sender, Size size)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new onDesktopResizeCallback_D(ViewerEvents_OnDesktopResizeCallback), new object[] { sender, size });
            else
                this._viewerPanel.Size = size;
        }

        /// <summary>
        /// Every status the viewer reports is treated here as the session ending: Stop tears down
        /// the viewer and any tunnel first, then ChangedState(READY) receives the status and close
        /// reason so it can choose the message.
        /// </summary>
        private void ViewerEvents_OnStatusCallback(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ViewerEvents_OnStatusCallback_D(ViewerEvents_OnStatusCallback), new object[] { sender, status, closeReason });
            else
            {
                this.Stop();
                this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_READY, status, closeReason);
            }
        }
        private delegate void ViewerEvents_OnStatusCallback_D(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason);
        #endregion
        #endregion

        #region Local Methods

        #region Refresh Screen
        /// <summary>
        /// Asks the viewer to redraw the remote screen; reached from the Refresh menu item.
        /// </summary>
        public void RefreshScreen()
        {
            this._viewerPanel.RefreshScreen();
        }
        #endregion

        #region Connection

        /// <summary>
        /// The remote panel stays hidden until ChangedState(CONNECTED) shows it, and ReinitMenus
        /// re-applies the configured color level to the viewer before connecting.
        /// </summary>
        public void Start()
        {
            PositionMouseOnPanel();
            panelRemote.Visible = false;

            ReinitMenus();
            _lastKVMLibError = string.Empty;
            // Subscribing before StartViewer lets an error reported by KVMStart land in
            // _lastKVMLibError. Removing with a new delegate instance works because delegate
            // equality compares target and method.
            KVMLibSDK.OnStatusCallback += new KVMLibSDK.StatusCallback(KVMLibSDK_OnStatusCallback);
            if (this.StartViewer() != 0)
            {
                // The tunnel did not start: the handler comes off again and the error shows.
                KVMLibSDK.OnStatusCallback -= new KVMLibSDK.StatusCallback(KVMLibSDK_OnStatusCallback);
                // Recording CONNECTING first makes the READY branch treat this as a failed
                // connection attempt and show the connect error. The reason is the library text if
                // one arrived, otherwise the ccNotReached text.
                this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING, VNCViewerStatus.ccReady, string.Empty);
                this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_READY, VNCViewerStatus.ccNotReached, string.Empty);
            }
        }

        /// <summary>
        /// Keeps only the most recent status text; each call overwrites the previous one.
        /// </summary>
        void KVMLibSDK_OnStatusCallback(string statusReason)
        {
            _lastKVMLibError = statusReason;
        }

        /// <summary>
        /// Moves the mouse to the middle of the window in screen coordinates; for example, Left
        /// 100, Width 664, Top 50 and Height 569 give (100 + 332, 50 + 284) = (432, 334), since the
        /// integer division drops the half pixel.
        /// </summary>
        private void PositionMouseOnPanel()
        {
            int x = this.Left + this.Width / 2;
            int y = this.Top + this.Height / 2;

            Cursor.Position = new Point(x, y);
        }

        /// <summary>
        /// Returns 0 once a connection attempt has been issued, or the nonzero KVMStart code. The
        /// license is set only when configuration holds a non-empty key, and certificates are
        /// passed to the library on every start.
        /// </summary>
        private int StartViewer()
        {
            InitScanCodeAndRelativePtr();

            if (Configuration.GetInstance().RFB.LicenseKey != string.Empty)
                this._viewerPanel.Viewer.SetLicense(Configuration.GetInstance().RFB.LicenseKey);

            int error_code = 0;

            // Set certificates
            KVMLibSDK.KVMSetCertificates(Configuration.GetInstance().Certificate.RootCertificate,
                                     Configuration.GetInstance().Certificate.PersonalCertificate,
                                     Configuration.GetInstance().Certificate.PersonalCertificatePwd);
            // In redirection mode the viewer talks to a local tunnel, so any proxy left over from
            // a CIRA session is cleared first.
            if (KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION == Configuration.GetInstance().Basic.PortMode)
            {
                //Clear all proxy settings
                _viewerPanel.SetParameter("ProxyServer", string.Empty);
                _viewerPanel.SetParameter("ProxyType", string.Empty);

                // start redirection library
                ushort localport = 0;
                error_code = KVMLibSDK.KVMStart(ref localport);
                // A failed KVMStart returns before CONNECTING is recorded; Start then shows the
                // connect error.
                if (error_code != 0)
                {
                    return error_code;
                }

                _viewerPanel.Connect(IPAddress.Loopback.ToString() + ":" + localport);
            }
            else if (KVM_PORT_MODE.KVM_PORT_MODE_DEFAULT == Configuration.GetInstance().Basic.PortMode)
            {                
                // With CIRA enabled the viewer reaches the host through the configured SOCKS
                // proxy; otherwise any proxy setting is cleared.
                if (Configuration.GetInstance().Basic.CIRAEnable)
                {
                    _viewerPanel.SetParameter("ProxyServer", Configuration.GetInstance().Proxy.FullProxyNameSocks);
                    _viewerPanel.SetParameter("ProxyType", "socks");
                }
                else
                {
                    //Clear all proxy settings
                    _viewerPanel.SetParameter("ProxyServer", string.Empty);
                    _viewerPanel.SetParameter("ProxyType", string.Empty);
                }
                _viewerPanel.Connect(Configuration.GetInstance().Basic.AmtHost);
            }

            // A port mode that matches neither branch makes no Connect call, but CONNECTING is
            // still recorded here.
            this.ChangedState(KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING, VNCViewerStatus.ccReady, string.Empty);

            return error_code;
        }

        /// <summary>
        /// Finds the color-level item whose Name equals the configured level's text and applies it
        /// through setColorLevel, which checks that item and sets the viewer's pixel format;
        /// nothing happens unless exactly one item matches.
        /// </summary>
        void ReinitMenus()
        {
            EnumObject<COLOR_LEVEL> color_level = new EnumObject<COLOR_LEVEL>(Configuration.GetInstance().RFB.ColorLevel);
            ToolStripItem[] color_menu = optionsToolStripMenuItem.DropDownItems.Find(color_level.ToString(), true);
            if (color_menu.Length == 1)
                this.setColorLevel(color_menu[0]);
        }

        /// <summary>
        /// Stop itself leaves _lastState unchanged; the READY transition comes from ChangedState
        /// calls elsewhere, such as the viewer's status callback.
        /// </summary>
        public void Stop()
        {
            panelRemote.Visible = false;
            this.StopViewer();
            KVMLibSDK.OnStatusCallback -= new KVMLibSDK.StatusCallback(KVMLibSDK_OnStatusCallback);
        }
        
        /// <summary>
        /// KVMStop is called only in redirection mode, the one mode in which StartViewer opens the
        /// tunnel; in default mode only the viewer disconnects.
        /// </summary>
        private int StopViewer()
        {
            int error_code = 0;
            this._viewerPanel.Disconnect();


            if (KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION == Configuration.GetInstance().Basic.PortMode)
            {
                error_code = KVMLibSDK.KVMStop();
            }
            return error_code;
        }

        private delegate void ChangedState_D(KVM_VIEWER_STATES new_state, VNCViewerStatus status, string closeReason);
        
        /// <summary>
        /// Off the UI thread the call is posted and returns at once; on the UI thread the new
        /// state's UI is applied and new_state becomes _lastState, except after an accepted
        /// reconnect, which returns early.
        /// </summary>
        private void ChangedState(KVM_VIEWER_STATES new_state, VNCViewerStatus status, string closeReason)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ChangedState_D(ChangedState), new object[] { new_state, status, closeReason });
            else
                switch (new_state)
                {
                    // READY is reached both after a failed attempt and after a live session ends;
                    // _lastState tells these apart below.
                    case KVM_VIEWER_STATES.KVM_VIEWER_READY:

                        this.changeMouse(Cursors.Default);
                        string reason = string.Empty;
                        // The reason comes from the first source that has one: the viewer's close
                        // reason, then the library's last status, then fixed texts for
                        // ccNotReached or ccRefused. For example, close reason "X" together with a
                        // library error still shows "Motivo: X".
                        if (closeReason != null && closeReason != string.Empty)
                            reason = "\nMotivo: " + closeReason;
                        else if (_lastKVMLibError != string.Empty)
                            reason = "\nMotivo: " + _lastKVMLibError;
                        else if (status == VNCViewerStatus.ccNotReached)
                            reason = "\nMotivo: Máquina remota não está disponível ou o KVM está desabilitado. Favor verificar se o KVM está habilitado em Configurações de Máquina > Editar configurações KVM da máquina remota. Também tente utilizar as portas de redirecionamento ao invés da porta padrão.";
                        else if (status == VNCViewerStatus.ccRefused)
                            reason = "\nMotivo: Conexão recusada. Favor verificar se o KVM está habilitado em Configurações de Máquina > Editar configurações KVM da máquina remota. Também tente utilizar as portas de redirecionamento ao invés da porta padrão.";
                        // After CONNECTING the connect-error box is shown; after CONNECTED the
                        // connection-closed warning is shown; from READY, as at startup, no box
                        // appears.
                        if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING)
                            MessageBox.Show(TXT_MSGBOX_ERROR_CONNECT + reason, CAPTION_MSGBOX_ERROR_CONNECT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
                            MessageBox.Show(TXT_MSGBOX_WARNING_CONNECT + reason, CAPTION_MSGBOX_WARNING_CONNECT, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        this.menuStripRemoteSession.Enabled = true;
                        this.toolStripPicturesMenu.Enabled = true;
                        
                        // The send-keys items are disabled because there is no session to send
                        // keys to.
                        this.EnableDisableConnectionMenu(false);

                        this.EnableOrDisableMenuStripStartStop(false);
                        this.Text = STATUS_DISCONNECTED;
                        this.panelRemote.Visible = true;
                        // With credentials, the wireless control started on connect is stopped.
                        if (this.isCredentialsSet())
                            WirelessControl.GetInstance().BeginStop((BeginRunHandle)null);
                        
                        // A reconnect is offered only when a live session ended without the user
                        // stopping it or confirming a close.
                        if (!_connectionClosedByUser && _lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
                        {
                            DialogResult result = MessageBox.Show(
                                "Deseja tentar reconectar-se?", "Reconectar",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                this.toolStripButtonStart_Click(null, null);
                                // Returning skips the final _lastState assignment. The restarted
                                // session has already recorded CONNECTING, and this keeps it from
                                // being overwritten with READY; after a No, READY is recorded below.
                                return;
                            }
                        }
                        break;
                    // While connecting, both menus are locked and the remote panel hidden, so no
                    // second Start can be triggered.
                    case KVM_VIEWER_STATES.KVM_VIEWER_CONNECTING:

                        this.changeMouse(Cursors.WaitCursor);
                        this.menuStripRemoteSession.Enabled = false;
                        this.toolStripPicturesMenu.Enabled = false;
                        this.Text = STATUS_CONNECTING + Configuration.GetInstance().Basic.AmtHost;
                        this.panelRemote.Visible = false;
                        break;
                    // Enables the send-keys items and the connected-only menu items, shows the
                    // panel and, with credentials, starts the wireless control.
                    case KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED:

                        this.changeMouse(Cursors.Default);
                        this.menuStripRemoteSession.Enabled = true;
                        this.toolStripPicturesMenu.Enabled = true;
                        
                        EnableDisableConnectionMenu(true);                        

                        this.EnableOrDisableMenuStripStartStop(true);
                        this.Text = STATUS_CONNECTED + Configuration.GetInstance().Basic.AmtHost;
                        this.panelRemote.Visible = true;
                        if (this.isCredentialsSet())
                            WirelessControl.GetInstance().BeginStart((BeginRunHandle)null);
                        break;
                    default:
                        break;
                }
            this._lastState = new_state;
        }

        /// <summary>
        /// Find is called with searchAllChildren true because the Ctrl, Alt and Ctrl-Alt-Del items
        /// sit in the Send Keys submenu, not directly under Options; an item is changed only when
        /// exactly one match is found.
        /// </summary>
        private void EnableDisableConnectionMenu(bool enable)
        {
            ToolStripItem[] tmpMenu = optionsToolStripMenuItem.DropDownItems.Find(MENU_ITEM_SEND_ALT_KEY, true);
            if (tmpMenu.Length == 1)
                tmpMenu[0].Enabled = enable;

            tmpMenu = optionsToolStripMenuItem.DropDownItems.Find(MENU_ITEM_SEND_CTRL_KEY, true);
            if (tmpMenu.Length == 1)
                tmpMenu[0].Enabled = enable;

            tmpMenu = optionsToolStripMenuItem.DropDownItems.Find(MENU_ITEM_SEND_CTRL_ALT_DEL_KEY, true);
            if (tmpMenu.Length == 1)
                tmpMenu[0].Enabled = enable;

            tmpMenu = optionsToolStripMenuItem.DropDownItems.Find(MENU_ITEM_SEND_KEYS_KEY, true);
            if (tmpMenu.Length == 1)
                tmpMenu[0].Enabled = enable;
        }

        /// <summary>
        /// True when both the AMT username and password are non-empty, or when Windows
        /// authentication is on; for example, an empty password with WindowsAuthentication true
        /// still returns true.
        /// </summary>
        private bool isCredentialsSet()
        {
            if (Configuration.GetInstance().Basic.AmtUsername == string.Empty || Configuration.GetInstance().Basic.AmtPassword == string.Empty)
                if (!Configuration.GetInstance().Basic.WindowsAuthentication)
                {
                    return false;
                }

            return true;
        }

        /// <summary>
        /// enable is true for a live session. Start and New are enabled only while disconnected,
        /// Stop only while connected, Full Screen and Set Credentials are never touched, and every
        /// other menu item follows enable.
        /// </summary>
        private void EnableOrDisableMenuStripStartStop(bool enable)
        {
            foreach (var item in this.connectionToolStripMenuItem.DropDownItems)
            {
                ToolStripMenuItem menuItem;
                if ((menuItem = item as ToolStripMenuItem) != null)
                {
                    // Items are matched by their captions, so these must stay equal to the
                    // constants used when they were built.
                    if (menuItem.Text == MENU_ITEM_START || menuItem.Text == MENU_ITEM_NEW)
                        menuItem.Enabled = !enable;
                    else if (menuItem.Text == MENU_ITEM_STOP)
                        menuItem.Enabled = enable;
                    else if (menuItem.Text == Configuration.FullScreen || menuItem.Text == MENU_ITEM_SET_CREDENTIALS)
                        continue;
                    else if (menuItem.Text == MENU_ITEM_SCALE && !enable)
                    {
                        // On disconnect the Scale item is forced on and its handler run directly,
                        // so the viewer returns to fill-docked without scrolling before the item
                        // is disabled.
                        menuItem.Checked = true;
                        itemScaling_Click(menuItem, null);
                        menuItem.Enabled = enable;
                    }
                    else
                        menuItem.Enabled = enable;
                }
            }
            toolStripButtonStart.Enabled = !enable;
            toolStripButtonNew.Enabled = !enable;
            toolStripButtonStop.Enabled = enable;

            // Connection Data is available only while connected; an item captioned
            // MENU_ITEM_SET_LICENSE would follow the opposite rule.
            foreach (var item in this.informationToolStripMenuItem.DropDownItems)
            {
                ToolStripMenuItem menuItem;
                if ((menuItem = item as ToolStripMenuItem) != null)
                {
                    if (menuItem.Text == MENU_ITEM_CONNECTION_DATA)
                        menuItem.Enabled = enable;
                    else if (menuItem.Text == MENU_ITEM_SET_LICENSE)
                        menuItem.Enabled = !enable;
                }
            }
        }
        #endregion
        #region Menu Strip
        /// <summary>
        /// Builds the Connection, Options and Information drop-downs in code. Some Names set here
        /// are later used as lookup keys by ReinitMenus, EnableDisableConnectionMenu and
        /// toolStripButtonFullScreen_Click.
        /// </summary>
        private void InitializeMenuStrip()
        {
            // Connection menu
            string item_name = MENU_ITEM_NEW;
            ToolStripMenuItem itemNewSession = new ToolStripMenuItem(item_name);
            itemNewSession.Click += new EventHandler(itemNew_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemNewSession);

            item_name = MENU_ITEM_STOP;
            ToolStripMenuItem itemStop = new ToolStripMenuItem(item_name);
            // Stop and Start share one handler, which decides by the clicked item's Text.
            itemStop.Click += new EventHandler(itemStartStop_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemStop);

            item_name = MENU_ITEM_START;
            ToolStripMenuItem itemStart = new ToolStripMenuItem(item_name);
            itemStart.Click += new EventHandler(itemStartStop_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemStart);

            item_name = MENU_ITEM_REFRESH;
            ToolStripMenuItem itemRefresh = new ToolStripMenuItem(item_name);
            itemRefresh.Click += new EventHandler(itemRefresh_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemRefresh);

            item_name = MENU_ITEM_SET_CREDENTIALS;
            ToolStripMenuItem itemSetCredentials = new ToolStripMenuItem(item_name);
            itemSetCredentials.Click += new EventHandler(itemSetCredentials_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemSetCredentials);

            ToolStripSeparator seperator1 = new ToolStripSeparator();
            this.connectionToolStripMenuItem.DropDownItems.Add(seperator1);

            item_name = MENU_ITEM_SCALE;
            ToolStripMenuItem itemScaling = new ToolStripMenuItem(item_name);
            itemScaling.Click += new EventHandler(itemScaling_Click);
            // Setting Checked to false afterwards leaves the item unchecked; scaling starts off.
            itemScaling.CheckState = CheckState.Checked;
            itemScaling.Checked = false;
            // With CheckOnClick, the item toggles its own check before Click is raised, so
            // itemScaling_Click reads the new state.
            itemScaling.CheckOnClick = true;
            this.connectionToolStripMenuItem.DropDownItems.Add(itemScaling);            

            item_name = Configuration.FullScreen;
            ToolStripMenuItem itemFullScreen = new ToolStripMenuItem(item_name);
            itemFullScreen.CheckState = System.Windows.Forms.CheckState.Checked;
            itemFullScreen.Name = MENU_ITEM_NAME_FULL_SCREEN;
            itemFullScreen.Checked = false;
            // Full Screen has no CheckOnClick; itemFullScreen_Click flips the check itself, which
            // lets the toolbar button call the same handler.
            itemFullScreen.Click += new System.EventHandler(this.itemFullScreen_Click);
            this.connectionToolStripMenuItem.DropDownItems.Add(itemFullScreen);

            // Options            
            // Color Level
            item_name = EnumObject<COLOR_LEVEL>.GetEnumName();
            ToolStripMenuItem itemColorLevel = new ToolStripMenuItem(item_name);            
            optionsToolStripMenuItem.DropDownItems.Add(itemColorLevel);
            // Each time Options is clicked, the relative-pointer check is synchronised with the
            // viewer's actual parameter.
            optionsToolStripMenuItem.Click += new EventHandler(optionsToolStripMenuItem_Click);
            
            // One item per color level; the configured level starts checked, and Name equals the
            // caption so ReinitMenus can find it by level text.
            foreach (COLOR_LEVEL level in EnumObject<COLOR_LEVEL>.Enumerate())
            {
                EnumObject<COLOR_LEVEL> newEnum = new EnumObject<COLOR_LEVEL>(level);
                ToolStripMenuItem tsi = new ToolStripMenuItem(newEnum.ToString());
                tsi.Click += new EventHandler(handleColorLevel);

                if (Configuration.GetInstance().RFB.ColorLevel == level)
                {
                    tsi.CheckState = System.Windows.Forms.CheckState.Checked;
                    tsi.Checked = true;
                }
                tsi.Name = newEnum.ToString();
                itemColorLevel.DropDownItems.Add(tsi);
            }
            // SENDKEYS
            ToolStripSeparator tss = new ToolStripSeparator();
            optionsToolStripMenuItem.DropDownItems.Add(tss);

            // Send keys
            ToolStripMenuItem itemSendKeys = new ToolStripMenuItem(MENU_ITEM_SEND_KEYS);
            // Send Keys has no Click handler; its Name lets EnableDisableConnectionMenu enable or
            // disable it.
            itemSendKeys.Name = MENU_ITEM_SEND_KEYS_KEY;
            this.optionsToolStripMenuItem.DropDownItems.Add(itemSendKeys);

            // Send Ctrl
            string item_name_Ctrl = MENU_ITEM_SEND_CTRL;
            // Ctrl and Alt are toggles: checking sends a key press and unchecking a release, so
            // the modifier stays held on the remote side in between.
            this.itemCrtl = new ToolStripMenuItem(item_name_Ctrl);
            this.itemCrtl.Name = MENU_ITEM_SEND_CTRL_KEY;
            this.itemCrtl.Click += new System.EventHandler(this.itemCrtl_Click);
            this.itemCrtl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemCrtl.Checked = false;
            this.itemCrtl.CheckOnClick = true;
            itemSendKeys.DropDownItems.Add(this.itemCrtl);

            // Send Alt
            string item_name_Alt = MENU_ITEM_SEND_ALT;
            this.itemAlt = new ToolStripMenuItem(item_name_Alt);
            this.itemAlt.Name = MENU_ITEM_SEND_ALT_KEY;
            this.itemAlt.Click += new System.EventHandler(this.itemAlt_Click);
            this.itemAlt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemAlt.Checked = false;
            this.itemAlt.CheckOnClick = true;
            itemSendKeys.DropDownItems.Add(this.itemAlt);

            // Send Ctrl+Alt+Del
            string item_name_CADel = MENU_ITEM_SEND_CTRL_ALT_DEL;
            ToolStripMenuItem itemCtrlAltDel = new ToolStripMenuItem(item_name_CADel);
            itemCtrlAltDel.Name = MENU_ITEM_SEND_CTRL_ALT_DEL_KEY;
            itemCtrlAltDel.Click += new System.EventHandler(this.itemCrtlAltDel_Click);
            itemSendKeys.DropDownItems.Add(itemCtrlAltDel);

            // REMOTE CONTROL
            ToolStripSeparator rco_tss = new ToolStripSeparator();
            optionsToolStripMenuItem.DropDownItems.Add(rco_tss);

            item_name = EnumObject<REMOTE_CONTROL_OPERATION>.GetEnumName();
            ToolStripMenuItem rcoEnumItem = new ToolStripMenuItem(item_name);
            optionsToolStripMenuItem.DropDownItems.Add(rcoEnumItem);

            // One item per remote-control operation. handleRemoteControl_Click turns the item's
            // text back into the operation, so caption and Name must stay the enum text.
            foreach (REMOTE_CONTROL_OPERATION rco in EnumObject<REMOTE_CONTROL_OPERATION>.Enumerate())
            {
                EnumObject<REMOTE_CONTROL_OPERATION> rco_enum = new EnumObject<REMOTE_CONTROL_OPERATION>(rco);
                ToolStripMenuItem rco_enum_i = new ToolStripMenuItem(rco_enum.ToString());
                rco_enum_i.Name = rco_enum.ToString();
                rco_enum_i.Click += new System.EventHandler(handleRemoteControl_Click);
                rcoEnumItem.DropDownItems.Add(rco_enum_i);

                // A separator after power-up splits it from the other operations in the submenu.
                if (rco == REMOTE_CONTROL_OPERATION.REMOTE_CONTROL_OPERATION_POWER_UP)
                {
                    // poem separador apos power up, pra dividir entre grupo de power e outro
                    ToolStripSeparator rco_enumSeparator_tss = new ToolStripSeparator();
                    rcoEnumItem.DropDownItems.Add(rco_enumSeparator_tss);
                }
            }

            // Scan Code
            ToolStripSeparator smenu_tss = new ToolStripSeparator();
            optionsToolStripMenuItem.DropDownItems.Add(smenu_tss);

            string item_name_scanCode = "Usar extensão ScanCode";
            this.itemScanCode = new ToolStripMenuItem(item_name_scanCode);
            this.itemScanCode.Name = MENU_ITEM_NAME_SCAN_CODE;
            this.itemScanCode.Click += new System.EventHandler(this.itemScanCode_Click);
            this.itemScanCode.CheckState = System.Windows.Forms.CheckState.Checked;
            // The initial check comes from RFBSettings; before each connection
            // InitScanCodeAndRelativePtr re-reads the value from Configuration's RFB settings.
            this.itemScanCode.Checked = RFBSettings.GetInstance().UseScancodeExtension;
            this.itemScanCode.CheckOnClick = true;
            this.optionsToolStripMenuItem.DropDownItems.Add(this.itemScanCode);

            // Relative pointer          
            string item_name_relpointer = "Habilitar cursor de mouse relativo";
            this.itemRelPtr = new ToolStripMenuItem(item_name_relpointer);
            this.itemRelPtr.Name = MENU_ITEM_NAME_REL_PTR;
            this.itemRelPtr.Click += new System.EventHandler(this.itemRelPtr_Click);
            this.itemRelPtr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.itemRelPtr.Checked = RFBSettings.GetInstance().EnableRelativePointerMonitoring;
            this.itemRelPtr.CheckOnClick = true;

            this.optionsToolStripMenuItem.DropDownItems.Add(this.itemRelPtr);

            // VISIBLE Monitor
            ToolStripSeparator toolStripSeparatorVM = new ToolStripSeparator();            
            optionsToolStripMenuItem.DropDownItems.Add(toolStripSeparatorVM);

            item_name = EnumObject<VISIBLE_SCREEN>.GetEnumName();
            ToolStripMenuItem itemVisibleScreen = new ToolStripMenuItem(item_name);
            optionsToolStripMenuItem.DropDownItems.Add(itemVisibleScreen);

            {
                // A single action item; Name is set to the caption.
                item_name = MENU_ITEM_CHANGE_VISIBLE_MONITOR;
                ToolStripMenuItem itemChangeVisibleMonitor = new ToolStripMenuItem(item_name);
                itemChangeVisibleMonitor.Name = item_name;
                itemChangeVisibleMonitor.Click += new System.EventHandler(this.handleVisibleScreen_Click);
                itemVisibleScreen.DropDownItems.Add(itemChangeVisibleMonitor);
            }

            // Information holds About, then Connection Data, whose enabling follows the session
            // state.
            string item_name_AboutBox = MENU_ITEM_ABOUT_KVM;
            ToolStripMenuItem itemAboutKVM = new ToolStripMenuItem(item_name_AboutBox);
            itemAboutKVM.Click += new System.EventHandler(itemAboutKVM_Click);
            this.informationToolStripMenuItem.DropDownItems.Add(itemAboutKVM);

            ToolStripSeparator toolStripSeparatorKVM = new ToolStripSeparator();
            this.informationToolStripMenuItem.DropDownItems.Add(toolStripSeparatorKVM);

            string item_name_ConnectionData = MENU_ITEM_CONNECTION_DATA;
            ToolStripMenuItem itemConnectionData = new ToolStripMenuItem(item_name_ConnectionData);
            itemConnectionData.Click += new System.EventHandler(itemConnectionData_Click);
            this.informationToolStripMenuItem.DropDownItems.Add(itemConnectionData);

            ToolStripSeparator toolStripSeparatorConnectionData = new ToolStripSeparator();
            this.informationToolStripMenuItem.DropDownItems.Add(toolStripSeparatorConnectionData);
        }

        /// <summary>
        /// Runs whenever Options is clicked, before its submenu is used.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // seta o cursor relativo para ligado se o caba estiver ligado
            // aqui não dá pra deixar o VNCViewer RelativePtr ligado
            // porque ele aceita apenas mudanças de estado on->off e off->on
            // fora disso, o protocolo fica numa possível situação inválida
            String relativePtrState = _viewerPanel.Viewer.GetParameter("RelativePtr");
            // Any parameter value other than "0", including null or empty, counts as enabled; the
            // result is written to both the settings and the menu check.
            itemRelPtr.Checked = RFBSettings.GetInstance().EnableRelativePointerMonitoring = relativePtrState == "0" ? false : true;
        }

        /// <summary>
        /// CheckOnClick has already toggled the item, so Checked is the new wish; it is stored in
        /// the settings and applied to the viewer in one chained assignment.
        /// </summary>
        private void itemRelPtr_Click(object sender, EventArgs e)
        {
            this._viewerPanel.RelativePointerMonitor  = RFBSettings.GetInstance().EnableRelativePointerMonitoring = ((ToolStripMenuItem)sender).Checked;
            if (((ToolStripMenuItem)sender).Checked)
                ((ToolStripMenuItem)sender).Checked = true;
            else
                ((ToolStripMenuItem)sender).Checked = false;
        }

        /// <summary>
        /// Same pattern as the relative pointer: the toggled check is written to the viewer, the
        /// settings and the item.
        /// </summary>
        private void itemScanCode_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
                this._viewerPanel.UseScancodeExtension = RFBSettings.GetInstance().UseScancodeExtension = ((ToolStripMenuItem)sender).Checked = true;
            else
                this._viewerPanel.UseScancodeExtension = RFBSettings.GetInstance().UseScancodeExtension = ((ToolStripMenuItem)sender).Checked = false;
        }

        /// <summary>
        /// Without credentials the user is asked to sign in; Cancel in the prompt or a failed
        /// sign-in aborts. The clicked item stays disabled until endInvokeVisibleScreen re-enables
        /// it.
        /// </summary>
        private void handleVisibleScreen_Click(object sender, EventArgs e)
        {
            if (!this.isCredentialsSet())
                if (DialogResult.OK == MessageBox.Show(TXT_MSGBOX_CREDENTIALS_NEEDED, CAPTION_MSGBOX_CREDENTIALS_NEEDED, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    if (!SignIn())
                        return;
                }
                else
                    return;

            WsmanOperation.InvokeChangeDefaultScreen_D del = WsmanOperation.InvokeChangeDefaultScreen;
            string msg = string.Empty;

            ToolStripMenuItem item;
            if((item = sender as ToolStripMenuItem) != null)
                EnableDisableToolStripMenuItem(item, false);

            // The delegate runs the WS-Man call asynchronously. The item travels in the state
            // array, and the returned description is read back through EndInvoke.
            del.BeginInvoke(ref msg, endInvokeVisibleScreen, new object[] { item });
        }

        /// <summary>
        /// Completion callback for the visible-screen change. EndInvoke must be called on the same
        /// delegate instance, so it is recovered from AsyncResult.AsyncDelegate.
        /// </summary>
        private void endInvokeVisibleScreen(IAsyncResult result)
        {
            object[] objs = (object[])result.AsyncState;
            AsyncResult res = (AsyncResult)result;
            WsmanOperation.InvokeChangeDefaultScreen_D del = (WsmanOperation.InvokeChangeDefaultScreen_D)res.AsyncDelegate;
            string errorDescription = string.Empty;
            int errorCode = del.EndInvoke(ref errorDescription, result);
            string titleMessageBox = EnumObject<VISIBLE_SCREEN>.GetEnumName();
            // Error code 0 means success; for example, code 5 with description "d" gives a message
            // ending in " falhou\nReason:d" with a warning icon.
            string operationResultString = (errorCode == 0 ? MSG_SUCCESS : MSG_FAILURE);
            string operationMsgBox = "Changed " + titleMessageBox + operationResultString;

            // Re-enabling goes through EnableDisableToolStripMenuItem, which posts to the UI
            // thread.
            ToolStripMenuItem item;
            if((item = objs[0] as ToolStripMenuItem) != null)
                EnableDisableToolStripMenuItem(item, true);

            if (errorDescription != string.Empty)
                operationMsgBox = operationMsgBox + "\nReason:" + errorDescription;

            MessageBox.Show(operationMsgBox, titleMessageBox, MessageBoxButtons.OK,
                errorCode == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Collects scaling, last-used encoding and requested encoding from the viewer and shows
        /// them in a modal dialog.
        /// </summary>
        private void itemConnectionData_Click(object sender, EventArgs e)
        {
            //Show Connection Data Form. Get 3 parameters to display
            string scaling;
            string lastUseEncoding; 
            string requestedEncoding; 
            getConnectionDataParameters(out scaling, out lastUseEncoding, out requestedEncoding );

            ConnectionDataForm connectionDataForm = new ConnectionDataForm(scaling, lastUseEncoding, requestedEncoding);
            connectionDataForm.ShowDialog();
        }

        private void itemAboutKVM_Click(object sender, EventArgs e)
        {
            AboutBoxKVM aboutBoxKVM = new AboutBoxKVM();
            aboutBoxKVM.ShowDialog();
        }

        private void itemSetCredentials_Click(object sender, EventArgs e)
        {
            this.SignIn();
        }

        private void itemRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshScreen();
        }

        /// <summary>
        /// Checked docks the viewer to fill panelRemote with no scroll bars; unchecked un-docks it
        /// and turns on scrolling, so the size from ViewerEvents_OnDesktopResizeCallback applies.
        /// </summary>
        private void itemScaling_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                _viewerPanel.AutoScroll = false;
      
                _viewerPanel.Dock = System.Windows.Forms.DockStyle.Fill;                
            }
            else
            {
                _viewerPanel.AutoScroll = true;
          
                _viewerPanel.Dock = System.Windows.Forms.DockStyle.None;                
            }
        }

        /// <summary>
        /// Keys.Menu is the Alt key; the SDK maps it to the key symbol sent. A check sends a press
        /// and an uncheck a release.
        /// </summary>
        private void itemAlt_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkePress, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Menu));
            }
            else
            {
                _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Menu));
            }
        }

        /// <summary>
        /// The Ctrl toggle works like the Alt toggle, using Keys.ControlKey.
        /// </summary>
        private void itemCrtl_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkePress, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.ControlKey));
            }
            else
            {
                _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.ControlKey));
            }
        }

        /// <summary>
        /// Presses Ctrl, Alt and Delete in order, then releases them.
        /// </summary>
        private void itemCrtlAltDel_Click(object sender, EventArgs e)
        {
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkePress, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.ControlKey));
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkePress, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Menu));
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkePress, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Delete));
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.ControlKey));
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Menu));
            _viewerPanel.Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, VNCViewerSDK.SpecialKeyToXKeySymbol((uint)Keys.Delete));

            // Setting Checked in code raises no Click, so the toggles are only reset; the releases
            // above have already lifted any held Ctrl or Alt on the remote side.
            itemAlt.Checked = false;
            itemCrtl.Checked = false;
        }

        private void itemNew_Click(object sender, System.EventArgs e)
        {
            this.OpenNewSession();
            _connectionClosedByUser = false;
        }

        /// <summary>
        /// Start clears the user-stopped flag and Stop sets it, which controls whether ChangedState
        /// later offers a reconnect.
        /// </summary>
        private void itemStartStop_Click(object sender, System.EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Text == MENU_ITEM_START)
            {
                this.Start();          
                _connectionClosedByUser = false;
            }
            else
            {
                this.Stop();
                _connectionClosedByUser = true;
            }
        }

        /// <summary>
        /// Leaving full screen restores a sizable border and the normal window state; entering
        /// removes the border and maximizes. The toolbar button's tooltip and image follow each
        /// change.
        /// </summary>
        private void itemFullScreen_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                ((ToolStripMenuItem)sender).Checked = false;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
                toolStripButtonFullScreen.ToolTipText = "Full screen";
                toolStripButtonFullScreen.Image = global::KVMControlApplication.Properties.Resources.full_screen;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                ((ToolStripMenuItem)sender).Checked = true;
                toolStripButtonFullScreen.ToolTipText = "Exit full screen";
                toolStripButtonFullScreen.Image = global::KVMControlApplication.Properties.Resources.Exit_Full_Screen;
            }
        }

        /// <summary>
        /// Checks the sender and unchecks every other item in the same owner, giving radio-button
        /// behaviour in the color-level submenu. Every item there is a ToolStripMenuItem, as the
        /// foreach requires.
        /// </summary>
        private void CheckOnlyOne(object sender)
        {
            ToolStripMenuItem senderMenu = (ToolStripMenuItem)sender;
            ToolStripItemCollection items = senderMenu.Owner.Items;

            foreach (ToolStripMenuItem item in items)
            {
                if (senderMenu == item)
                    item.Checked = true;
                else
                    item.Checked = false;
            }
        }

        /// <summary>
        /// Applies the level to the viewer, saves it in configuration and, only during a live
        /// session, confirms the change to the user.
        /// </summary>
        private void handleColorLevel(object sender, EventArgs e)
        {
            COLOR_LEVEL level = this.setColorLevel(sender);
            Configuration.GetInstance().RFB.ColorLevel = level;

            if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
            {
                string titleMessageBox = EnumObject<COLOR_LEVEL>.GetEnumName();
                MessageBox.Show(MSG_CHANGED + titleMessageBox + MSG_TO + new EnumObject<COLOR_LEVEL>(level).ToString(), titleMessageBox,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private COLOR_LEVEL setColorLevel(object sender)
        {
            // sender.ToString() returns the item's Text, which is the level name the item was
            // built with.
            COLOR_LEVEL level = EnumObject<COLOR_LEVEL>.GetEnumByName(sender.ToString()); 

            // atualiza as opções selecionadas no menu
            this.CheckOnlyOne(sender);

            // A direct numeric cast, so the COLOR_LEVEL and ViewerPixelFormat values must line up.
            ViewerPixelFormat viewerPixelFormat = (ViewerPixelFormat)level;
            _viewerPanel.SetPixelFormat(viewerPixelFormat);

            return level;
        }

        /// <summary>
        /// Checks credentials first, then the power state, which is read synchronously on the UI
        /// thread; an Unknown state shows the returned description and stops.
        /// </summary>
        private void handleRemoteControl_Click(object sender, EventArgs e)
        {
            // verifica a existencia de credenciais            
            if (!this.isCredentialsSet())
                if (DialogResult.OK == MessageBox.Show(TXT_MSGBOX_CREDENTIALS_NEEDED, CAPTION_MSGBOX_CREDENTIALS_NEEDED, MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    if (!SignIn())
                        return;
                }
                else
                    return;

            // verifica estado de energia da máquina
            string errorDescription = string.Empty;
            RemoteControlWsman.PowerState powerState = WsmanOperation.GetSystemPowerState(ref errorDescription);
            if (powerState == RemoteControlWsman.PowerState.Unknown)
            {
                MessageBox.Show(this, errorDescription, CAPTION_MSGBOX_CREDENTIALS_NEEDED, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Power-up proceeds only from DeepSleep, SoftOff or Hibernate; every other operation
            // needs the On state and a Yes to the data-loss warning. For example, power-up while
            // On shows EX_POWER_ERROR and sends nothing.
            REMOTE_CONTROL_OPERATION powerOP = EnumObject<REMOTE_CONTROL_OPERATION>.GetEnumByName(sender.ToString());
            if (powerOP == REMOTE_CONTROL_OPERATION.REMOTE_CONTROL_OPERATION_POWER_UP)
            {
                // no caso "desligando", opera diretamente
                if (!((powerState == RemoteControlWsman.PowerState.DeepSleep) ||
                    (powerState == RemoteControlWsman.PowerState.SoftOff) ||
                    (powerState == RemoteControlWsman.PowerState.Hibernate)))
                {
                    MessageBox.Show(this, EX_POWER_ERROR, CAPTION_MSGBOX_RCO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                
            }
            else
            {
                // no caso "ligando", verifica se o proprio cliente esta ligado e opera
                // apenas apos aprovação manual
                if (powerState != RemoteControlWsman.PowerState.On)
                {
                    MessageBox.Show(this, EX_POWER_ERROR, CAPTION_MSGBOX_RCO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult result = MessageBox.Show(this, TXT_MSGBOX_WARNING_ON_RCO,
                    CAPTION_MSGBOX_RCO, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result != System.Windows.Forms.DialogResult.Yes)
                    return;
            }
                        
            WsmanOperation.InvokeRemoteControl_D del = WsmanOperation.InvokeRemoteControl;
            ToolStripMenuItem item;
            if ((item = sender as ToolStripMenuItem) != null)
                EnableDisableToolStripMenuItem(item, false);

            // The operation and the disabled item go into the state array, so endInvokeRCO can
            // name the operation and re-enable the item.
            del.BeginInvoke(powerOP, ref errorDescription, endInvokeRCO, new object[] { powerOP, item });
        }    
            
        private delegate void EnableDisableToolStripMenuItem_d(ToolStripMenuItem item, bool enable);

        /// <summary>
        /// Changes an item's enabled state from any thread, posting to the UI thread when needed;
        /// the async callbacks rely on this.
        /// </summary>
        private void EnableDisableToolStripMenuItem(ToolStripMenuItem item, bool enable)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new EnableDisableToolStripMenuItem_d(EnableDisableToolStripMenuItem), new object[] { item, enable });
            else
                item.Enabled = enable;
        }
        
        /// <summary>
        /// Completion callback for a remote-control operation. It recovers the delegate to call
        /// EndInvoke, builds "&lt;operation&gt; executado com sucesso" or "&lt;operation&gt;
        /// falhou", and appends the reason when the description is non-empty.
        /// </summary>
        private void endInvokeRCO(IAsyncResult result)
        {
            object[] objs = (object[])result.AsyncState;
            REMOTE_CONTROL_OPERATION rcoEnum = (REMOTE_CONTROL_OPERATION)objs[0];
            AsyncResult res = (AsyncResult)result;
            WsmanOperation.InvokeRemoteControl_D del = (WsmanOperation.InvokeRemoteControl_D)res.AsyncDelegate;
            string errorDescription = string.Empty;
            int errorCode = del.EndInvoke(ref errorDescription, result);
            string titleMessageBox = EnumObject<REMOTE_CONTROL_OPERATION>.GetEnumName();
            string operationResultString = new EnumObject<REMOTE_CONTROL_OPERATION>(rcoEnum).ToString() + (errorCode == 0 ? MSG_SUCCESS : MSG_FAILURE);
            ToolStripMenuItem item;
            if ((item = objs[1] as ToolStripMenuItem) != null)
                EnableDisableToolStripMenuItem(item, true);

            if (errorDescription != string.Empty)
                operationResultString = operationResultString + "\nReason:" + errorDescription;

            MessageBox.Show(operationResultString, titleMessageBox, MessageBoxButtons.OK,
                errorCode == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        private void newSessionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenNewSession();
            _connectionClosedByUser = false;
        }

        /// <summary>
        /// Also called by ChangedState with null arguments when the user accepts a reconnect.
        /// </summary>
        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            this.Start();
            _connectionClosedByUser = false;
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            this.Stop();
            _connectionClosedByUser = true;
        }

        private void toolStripButtonNewSession_Click(object sender, EventArgs e)
        {
            this.OpenNewSession();
            _connectionClosedByUser = false;
        }

        /// <summary>
        /// Shows the session dialog modally, reattaches the wireless handler if credentials now
        /// exist, and starts a connection only on OK; the scan-code and relative-pointer settings
        /// are re-applied in either case.
        /// </summary>
        private void OpenNewSession()
        {
            KVMConsoleForm kvmForm = new KVMConsoleForm(KVMConsoleForm.FormStartType.MainScreen);
            kvmForm.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = kvmForm.ShowDialog(this);

            if (this.isCredentialsSet())
                WirelessControl.GetInstance().OnStateChanged = new WirelessControl.StateChanged(RemoteSessionForm_OnStateChanged);

            if (DialogResult.OK == result)
            {
                this.Start();
            }
            this.InitScanCodeAndRelativePtr();
        }

        /// <summary>
        /// Returns true only when the sign-in dialog ends with OK. It then attaches the wireless
        /// handler and, if a session is live, starts the wireless control at once, since the
        /// CONNECTED transition that normally starts it has already happened.
        /// </summary>
        private bool SignIn()
        {
            KVMConsoleForm kvmForm = new KVMConsoleForm(KVMConsoleForm.FormStartType.SignIn);
            kvmForm.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = kvmForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {                
                 WirelessControl.GetInstance().OnStateChanged = new WirelessControl.StateChanged(RemoteSessionForm_OnStateChanged);
              
                 if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
                     WirelessControl.GetInstance().BeginStart((BeginRunHandle)null);
                
                return true;
            }
            return false;
        }
       
        private void RemoteSessionForm_ResizeBegin(object sender, EventArgs e)
        {      
        }

        private void RemoteSessionForm_ResizeEnd(object sender, EventArgs e)
        {      
        }

        /// <summary>
        /// Confirmation is asked only during a live session. Yes marks the closure as user-made so
        /// no reconnect is offered; No cancels the close.
        /// </summary>
        private void RemoteSessionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_lastState == KVM_VIEWER_STATES.KVM_VIEWER_CONNECTED)
            {
                DialogResult result = MessageBox.Show(
                    "Deseja sair do aplicativo?", "Sair",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    _connectionClosedByUser = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Routes the toolbar button through the Full Screen menu item, found by Name, so both
        /// share one check state; nothing happens unless exactly one item matches.
        /// </summary>
        private void toolStripButtonFullScreen_Click(object sender, EventArgs e)
        {
            ToolStripItem[] itemFullScreen = this.connectionToolStripMenuItem.DropDownItems.Find(MENU_ITEM_NAME_FULL_SCREEN, true);
            if (itemFullScreen != null && itemFullScreen.Length == 1)
                itemFullScreen_Click(itemFullScreen[0], null);
        }

        #endregion

        #region Connection Data Methods

        /// <summary>
        /// Builds the scaling text from the viewer's scale size and the server desktop size; for
        /// example, 1024, 768, 1920 and 1080 give "1024x768 redimensionado para 1920x1080".
        /// </summary>
        private void getConnectionDataParameters(out string scaling, out string lastUseEncoding, out string requestedEncoding)
        {

            string format = "{0}x{1} redimensionado para {2}x{3}";
            object[] prms = new object[4];
            
            prms[0] = _viewerPanel.GetProperty(VNCViewerProperty.ccPropertyScaleWidth);
            prms[1] = _viewerPanel.GetProperty(VNCViewerProperty.ccPropertyScaleHeight);
            prms[2] = this._viewerPanel.ServerDesktopDisplaySize.Width;
            prms[3] = this._viewerPanel.ServerDesktopDisplaySize.Height;
            scaling = string.Format(format, prms);

            // Last used encoding
            lastUseEncoding = ((VNCEncoding)_viewerPanel.GetProperty(VNCViewerProperty.ccPropertyLastUsedEncoding)).ToString();

            // Requested encoding            
            requestedEncoding = _viewerPanel.GetParameter("PreferredEncoding");
        }
        #endregion

        #region Wireless
        /// <summary>
        /// Opens the wireless settings dialog modally, and only when credentials are set; otherwise
        /// the click does nothing.
        /// </summary>
        private void toolStripMenuItemWireless_Click(object sender, EventArgs e)
        {
            if (isCredentialsSet())
            {
                WirelessConfigurationForm wirelessForm = new WirelessConfigurationForm();                
                wirelessForm.ShowDialog(this);
            }
        }
        #endregion
        #endregion
    }
}
