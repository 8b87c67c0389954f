/*
 * Runs a serial-over-LAN terminal window, either for a managed computer object or for a bare
 * network stream. On load, the form reads saved settings into its menus and scans local drives for
 * floppy and CD-ROM redirection targets. It then either hooks the computer's state changes, which
 * start the serial driver once connected, or starts the serial driver directly on the stream. A
 * background thread polls power state and redirection stats every five seconds and hands label
 * updates to the UI thread through Invoke. An optional TCP relay feeds bytes from its clients into
 * the serial driver. On close, TerminalDisposed is set first, then the relay, polling, serial
 * driver, TCP redirector and connection are torn down in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Net.Sockets;

using ManageabilityStack;

namespace ManageabilityControls
{
    public partial class TerminalForm : Form
    {
        /// <summary>
        /// Function called when the terminal form is loading. 
        /// </summary>
        void TerminalForm_Load(object sender, EventArgs e)
        {
            // If the terminal is in silent mode, put back away the Windows.
            if (Silent)
            {
                // Silent mode keeps the form loaded and running but moves it far past any normal
                // screen edge and hides its taskbar button. Progress is then reported through
                // WriteSilentStatus instead of on screen.
                this.Left = 20000;
                this.ShowInTaskbar = false;
            }

            // Make sure the form is not too high.
            if (this.Height + 80 >= System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height) this.Height = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height - 80;

            // Setup terminal keyboard translation options
            string termType = Properties.Settings.Default.KeyTranslation;
            // The character mode and the key mapping are two settings. An empty value means ANSI
            // for the character-mode menu and Intel for the key-mapping menu, so only an exact
            // "VT100" selects UTF-8 emulation.
            if ((termType == null) || (termType.Length == 0)) termType = "ANSI";
            // CompareTo returns 0 only for an exact, case-matching string, so a saved "vt100" in
            // lower case still leaves the ANSI item checked and UTF-8 emulation off.
            bool vt100Code = termType.CompareTo("VT100") == 0;
            aNSIExtendedASCIIToolStripMenuItem.Checked = !vt100Code;
            vT100UTF8ToolStripMenuItem.Checked = vt100Code;
            // The emulation flag is taken from the menu item just set, so the check mark and the
            // terminal's mode start out in agreement.
            terminalControl.UTF8TerminalEmulation = vT100UTF8ToolStripMenuItem.Checked;

            // termType is reused for the second setting. The fallback covers only null or empty,
            // so an unknown saved value such as "Other" leaves all three key-mapping items
            // unchecked.
            termType = ManageabilityControls.Properties.Settings.Default.KeyMapping;
            if ((termType == null) || (termType.Length == 0)) termType = "Intel";
            this.vT100IntelToolStripMenuItem.Checked = termType.Equals("Intel");
            this.alternateToolStripMenuItem.Checked = termType.Equals("Alternate");
            this.vT100F1ESCOPToolStripMenuItem.Checked = termType.Equals("VT100+");

            // Setup redirection default
            switch (ManageabilityControls.Properties.Settings.Default.RedirectStart)
            {
                // RedirectStart values 1, 2 and 3 each check exactly one of the three start-mode
                // items; any other value leaves the items as the designer set them.
                case 1: immediatelyToolStripMenuItem.Checked = true; gracefullyToolStripMenuItem.Checked = false; onResetToolStripMenuItem.Checked = false; break;
                case 2: immediatelyToolStripMenuItem.Checked = false; gracefullyToolStripMenuItem.Checked = true; onResetToolStripMenuItem.Checked = false; break;
                case 3: immediatelyToolStripMenuItem.Checked = false; gracefullyToolStripMenuItem.Checked = false; onResetToolStripMenuItem.Checked = true; break;
            }

            // A saved floppy target is either a drive letter in the form "A:" (two characters) or
            // a path to an image file; anything longer than two characters is handled as a file
            // path.
            if ((floppyImagePath != null) && (floppyImagePath.Length > 0))
            {
                if (floppyImagePath.Length > 2)
                {
                    // FileInfo throws on a malformed path. The catch then clears floppyImagePath,
                    // so the target counts as unset and the drive scan below may replace it with a
                    // physical drive.
                    try { floppyPathLabel.Text = (new FileInfo(floppyImagePath)).Name; }
                    catch (Exception) { floppyImagePath = null; }
                }
                else
                {
                    // A one- or two-character value such as "B:" is shown as it is; the drive scan
                    // later checks the matching drive item.
                    floppyPathLabel.Text = floppyImagePath;
                }
                // Only an image path counts as redirecting to a file, so a drive letter or a path
                // cleared by the catch leaves this item unchecked.
                redirectToImageFileToolStripMenuItem.Checked = (floppyImagePath != null) && (floppyImagePath.Length > 2);
            }

            // Same handling as the floppy target above, applied to the saved CD-ROM target and its
            // own label and menu item.
            if ((cdromImagePath != null) && (cdromImagePath.Length > 0))
            {
                if (cdromImagePath.Length > 2)
                {
                    try { cdromPathLabel.Text = (new FileInfo(cdromImagePath)).Name; }
                    catch (Exception) { cdromImagePath = null; }
                }
                else
                {
                    cdromPathLabel.Text = cdromImagePath;
                }
                redirectToImageFileToolStripMenuItem1.Checked = (cdromImagePath != null) && (cdromImagePath.Length > 2);
            }

            // These two items are made visible again only if the scan below adds at least one
            // floppy or CD-ROM drive item to the matching menu.
            toolStripMenuItem4.Visible = false;
            toolStripMenuItem5.Visible = false;
            for (char drive = 'A'; drive <= 'Z'; drive++)
            {
                // Letters the machine lacks are skipped; where there are no drive letters, none are.
                DriveInfo driveInfo;
                try { driveInfo = new DriveInfo(drive.ToString()); }
                catch (ArgumentException) { continue; }
                if (driveInfo.DriveType == DriveType.Removable)
                {
                    // Only removable drives on A or B are offered as floppies, so a removable
                    // drive on any other letter gets no floppy item.
                    if ((drive == 'A') || (drive == 'B'))
                    {
                        // Each item is inserted at index 0, so later letters end up above earlier
                        // ones. With both A and B present, B is listed first.
                        ToolStripMenuItem driveMenuItem = new ToolStripMenuItem(String.Format(ManageabilityControls.Properties.Resources.Term_Tool_Redirect, drive.ToString() + ":"));
                        driveMenuItem.Tag = drive.ToString();
                        driveMenuItem.Click += new EventHandler(redirectFloppyDriveMenuItem_Click);
                        changeTargetFloppyToolStripMenuItem.DropDownItems.Insert(0, driveMenuItem);
                        toolStripMenuItem4.Visible = true;
                        // The first floppy found becomes the target only when nothing usable was
                        // saved. A saved image file is kept, and then no drive item is checked.
                        if (floppyImagePath == null)
                        {
                            floppyImagePath = drive.ToString() + ":"; ;
                            floppyPathLabel.Text = floppyImagePath;
                            driveMenuItem.Checked = true;
                        }
                        else if ((floppyImagePath != null) && (floppyImagePath.Length == 2) && (floppyImagePath[0] == drive))
                        {
                            // A saved drive letter such as "B:" checks only the item whose letter
                            // matches its first character.
                            driveMenuItem.Checked = true;
                        }
                    }
                }
                // Unlike floppies, CD-ROM drives are accepted on any letter from A to Z.
                if (driveInfo.DriveType == DriveType.CDRom)
                {
                    ToolStripMenuItem driveMenuItem = new ToolStripMenuItem(String.Format(ManageabilityControls.Properties.Resources.Term_Tool_Redirect, drive.ToString() + ":"));
                    driveMenuItem.Tag = drive.ToString();
                    driveMenuItem.Click += new EventHandler(redirectCdromDriveMenuItem_Click);
                    changeTargetCDROMToolStripMenuItem.DropDownItems.Insert(0, driveMenuItem);
                    toolStripMenuItem5.Visible = true;
                    // As with floppies, the first CD-ROM drive found is used only when no CD-ROM
                    // target survived from the settings.
                    if (cdromImagePath == null)
                    {
                        cdromImagePath = drive.ToString() + ":"; ;
                        cdromPathLabel.Text = cdromImagePath;
                        driveMenuItem.Checked = true;
                    }
                    else if ((cdromImagePath != null) && (cdromImagePath.Length == 2) && (cdromImagePath[0] == drive))
                    {
                        driveMenuItem.Checked = true;
                    }
                }
            }

            // With a computer object, serial-over-LAN starts later from the state handler once the
            // computer is connected. With only a NetStream, it starts right here, and the menus
            // and panels that need a managed computer are hidden first.
            if (computer != null) // Running with a device
            {
                // Only the owning form subscribes to state changes and starts the connection. A
                // non-owning form still starts power polling below.
                if (computerOwner)
                {
                    computer.OnStateChanged += new AmtSystem.ObjectStateHandler(SystemStateChangedHandler);
                    // Calling the handler directly applies the state the computer is already in,
                    // before any later change event arrives.
                    SystemStateChangedHandler(computer);
                    // Connect is started only if the computer is not already connected; an already
                    // connected computer was fully handled by the direct call above.
                    if (computer.State != AmtSystemObjState.CONNECTED)
                    {
                        computer.Connect();
                    }
                }
                // Polling starts whether or not this form owns the computer. The loop skips remote
                // calls until the state is CONNECTED.
                StartPowerPolling();
            }
            else if (NetStream != null) // Running with a channel only
            {
                // A stream-only session has no computer object for scripting, capture, reset,
                // redirection or power features, so their entry points are hidden.
                runScriptToolStripMenuItem.Visible = false;
                scriptingToolStripMenuItem.Visible = false;
                captureToolStripMenuItem.Visible = false;
                serialPacketsToolStripMenuItem.Visible = false;
                redirectionToolStripMenuItem.Visible = false;
                resetToolStripMenuItem.Visible = false;
                connectSOLToolStripMenuItem.Visible = false;
                disconnectSOLToolStripMenuItem.Visible = false;
                toolStripMenuItem9.Visible = false;
                debugFeaturesToolStripMenuItem.Visible = false;
                serialPanel.Visible = false;
                bottomPanel.Visible = false;
                toolStripMenuItem11.Visible = false;
                advancedPropertiesToolStripMenuItem.Visible = false;
                // StartSerial builds the driver on NetStream whenever NetStream is set, so no
                // computer is needed on this path.
                StartSerial();
            }

            // Simplified and LocalTerminalMode only ever hide items, so they stack with the
            // choices above; nothing later in this method turns an item back on.
            if (this.Simplified)
            {
                serialPacketsToolStripMenuItem.Visible = false;
                debugFeaturesToolStripMenuItem.Visible = false;
                tcprPanel.Visible = false;
                toolStripMenuItem2.Visible = false;
                customCommandToolStripMenuItem.Visible = false;
                toolStripMenuItem7.Visible = false;
                showRedirectionStatsToolStripMenuItem.Visible = false;
                immediatelyToolStripMenuItem.Visible = false;
                scriptingToolStripMenuItem.Visible = false;
                runScriptToolStripMenuItem.Visible = false;
                toolStripMenuItem11.Visible = false;
                advancedPropertiesToolStripMenuItem.Visible = false;
            }

            // Local terminal mode hides the status strip and every remote feature, leaving little
            // more than the terminal surface.
            if (LocalTerminalMode)
            {
                serialPacketsToolStripMenuItem.Visible = false;
                redirectionToolStripMenuItem.Visible = false;
                resetToolStripMenuItem.Visible = false;
                debugFeaturesToolStripMenuItem.Visible = false;
                bottomPanel.Visible = false;
                serialPanel.Visible = false;
                statusStrip.Visible = false;
                connectSOLToolStripMenuItem.Visible = false;
                disconnectSOLToolStripMenuItem.Visible = false;
                toolStripMenuItem9.Visible = false;
                scriptingToolStripMenuItem.Visible = false;
                runScriptToolStripMenuItem.Visible = false;
                toolStripMenuItem11.Visible = false;
                advancedPropertiesToolStripMenuItem.Visible = false;
            }

            // The saved terminal font is applied to the auto-size control last, after menu and
            // panel visibility are settled.
            terminalAutoSizeControl.Font = ManageabilityControls.Properties.Settings.Default.TerminalFont;

            // The SOL relay gives its clients the terminal's output and sends their keys.
            if (RelayPort != 0) StartRelay();
        }

        /// <summary>
        /// Start power state polling.
        /// </summary>
        public void StartPowerPolling()
        {
            // The null check makes repeated calls harmless, so at most one polling thread is
            // created between a start and the following stop.
            if (powerPollThread == null)
            {
                // A stop before this one set the exit flag, which the new thread must not see.
                powerPollThreadExit = false;
                powerPollThread = new Thread(PowerStatePollingLoop);
                powerPollThread.Start();
            }
        }

        /// <summary>
        /// Stop power state polling.
        /// </summary>
        public void StopPowerPolling()
        {
            if (powerPollThread != null)
            {
                // Stopping only raises the flag and waits 100 ms. The loop notices the flag
                // between its remote calls or after its five-second sleep.
                powerPollThreadExit = true;
                Thread.Sleep(100);
                // Clearing the field lets a later StartPowerPolling create a fresh thread. The old
                // thread then leaves its loop at the next check, because it is no longer the
                // current powerPollThread.
                powerPollThread = null;
            }
        }

        /// <summary>
        /// Called when there is a new incomming client connection to the SOL terminal relay.
        /// </summary>
        public void ListenerAsyncCallback(IAsyncResult ar)
        {
            // Once the listener field has been cleared, a callback that still arrives does nothing
            // and posts no further accept.
            if (relayListener == null) return;

            // Accept the client and create a buffer for it
            TcpClient tcpClient = null;
            try
            {
                // EndAcceptTcpClient completes the accept that BeginAcceptTcpClient posted. Each
                // client gets its own 256-byte buffer, stored in relayClientsBuffers under the
                // same TcpClient that ReceiveAsyncCallback later uses as the key.
                tcpClient = relayListener.EndAcceptTcpClient(ar);
                NetworkStream clientStream = tcpClient.GetStream();
                byte[] buffer = new byte[256];
                relayClientsBuffers[tcpClient] = buffer;
                // The client itself is passed as the async state, so the receive callback can
                // recover both its stream and its buffer from it.
                clientStream.BeginRead(buffer, 0, 256, ReceiveAsyncCallback, tcpClient);
            }
            catch (Exception) { if (tcpClient != null) { relayClientsBuffers.Remove(tcpClient); tcpClient.Close(); } }

            // Go listen for more connections, also after one that failed
            try { relayListener.BeginAcceptTcpClient(ListenerAsyncCallback, null); }
            catch (Exception) { }
        }

        /// <summary>
        /// Data is received from a SOL relay connection, process it
        /// </summary>
        public void ReceiveAsyncCallback(IAsyncResult ar)
        {
            // AsyncState is the TcpClient given to BeginRead, either in ListenerAsyncCallback or
            // in the repost at the end of this method.
            TcpClient tcpClient = (TcpClient)(ar.AsyncState);
            try
            {
                NetworkStream clientStream = tcpClient.GetStream();
                // The same buffer is reused for every read of this client, so the data must be
                // copied out before the next read is posted.
                byte[] buffer = (byte[])relayClientsBuffers[tcpClient];
                int recvSize = clientStream.EndRead(ar);
                // A zero-byte read means the client closed the connection, so its buffer entry is
                // removed, its socket closed and no further read is posted.
                if (recvSize == 0)
                {
                    relayClientsBuffers.Remove(tcpClient);
                    tcpClient.Close();
                    return;
                }
                // Only the received count is copied. For example, a 10-byte read into the 256-byte
                // buffer yields a 10-byte array, so leftover bytes from an earlier, longer read
                // never reach the serial driver.
                byte[] redirectBuffer = new byte[recvSize];
                Array.Copy(buffer, redirectBuffer, recvSize);
                // The client's bytes go straight to the serial driver. Any exception here,
                // including one from the write, drops this client through the catch below.
                serial.Write(redirectBuffer);
                // The next read is posted only after this data is handled, so each client has at
                // most one read outstanding at a time.
                clientStream.BeginRead(buffer, 0, 256, ReceiveAsyncCallback, tcpClient);
            }
            catch (Exception) { relayClientsBuffers.Remove(tcpClient); tcpClient.Close(); return; }
        }
     
        /// <summary>
        /// Thread function that polls the remote system power state and the redirection stats.
        /// </summary>
        private void PowerStatePollingLoop()
        {
            // Polls every 5 seconds until powerPollThreadExit is set, or a stop has let a newer
            // thread take over. The flag is rechecked between each remote call so a stop request
            // takes effect without waiting for the whole cycle.
            while (!powerPollThreadExit && powerPollThread == Thread.CurrentThread)
            {
                // Get the system power state
                if (computer.State == AmtSystemObjState.CONNECTED)
                {
                    // Check if we need to read the power state.
                    if (powerPollThreadExit) return;
                    // powerPollState gates only the power query; the redirector stats below are
                    // still read on every connected cycle.
                    if (powerPollState)
                    {
                        if (computer.Remote != null)
                        {
                            // Read the power state
                            AmtCallStatus stat = computer.Remote.GetSystemPowerStateEx(out this.CurrentPowerState, out this.g_BatteryPower, out this.g_OsLockup);
                            // A failed call is shown as NotAvailable, which makes
                            // SetPowerStateLabel skip the battery and lockup suffixes.
                            if (stat != AmtCallStatus.SUCCESS) CurrentPowerState = AmtRemoteControl.AmtPowerStates.NotAvailable;
                        }
                    }

                    // Check if we need to read the redirector stats.
                    if (powerPollThreadExit) return;
                    // Get the redirection stats
                    RedirectorStats = computer.RedirectorWrapper.GetRedirectorStats();

                    // Update power state label, indicator and disable buttons as needed.
                    if (powerPollThreadExit) return;
                    // Invoke runs SetPowerStateLabel on the UI thread and blocks until it returns.
                    // Once the form is disposed or has no handle, Invoke throws and the loop ends.
                    try { this.Invoke(new ThreadStart(SetPowerStateLabel)); }
                    catch (ObjectDisposedException) { break; }
                    catch (InvalidOperationException) { break; }
                }

                // Wait
                if (powerPollThreadExit) return;
                // While the computer is not connected, the loop only sleeps. A stop raised during
                // this sleep is therefore noticed up to five seconds later.
                Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from the polling loop and reads the fields that
        /// loop wrote. old_data_sent and old_data_received carry the previous counters between
        /// calls, so activity can be detected as growth since the last poll.
        /// </summary>
        private void SetPowerStateLabel()
        {
            // Set the power label state
            string labelStr;
            if (powerPollState)
            {
                // The enum value is used directly as an index into PowerStates, so that array's
                // order must follow the enum's numeric values.
                labelStr = PowerStates[(int)CurrentPowerState];
                if (CurrentPowerState != AmtRemoteControl.AmtPowerStates.NotAvailable)
                {
                    // The battery or plugged-in suffix is added only for mobile devices; the
                    // lockup suffix can follow either way.
                    if (computer.IsMobile) // if this is a mobile device
                    {
                        if (g_BatteryPower)
                        {
                            labelStr += ManageabilityControls.Properties.Resources.Term_BatteryPower;
                        }
                        else
                        {
                            labelStr += ManageabilityControls.Properties.Resources.Term_PluggedIn;
                        }
                    }

                    if (g_OsLockup)
                    {
                        labelStr += ManageabilityControls.Properties.Resources.Term_OsLockup;
                    }
                }
                this.powerStateLabel.Text = labelStr;
                // Power Up is disabled only when the polled state is exactly On, so Off,
                // NotAvailable and sleep states all keep it enabled.
                powerUpToolStripMenuItem.Enabled = (CurrentPowerState != AmtRemoteControl.AmtPowerStates.On);
            }
            else
            {
                // With polling off, the state is unknown, so Power Up stays enabled and the label
                // says the indicator is disabled.
                this.powerStateLabel.Text = ManageabilityControls.Properties.Resources.Term_PowerIndicatorDisabled;
                powerUpToolStripMenuItem.Enabled = true;
            }

            // Set the TCP-redirection state
            int totalConns = 0, totalDataSent = 0, totalDataRecv = 0;
            // The TCP section is skipped when no TCP redirector exists, so its labels keep
            // whatever they last showed.
            if (tcpRedirect != null)
            {
                tcpRedirect.GetStats(out totalConns, out totalDataSent, out totalDataRecv);
                // A nonzero connection count turns both labels green. Otherwise the text tells
                // apart having no port mappings at all from having mappings with no live
                // connection.
                if (totalConns != 0)
                {
                    tcpLabel1.Text = totalConns.ToString() + ManageabilityControls.Properties.Resources.Term_TCP;
                    tcpLabel1.BackColor = Color.LightGreen;
                    tcpLabel2.BackColor = Color.LightGreen;
                }
                else
                {
                    tcpLabel1.BackColor = Color.Transparent;
                    tcpLabel2.BackColor = Color.Transparent;
                    if (tcpRedirect.redirectorList.Count == 0)
                        tcpLabel1.Text = ManageabilityControls.Properties.Resources.Term_SetPwrState_NoMapping;
                    else
                        tcpLabel1.Text = ManageabilityControls.Properties.Resources.Term_SetPwrState_NoTCP;
                }
                // Byte totals are shown in whole kilobytes by integer division. For example, 2,500
                // bytes sent shows as 2, and 1,023 shows as 0.
                tcpLabel2.Text = string.Format(ManageabilityControls.Properties.Resources.Term_TcpRedirectTransfer, (totalDataSent / 1024).ToString(), (totalDataRecv / 1024).ToString());
            }

            // Set the IDE-redirect state
            if (RedirectorStats == null)
            {
                // No stats means IDE redirection is off. Returning here also leaves old_data_sent
                // and old_data_received at their last values for the next comparison.
                redirectStatusLabel.Text = ManageabilityControls.Properties.Resources.Term_SetPwrState_IDER_Dis;
                // The image is assigned only when it differs, so an unchanged state does not reset
                // the picture box on every poll.
                if (harddiskPictureBox.Image != hdPictureBox1.Image) harddiskPictureBox.Image = hdPictureBox1.Image;
                return;
            }

            // The label shown to users
            string rlabelStr = "";
            // Check if data transfer is enabled
            if (RedirectorStats.data_transfer || (RedirectorStats.data_sent > 0))
            {
                rlabelStr += String.Format(ManageabilityControls.Properties.Resources.Term_SetPwrState_IDER_Act_Format, RedirectorStats.data_sent.ToString(), RedirectorStats.data_received.ToString());
                // Activity is judged against the previous poll, and growth in received data wins
                // over growth in sent data. For example, sent going from 100 to 150 and received
                // from 200 to 250 picks hdPictureBox4; if neither grew, hdPictureBox2 is shown.
                if (old_data_received < RedirectorStats.data_received)
                {
                    if (harddiskPictureBox.Image != hdPictureBox4.Image) harddiskPictureBox.Image = hdPictureBox4.Image;
                }
                else if (old_data_sent < RedirectorStats.data_sent)
                {
                    if (harddiskPictureBox.Image != hdPictureBox3.Image) harddiskPictureBox.Image = hdPictureBox3.Image;
                }
                else
                {
                    if (harddiskPictureBox.Image != hdPictureBox2.Image) harddiskPictureBox.Image = hdPictureBox2.Image;
                }
            }
            else
            {
                rlabelStr += ManageabilityControls.Properties.Resources.Term_SetPwrState_IDER_DT_Dis;
                if (harddiskPictureBox.Image != hdPictureBox1.Image) harddiskPictureBox.Image = hdPictureBox1.Image;
            }

            this.redirectStatusLabel.Text = rlabelStr;
            // The counters are saved only on this path, after the comparison above has used the
            // old values.
            old_data_sent = RedirectorStats.data_sent;
            old_data_received = RedirectorStats.data_received;
        }

        /// <summary>
        /// Called when the user clicks on a floppy drive redirect menu
        /// </summary>
        private void redirectFloppyDriveMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem driveMenuItem = (ToolStripMenuItem)sender;
            // Tag holds the bare letter, so appending ":" gives "A:". This is the same
            // two-character form the drive scan stores, so the next load reads it back as a drive
            // rather than an image file.
            this.floppyPathLabel.Text = (string)driveMenuItem.Tag + ":";
            floppyImagePath = this.floppyPathLabel.Text;

            // The choice is persisted immediately, not only when the form closes.
            Properties.Settings.Default.FloppyRedirect = floppyImagePath;
            Properties.Settings.Default.Save();

            // The exact type check skips separators and other item kinds. Every other
            // ToolStripMenuItem in the dropdown is unchecked, not only drive items, leaving just
            // the clicked one checked.
            foreach (object o in changeTargetFloppyToolStripMenuItem.DropDownItems)
            {
                if (o.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem m = (ToolStripMenuItem)o;
                    m.Checked = (driveMenuItem == m);
                }
            }
        }

        /// <summary>
        /// Called when the user clicks on a cdrom drive redirect menu
        /// </summary>
        private void redirectCdromDriveMenuItem_Click(object sender, EventArgs e)
        {
            // Mirrors the floppy handler above for the CD-ROM target, its label, its setting and
            // its dropdown.
            ToolStripMenuItem driveMenuItem = (ToolStripMenuItem)sender;
            this.cdromPathLabel.Text = (string)driveMenuItem.Tag + ":";
            cdromImagePath = this.cdromPathLabel.Text;

            Properties.Settings.Default.CdromRedirect = cdromImagePath;
            Properties.Settings.Default.Save();

            foreach (object o in changeTargetCDROMToolStripMenuItem.DropDownItems)
            {
                if (o.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem m = (ToolStripMenuItem)o;
                    m.Checked = (driveMenuItem == m);
                }
            }
        }

        /// <summary>
        /// Called when the "Key Code" button is clicked.
        /// </summary>
        private void sendKeyCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The key-code form receives this form as its constructor argument and is shown
            // modeless, owned by this form.
            sendKeyCodeForm sendKeyCodes = new sendKeyCodeForm(this);
            sendKeyCodes.Show(this);
        }

        private void packetCodesActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the item is unchecked, this handler does not check it; it pings and sends an
            // INFO data block. When it is checked, it clears the item and empties the recorded
            // agent feature list.
            if (packetCodesActiveToolStripMenuItem.Checked == false)
            {
                serial.Ping();
                serial.WriteDataBlock("INFO", null);
            }
            else
            {
                packetCodesActiveToolStripMenuItem.Checked = false;
                SerialAgentSupportedFeatures = "";
            }
        }

        /// <summary>
        /// Called when the TCP Redirect menu item is clicked.
        /// </summary>
        private void tCPPortRedirectorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The TCP redirect form is opened only while a serial driver exists; the redirector it
            // is given may still be null.
            if (serial != null)
            {
                TcpRedirectForm form = new TcpRedirectForm(tcpRedirect, computer);
                form.Show(this);
            }
        }

        /// <summary>
        /// Called when the Process Monitor menu item is clicked.
        /// </summary>
        private void processMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serial != null)
            {
                ProcessMonitorForm form = new ProcessMonitorForm(serial, computer);
                form.Show();
            }
        }

        /// <summary>
        /// Called when the terminal form is closing, perform cleanup operations.
        /// </summary>
        private void TerminalForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Setting this first makes the state handler, StartSerial and StopSerial skip UI work
            // for events that arrive during and after teardown.
            TerminalDisposed = true;
            if (CaptureStream != null)
            {
                CaptureStream.Close();
                CaptureStream = null;
                captureTerminalDataToolStripMenuItem.Checked = false;
            }
            // Closing each relay client ends its pending read, and that callback's Remove runs
            // against the map, so the clients are taken from a copy of its keys.
            foreach (TcpClient k in new System.Collections.ArrayList(relayClientsBuffers.Keys)) { k.Close(); }
            // The map is cleared after every client is closed. Receive callbacks that run
            // afterwards then find nothing left to remove.
            relayClientsBuffers.Clear();
            // Clearing the field makes ListenerAsyncCallback return early for any accept that
            // completes after this point.
            if (relayListener != null) { relayListener.Stop(); relayListener = null; }

            // Save configuration
            if (tcpRedirect != null)
            {
                // The mappings are only placed in settings here; they are written to disk by the
                // Save at the end of this method.
                string settings = this.tcpRedirect.GetMappingString();
                Properties.Settings.Default.TcpMappings = settings;
            }

            // Stop power polling
            if (powerPollThread != null)
            {
                // Same stop sequence as StopPowerPolling: the flag, a 100 ms wait, then clearing
                // the field so the loop's thread check fails.
                powerPollThreadExit = true;
                Thread.Sleep(100);
                powerPollThread = null;
            }

            // Because TerminalDisposed is already true, StopSerial skips disposing tcpRedirect, so
            // the next line releases it explicitly.
            StopSerial();
            if (tcpRedirect != null) { tcpRedirect.Dispose(); tcpRedirect = null; }

            // If we are the owner, disconnect the system
            if (computerOwner)
            {
                // Only the owning form disconnects and disposes the computer; a non-owning form
                // leaves it for its owner.
                computer.Disconnect();
                computer.Dispose();
                computer = null;
            }
            // The stream is closed whenever one is set, whoever created it.
            if (NetStream != null)
            {
                NetStream.Close();
                NetStream = null;
            }
            // This single save writes the TCP mappings together with any other settings changed
            // during the session.
            Properties.Settings.Default.Save();
        }

        private void resetToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Without a connected computer and its Remote interface, every item in the reset menu
            // is disabled.
            if ((computer == null) || (computer.State != AmtSystemObjState.CONNECTED) || (computer.Remote == null))
            {
                foreach (ToolStripItem picMenuItem in resetToolStripMenuItem.DropDownItems)
                {
                    picMenuItem.Enabled = false;
                }
            }
            else
            {
                // Booting to redirected media needs live redirector stats and a polled state other
                // than MediaBootable or Hibernate.
                remoteBootToRedirectCDToolStripMenuItem.Enabled = remoteBootToRedirectFloppyToolStripMenuItem.Enabled = ((RedirectorStats != null) && (CurrentPowerState != AmtRemoteControl.AmtPowerStates.MediaBootable) && (CurrentPowerState != AmtRemoteControl.AmtPowerStates.Hibernate));
                foreach (ToolStripItem picMenuItem in resetToolStripMenuItem.DropDownItems)
                {
                    picMenuItem.Enabled = true;
                }
                this.powerUpToolStripMenuItem.Enabled = (CurrentPowerState != AmtRemoteControl.AmtPowerStates.On);
                // BIOS setup is disabled when the polled state is Off, MediaBootable or
                // HardDriveBootable.
                remoteBIOSSetupToolStripMenuItem.Enabled = ((CurrentPowerState != AmtRemoteControl.AmtPowerStates.Off) && (CurrentPowerState != AmtRemoteControl.AmtPowerStates.MediaBootable) && (CurrentPowerState != AmtRemoteControl.AmtPowerStates.HardDriveBootable));
                // The secure CD reboot item is shown only when the computer's core version is at
                // least 8.1.
                remoteRebootToRedirectSecureCDToolStripMenuItem.Visible = (computer.CoreVersion >= 8.1);
            }
            // This is evaluated outside both branches, so the agent-commands item is enabled only
            // when a computer exists and has a Watchdog, connected or not.
            agentCommandsToolStripMenuItem.Enabled = ((computer != null) && (computer.Watchdog != null));
        }

        /// <summary>
        /// AMT State Change Handler.
        /// </summary>
        private void SystemStateChangedHandler(AmtSystem system)
        {
            // Subscribed to computer.OnStateChanged and also called directly on load. Invoke moves
            // the real work to the UI thread, and nothing is done once the form is closing or when
            // no system is given.
            if (TerminalDisposed || (system == null)) return;
            this.Invoke(new AmtSystem.ObjectStateHandler(SystemStateChangedHandlerEx), system);
        }

        /// <summary>
        /// The parameter named computer hides the field of the same name, so everything in this
        /// method uses the AmtSystem passed in.
        /// </summary>
        private void SystemStateChangedHandlerEx(AmtSystem computer)
        {
            if (TerminalDisposed) return;
            switch (computer.State)
            {
                case AmtSystemObjState.CONNECTED:
                    // If the device does not have a certificate with the right hash, exit Terminal
                    if (HashCheck != null)
                    {
                        System.Security.Cryptography.X509Certificates.X509Certificate2[] certs = computer.GetTlsCertificates();
                        // When HashCheck is set, a non-TLS connection or a missing certificate
                        // fails the check. The thumbprint comparison ignores case through ToLower,
                        // so a thumbprint "AB12" matches a HashCheck of "ab12".
                        if ((computer.UseTls == false) || (certs == null) || (certs.Length == 0) || (certs[0].Thumbprint.ToLower().CompareTo(HashCheck.ToLower()) != 0))
                        {
                            // The connection is dropped and the method returns before any
                            // redirection setup or serial start.
                            computer.Disconnect();
                            MessageBox.Show(this, "Invalid certificate hash. Connection Failed.", "Terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    // Start redirection services if needed
                    if (OpenRedirect)
                    {
                        // OpenRedirect turns on the redirection listener and enables both
                        // serial-over-LAN and IDE redirection before serial is started below.
                        computer.Redirection.SetRedirectionListenerState(true);
                        AmtSecurityAdmin.EnabledInterfaces interfaces = computer.SecurityAdmin.GetEnabledInterfaces();
                        interfaces.SerialOverLAN = true;
                        interfaces.IdeRedirection = true;
                        computer.SecurityAdmin.SetEnabledInterfaces(interfaces);
                    }

                    // Display connection status
                    WriteSilentStatus("Connected");
                    padlockPictureBox.Visible = computer.UseTls;
                    string solLabelPrefix = "";
                    if (computer.UseTls) { solLabelPrefix = ManageabilityControls.Properties.Resources.Term_StateChgH_TLS; }
                    this.solLabel.Text = solLabelPrefix + ManageabilityControls.Properties.Resources.Term_MsgBox_StartSerial_1;

                    // Connect SOL if needed
                    if (computer.AmtRev != 1) { StartSerial(); }
                    // serial stays null when AmtRev is 1 or StartSerial failed, so this label
                    // reports the actual outcome of the attempt.
                    if (serial != null) this.solLabel.Text = solLabelPrefix + ManageabilityControls.Properties.Resources.Term_SOL_Conn; else this.solLabel.Text = solLabelPrefix + ManageabilityControls.Properties.Resources.Term_SOL_Disconn;

                    // The auto-start script runs only after serial-over-LAN has been attempted, so
                    // it starts against a live serial connection when there is one.
                    if (AutoStartScript != null)
                    {
                        scriptingToolStripMenuItem_Click(this, null);
                        scriptingForm.RunScript(AutoStartScript);
                    }

                    // If 802.11 soft-radio kill is supported, display the soft-radio buttons
                    if (computer.AmtRev > 8) { softRemoteCommandsToolStripMenuItem.Visible = true; }

                    // Setup remote boot to diagnostic
                    if (computer.Remote != null)
                    {
                        var bootCapabilities = computer.Remote.GetBootCapabilities();
                        // The diagnostic-boot item appears only when the capabilities exist and
                        // both diagnostic-boot flags are true.
                        this.remoteRebootToDiagnosticToolStripMenuItem.Visible = ((bootCapabilities != null) && bootCapabilities.ForceDiagnosticBootExist && bootCapabilities.ForceDiagnosticBoot);
                    }
                    else
                    {
                        this.remoteRebootToDiagnosticToolStripMenuItem.Visible = false;
                    }

                    break;
                case AmtSystemObjState.CONNECTING:
                    WriteSilentStatus("Connecting...");
                    solLabel.Text = ManageabilityControls.Properties.Resources.Term_Web_Conn;
                    // Serial is stopped while reconnecting; it is started again when the state
                    // reaches CONNECTED.
                    StopSerial();
                    break;
                case AmtSystemObjState.DISCONNECTED:
                    solLabel.Text = ManageabilityControls.Properties.Resources.Term_Web_Disconn;
                    StopSerial();
                    // In silent mode a disconnect calls DisposeTerminal and skips the rest of the
                    // handler.
                    if (Silent == true) { DisposeTerminal(); return; }
                    break;
                case AmtSystemObjState.ERROR:
                    solLabel.Text = ManageabilityControls.Properties.Resources.Term_Web_Err;
                    StopSerial();
                    break;
            }
        }

        public void WriteSilentStatus(string status)
        {
            // Outside silent mode no log file is touched.
            if (!Silent) return;
            // Each call appends one line of the form "time - host: status." to script.log in the
            // current directory. The file is opened and closed on every call, and
            // FileShare.ReadWrite lets other handles read and write it at the same time.
            string line = String.Format("{0} - {1}: {2}.\r\n", DateTime.Now.ToString(), computer.HostName, status);
            FileStream fs = new FileStream("script.log", FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            byte[] data = Encoding.UTF8.GetBytes(line);
            fs.Write(data, 0, data.Length);
            fs.Close();
        }

        public bool EnableOutpostFeatures
        {
            get { return enableOutpostFeatures; }
            // The setter also shows or hides the packet menu and the TCP panel. Load does not call
            // it, and Simplified and LocalTerminalMode hide the same packet item there.
            set { enableOutpostFeatures = value; serialPacketsToolStripMenuItem.Visible = value; tcprPanel.Visible = value; }
        }

        private void connectSOLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When a computer exists but is not connected, this only starts connecting, and serial
            // follows from the CONNECTED handler. Otherwise, including when there is no computer,
            // serial is started directly.
            if ((computer != null) && (computer.State != AmtSystemObjState.CONNECTED)) { computer.Connect(); }
            else { StartSerial(); }
        }

        private void disconnectSOLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopSerial();
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Exactly one of connect and disconnect is enabled, depending on whether a serial
            // driver currently exists.
            connectSOLToolStripMenuItem.Enabled = (serial == null);
            disconnectSOLToolStripMenuItem.Enabled = (serial != null);
            userConsentToolStripMenuItem.Visible = ((computer != null) && (computer.AmtRev >= 6));
            // User consent is shown from AmtRev 6 up, but enabled only when the consent object
            // exists and OptInRequired has a value.
            userConsentToolStripMenuItem.Enabled = ((computer != null) && (computer.AmtRev >= 6) && (computer.UserConsent != null) && (computer.UserConsent.OptInRequired.HasValue));
        }

        private void StartSerial()
        {
            // A second call while a driver exists does nothing, so a live session is never
            // replaced.
            if (serial == null)
            {
                // Create the serial redirector stack to manage this connection
                try {
                    // The driver runs on NetStream when it is set; otherwise it runs on the
                    // computer's redirector wrapper.
                    if (NetStream != null) { serial = new SerialHighDriver(NetStream); }
                    else { serial = new SerialHighDriver(computer.RedirectorWrapper); }
                }
                catch (Exception) { serial = null; MessageBox.Show(this, ManageabilityControls.Properties.Resources.Term_MsgBox_StartSerial_0, ManageabilityControls.Properties.Resources.Term_MsgBox_StartSerial_1, MessageBoxButtons.OK, MessageBoxIcon.Error); }

                // Bind to serial events
                if (serial != null)
                {
                    // All five handlers are attached before Start is called, and StopSerial
                    // removes the same five.
                    serial.ProcessCharEvent += new SerialHighDriver.ProcessCharHandler(ProcessCharHandler);
                    serial.ProcessDataBlockEvent += new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
                    serial.ProcessDataBlockProgressEvent += new SerialHighDriver.ProcessDataBlockProgressHandler(ProcessDataBlockProgressHandler);
                    serial.ProcessEscapeEvent += new SerialHighDriver.ProcessEscapeHandler(ProcessEscapeHandler);
                    serial.ProcessSpecialEvent += new SerialHighDriver.ProcessSpecialHandler(ProcessSpecialEventSink);

                    // Start TCP redirector and terminal emulator
                    if (!TerminalDisposed)
                    {
                        // One TCP redirector is created per serial session from the saved
                        // mappings, with an empty mapping string treated as none; an existing
                        // redirector is kept.
                        if (tcpRedirect == null)
                        {
                            string TcpMappings = Properties.Settings.Default.TcpMappings;
                            if ((TcpMappings != null) && (TcpMappings.Length == 0)) TcpMappings = null;
                            tcpRedirect = new TcpRedirector(serial, TcpMappings);
                        }
                        terminalControl.ResetScreen();
                    }

                    // Start the serial layer
                    AmtRedirectorWrapper.IMRResult imrResult = serial.Start();
                    // On a failed start, StopSerial detaches the handlers and disposes the driver,
                    // leaving serial null so a later connect can retry.
                    if (imrResult != AmtRedirectorWrapper.IMRResult.SUCCESS)
                    {
                        MessageBox.Show(this, String.Format("Unable to connect to serial-over-lan port ({0}). Check that the redirection port is enabled and serial-over-lan feature is turned on.", imrResult.ToString()), "Serial-over-LAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        StopSerial();
                        return;
                    }

                    solLabel.Text = ManageabilityControls.Properties.Resources.Term_SOL_Conn;
                }
            }
        }

        /// <summary>
        /// Performs the same event binding, redirector setup and start as the second half of
        /// StartSerial, for a serial field that is already set; it does not create the driver
        /// itself.
        /// </summary>
        private void StartSerial2()
        {
            if (serial != null)
            {
                serial.ProcessCharEvent += new SerialHighDriver.ProcessCharHandler(ProcessCharHandler);
                serial.ProcessDataBlockEvent += new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
                serial.ProcessDataBlockProgressEvent += new SerialHighDriver.ProcessDataBlockProgressHandler(ProcessDataBlockProgressHandler);
                serial.ProcessEscapeEvent += new SerialHighDriver.ProcessEscapeHandler(ProcessEscapeHandler);
                serial.ProcessSpecialEvent += new SerialHighDriver.ProcessSpecialHandler(ProcessSpecialEventSink);

                // Start TCP redirector and terminal emulator
                if (!TerminalDisposed)
                {
                    if (tcpRedirect == null)
                    {
                        string TcpMappings = Properties.Settings.Default.TcpMappings;
                        if ((TcpMappings != null) && (TcpMappings.Length == 0)) TcpMappings = null;
                        tcpRedirect = new TcpRedirector(serial, TcpMappings);
                    }
                    terminalControl.ResetScreen();
                }

                // Start the serial layer
                AmtRedirectorWrapper.IMRResult imrResult = serial.Start();
                if (imrResult != AmtRedirectorWrapper.IMRResult.SUCCESS)
                {
                    MessageBox.Show(this, String.Format("Serial-over-LAN error: {0}", imrResult.ToString()), "Serial-over-LAN", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    StopSerial();
                    return;
                }

                solLabel.Text = ManageabilityControls.Properties.Resources.Term_SOL_Conn;
            }
        }

        public void StopSerial()
        {
            if (serial != null)
            {
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match, so each line detaches the handler added in StartSerial.
                serial.ProcessCharEvent -= new SerialHighDriver.ProcessCharHandler(ProcessCharHandler);
                serial.ProcessDataBlockEvent -= new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
                serial.ProcessDataBlockProgressEvent -= new SerialHighDriver.ProcessDataBlockProgressHandler(ProcessDataBlockProgressHandler);
                serial.ProcessEscapeEvent -= new SerialHighDriver.ProcessEscapeHandler(ProcessEscapeHandler);
                serial.ProcessSpecialEvent -= new SerialHighDriver.ProcessSpecialHandler(ProcessSpecialEventSink);
                serial.Dispose();
                serial = null;
                // Once the form is closing, the screen, label and TCP redirector are left alone;
                // FormClosed disposes the redirector itself.
                if (!TerminalDisposed)
                {
                    if (tcpRedirect != null) { tcpRedirect.Dispose(); tcpRedirect = null; }
                    terminalControl.ResetScreen();
                    solLabel.Text = ManageabilityControls.Properties.Resources.Term_SOL_Disconn;
                }
            }
        }

        private void vT100UTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The setting changes only in memory here; it reaches disk when Settings.Save runs,
            // for example on form close or after a drive selection.
            vT100UTF8ToolStripMenuItem.Checked = true;
            aNSIExtendedASCIIToolStripMenuItem.Checked = false;
            Properties.Settings.Default.KeyTranslation = "VT100";
            terminalControl.UTF8TerminalEmulation = true;
        }
    }
}
