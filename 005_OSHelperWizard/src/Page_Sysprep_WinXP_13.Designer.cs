using System;
namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_13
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_13));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbPerUser = new System.Windows.Forms.RadioButton();
            this.rbPerServer = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPerServer1 = new System.Windows.Forms.Label();
            this.lblPerUser = new System.Windows.Forms.Label();
            this.tbPerServerCount = new System.Windows.Forms.NumericUpDown();
            this.lblPerServer2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tbPerServerCount)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // lblText
            // 
            this.lblText.AccessibleDescription = null;
            this.lblText.AccessibleName = null;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // rbPerUser
            // 
            this.rbPerUser.AccessibleDescription = null;
            this.rbPerUser.AccessibleName = null;
            resources.ApplyResources(this.rbPerUser, "rbPerUser");
            this.rbPerUser.BackgroundImage = null;
            this.rbPerUser.Name = "rbPerUser";
            this.rbPerUser.TabStop = true;
            this.rbPerUser.UseVisualStyleBackColor = true;
            this.rbPerUser.CheckedChanged += new System.EventHandler(this.rbPerUser_CheckedChanged);
            // 
            // rbPerServer
            // 
            this.rbPerServer.AccessibleDescription = null;
            this.rbPerServer.AccessibleName = null;
            resources.ApplyResources(this.rbPerServer, "rbPerServer");
            this.rbPerServer.BackgroundImage = null;
            this.rbPerServer.Name = "rbPerServer";
            this.rbPerServer.TabStop = true;
            this.rbPerServer.UseVisualStyleBackColor = true;
            this.rbPerServer.CheckedChanged += new System.EventHandler(this.rbPerServer_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblPerServer1
            // 
            this.lblPerServer1.AccessibleDescription = null;
            this.lblPerServer1.AccessibleName = null;
            resources.ApplyResources(this.lblPerServer1, "lblPerServer1");
            this.lblPerServer1.Name = "lblPerServer1";
            // 
            // lblPerUser
            // 
            this.lblPerUser.AccessibleDescription = null;
            this.lblPerUser.AccessibleName = null;
            resources.ApplyResources(this.lblPerUser, "lblPerUser");
            this.lblPerUser.Name = "lblPerUser";
            // 
            // tbPerServerCount
            // 
            this.tbPerServerCount.AccessibleDescription = null;
            this.tbPerServerCount.AccessibleName = null;
            resources.ApplyResources(this.tbPerServerCount, "tbPerServerCount");
            this.tbPerServerCount.Font = null;
            this.tbPerServerCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbPerServerCount.Name = "tbPerServerCount";
            this.tbPerServerCount.Tag = "";
            this.tbPerServerCount.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblPerServer2
            // 
            this.lblPerServer2.AccessibleDescription = null;
            this.lblPerServer2.AccessibleName = null;
            resources.ApplyResources(this.lblPerServer2, "lblPerServer2");
            this.lblPerServer2.Name = "lblPerServer2";
            // 
            // Page_Sysprep_WinXP_13
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblPerServer2);
            this.Controls.Add(this.tbPerServerCount);
            this.Controls.Add(this.lblPerUser);
            this.Controls.Add(this.lblPerServer1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbPerUser);
            this.Controls.Add(this.rbPerServer);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_13";
            ((System.ComponentModel.ISupportInitialize)(this.tbPerServerCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbPerUser;
        private System.Windows.Forms.RadioButton rbPerServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPerServer1;
        private System.Windows.Forms.Label lblPerUser;
        private System.Windows.Forms.NumericUpDown tbPerServerCount;
        private System.Windows.Forms.Label lblPerServer2;
    }
}
