/*
 * Runs a serial-over-LAN terminal window, either on a managed device or over a given network
 * stream. Events from the serial driver update the terminal control, and each shown byte or escape
 * sequence is copied to an optional capture file and to any loopback relay clients. Handlers that
 * arrive off the form's thread reach the form only through OnFormThread, which uses BeginInvoke.
 * Keyboard input is turned into bytes according to the checked key mapping and encoding. Menu
 * handlers drive IDE redirection, remote resets and power calls, capture files, scripts and custom
 * agent commands; each redirected boot starts redirection before it resets.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;
using System.Net.Sockets;

using ManageabilityStack;

namespace ManageabilityControls
{
    public partial class TerminalForm : Form
    {
        // Power state texts, indexed by AmtRemoteControl.AmtPowerStates.
        private static readonly string[] PowerStates = { "Power: On", "Power: Sleep", "Power: Hibernate", "Power: Off", "Power: Media bootable", "Power: Hard drive bootable", "Power: Not available" };

        /// <summary>
        /// Only the device constructor sets this; a terminal built on a network stream leaves it
        /// null, and the redirection, properties and start handlers test for that.
        /// </summary>
        public AmtSystem computer = null;
        /// <summary>
        /// Holds the constructor's ownership flag; the constructor's contract is that an owner form
        /// connects the device and disconnects and disposes it on close.
        /// </summary>
        private bool computerOwner = false;
        /// <summary>
        /// Set only by the channel constructor, whose serial stream runs over this network stream.
        /// </summary>
        public NetworkStream NetStream = null;

        // Modes a host sets before Show.
        public bool Silent = false;
        public bool Simplified = false;
        public bool LocalTerminalMode = false;
        public bool OpenRedirect = false;
        public bool TcpMode = false;
        public string HashCheck = null;
        public string AutoStartScript = null;
        /// <summary>
        /// StartRelay listens on this port on the loopback address; with 0, TcpListener lets the
        /// system choose a free port.
        /// </summary>
        public int RelayPort = 0;
        /// <summary>
        /// Null means no floppy image file is chosen; Init turns an empty saved setting into null.
        /// </summary>
        public string floppyImagePath = null;
        public string cdromImagePath = null;

        /// <summary>The terminal's screen characters, read by the scripts.</summary>
        public char[] screen;

        /// <summary>
        /// Null while no serial session exists; the keyboard, raw capture and custom command
        /// handlers return early in that case.
        /// </summary>
        internal SerialHighDriver serial = null;
        private TcpRedirector tcpRedirect = null;
        private ScriptingForm scriptingForm = null;
        /// <summary>
        /// Set and cleared only by the capture menu handler; Forward reads it into a local before
        /// writing.
        /// </summary>
        private FileStream CaptureStream = null;
        /// <summary>
        /// Empty until an INFO data block arrives; the advanced properties box shows "not detected"
        /// while it stays empty.
        /// </summary>
        private string SerialAgentSupportedFeatures = "";
        /// <summary>
        /// Name of the data block reply that a custom command waits for; ProcessDataBlockHandler
        /// clears it at the first block with that name.
        /// </summary>
        private string customCommandPending = null;
        private bool enableOutpostFeatures = false;
        /// <summary>
        /// Once true, OnFormThread drops every queued UI action.
        /// </summary>
        private bool TerminalDisposed = false;

        private Thread powerPollThread = null;
        private bool powerPollThreadExit = false;
        private bool powerPollState = true;
        public AmtRemoteControl.AmtPowerStates CurrentPowerState = AmtRemoteControl.AmtPowerStates.NotAvailable;
        public bool g_BatteryPower = false;
        public bool g_OsLockup = false;
        /// <summary>
        /// Set by StartRedirection after a successful start and cleared when redirection is
        /// stopped.
        /// </summary>
        private AmtRedirectorWrapper.RedirectorStats RedirectorStats = null;
        private long old_data_sent = 0, old_data_received = 0;

        private TcpListener relayListener = null;
        /// <summary>
        /// A synchronized Hashtable keyed by relay TcpClient; Forward uses only the keys, and a
        /// client whose write throws is removed from it.
        /// </summary>
        private Hashtable relayClientsBuffers = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Terminal on a device. An owner form connects the device, and disconnects and disposes it on close.
        /// </summary>
        public TerminalForm(AmtSystem computer, bool computerOwner)
        {
            // The fields are stored before Init, and the host name is appended only after Init,
            // because InitializeComponent sets the form's title.
            this.computer = computer;
            this.computerOwner = computerOwner;
            Init();
            this.Text += " - " + computer.HostName;
        }

        /// <summary>
        /// Terminal on a channel: the serial stream runs over the given network stream.
        /// </summary>
        public TerminalForm(NetworkStream netStream)
        {
            this.NetStream = netStream;
            Init();
        }

        private void Init()
        {
            InitializeComponent();
            // Taken from the control only after InitializeComponent has created it.
            screen = terminalControl.screen;
            ActiveControl = terminalControl;
            // The saved redirection targets; an empty one lets the drive scan pick a drive.
            floppyImagePath = Properties.Settings.Default.FloppyRedirect;
            // For example, a saved value of "" becomes null, which lets the drive scan choose a
            // floppy drive.
            if ((floppyImagePath != null) && (floppyImagePath.Length == 0)) floppyImagePath = null;
            cdromImagePath = Properties.Settings.Default.CdromRedirect;
            if ((cdromImagePath != null) && (cdromImagePath.Length == 0)) cdromImagePath = null;
        }

        public void DisposeTerminal()
        {
            this.Close();
        }

        private void StartRelay()
        {
            try
            {
                // Bound to IPAddress.Loopback, so the relay accepts connections only from this
                // machine.
                relayListener = new TcpListener(IPAddress.Loopback, RelayPort);
                relayListener.Start();
                // The accept completes asynchronously in ListenerAsyncCallback.
                relayListener.BeginAcceptTcpClient(ListenerAsyncCallback, null);
            }
            catch (SocketException ex)
            {
                // On a socket failure the listener is dropped and the user sees the port that
                // could not be opened; the terminal itself keeps running.
                relayListener = null;
                MessageBox.Show(this, String.Format("Unable to open the serial-over-LAN relay on port {0}: {1}", RelayPort, ex.Message), "Terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// What the terminal shows goes to the capture file and to the relay clients.
        /// </summary>
        private void Forward(byte[] data)
        {
            // Copied to a local, so the capture handler can null the field at any moment without
            // this method reading null halfway through.
            FileStream capture = CaptureStream;
            if (capture != null)
            {
                // A write to a closed or failing capture file is ignored, so the terminal output
                // never stops because of the capture.
                try { capture.Write(data, 0, data.Length); }
                catch (Exception) { }
            }
            // Iterates over a copy of the keys, so removing a failed client inside the loop does
            // not break the enumeration.
            foreach (TcpClient client in new ArrayList(relayClientsBuffers.Keys))
            {
                // A client whose write throws is dropped, while the remaining clients still
                // receive the data.
                try { client.GetStream().Write(data, 0, data.Length); }
                catch (Exception) { relayClientsBuffers.Remove(client); }
            }
        }

        #region Serial events

        private void ProcessCharHandler(SerialHighDriver sender, byte c)
        {
            // The control draws the byte first; the same single byte is then forwarded.
            terminalControl.ProcessChar(c);
            Forward(new byte[] { c });
        }

        private void ProcessEscapeHandler(SerialHighDriver sender, SerialHighDriver.EscCode code, int[] args)
        {
            terminalControl.ProcessEscape(code, args);
            // Rebuilds the control sequence as ESC [ arguments joined by ';' and then the code's
            // character. For example, args {2,5} with a code whose value is 'H' gives "\x1b[2;5H",
            // and null args give ESC [ plus the code alone.
            string sequence = "\x1b[" + ((args == null) ? "" : String.Join(";", Array.ConvertAll(args, a => a.ToString()))) + (char)code;
            Forward(Encoding.ASCII.GetBytes(sequence));
        }

        private void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data)
        {
            // A block with no data is treated as empty text.
            string text = (data == null) ? "" : Encoding.UTF8.GetString(data);
            // An INFO reply marks the packet codes active and stores the reply text as the agent's
            // feature list.
            if (name == "INFO")
            {
                // The agent answered: the packet codes are active, and its reply lists its features.
                OnFormThread(delegate { packetCodesActiveToolStripMenuItem.Checked = true; SerialAgentSupportedFeatures = text; });
            }
            else if (name == "QUIT")
            {
                // A QUIT block from the agent ends the serial session on the form's thread.
                OnFormThread(StopSerial);
            }
            // This check is separate from the INFO and QUIT branches, so a custom command named
            // INFO both updates the features and shows its reply.
            if (name == customCommandPending)
            {
                // Cleared first, so only the first matching reply is shown.
                customCommandPending = null;
                OnFormThread(delegate { MessageBox.Show(this, text, name, MessageBoxButtons.OK, MessageBoxIcon.Information); });
            }
        }

        private void ProcessDataBlockProgressHandler(SerialHighDriver sender, bool inbound, string name, int total, int current)
        {
            // For example, an outbound block "LOG" at 512 of 2048 bytes gives the tooltip "Sending
            // LOG: 512 / 2048".
            string progress = String.Format("{0} {1}: {2} / {3}", inbound ? "Receiving" : "Sending", name, current, total);
            OnFormThread(delegate { solLabel.ToolTipText = progress; });
        }

        private void ProcessSpecialEventSink(SerialHighDriver sender, SerialHighDriver.SpecialCommand command)
        {
            // DISCONNECT ends the session; every other special command only repaints the terminal.
            if (command == SerialHighDriver.SpecialCommand.DISCONNECT) OnFormThread(StopSerial);
            else OnFormThread(terminalControl.Invalidate);
        }

        private void OnFormThread(MethodInvoker action)
        {
            // BeginInvoke needs a window handle, so actions are dropped before the handle exists
            // and after the terminal is disposed. The catch covers a handle that is destroyed
            // between this check and the call.
            if (TerminalDisposed || !IsHandleCreated) return;
            try { BeginInvoke(action); }
            catch (InvalidOperationException) { }
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// The bytes a special key sends in a key mapping ("Intel", "Alternate" or "VT100+"); null for a key
        /// that KeyPress sends as a character.
        /// </summary>
        public static byte[] KeySequence(Keys key, string keyMapping)
        {
            // The result is built in two steps: keys with a single control byte return at once,
            // while every other key leaves an escape suffix in esc, which gets ESC prepended at
            // the end.
            string esc = null;
            switch (key)
            {
                case Keys.Return: return new byte[] { 13 };
                case Keys.LineFeed: return new byte[] { 10 };
                case Keys.Tab: return new byte[] { 9 };
                case Keys.Back: return new byte[] { 8 };
                case Keys.Escape: return new byte[] { 27 };
                case Keys.Up: esc = "[A"; break;
                case Keys.Down: esc = "[B"; break;
                case Keys.Right: esc = "[C"; break;
                case Keys.Left: esc = "[D"; break;
                case Keys.Home: esc = "[H"; break;
                // End sends ESC [ K here, and Home sends ESC [ H.
                case Keys.End: esc = "[K"; break;
                case Keys.Insert: esc = "[@"; break;
                case Keys.Delete: esc = "[P"; break;
                case Keys.PageUp: esc = "[?"; break;
                case Keys.PageDown: esc = "[/"; break;
            }
            // Function keys get n from 0 (F1) to 11 (F12). VT100+ sends ESC O P..S for F1 to F4
            // and ESC [ 15~, 17~ up to 24~ for F5 to F12. Alternate sends ESC followed by a digit
            // or symbol. Intel sends ESC [ O followed by a letter, for example F1 gives ESC [ O P.
            if ((key >= Keys.F1) && (key <= Keys.F12))
            {
                int n = key - Keys.F1;
                // Index n-4 maps F5 to 15, F6 to 17 and F12 to 24, so F12 sends "\x1b[24~".
                if (keyMapping == "VT100+") esc = (n < 4) ? "O" + "PQRS"[n] : "[" + new int[] { 15, 17, 18, 19, 20, 21, 23, 24 }[n - 4] + "~";
                else if ((keyMapping == "Alternate") || (n >= 10)) esc = "1234567890!@"[n].ToString();
                else esc = "[O" + "PQwxtuqrpM"[n];
            }
            // Ordinary keys such as letters match nothing and return null, which leaves them to
            // KeyPress.
            if (esc == null) return null;
            return Encoding.ASCII.GetBytes("\x1b" + esc);
        }

        public void TerminalForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys held with Alt are left to the form and are never sent to the device.
            if ((serial == null) || e.Alt) return;
            // The mapping comes from the menu checks; when neither VT100+ nor Alternate is
            // checked, the Intel mapping is used.
            string keyMapping = vT100F1ESCOPToolStripMenuItem.Checked ? "VT100+" : (alternateToolStripMenuItem.Checked ? "Alternate" : "Intel");
            byte[] sequence = KeySequence(e.KeyCode, keyMapping);
            if (sequence == null) return;
            serial.Write(sequence);
            // Suppressing KeyPress stops keys such as Return or Escape from being sent a second
            // time as characters.
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        public void TerminalForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (serial == null) return;
            string key = e.KeyChar.ToString();
            // With UTF-8 checked a character may become several bytes, for example é becomes two;
            // otherwise it is encoded with code page 437 as one byte.
            serial.Write(vT100UTF8ToolStripMenuItem.Checked ? Encoding.UTF8.GetBytes(key) : Encoding.GetEncoding(437).GetBytes(key));
            e.Handled = true;
        }

        private void aNSIExtendedASCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The two encoding items work as a pair, and this one also switches the control's
            // emulation to match.
            aNSIExtendedASCIIToolStripMenuItem.Checked = true;
            vT100UTF8ToolStripMenuItem.Checked = false;
            Properties.Settings.Default.KeyTranslation = "ANSI";
            terminalControl.UTF8TerminalEmulation = false;
        }

        private void keyMappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works like a radio group: only the clicked item stays checked, and the chosen
            // mapping name is stored in the settings.
            vT100IntelToolStripMenuItem.Checked = (sender == vT100IntelToolStripMenuItem);
            alternateToolStripMenuItem.Checked = (sender == alternateToolStripMenuItem);
            vT100F1ESCOPToolStripMenuItem.Checked = (sender == vT100F1ESCOPToolStripMenuItem);
            Properties.Settings.Default.KeyMapping = vT100F1ESCOPToolStripMenuItem.Checked ? "VT100+" : (alternateToolStripMenuItem.Checked ? "Alternate" : "Intel");
        }

        #endregion

        #region Redirection

        private void redirectStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            immediatelyToolStripMenuItem.Checked = (sender == immediatelyToolStripMenuItem);
            gracefullyToolStripMenuItem.Checked = (sender == gracefullyToolStripMenuItem);
            onResetToolStripMenuItem.Checked = (sender == onResetToolStripMenuItem);
            // Stored as 1 for immediately, 2 for gracefully and 3 for on reset, and then saved.
            Properties.Settings.Default.RedirectStart = immediatelyToolStripMenuItem.Checked ? 1 : (gracefullyToolStripMenuItem.Checked ? 2 : 3);
            Properties.Settings.Default.Save();
        }

        private void redirectToImageFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One handler serves both menus; the item whose name ends in 1 is the CD-ROM entry.
            bool cd = (sender == redirectToImageFileToolStripMenuItem1);
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = cd ? "CD-ROM images (*.iso)|*.iso|All files (*.*)|*.*" : "Floppy images (*.img)|*.img|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            SetImageFile(cd, dialog.FileName);
        }

        /// <summary>Makes an image file the floppy or CD target of the redirection and saves it.</summary>
        public void SetImageFile(bool cd, string path)
        {
            // A running IDE redirection keeps the images it started with: it stops, so that the next
            // redirected boot starts it again with this image.
            if ((computer != null) && (computer.RedirectorWrapper != null)) stopRedirectionToolStripMenuItem_Click(this, null);
            // Only items whose type is exactly ToolStripMenuItem are touched, so separators are
            // skipped; the image-file entry becomes checked and its siblings unchecked.
            ToolStripMenuItem target = cd ? changeTargetCDROMToolStripMenuItem : changeTargetFloppyToolStripMenuItem;
            foreach (object o in target.DropDownItems)
            {
                if (o.GetType() == typeof(ToolStripMenuItem)) ((ToolStripMenuItem)o).Checked = (o == (cd ? redirectToImageFileToolStripMenuItem1 : redirectToImageFileToolStripMenuItem));
            }
            if (cd)
            {
                cdromImagePath = path;
                // The label shows only the file name, while the full path is kept and saved.
                cdromPathLabel.Text = new FileInfo(path).Name;
                Properties.Settings.Default.CdromRedirect = path;
            }
            else
            {
                floppyImagePath = path;
                floppyPathLabel.Text = new FileInfo(path).Name;
                Properties.Settings.Default.FloppyRedirect = path;
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>Starts IDE redirection of the floppy and CD targets, unless it runs already.</summary>
        private bool StartRedirection()
        {
            // Non-null statistics are taken to mean redirection is already running, so the call
            // succeeds without restarting it with new images.
            if (computer.RedirectorWrapper.GetRedirectorStats() != null) return true;
            AmtRedirectorWrapper.IMRResult result = computer.RedirectorWrapper.StartIdeRedirect(floppyImagePath, cdromImagePath);
            if (result != AmtRedirectorWrapper.IMRResult.SUCCESS)
            {
                MessageBox.Show(this, String.Format("Unable to start IDE redirection ({0}). Check that the redirection port is enabled and IDE redirection is turned on.", result), "IDE Redirection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning false after the error box lets the boot handlers skip the reset.
                return false;
            }
            RedirectorStats = computer.RedirectorWrapper.GetRedirectorStats();
            return true;
        }

        private void startRedirectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Redirection is started only for a device that is connected.
            if ((computer != null) && (computer.State == AmtSystemObjState.CONNECTED)) StartRedirection();
        }

        private void stopRedirectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The statistics are cleared together with the stop, so StartRedirection no longer
            // relies on the old values.
            if (computer != null) { computer.RedirectorWrapper.StopIdeRedirect(); RedirectorStats = null; }
        }

        private void showRedirectionStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtRedirectorWrapper.RedirectorStats stats = (computer == null) ? null : computer.RedirectorWrapper.GetRedirectorStats();
            string text = (stats == null) ? "IDE redirection is not running." : String.Format("Data transfer: {0}\r\nBytes sent: {1}\r\nBytes received: {2}", stats.data_transfer, stats.data_sent, stats.data_received);
            MessageBox.Show(this, text, "Redirection Statistics", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Reset

        /// <summary>Runs a remote control call and shows its error.</summary>
        private void RemoteCall(AmtCallStatus status, string action)
        {
            // Only a failed call shows a message, for example "Reset failed (...)" with the
            // returned status.
            if (status != AmtCallStatus.SUCCESS) MessageBox.Show(this, String.Format("{0} failed ({1}).", action, status), "Remote Control", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Actions that show the PC's screen need the user's consent where the device asks for it.</summary>
        private bool Consent()
        {
            // Asks for consent only where the device's opt-in policy requires it; false means the
            // caller skips its action. Normal reset, power and radio calls do not ask.
            return UserConsentRequestForm.RequestUserConsentIfNeeded(this, computer, AmtUserConsent.OptInRequiredValues.All);
        }

        public void remotedNormalBootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoteCall(computer.Remote.Reset(), "Reset");
        }

        public void remoteBIOSSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Consent()) RemoteCall(computer.Remote.ResetToBiosSetup(), "Reset to BIOS setup");
        }

        public void remoteBootToRedirectFloppyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Short-circuit order: if consent is refused no redirection starts, and if redirection
            // fails no reset is sent. False selects the floppy and true selects the CD-ROM.
            if (Consent() && StartRedirection()) RemoteCall(computer.Remote.ResetToRedirectedMedia(false), "Boot to redirected floppy");
        }

        public void remoteBootToRedirectCDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Consent() && StartRedirection()) RemoteCall(computer.Remote.ResetToRedirectedMedia(true), "Boot to redirected CD-ROM");
        }

        private void remoteRebootToRedirectSecureCDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Consent() && StartRedirection()) RemoteCall(computer.Remote.ResetToRedirectedCdSecureBoot(), "Secure boot to redirected CD-ROM");
        }

        private void remoteRebootToDiagnosticToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Consent()) RemoteCall(computer.Remote.ResetToDiagnostics(), "Reboot to diagnostics");
        }

        public void powerDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoteCall(computer.Remote.PowerDown(), "Power down");
        }

        public void powerUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoteCall(computer.Remote.PowerUp(), "Power up");
        }

        private void softRadioOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoteCall(computer.Remote.SetSoftRadio(true), "Turn the radio on");
        }

        private void softRadioOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoteCall(computer.Remote.SetSoftRadio(false), "Turn the radio off");
        }

        #endregion

        #region File, terminal and agent menus

        private void captureTerminalDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A second click stops the capture: the field is cleared before Close, and Forward
            // swallows a write to a stream it read just before.
            if (CaptureStream != null)
            {
                FileStream capture = CaptureStream;
                CaptureStream = null;
                capture.Close();
                captureTerminalDataToolStripMenuItem.Checked = false;
                return;
            }
            FileStream stream = CreateCaptureFile("Terminal data (*.txt)|*.txt|All files (*.*)|*.*");
            if (stream == null) return;
            CaptureStream = stream;
            captureTerminalDataToolStripMenuItem.Checked = true;
        }

        private void captureRawDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serial == null) return;
            // Raw capture belongs to the serial driver, which writes the bytes before any terminal
            // decoding.
            if (serial.RawCaptureStream != null)
            {
                FileStream capture = serial.RawCaptureStream;
                serial.RawCaptureStream = null;
                capture.Close();
                captureRawDataToolStripMenuItem.Checked = false;
                return;
            }
            FileStream stream = CreateCaptureFile("Raw serial data (*.bin)|*.bin|All files (*.*)|*.*");
            if (stream == null) return;
            serial.RawCaptureStream = stream;
            captureRawDataToolStripMenuItem.Checked = true;
        }

        private FileStream CreateCaptureFile(string filter)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = filter;
            if (dialog.ShowDialog(this) != DialogResult.OK) return null;
            // FileMode.Create replaces an existing file, and FileShare.Read lets other programs
            // read it during the capture. On an error, null leaves the capture off.
            try { return new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write, FileShare.Read); }
            catch (Exception ex) { Utils.FileErrorMessageBox(this, ex); return null; }
        }

        private void captureToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Raw capture is offered only while a serial session exists.
            captureRawDataToolStripMenuItem.Enabled = (serial != null);
        }

        private void userConsentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UserConsentRequestForm form = new UserConsentRequestForm(computer);
            form.ShowDialog(this);
        }

        private void advancedPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (computer == null) return;
            // The agent's multi-line feature list is shown on one line, with "; " in place of each
            // newline.
            string text = String.Format("Host: {0}\r\nState: {1}\r\nTLS: {2}\r\nFirmware: {3} (core version {4})\r\nMobile: {5}\r\nUser consent: {6}\r\nSerial agent: {7}",
                computer.HostName, computer.State, computer.UseTls, computer.AmtRev, computer.CoreVersion, computer.IsMobile,
                (computer.UserConsent == null) ? "not supported" : computer.UserConsent.OptInRequired.ToString(),
                (SerialAgentSupportedFeatures.Length == 0) ? "not detected" : SerialAgentSupportedFeatures.Replace("\n", "; "));
            MessageBox.Show(this, text, "Advanced Properties", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void debugFeaturesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AmtDebugForm.ShowForm();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void scriptingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same scripting form is reused until it is disposed, and then a new one is
            // created.
            if ((scriptingForm == null) || scriptingForm.IsDisposed) scriptingForm = new ScriptingForm(this);
            scriptingForm.Show(this);
        }

        private void runScriptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Scripts (*.scp;*.txt)|*.scp;*.txt|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            // Makes sure a scripting form exists and is shown before the script runs in it.
            scriptingToolStripMenuItem_Click(this, null);
            scriptingForm.RunScript(dialog.FileName);
        }

        /// <summary>Sends the agent a data block the user types; the agent's reply of the same name is shown.</summary>
        private void customCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serial == null) return;
            using (Form form = new Form())
            {
                TextBox nameTextBox = new TextBox { Dock = DockStyle.Top, Text = "INFO" };
                TextBox dataTextBox = new TextBox { Dock = DockStyle.Top };
                Button sendButton = new Button { Dock = DockStyle.Bottom, Text = "Send", DialogResult = DialogResult.OK };
                // Docking lays out controls from the end of the collection, so the button takes
                // the bottom edge, nameTextBox the top, and dataTextBox sits below the name.
                form.Controls.AddRange(new Control[] { dataTextBox, nameTextBox, sendButton });
                form.Text = "Custom Command";
                form.AcceptButton = sendButton;
                form.ClientSize = new Size(300, 70);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                // A cancelled dialog or an empty name sends nothing.
                if ((form.ShowDialog(this) != DialogResult.OK) || (nameTextBox.Text.Length == 0)) return;
                // The pending name is set before the write, so a reply that arrives at once is
                // still matched.
                customCommandPending = nameTextBox.Text;
                // An empty data box sends the block with null data, as the default INFO command
                // does.
                serial.WriteDataBlock(nameTextBox.Text, (dataTextBox.Text.Length == 0) ? null : Encoding.UTF8.GetBytes(dataTextBox.Text));
            }
        }

        #endregion
    }
}
