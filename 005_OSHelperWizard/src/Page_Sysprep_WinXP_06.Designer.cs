namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_06
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_06));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbPutAdminPass = new System.Windows.Forms.RadioButton();
            this.rbAskAdminPass = new System.Windows.Forms.RadioButton();
            this.tbAdminPass1 = new System.Windows.Forms.TextBox();
            this.tbAdminPass2 = new System.Windows.Forms.TextBox();
            this.lblAdminPass2 = new System.Windows.Forms.Label();
            this.lblAdminPass1 = new System.Windows.Forms.Label();
            this.ckAutoLogon = new System.Windows.Forms.CheckBox();
            this.lblAutoLogonTimes = new System.Windows.Forms.Label();
            this.tbAutoLoginCount = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoLoginCount)).BeginInit();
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
            // rbPutAdminPass
            // 
            this.rbPutAdminPass.AccessibleDescription = null;
            this.rbPutAdminPass.AccessibleName = null;
            resources.ApplyResources(this.rbPutAdminPass, "rbPutAdminPass");
            this.rbPutAdminPass.BackgroundImage = null;
            this.rbPutAdminPass.Name = "rbPutAdminPass";
            this.rbPutAdminPass.TabStop = true;
            this.rbPutAdminPass.UseVisualStyleBackColor = true;
            this.rbPutAdminPass.CheckedChanged += new System.EventHandler(this.rbPutAdminPass_CheckedChanged);
            // 
            // rbAskAdminPass
            // 
            this.rbAskAdminPass.AccessibleDescription = null;
            this.rbAskAdminPass.AccessibleName = null;
            resources.ApplyResources(this.rbAskAdminPass, "rbAskAdminPass");
            this.rbAskAdminPass.BackgroundImage = null;
            this.rbAskAdminPass.Name = "rbAskAdminPass";
            this.rbAskAdminPass.TabStop = true;
            this.rbAskAdminPass.UseVisualStyleBackColor = true;
            this.rbAskAdminPass.CheckedChanged += new System.EventHandler(this.rbAskAdminPass_CheckedChanged);
            // 
            // tbAdminPass1
            // 
            this.tbAdminPass1.AccessibleDescription = null;
            this.tbAdminPass1.AccessibleName = null;
            resources.ApplyResources(this.tbAdminPass1, "tbAdminPass1");
            this.tbAdminPass1.BackgroundImage = null;
            this.tbAdminPass1.Name = "tbAdminPass1";
            this.tbAdminPass1.UseSystemPasswordChar = true;
            // 
            // tbAdminPass2
            // 
            this.tbAdminPass2.AccessibleDescription = null;
            this.tbAdminPass2.AccessibleName = null;
            resources.ApplyResources(this.tbAdminPass2, "tbAdminPass2");
            this.tbAdminPass2.BackgroundImage = null;
            this.tbAdminPass2.Name = "tbAdminPass2";
            this.tbAdminPass2.UseSystemPasswordChar = true;
            // 
            // lblAdminPass2
            // 
            this.lblAdminPass2.AccessibleDescription = null;
            this.lblAdminPass2.AccessibleName = null;
            resources.ApplyResources(this.lblAdminPass2, "lblAdminPass2");
            this.lblAdminPass2.Name = "lblAdminPass2";
            // 
            // lblAdminPass1
            // 
            this.lblAdminPass1.AccessibleDescription = null;
            this.lblAdminPass1.AccessibleName = null;
            resources.ApplyResources(this.lblAdminPass1, "lblAdminPass1");
            this.lblAdminPass1.Name = "lblAdminPass1";
            // 
            // ckAutoLogon
            // 
            this.ckAutoLogon.AccessibleDescription = null;
            this.ckAutoLogon.AccessibleName = null;
            resources.ApplyResources(this.ckAutoLogon, "ckAutoLogon");
            this.ckAutoLogon.BackgroundImage = null;
            this.ckAutoLogon.Name = "ckAutoLogon";
            this.ckAutoLogon.UseVisualStyleBackColor = true;
            this.ckAutoLogon.CheckedChanged += new System.EventHandler(this.ckAutoLogon_CheckedChanged);
            // 
            // lblAutoLogonTimes
            // 
            this.lblAutoLogonTimes.AccessibleDescription = null;
            this.lblAutoLogonTimes.AccessibleName = null;
            resources.ApplyResources(this.lblAutoLogonTimes, "lblAutoLogonTimes");
            this.lblAutoLogonTimes.Name = "lblAutoLogonTimes";
            // 
            // tbAutoLoginCount
            // 
            this.tbAutoLoginCount.AccessibleDescription = null;
            this.tbAutoLoginCount.AccessibleName = null;
            resources.ApplyResources(this.tbAutoLoginCount, "tbAutoLoginCount");
            this.tbAutoLoginCount.Font = null;
            this.tbAutoLoginCount.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tbAutoLoginCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbAutoLoginCount.Name = "tbAutoLoginCount";
            this.tbAutoLoginCount.Tag = "";
            this.tbAutoLoginCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // Page_Sysprep_WinXP_06
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbAutoLoginCount);
            this.Controls.Add(this.lblAutoLogonTimes);
            this.Controls.Add(this.ckAutoLogon);
            this.Controls.Add(this.tbAdminPass1);
            this.Controls.Add(this.tbAdminPass2);
            this.Controls.Add(this.lblAdminPass2);
            this.Controls.Add(this.lblAdminPass1);
            this.Controls.Add(this.rbPutAdminPass);
            this.Controls.Add(this.rbAskAdminPass);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_06";
            ((System.ComponentModel.ISupportInitialize)(this.tbAutoLoginCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbPutAdminPass;
        private System.Windows.Forms.RadioButton rbAskAdminPass;
        private System.Windows.Forms.TextBox tbAdminPass1;
        private System.Windows.Forms.TextBox tbAdminPass2;
        private System.Windows.Forms.Label lblAdminPass2;
        private System.Windows.Forms.Label lblAdminPass1;
        private System.Windows.Forms.CheckBox ckAutoLogon;
        private System.Windows.Forms.Label lblAutoLogonTimes;
        private System.Windows.Forms.NumericUpDown tbAutoLoginCount;
    }
}
