namespace ManageabilityControls
{
    partial class TerminalForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalForm));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectSOLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectSOLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.userConsentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureTerminalDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureRawDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.advancedPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aNSIExtendedASCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vT100UTF8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.vT100IntelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alternateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vT100F1ESCOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.sendKeyCodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scriptingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runScriptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugFeaturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startRedirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRedirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.immediatelyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gracefullyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.changeTargetFloppyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.redirectToImageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeTargetCDROMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.redirectToImageFileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.showRedirectionStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remotedNormalBootToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteBIOSSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteBootToRedirectFloppyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteBootToRedirectCDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteRebootToRedirectSecureCDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteRebootToDiagnosticToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.powerDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powerUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.softRemoteCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softRadioOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softRadioOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.agentCommandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serialPacketsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.packetCodesActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tCPPortRedirectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.processMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.solLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.powerStateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.harddiskPictureBox = new System.Windows.Forms.PictureBox();
            this.floppyPathLabel = new System.Windows.Forms.Label();
            this.cdromPathLabel = new System.Windows.Forms.Label();
            this.redirectStatusLabel = new System.Windows.Forms.Label();
            this.tcprPanel = new System.Windows.Forms.Panel();
            this.tcpLabel1 = new System.Windows.Forms.Label();
            this.tcpLabel2 = new System.Windows.Forms.Label();
            this.serialPanel = new System.Windows.Forms.Panel();
            this.padlockPictureBox = new System.Windows.Forms.PictureBox();
            this.hdPictureBox1 = new System.Windows.Forms.PictureBox();
            this.hdPictureBox2 = new System.Windows.Forms.PictureBox();
            this.hdPictureBox3 = new System.Windows.Forms.PictureBox();
            this.hdPictureBox4 = new System.Windows.Forms.PictureBox();
            this.terminalAutoSizeControl = new System.Windows.Forms.Panel();
            this.terminalControl = new ManageabilityControls.TerminalControl();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.tcprPanel.SuspendLayout();
            this.serialPanel.SuspendLayout();
            this.terminalAutoSizeControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.harddiskPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.padlockPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox4)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.terminalToolStripMenuItem,
            this.redirectionToolStripMenuItem,
            this.resetToolStripMenuItem,
            this.serialPacketsToolStripMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // fileToolStripMenuItem
            // 
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectSOLToolStripMenuItem,
            this.disconnectSOLToolStripMenuItem,
            this.toolStripMenuItem9,
            this.userConsentToolStripMenuItem,
            this.captureToolStripMenuItem,
            this.toolStripMenuItem11,
            this.advancedPropertiesToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // connectSOLToolStripMenuItem
            // 
            resources.ApplyResources(this.connectSOLToolStripMenuItem, "connectSOLToolStripMenuItem");
            this.connectSOLToolStripMenuItem.Name = "connectSOLToolStripMenuItem";
            this.connectSOLToolStripMenuItem.Click += new System.EventHandler(this.connectSOLToolStripMenuItem_Click);
            // 
            // disconnectSOLToolStripMenuItem
            // 
            resources.ApplyResources(this.disconnectSOLToolStripMenuItem, "disconnectSOLToolStripMenuItem");
            this.disconnectSOLToolStripMenuItem.Name = "disconnectSOLToolStripMenuItem";
            this.disconnectSOLToolStripMenuItem.Click += new System.EventHandler(this.disconnectSOLToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // 
            // userConsentToolStripMenuItem
            // 
            resources.ApplyResources(this.userConsentToolStripMenuItem, "userConsentToolStripMenuItem");
            this.userConsentToolStripMenuItem.Name = "userConsentToolStripMenuItem";
            this.userConsentToolStripMenuItem.Click += new System.EventHandler(this.userConsentToolStripMenuItem_Click);
            // 
            // captureToolStripMenuItem
            // 
            resources.ApplyResources(this.captureToolStripMenuItem, "captureToolStripMenuItem");
            this.captureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureTerminalDataToolStripMenuItem,
            this.captureRawDataToolStripMenuItem});
            this.captureToolStripMenuItem.Name = "captureToolStripMenuItem";
            this.captureToolStripMenuItem.DropDownOpening += new System.EventHandler(this.captureToolStripMenuItem_DropDownOpening);
            // 
            // captureTerminalDataToolStripMenuItem
            // 
            resources.ApplyResources(this.captureTerminalDataToolStripMenuItem, "captureTerminalDataToolStripMenuItem");
            this.captureTerminalDataToolStripMenuItem.Name = "captureTerminalDataToolStripMenuItem";
            this.captureTerminalDataToolStripMenuItem.Click += new System.EventHandler(this.captureTerminalDataToolStripMenuItem_Click);
            // 
            // captureRawDataToolStripMenuItem
            // 
            resources.ApplyResources(this.captureRawDataToolStripMenuItem, "captureRawDataToolStripMenuItem");
            this.captureRawDataToolStripMenuItem.Name = "captureRawDataToolStripMenuItem";
            this.captureRawDataToolStripMenuItem.Click += new System.EventHandler(this.captureRawDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            // 
            // advancedPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.advancedPropertiesToolStripMenuItem, "advancedPropertiesToolStripMenuItem");
            this.advancedPropertiesToolStripMenuItem.Name = "advancedPropertiesToolStripMenuItem";
            this.advancedPropertiesToolStripMenuItem.Click += new System.EventHandler(this.advancedPropertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // 
            // closeToolStripMenuItem
            // 
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // terminalToolStripMenuItem
            // 
            resources.ApplyResources(this.terminalToolStripMenuItem, "terminalToolStripMenuItem");
            this.terminalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aNSIExtendedASCIIToolStripMenuItem,
            this.vT100UTF8ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.vT100IntelToolStripMenuItem,
            this.alternateToolStripMenuItem,
            this.vT100F1ESCOPToolStripMenuItem,
            this.toolStripMenuItem6,
            this.sendKeyCodeToolStripMenuItem,
            this.scriptingToolStripMenuItem,
            this.runScriptToolStripMenuItem,
            this.debugFeaturesToolStripMenuItem});
            this.terminalToolStripMenuItem.Name = "terminalToolStripMenuItem";
            // 
            // aNSIExtendedASCIIToolStripMenuItem
            // 
            resources.ApplyResources(this.aNSIExtendedASCIIToolStripMenuItem, "aNSIExtendedASCIIToolStripMenuItem");
            this.aNSIExtendedASCIIToolStripMenuItem.Name = "aNSIExtendedASCIIToolStripMenuItem";
            this.aNSIExtendedASCIIToolStripMenuItem.Checked = true;
            this.aNSIExtendedASCIIToolStripMenuItem.Click += new System.EventHandler(this.aNSIExtendedASCIIToolStripMenuItem_Click);
            // 
            // vT100UTF8ToolStripMenuItem
            // 
            resources.ApplyResources(this.vT100UTF8ToolStripMenuItem, "vT100UTF8ToolStripMenuItem");
            this.vT100UTF8ToolStripMenuItem.Name = "vT100UTF8ToolStripMenuItem";
            this.vT100UTF8ToolStripMenuItem.Click += new System.EventHandler(this.vT100UTF8ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            // 
            // vT100IntelToolStripMenuItem
            // 
            resources.ApplyResources(this.vT100IntelToolStripMenuItem, "vT100IntelToolStripMenuItem");
            this.vT100IntelToolStripMenuItem.Name = "vT100IntelToolStripMenuItem";
            this.vT100IntelToolStripMenuItem.Checked = true;
            this.vT100IntelToolStripMenuItem.Click += new System.EventHandler(this.keyMappingToolStripMenuItem_Click);
            // 
            // alternateToolStripMenuItem
            // 
            resources.ApplyResources(this.alternateToolStripMenuItem, "alternateToolStripMenuItem");
            this.alternateToolStripMenuItem.Name = "alternateToolStripMenuItem";
            this.alternateToolStripMenuItem.Click += new System.EventHandler(this.keyMappingToolStripMenuItem_Click);
            // 
            // vT100F1ESCOPToolStripMenuItem
            // 
            resources.ApplyResources(this.vT100F1ESCOPToolStripMenuItem, "vT100F1ESCOPToolStripMenuItem");
            this.vT100F1ESCOPToolStripMenuItem.Name = "vT100F1ESCOPToolStripMenuItem";
            this.vT100F1ESCOPToolStripMenuItem.Click += new System.EventHandler(this.keyMappingToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            // 
            // sendKeyCodeToolStripMenuItem
            // 
            resources.ApplyResources(this.sendKeyCodeToolStripMenuItem, "sendKeyCodeToolStripMenuItem");
            this.sendKeyCodeToolStripMenuItem.Name = "sendKeyCodeToolStripMenuItem";
            this.sendKeyCodeToolStripMenuItem.Click += new System.EventHandler(this.sendKeyCodeToolStripMenuItem_Click);
            // 
            // scriptingToolStripMenuItem
            // 
            resources.ApplyResources(this.scriptingToolStripMenuItem, "scriptingToolStripMenuItem");
            this.scriptingToolStripMenuItem.Name = "scriptingToolStripMenuItem";
            this.scriptingToolStripMenuItem.Click += new System.EventHandler(this.scriptingToolStripMenuItem_Click);
            // 
            // runScriptToolStripMenuItem
            // 
            resources.ApplyResources(this.runScriptToolStripMenuItem, "runScriptToolStripMenuItem");
            this.runScriptToolStripMenuItem.Name = "runScriptToolStripMenuItem";
            this.runScriptToolStripMenuItem.Click += new System.EventHandler(this.runScriptToolStripMenuItem_Click);
            // 
            // debugFeaturesToolStripMenuItem
            // 
            resources.ApplyResources(this.debugFeaturesToolStripMenuItem, "debugFeaturesToolStripMenuItem");
            this.debugFeaturesToolStripMenuItem.Name = "debugFeaturesToolStripMenuItem";
            this.debugFeaturesToolStripMenuItem.Click += new System.EventHandler(this.debugFeaturesToolStripMenuItem_Click);
            // 
            // redirectionToolStripMenuItem
            // 
            resources.ApplyResources(this.redirectionToolStripMenuItem, "redirectionToolStripMenuItem");
            this.redirectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startRedirectionToolStripMenuItem,
            this.stopRedirectionToolStripMenuItem,
            this.toolStripMenuItem12,
            this.immediatelyToolStripMenuItem,
            this.gracefullyToolStripMenuItem,
            this.onResetToolStripMenuItem,
            this.toolStripMenuItem13,
            this.changeTargetFloppyToolStripMenuItem,
            this.changeTargetCDROMToolStripMenuItem,
            this.toolStripMenuItem14,
            this.showRedirectionStatsToolStripMenuItem});
            this.redirectionToolStripMenuItem.Name = "redirectionToolStripMenuItem";
            // 
            // startRedirectionToolStripMenuItem
            // 
            resources.ApplyResources(this.startRedirectionToolStripMenuItem, "startRedirectionToolStripMenuItem");
            this.startRedirectionToolStripMenuItem.Name = "startRedirectionToolStripMenuItem";
            this.startRedirectionToolStripMenuItem.Click += new System.EventHandler(this.startRedirectionToolStripMenuItem_Click);
            // 
            // stopRedirectionToolStripMenuItem
            // 
            resources.ApplyResources(this.stopRedirectionToolStripMenuItem, "stopRedirectionToolStripMenuItem");
            this.stopRedirectionToolStripMenuItem.Name = "stopRedirectionToolStripMenuItem";
            this.stopRedirectionToolStripMenuItem.Click += new System.EventHandler(this.stopRedirectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            // 
            // immediatelyToolStripMenuItem
            // 
            resources.ApplyResources(this.immediatelyToolStripMenuItem, "immediatelyToolStripMenuItem");
            this.immediatelyToolStripMenuItem.Name = "immediatelyToolStripMenuItem";
            this.immediatelyToolStripMenuItem.Click += new System.EventHandler(this.redirectStartToolStripMenuItem_Click);
            // 
            // gracefullyToolStripMenuItem
            // 
            resources.ApplyResources(this.gracefullyToolStripMenuItem, "gracefullyToolStripMenuItem");
            this.gracefullyToolStripMenuItem.Name = "gracefullyToolStripMenuItem";
            this.gracefullyToolStripMenuItem.Click += new System.EventHandler(this.redirectStartToolStripMenuItem_Click);
            // 
            // onResetToolStripMenuItem
            // 
            resources.ApplyResources(this.onResetToolStripMenuItem, "onResetToolStripMenuItem");
            this.onResetToolStripMenuItem.Name = "onResetToolStripMenuItem";
            this.onResetToolStripMenuItem.Checked = true;
            this.onResetToolStripMenuItem.Click += new System.EventHandler(this.redirectStartToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            // 
            // changeTargetFloppyToolStripMenuItem
            // 
            resources.ApplyResources(this.changeTargetFloppyToolStripMenuItem, "changeTargetFloppyToolStripMenuItem");
            this.changeTargetFloppyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.redirectToImageFileToolStripMenuItem});
            this.changeTargetFloppyToolStripMenuItem.Name = "changeTargetFloppyToolStripMenuItem";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // 
            // redirectToImageFileToolStripMenuItem
            // 
            resources.ApplyResources(this.redirectToImageFileToolStripMenuItem, "redirectToImageFileToolStripMenuItem");
            this.redirectToImageFileToolStripMenuItem.Name = "redirectToImageFileToolStripMenuItem";
            this.redirectToImageFileToolStripMenuItem.Click += new System.EventHandler(this.redirectToImageFileToolStripMenuItem_Click);
            // 
            // changeTargetCDROMToolStripMenuItem
            // 
            resources.ApplyResources(this.changeTargetCDROMToolStripMenuItem, "changeTargetCDROMToolStripMenuItem");
            this.changeTargetCDROMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.redirectToImageFileToolStripMenuItem1});
            this.changeTargetCDROMToolStripMenuItem.Name = "changeTargetCDROMToolStripMenuItem";
            // 
            // toolStripMenuItem5
            // 
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            // 
            // redirectToImageFileToolStripMenuItem1
            // 
            resources.ApplyResources(this.redirectToImageFileToolStripMenuItem1, "redirectToImageFileToolStripMenuItem1");
            this.redirectToImageFileToolStripMenuItem1.Name = "redirectToImageFileToolStripMenuItem1";
            this.redirectToImageFileToolStripMenuItem1.Click += new System.EventHandler(this.redirectToImageFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            // 
            // showRedirectionStatsToolStripMenuItem
            // 
            resources.ApplyResources(this.showRedirectionStatsToolStripMenuItem, "showRedirectionStatsToolStripMenuItem");
            this.showRedirectionStatsToolStripMenuItem.Name = "showRedirectionStatsToolStripMenuItem";
            this.showRedirectionStatsToolStripMenuItem.Click += new System.EventHandler(this.showRedirectionStatsToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
            this.resetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remotedNormalBootToolStripMenuItem,
            this.remoteBIOSSetupToolStripMenuItem,
            this.remoteBootToRedirectFloppyToolStripMenuItem,
            this.remoteBootToRedirectCDToolStripMenuItem,
            this.remoteRebootToRedirectSecureCDToolStripMenuItem,
            this.remoteRebootToDiagnosticToolStripMenuItem,
            this.toolStripMenuItem8,
            this.powerDownToolStripMenuItem,
            this.powerUpToolStripMenuItem,
            this.toolStripMenuItem10,
            this.softRemoteCommandsToolStripMenuItem,
            this.agentCommandsToolStripMenuItem});
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.DropDownOpening += new System.EventHandler(this.resetToolStripMenuItem_DropDownOpening);
            // 
            // remotedNormalBootToolStripMenuItem
            // 
            resources.ApplyResources(this.remotedNormalBootToolStripMenuItem, "remotedNormalBootToolStripMenuItem");
            this.remotedNormalBootToolStripMenuItem.Name = "remotedNormalBootToolStripMenuItem";
            this.remotedNormalBootToolStripMenuItem.Click += new System.EventHandler(this.remotedNormalBootToolStripMenuItem_Click);
            // 
            // remoteBIOSSetupToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteBIOSSetupToolStripMenuItem, "remoteBIOSSetupToolStripMenuItem");
            this.remoteBIOSSetupToolStripMenuItem.Name = "remoteBIOSSetupToolStripMenuItem";
            this.remoteBIOSSetupToolStripMenuItem.Click += new System.EventHandler(this.remoteBIOSSetupToolStripMenuItem_Click);
            // 
            // remoteBootToRedirectFloppyToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteBootToRedirectFloppyToolStripMenuItem, "remoteBootToRedirectFloppyToolStripMenuItem");
            this.remoteBootToRedirectFloppyToolStripMenuItem.Name = "remoteBootToRedirectFloppyToolStripMenuItem";
            this.remoteBootToRedirectFloppyToolStripMenuItem.Click += new System.EventHandler(this.remoteBootToRedirectFloppyToolStripMenuItem_Click);
            // 
            // remoteBootToRedirectCDToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteBootToRedirectCDToolStripMenuItem, "remoteBootToRedirectCDToolStripMenuItem");
            this.remoteBootToRedirectCDToolStripMenuItem.Name = "remoteBootToRedirectCDToolStripMenuItem";
            this.remoteBootToRedirectCDToolStripMenuItem.Click += new System.EventHandler(this.remoteBootToRedirectCDToolStripMenuItem_Click);
            // 
            // remoteRebootToRedirectSecureCDToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteRebootToRedirectSecureCDToolStripMenuItem, "remoteRebootToRedirectSecureCDToolStripMenuItem");
            this.remoteRebootToRedirectSecureCDToolStripMenuItem.Name = "remoteRebootToRedirectSecureCDToolStripMenuItem";
            this.remoteRebootToRedirectSecureCDToolStripMenuItem.Click += new System.EventHandler(this.remoteRebootToRedirectSecureCDToolStripMenuItem_Click);
            // 
            // remoteRebootToDiagnosticToolStripMenuItem
            // 
            resources.ApplyResources(this.remoteRebootToDiagnosticToolStripMenuItem, "remoteRebootToDiagnosticToolStripMenuItem");
            this.remoteRebootToDiagnosticToolStripMenuItem.Name = "remoteRebootToDiagnosticToolStripMenuItem";
            this.remoteRebootToDiagnosticToolStripMenuItem.Click += new System.EventHandler(this.remoteRebootToDiagnosticToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // 
            // powerDownToolStripMenuItem
            // 
            resources.ApplyResources(this.powerDownToolStripMenuItem, "powerDownToolStripMenuItem");
            this.powerDownToolStripMenuItem.Name = "powerDownToolStripMenuItem";
            this.powerDownToolStripMenuItem.Click += new System.EventHandler(this.powerDownToolStripMenuItem_Click);
            // 
            // powerUpToolStripMenuItem
            // 
            resources.ApplyResources(this.powerUpToolStripMenuItem, "powerUpToolStripMenuItem");
            this.powerUpToolStripMenuItem.Name = "powerUpToolStripMenuItem";
            this.powerUpToolStripMenuItem.Click += new System.EventHandler(this.powerUpToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            // 
            // softRemoteCommandsToolStripMenuItem
            // 
            resources.ApplyResources(this.softRemoteCommandsToolStripMenuItem, "softRemoteCommandsToolStripMenuItem");
            this.softRemoteCommandsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softRadioOnToolStripMenuItem,
            this.softRadioOffToolStripMenuItem});
            this.softRemoteCommandsToolStripMenuItem.Name = "softRemoteCommandsToolStripMenuItem";
            this.softRemoteCommandsToolStripMenuItem.Visible = false;
            // 
            // softRadioOnToolStripMenuItem
            // 
            resources.ApplyResources(this.softRadioOnToolStripMenuItem, "softRadioOnToolStripMenuItem");
            this.softRadioOnToolStripMenuItem.Name = "softRadioOnToolStripMenuItem";
            this.softRadioOnToolStripMenuItem.Click += new System.EventHandler(this.softRadioOnToolStripMenuItem_Click);
            // 
            // softRadioOffToolStripMenuItem
            // 
            resources.ApplyResources(this.softRadioOffToolStripMenuItem, "softRadioOffToolStripMenuItem");
            this.softRadioOffToolStripMenuItem.Name = "softRadioOffToolStripMenuItem";
            this.softRadioOffToolStripMenuItem.Click += new System.EventHandler(this.softRadioOffToolStripMenuItem_Click);
            // 
            // agentCommandsToolStripMenuItem
            // 
            resources.ApplyResources(this.agentCommandsToolStripMenuItem, "agentCommandsToolStripMenuItem");
            this.agentCommandsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customCommandToolStripMenuItem});
            this.agentCommandsToolStripMenuItem.Name = "agentCommandsToolStripMenuItem";
            // 
            // customCommandToolStripMenuItem
            // 
            resources.ApplyResources(this.customCommandToolStripMenuItem, "customCommandToolStripMenuItem");
            this.customCommandToolStripMenuItem.Name = "customCommandToolStripMenuItem";
            this.customCommandToolStripMenuItem.Click += new System.EventHandler(this.customCommandToolStripMenuItem_Click);
            // 
            // serialPacketsToolStripMenuItem
            // 
            resources.ApplyResources(this.serialPacketsToolStripMenuItem, "serialPacketsToolStripMenuItem");
            this.serialPacketsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.packetCodesActiveToolStripMenuItem,
            this.toolStripMenuItem2,
            this.tCPPortRedirectorToolStripMenuItem,
            this.toolStripMenuItem7,
            this.processMonitorToolStripMenuItem});
            this.serialPacketsToolStripMenuItem.Name = "serialPacketsToolStripMenuItem";
            this.serialPacketsToolStripMenuItem.Visible = false;
            // 
            // packetCodesActiveToolStripMenuItem
            // 
            resources.ApplyResources(this.packetCodesActiveToolStripMenuItem, "packetCodesActiveToolStripMenuItem");
            this.packetCodesActiveToolStripMenuItem.Name = "packetCodesActiveToolStripMenuItem";
            this.packetCodesActiveToolStripMenuItem.Click += new System.EventHandler(this.packetCodesActiveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // tCPPortRedirectorToolStripMenuItem
            // 
            resources.ApplyResources(this.tCPPortRedirectorToolStripMenuItem, "tCPPortRedirectorToolStripMenuItem");
            this.tCPPortRedirectorToolStripMenuItem.Name = "tCPPortRedirectorToolStripMenuItem";
            this.tCPPortRedirectorToolStripMenuItem.Click += new System.EventHandler(this.tCPPortRedirectorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // 
            // processMonitorToolStripMenuItem
            // 
            resources.ApplyResources(this.processMonitorToolStripMenuItem, "processMonitorToolStripMenuItem");
            this.processMonitorToolStripMenuItem.Name = "processMonitorToolStripMenuItem";
            this.processMonitorToolStripMenuItem.Click += new System.EventHandler(this.processMonitorToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.solLabel,
            this.powerStateLabel});
            // 
            // solLabel
            // 
            resources.ApplyResources(this.solLabel, "solLabel");
            this.solLabel.Name = "solLabel";
            // 
            // powerStateLabel
            // 
            resources.ApplyResources(this.powerStateLabel, "powerStateLabel");
            this.powerStateLabel.Name = "powerStateLabel";
            this.powerStateLabel.Spring = true;
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Controls.Add(this.tcprPanel);
            this.bottomPanel.Controls.Add(this.redirectStatusLabel);
            this.bottomPanel.Controls.Add(this.cdromPathLabel);
            this.bottomPanel.Controls.Add(this.floppyPathLabel);
            this.bottomPanel.Controls.Add(this.harddiskPictureBox);
            this.bottomPanel.Name = "bottomPanel";
            // 
            // harddiskPictureBox
            // 
            this.harddiskPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("harddiskPictureBox.Image")));
            resources.ApplyResources(this.harddiskPictureBox, "harddiskPictureBox");
            this.harddiskPictureBox.Name = "harddiskPictureBox";
            this.harddiskPictureBox.TabStop = false;
            // 
            // floppyPathLabel
            // 
            resources.ApplyResources(this.floppyPathLabel, "floppyPathLabel");
            this.floppyPathLabel.Name = "floppyPathLabel";
            // 
            // cdromPathLabel
            // 
            resources.ApplyResources(this.cdromPathLabel, "cdromPathLabel");
            this.cdromPathLabel.Name = "cdromPathLabel";
            // 
            // redirectStatusLabel
            // 
            resources.ApplyResources(this.redirectStatusLabel, "redirectStatusLabel");
            this.redirectStatusLabel.Name = "redirectStatusLabel";
            // 
            // tcprPanel
            // 
            resources.ApplyResources(this.tcprPanel, "tcprPanel");
            this.tcprPanel.Controls.Add(this.tcpLabel2);
            this.tcprPanel.Controls.Add(this.tcpLabel1);
            this.tcprPanel.Name = "tcprPanel";
            this.tcprPanel.Visible = false;
            // 
            // tcpLabel1
            // 
            resources.ApplyResources(this.tcpLabel1, "tcpLabel1");
            this.tcpLabel1.Name = "tcpLabel1";
            // 
            // tcpLabel2
            // 
            resources.ApplyResources(this.tcpLabel2, "tcpLabel2");
            this.tcpLabel2.Name = "tcpLabel2";
            // 
            // serialPanel
            // 
            resources.ApplyResources(this.serialPanel, "serialPanel");
            this.serialPanel.Controls.Add(this.hdPictureBox4);
            this.serialPanel.Controls.Add(this.hdPictureBox3);
            this.serialPanel.Controls.Add(this.hdPictureBox2);
            this.serialPanel.Controls.Add(this.hdPictureBox1);
            this.serialPanel.Controls.Add(this.padlockPictureBox);
            this.serialPanel.Name = "serialPanel";
            // 
            // padlockPictureBox
            // 
            this.padlockPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("padlockPictureBox.Image")));
            resources.ApplyResources(this.padlockPictureBox, "padlockPictureBox");
            this.padlockPictureBox.Name = "padlockPictureBox";
            this.padlockPictureBox.TabStop = false;
            this.padlockPictureBox.Visible = false;
            // 
            // hdPictureBox1
            // 
            this.hdPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("hdPictureBox1.Image")));
            resources.ApplyResources(this.hdPictureBox1, "hdPictureBox1");
            this.hdPictureBox1.Name = "hdPictureBox1";
            this.hdPictureBox1.TabStop = false;
            this.hdPictureBox1.Visible = false;
            // 
            // hdPictureBox2
            // 
            this.hdPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("hdPictureBox2.Image")));
            resources.ApplyResources(this.hdPictureBox2, "hdPictureBox2");
            this.hdPictureBox2.Name = "hdPictureBox2";
            this.hdPictureBox2.TabStop = false;
            this.hdPictureBox2.Visible = false;
            // 
            // hdPictureBox3
            // 
            this.hdPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("hdPictureBox3.Image")));
            resources.ApplyResources(this.hdPictureBox3, "hdPictureBox3");
            this.hdPictureBox3.Name = "hdPictureBox3";
            this.hdPictureBox3.TabStop = false;
            this.hdPictureBox3.Visible = false;
            // 
            // hdPictureBox4
            // 
            this.hdPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("hdPictureBox4.Image")));
            resources.ApplyResources(this.hdPictureBox4, "hdPictureBox4");
            this.hdPictureBox4.Name = "hdPictureBox4";
            this.hdPictureBox4.TabStop = false;
            this.hdPictureBox4.Visible = false;
            // 
            // terminalAutoSizeControl
            // 
            resources.ApplyResources(this.terminalAutoSizeControl, "terminalAutoSizeControl");
            this.terminalAutoSizeControl.Controls.Add(this.terminalControl);
            this.terminalAutoSizeControl.Name = "terminalAutoSizeControl";
            this.terminalAutoSizeControl.AutoScroll = true;
            this.terminalAutoSizeControl.BackColor = System.Drawing.Color.Black;
            // 
            // terminalControl
            // 
            resources.ApplyResources(this.terminalControl, "terminalControl");
            this.terminalControl.Name = "terminalControl";
            // 
            // TerminalForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.terminalAutoSizeControl);
            this.Controls.Add(this.serialPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "TerminalForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TerminalForm_FormClosed);
            this.Load += new System.EventHandler(this.TerminalForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TerminalForm_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TerminalForm_KeyPress);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.tcprPanel.ResumeLayout(false);
            this.tcprPanel.PerformLayout();
            this.serialPanel.ResumeLayout(false);
            this.serialPanel.PerformLayout();
            this.terminalAutoSizeControl.ResumeLayout(false);
            this.terminalAutoSizeControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.harddiskPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.padlockPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hdPictureBox4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectSOLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectSOLToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem userConsentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem captureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem captureTerminalDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem captureRawDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem advancedPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aNSIExtendedASCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vT100UTF8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem vT100IntelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alternateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vT100F1ESCOPToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem sendKeyCodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scriptingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem runScriptToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugFeaturesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem redirectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startRedirectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRedirectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem immediatelyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gracefullyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onResetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem changeTargetFloppyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem redirectToImageFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeTargetCDROMToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem redirectToImageFileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem showRedirectionStatsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remotedNormalBootToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteBIOSSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteBootToRedirectFloppyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteBootToRedirectCDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteRebootToRedirectSecureCDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteRebootToDiagnosticToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem powerDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem powerUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem softRemoteCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softRadioOnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softRadioOffToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem agentCommandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serialPacketsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem packetCodesActiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tCPPortRedirectorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem processMonitorToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel solLabel;
        private System.Windows.Forms.ToolStripStatusLabel powerStateLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.PictureBox harddiskPictureBox;
        private System.Windows.Forms.Label floppyPathLabel;
        private System.Windows.Forms.Label cdromPathLabel;
        private System.Windows.Forms.Label redirectStatusLabel;
        private System.Windows.Forms.Panel tcprPanel;
        private System.Windows.Forms.Label tcpLabel1;
        private System.Windows.Forms.Label tcpLabel2;
        private System.Windows.Forms.Panel serialPanel;
        private System.Windows.Forms.PictureBox padlockPictureBox;
        private System.Windows.Forms.PictureBox hdPictureBox1;
        private System.Windows.Forms.PictureBox hdPictureBox2;
        private System.Windows.Forms.PictureBox hdPictureBox3;
        private System.Windows.Forms.PictureBox hdPictureBox4;
        private System.Windows.Forms.Panel terminalAutoSizeControl;
        private ManageabilityControls.TerminalControl terminalControl;
    }
}
