namespace KVMControlApplication
{
    partial class RemoteSessionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Components

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelTopCenterMenu;
        private System.Windows.Forms.Panel panelTopLeftMenu;
        private System.Windows.Forms.MenuStrip menuStripRemoteSession;
        private System.Windows.Forms.ToolStripMenuItem connectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informationToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripPicturesMenu;
        private System.Windows.Forms.ToolStripButton toolStripButtonStart;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonFullScreen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWireless;

        private System.Windows.Forms.Panel panelCenter;

        private System.Windows.Forms.Panel panelRemote;
        #endregion

        #region Private Fields
        
        private System.Windows.Forms.ToolStripMenuItem itemScanCode;
        private System.Windows.Forms.ToolStripMenuItem itemRelPtr;
        private System.Windows.Forms.ToolStripMenuItem itemAlt;
        private System.Windows.Forms.ToolStripMenuItem itemCrtl;

        #endregion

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteSessionForm));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelTopLeftMenu = new System.Windows.Forms.Panel();
            this.menuStripRemoteSession = new System.Windows.Forms.MenuStrip();
            this.connectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWireless = new System.Windows.Forms.ToolStripMenuItem();
            this.informationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPicturesMenu = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFullScreen = new System.Windows.Forms.ToolStripButton();
            this.panelTopCenterMenu = new System.Windows.Forms.Panel();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelRemote = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelTopLeftMenu.SuspendLayout();
            this.menuStripRemoteSession.SuspendLayout();
            this.toolStripPicturesMenu.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Controls.Add(this.panelTopLeftMenu);
            this.panelTop.Controls.Add(this.panelTopCenterMenu);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(664, 65);
            this.panelTop.TabIndex = 1;
            // 
            // panelTopLeftMenu
            // 
            this.panelTopLeftMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTopLeftMenu.BackgroundImage")));
            this.panelTopLeftMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTopLeftMenu.Controls.Add(this.menuStripRemoteSession);
            this.panelTopLeftMenu.Controls.Add(this.toolStripPicturesMenu);
            this.panelTopLeftMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTopLeftMenu.Location = new System.Drawing.Point(0, 0);
            this.panelTopLeftMenu.Name = "panelTopLeftMenu";
            this.panelTopLeftMenu.Size = new System.Drawing.Size(400, 65);
            this.panelTopLeftMenu.TabIndex = 3;
            // 
            // menuStripRemoteSession
            // 
            this.menuStripRemoteSession.BackColor = System.Drawing.Color.Transparent;
            this.menuStripRemoteSession.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectionToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.toolStripMenuItemWireless,
            this.informationToolStripMenuItem});
            this.menuStripRemoteSession.Location = new System.Drawing.Point(0, 0);
            this.menuStripRemoteSession.Name = "menuStripRemoteSession";
            this.menuStripRemoteSession.Size = new System.Drawing.Size(400, 24);
            this.menuStripRemoteSession.TabIndex = 0;
            this.menuStripRemoteSession.Text = "menuStrip1";
            // 
            // connectionToolStripMenuItem
            // 
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.connectionToolStripMenuItem.Text = "Conexão";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.optionsToolStripMenuItem.Text = "Opções";
            // 
            // toolStripMenuItemWireless
            // 
            this.toolStripMenuItemWireless.Name = "toolStripMenuItemWireless";
            this.toolStripMenuItemWireless.Size = new System.Drawing.Size(62, 20);
            this.toolStripMenuItemWireless.Text = "Wireless";
            this.toolStripMenuItemWireless.Click += new System.EventHandler(this.toolStripMenuItemWireless_Click);
            // 
            // informationToolStripMenuItem
            // 
            this.informationToolStripMenuItem.Name = "informationToolStripMenuItem";
            this.informationToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            this.informationToolStripMenuItem.Text = "Informações";
            // 
            // toolStripPicturesMenu
            // 
            this.toolStripPicturesMenu.AutoSize = false;
            this.toolStripPicturesMenu.BackColor = System.Drawing.Color.Transparent;
            this.toolStripPicturesMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripPicturesMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripPicturesMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPicturesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStart,
            this.toolStripButtonStop,
            this.toolStripButtonNew,
            this.toolStripButtonFullScreen});
            this.toolStripPicturesMenu.Location = new System.Drawing.Point(50, 16);
            this.toolStripPicturesMenu.Name = "toolStripPicturesMenu";
            this.toolStripPicturesMenu.Padding = new System.Windows.Forms.Padding(0);
            this.toolStripPicturesMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripPicturesMenu.Size = new System.Drawing.Size(115, 51);
            this.toolStripPicturesMenu.Stretch = true;
            this.toolStripPicturesMenu.TabIndex = 1;
            this.toolStripPicturesMenu.Text = "Pictures Menu";
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.AutoSize = false;
            this.toolStripButtonStart.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStart.Image = global::KVMControlApplication.Properties.Resources.icon_run;
            this.toolStripButtonStart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStart.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonStart.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(23, 25);
            this.toolStripButtonStart.Text = "Iniciar";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.AutoSize = false;
            this.toolStripButtonStop.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripButtonStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStop.Image = global::KVMControlApplication.Properties.Resources.icon_stop;
            this.toolStripButtonStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonStop.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(23, 51);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.ToolTipText = "Parar";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.AutoSize = false;
            this.toolStripButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripButtonNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNew.Image = global::KVMControlApplication.Properties.Resources.new_session;
            this.toolStripButtonNew.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripButtonNew.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(23, 25);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.ToolTipText = "Novo";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNewSession_Click);
            // 
            // toolStripButtonFullScreen
            // 
            this.toolStripButtonFullScreen.AutoSize = false;
            this.toolStripButtonFullScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripButtonFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFullScreen.Image = global::KVMControlApplication.Properties.Resources.full_screen;
            this.toolStripButtonFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFullScreen.Name = "toolStripButtonFullScreen";
            this.toolStripButtonFullScreen.Size = new System.Drawing.Size(23, 48);
            this.toolStripButtonFullScreen.Text = "Full Screen";
            this.toolStripButtonFullScreen.ToolTipText = "Tela cheia";
            this.toolStripButtonFullScreen.Click += new System.EventHandler(this.toolStripButtonFullScreen_Click);
            // 
            // panelTopCenterMenu
            // 
            this.panelTopCenterMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTopCenterMenu.BackgroundImage")));
            this.panelTopCenterMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTopCenterMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTopCenterMenu.Location = new System.Drawing.Point(0, 0);
            this.panelTopCenterMenu.Name = "panelTopCenterMenu";
            this.panelTopCenterMenu.Size = new System.Drawing.Size(664, 65);
            this.panelTopCenterMenu.TabIndex = 2;
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.Transparent;
            this.panelCenter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelCenter.Controls.Add(this.panelRemote);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 65);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Padding = new System.Windows.Forms.Padding(20);
            this.panelCenter.Size = new System.Drawing.Size(664, 504);
            this.panelCenter.TabIndex = 3;
            // 
            // panelRemote
            // 
            this.panelRemote.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRemote.AutoScroll = true;
            this.panelRemote.Location = new System.Drawing.Point(23, 23);
            this.panelRemote.Name = "panelRemote";
            this.panelRemote.Size = new System.Drawing.Size(618, 458);
            this.panelRemote.TabIndex = 1;
            // 
            // RemoteSessionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(664, 569);
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelTop);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripRemoteSession;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "RemoteSessionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RemoteSessionForm";
            this.ResizeBegin += new System.EventHandler(this.RemoteSessionForm_ResizeBegin);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RemoteSessionForm_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.RemoteSessionForm_ResizeEnd);
            this.panelTop.ResumeLayout(false);
            this.panelTopLeftMenu.ResumeLayout(false);
            this.panelTopLeftMenu.PerformLayout();
            this.menuStripRemoteSession.ResumeLayout(false);
            this.menuStripRemoteSession.PerformLayout();
            this.toolStripPicturesMenu.ResumeLayout(false);
            this.toolStripPicturesMenu.PerformLayout();
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
