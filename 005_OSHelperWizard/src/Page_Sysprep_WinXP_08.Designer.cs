namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_08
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_08));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbRegionalConfigOnInstall = new System.Windows.Forms.RadioButton();
            this.rbDefaultRegionalConfig = new System.Windows.Forms.RadioButton();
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
            // rbRegionalConfigOnInstall
            // 
            this.rbRegionalConfigOnInstall.AccessibleDescription = null;
            this.rbRegionalConfigOnInstall.AccessibleName = null;
            resources.ApplyResources(this.rbRegionalConfigOnInstall, "rbRegionalConfigOnInstall");
            this.rbRegionalConfigOnInstall.BackgroundImage = null;
            this.rbRegionalConfigOnInstall.Name = "rbRegionalConfigOnInstall";
            this.rbRegionalConfigOnInstall.TabStop = true;
            this.rbRegionalConfigOnInstall.UseVisualStyleBackColor = true;
            // 
            // rbDefaultRegionalConfig
            // 
            this.rbDefaultRegionalConfig.AccessibleDescription = null;
            this.rbDefaultRegionalConfig.AccessibleName = null;
            resources.ApplyResources(this.rbDefaultRegionalConfig, "rbDefaultRegionalConfig");
            this.rbDefaultRegionalConfig.BackgroundImage = null;
            this.rbDefaultRegionalConfig.Name = "rbDefaultRegionalConfig";
            this.rbDefaultRegionalConfig.TabStop = true;
            this.rbDefaultRegionalConfig.UseVisualStyleBackColor = true;
            // 
            // Page_Sysprep_WinXP_08
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.rbRegionalConfigOnInstall);
            this.Controls.Add(this.rbDefaultRegionalConfig);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_08";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbRegionalConfigOnInstall;
        private System.Windows.Forms.RadioButton rbDefaultRegionalConfig;
    }
}
