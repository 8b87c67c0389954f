using System.ComponentModel;
using System.Windows.Forms;
using OSHelperWizard.Properties;

namespace OSHelperWizard {
    partial class Page_Sysprep_WinSeven_06 {
        private IContainer components;
        private NumericUpDown tbAutoLoginCount;
        private Label lblAutoLogonTimes;
        private CheckBox ckAutoLogon;
        private TextBox tbAdminPass1;
        private TextBox tbAdminPass2;
        private Label lblAdminPass2;
        private Label lblAdminPass1;
        private Label lblTitle;
        private Label lblText;
        private TextBox tbAdminName;
        private Label lblAdminName;
        private Label lblCopyProfile;
        private CheckBox ckCopyProfile;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinSeven_06));
            this.tbAutoLoginCount = new System.Windows.Forms.NumericUpDown();
            this.lblAutoLogonTimes = new System.Windows.Forms.Label();
            this.ckAutoLogon = new System.Windows.Forms.CheckBox();
            this.tbAdminPass1 = new System.Windows.Forms.TextBox();
            this.tbAdminPass2 = new System.Windows.Forms.TextBox();
            this.lblAdminPass2 = new System.Windows.Forms.Label();
            this.lblAdminPass1 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.tbAdminName = new System.Windows.Forms.TextBox();
            this.lblAdminName = new System.Windows.Forms.Label();
            this.lblCopyProfile = new System.Windows.Forms.Label();
            this.ckCopyProfile = new System.Windows.Forms.CheckBox();
            this.tbAutoLoginCount.BeginInit();
            this.SuspendLayout();
            //
            // tbAutoLoginCount
            //
            resources.ApplyResources(this.tbAutoLoginCount, "tbAutoLoginCount");
            this.tbAutoLoginCount.Maximum = new decimal(new int[] {50, 0, 0, 0});
            this.tbAutoLoginCount.Minimum = new decimal(new int[] {1, 0, 0, 0});
            this.tbAutoLoginCount.Name = "tbAutoLoginCount";
            this.tbAutoLoginCount.Tag = "";
            this.tbAutoLoginCount.Value = new decimal(new int[] {1, 0, 0, 0});
            //
            // lblAutoLogonTimes
            //
            resources.ApplyResources(this.lblAutoLogonTimes, "lblAutoLogonTimes");
            this.lblAutoLogonTimes.Name = "lblAutoLogonTimes";
            //
            // ckAutoLogon
            //
            resources.ApplyResources(this.ckAutoLogon, "ckAutoLogon");
            this.ckAutoLogon.Name = "ckAutoLogon";
            this.ckAutoLogon.UseVisualStyleBackColor = true;
            //
            // tbAdminPass1
            //
            resources.ApplyResources(this.tbAdminPass1, "tbAdminPass1");
            this.tbAdminPass1.Name = "tbAdminPass1";
            this.tbAdminPass1.UseSystemPasswordChar = true;
            //
            // tbAdminPass2
            //
            resources.ApplyResources(this.tbAdminPass2, "tbAdminPass2");
            this.tbAdminPass2.Name = "tbAdminPass2";
            this.tbAdminPass2.UseSystemPasswordChar = true;
            //
            // lblAdminPass2
            //
            resources.ApplyResources(this.lblAdminPass2, "lblAdminPass2");
            this.lblAdminPass2.Name = "lblAdminPass2";
            //
            // lblAdminPass1
            //
            resources.ApplyResources(this.lblAdminPass1, "lblAdminPass1");
            this.lblAdminPass1.Name = "lblAdminPass1";
            //
            // lblTitle
            //
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            //
            // lblText
            //
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            //
            // tbAdminName
            //
            resources.ApplyResources(this.tbAdminName, "tbAdminName");
            this.tbAdminName.Name = "tbAdminName";
            //
            // lblAdminName
            //
            resources.ApplyResources(this.lblAdminName, "lblAdminName");
            this.lblAdminName.Name = "lblAdminName";
            //
            // lblCopyProfile
            //
            resources.ApplyResources(this.lblCopyProfile, "lblCopyProfile");
            this.lblCopyProfile.Name = "lblCopyProfile";
            //
            // ckCopyProfile
            //
            resources.ApplyResources(this.ckCopyProfile, "ckCopyProfile");
            this.ckCopyProfile.Name = "ckCopyProfile";
            this.ckCopyProfile.UseVisualStyleBackColor = true;
            //
            // Page_Sysprep_WinSeven_06
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCopyProfile);
            this.Controls.Add(this.ckCopyProfile);
            this.Controls.Add(this.tbAdminName);
            this.Controls.Add(this.lblAdminName);
            this.Controls.Add(this.tbAutoLoginCount);
            this.Controls.Add(this.lblAutoLogonTimes);
            this.Controls.Add(this.ckAutoLogon);
            this.Controls.Add(this.tbAdminPass1);
            this.Controls.Add(this.tbAdminPass2);
            this.Controls.Add(this.lblAdminPass2);
            this.Controls.Add(this.lblAdminPass1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinSeven_06";
            this.tbAutoLoginCount.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
