namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_07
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_07));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbDomain = new System.Windows.Forms.RadioButton();
            this.rbGroup = new System.Windows.Forms.RadioButton();
            this.tbGroup = new System.Windows.Forms.TextBox();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.ckCreateDomainAccount = new System.Windows.Forms.CheckBox();
            this.lblCreateDomainAccount = new System.Windows.Forms.Label();
            this.tbDomainUser = new System.Windows.Forms.TextBox();
            this.lblDomainUser = new System.Windows.Forms.Label();
            this.tbDomainPass1 = new System.Windows.Forms.TextBox();
            this.tbDomainPass2 = new System.Windows.Forms.TextBox();
            this.lblDomainPass2 = new System.Windows.Forms.Label();
            this.lblDomainPass1 = new System.Windows.Forms.Label();
            this.lblDomainInformation = new System.Windows.Forms.Label();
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
            // rbDomain
            // 
            this.rbDomain.AccessibleDescription = null;
            this.rbDomain.AccessibleName = null;
            resources.ApplyResources(this.rbDomain, "rbDomain");
            this.rbDomain.BackgroundImage = null;
            this.rbDomain.Name = "rbDomain";
            this.rbDomain.TabStop = true;
            this.rbDomain.UseVisualStyleBackColor = true;
            this.rbDomain.CheckedChanged += new System.EventHandler(this.rbDomain_CheckedChanged);
            // 
            // rbGroup
            // 
            this.rbGroup.AccessibleDescription = null;
            this.rbGroup.AccessibleName = null;
            resources.ApplyResources(this.rbGroup, "rbGroup");
            this.rbGroup.BackgroundImage = null;
            this.rbGroup.Name = "rbGroup";
            this.rbGroup.TabStop = true;
            this.rbGroup.UseVisualStyleBackColor = true;
            this.rbGroup.CheckedChanged += new System.EventHandler(this.rbGroup_CheckedChanged);
            // 
            // tbGroup
            // 
            this.tbGroup.AccessibleDescription = null;
            this.tbGroup.AccessibleName = null;
            resources.ApplyResources(this.tbGroup, "tbGroup");
            this.tbGroup.BackgroundImage = null;
            this.tbGroup.Name = "tbGroup";
            // 
            // tbDomain
            // 
            this.tbDomain.AccessibleDescription = null;
            this.tbDomain.AccessibleName = null;
            resources.ApplyResources(this.tbDomain, "tbDomain");
            this.tbDomain.BackgroundImage = null;
            this.tbDomain.Name = "tbDomain";
            // 
            // ckCreateDomainAccount
            // 
            this.ckCreateDomainAccount.AccessibleDescription = null;
            this.ckCreateDomainAccount.AccessibleName = null;
            resources.ApplyResources(this.ckCreateDomainAccount, "ckCreateDomainAccount");
            this.ckCreateDomainAccount.BackgroundImage = null;
            this.ckCreateDomainAccount.Name = "ckCreateDomainAccount";
            this.ckCreateDomainAccount.UseVisualStyleBackColor = true;
            this.ckCreateDomainAccount.CheckedChanged += new System.EventHandler(this.ckCreateDomainAccount_CheckedChanged);
            // 
            // lblCreateDomainAccount
            // 
            this.lblCreateDomainAccount.AccessibleDescription = null;
            this.lblCreateDomainAccount.AccessibleName = null;
            resources.ApplyResources(this.lblCreateDomainAccount, "lblCreateDomainAccount");
            this.lblCreateDomainAccount.Name = "lblCreateDomainAccount";
            // 
            // tbDomainUser
            // 
            this.tbDomainUser.AccessibleDescription = null;
            this.tbDomainUser.AccessibleName = null;
            resources.ApplyResources(this.tbDomainUser, "tbDomainUser");
            this.tbDomainUser.BackgroundImage = null;
            this.tbDomainUser.Name = "tbDomainUser";
            // 
            // lblDomainUser
            // 
            this.lblDomainUser.AccessibleDescription = null;
            this.lblDomainUser.AccessibleName = null;
            resources.ApplyResources(this.lblDomainUser, "lblDomainUser");
            this.lblDomainUser.Name = "lblDomainUser";
            // 
            // tbDomainPass1
            // 
            this.tbDomainPass1.AccessibleDescription = null;
            this.tbDomainPass1.AccessibleName = null;
            resources.ApplyResources(this.tbDomainPass1, "tbDomainPass1");
            this.tbDomainPass1.BackgroundImage = null;
            this.tbDomainPass1.Name = "tbDomainPass1";
            this.tbDomainPass1.UseSystemPasswordChar = true;
            // 
            // tbDomainPass2
            // 
            this.tbDomainPass2.AccessibleDescription = null;
            this.tbDomainPass2.AccessibleName = null;
            resources.ApplyResources(this.tbDomainPass2, "tbDomainPass2");
            this.tbDomainPass2.BackgroundImage = null;
            this.tbDomainPass2.Name = "tbDomainPass2";
            this.tbDomainPass2.UseSystemPasswordChar = true;
            // 
            // lblDomainPass2
            // 
            this.lblDomainPass2.AccessibleDescription = null;
            this.lblDomainPass2.AccessibleName = null;
            resources.ApplyResources(this.lblDomainPass2, "lblDomainPass2");
            this.lblDomainPass2.Name = "lblDomainPass2";
            // 
            // lblDomainPass1
            // 
            this.lblDomainPass1.AccessibleDescription = null;
            this.lblDomainPass1.AccessibleName = null;
            resources.ApplyResources(this.lblDomainPass1, "lblDomainPass1");
            this.lblDomainPass1.Name = "lblDomainPass1";
            // 
            // lblDomainInformation
            // 
            this.lblDomainInformation.AccessibleDescription = null;
            this.lblDomainInformation.AccessibleName = null;
            resources.ApplyResources(this.lblDomainInformation, "lblDomainInformation");
            this.lblDomainInformation.Name = "lblDomainInformation";
            // 
            // Page_Sysprep_WinXP_07
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblDomainInformation);
            this.Controls.Add(this.tbDomainPass1);
            this.Controls.Add(this.tbDomainPass2);
            this.Controls.Add(this.lblDomainPass2);
            this.Controls.Add(this.lblDomainPass1);
            this.Controls.Add(this.tbDomainUser);
            this.Controls.Add(this.lblDomainUser);
            this.Controls.Add(this.lblCreateDomainAccount);
            this.Controls.Add(this.ckCreateDomainAccount);
            this.Controls.Add(this.tbDomain);
            this.Controls.Add(this.tbGroup);
            this.Controls.Add(this.rbDomain);
            this.Controls.Add(this.rbGroup);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_07";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.RadioButton rbDomain;
        private System.Windows.Forms.RadioButton rbGroup;
        private System.Windows.Forms.TextBox tbGroup;
        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.CheckBox ckCreateDomainAccount;
        private System.Windows.Forms.Label lblCreateDomainAccount;
        private System.Windows.Forms.TextBox tbDomainUser;
        private System.Windows.Forms.Label lblDomainUser;
        private System.Windows.Forms.TextBox tbDomainPass1;
        private System.Windows.Forms.TextBox tbDomainPass2;
        private System.Windows.Forms.Label lblDomainPass2;
        private System.Windows.Forms.Label lblDomainPass1;
        private System.Windows.Forms.Label lblDomainInformation;
    }
}
