using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ManageabilityStack;
using System.Threading;
using System.Management;

namespace ManageabilityControls
{
    partial class UserConsentRequestForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserConsentRequestForm));
            this.closeButton = new System.Windows.Forms.Button();
            this.consentCodeTextBox = new System.Windows.Forms.TextBox();
            this.requestUserConsentButton = new System.Windows.Forms.Button();
            this.instructionsLabel = new System.Windows.Forms.Label();
            this.CancelUserConsentButton = new System.Windows.Forms.Button();
            this.userConsentStateLabel = new System.Windows.Forms.Label();
            this.submitCodeButton = new System.Windows.Forms.Button();
            this.userConsentPictureBox = new System.Windows.Forms.PictureBox();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.switchMonitorButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.userConsentPictureBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // consentCodeTextBox
            // 
            resources.ApplyResources(this.consentCodeTextBox, "consentCodeTextBox");
            this.consentCodeTextBox.Name = "consentCodeTextBox";
            this.consentCodeTextBox.TextChanged += new System.EventHandler(this.consentCodeTextBox_TextChanged);
            // 
            // requestUserConsentButton
            // 
            resources.ApplyResources(this.requestUserConsentButton, "requestUserConsentButton");
            this.requestUserConsentButton.Name = "requestUserConsentButton";
            this.requestUserConsentButton.UseVisualStyleBackColor = true;
            this.requestUserConsentButton.Click += new System.EventHandler(this.requestUserConsentButton_Click);
            // 
            // instructionsLabel
            // 
            resources.ApplyResources(this.instructionsLabel, "instructionsLabel");
            this.instructionsLabel.Name = "instructionsLabel";
            // 
            // CancelUserConsentButton
            // 
            resources.ApplyResources(this.CancelUserConsentButton, "CancelUserConsentButton");
            this.CancelUserConsentButton.Name = "CancelUserConsentButton";
            this.CancelUserConsentButton.UseVisualStyleBackColor = true;
            this.CancelUserConsentButton.Click += new System.EventHandler(this.CancelUserConsentButton_Click);
            // 
            // userConsentStateLabel
            // 
            resources.ApplyResources(this.userConsentStateLabel, "userConsentStateLabel");
            this.userConsentStateLabel.Name = "userConsentStateLabel";
            // 
            // submitCodeButton
            // 
            resources.ApplyResources(this.submitCodeButton, "submitCodeButton");
            this.submitCodeButton.Name = "submitCodeButton";
            this.submitCodeButton.UseVisualStyleBackColor = true;
            this.submitCodeButton.Click += new System.EventHandler(this.submitCodeButton_Click);
            // 
            // userConsentPictureBox
            // 
            this.userConsentPictureBox.BackgroundImage = global::ManageabilityControls.Properties.Resources.Consent_required;
            resources.ApplyResources(this.userConsentPictureBox, "userConsentPictureBox");
            this.userConsentPictureBox.Name = "userConsentPictureBox";
            this.userConsentPictureBox.TabStop = false;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.requestUserConsentButton);
            this.groupBox1.Controls.Add(this.userConsentPictureBox);
            this.groupBox1.Controls.Add(this.CancelUserConsentButton);
            this.groupBox1.Controls.Add(this.userConsentStateLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.consentCodeTextBox);
            this.groupBox2.Controls.Add(this.submitCodeButton);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // switchMonitorButton
            // 
            resources.ApplyResources(this.switchMonitorButton, "switchMonitorButton");
            this.switchMonitorButton.Name = "switchMonitorButton";
            this.switchMonitorButton.UseVisualStyleBackColor = true;
            this.switchMonitorButton.Click += new System.EventHandler(this.switchMonitorButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ManageabilityControls.Properties.Resources.Computer;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // UserConsentRequestForm
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.switchMonitorButton);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.instructionsLabel);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserConsentRequestForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserConsentRequestForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.userConsentPictureBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Regex codeRegEx = new Regex("^\\d{6}$");
        private int spriteCounter = -1;
        private bool dirty = true;
        private AmtUserConsent.OptInRequiredValues? _optInRequired = null;
        private AmtUserConsent.OptInStates? _optInState = null;

        private Button closeButton;
        private TextBox consentCodeTextBox;
        private Button requestUserConsentButton;
        private Label instructionsLabel;
        private Button CancelUserConsentButton;
        private Label userConsentStateLabel;
        private Button submitCodeButton;
        private PictureBox userConsentPictureBox;
        private System.Windows.Forms.Timer refreshTimer;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button switchMonitorButton;
        private PictureBox pictureBox1;

        private AmtSystem system;
        private bool timeElapsed = false;

        private System.Threading.Thread _pollingThread = null;
    }
}
