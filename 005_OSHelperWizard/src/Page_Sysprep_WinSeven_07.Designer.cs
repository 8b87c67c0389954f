using System.ComponentModel;
using System.Windows.Forms;
using OSHelperWizard.Properties;

namespace OSHelperWizard {
    partial class Page_Sysprep_WinSeven_07 {
        private IContainer components;
        private Label lblDomainInformation;
        private TextBox tbDomain;
        private TextBox tbGroup;
        private RadioButton rbDomain;
        private RadioButton rbGroup;
        private Label lblTitle;
        private Label lblText;
        private ListBox lbUsers;
        private TextBox tbName;
        private TextBox tbPass;
        private ComboBox cbGroup;
        private Button btnAddCommand;
        private Button btnRemoveCommand;
        private Label lblName;
        private Label lblPass;
        private Label lblGroup;
        private Label label5;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinSeven_07));
            this.lblDomainInformation = new System.Windows.Forms.Label();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.tbGroup = new System.Windows.Forms.TextBox();
            this.rbDomain = new System.Windows.Forms.RadioButton();
            this.rbGroup = new System.Windows.Forms.RadioButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lbUsers = new System.Windows.Forms.ListBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.btnAddCommand = new System.Windows.Forms.Button();
            this.btnRemoveCommand = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.lblPass = new System.Windows.Forms.Label();
            this.lblGroup = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblDomainInformation
            //
            resources.ApplyResources(this.lblDomainInformation, "lblDomainInformation");
            this.lblDomainInformation.Name = "lblDomainInformation";
            //
            // tbDomain
            //
            resources.ApplyResources(this.tbDomain, "tbDomain");
            this.tbDomain.Name = "tbDomain";
            //
            // tbGroup
            //
            resources.ApplyResources(this.tbGroup, "tbGroup");
            this.tbGroup.Name = "tbGroup";
            //
            // rbDomain
            //
            resources.ApplyResources(this.rbDomain, "rbDomain");
            this.rbDomain.Name = "rbDomain";
            this.rbDomain.TabStop = true;
            this.rbDomain.UseVisualStyleBackColor = true;
            this.rbDomain.CheckedChanged += new System.EventHandler(this.rbDomain_CheckedChanged_1);
            //
            // rbGroup
            //
            resources.ApplyResources(this.rbGroup, "rbGroup");
            this.rbGroup.Name = "rbGroup";
            this.rbGroup.TabStop = true;
            this.rbGroup.UseVisualStyleBackColor = true;
            this.rbGroup.CheckedChanged += new System.EventHandler(this.rbGroup_CheckedChanged_1);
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
            // lbUsers
            //
            resources.ApplyResources(this.lbUsers, "lbUsers");
            this.lbUsers.FormattingEnabled = true;
            this.lbUsers.Name = "lbUsers";
            //
            // tbName
            //
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            //
            // tbPass
            //
            resources.ApplyResources(this.tbPass, "tbPass");
            this.tbPass.Name = "tbPass";
            this.tbPass.UseSystemPasswordChar = true;
            //
            // cbGroup
            //
            resources.ApplyResources(this.cbGroup, "cbGroup");
            this.cbGroup.Name = "cbGroup";
            //
            // btnAddCommand
            //
            resources.ApplyResources(this.btnAddCommand, "btnAddCommand");
            this.btnAddCommand.Name = "btnAddCommand";
            this.btnAddCommand.UseVisualStyleBackColor = true;
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCommand_Click);
            //
            // btnRemoveCommand
            //
            resources.ApplyResources(this.btnRemoveCommand, "btnRemoveCommand");
            this.btnRemoveCommand.Name = "btnRemoveCommand";
            this.btnRemoveCommand.UseVisualStyleBackColor = true;
            this.btnRemoveCommand.Click += new System.EventHandler(this.btnRemoveCommand_Click);
            //
            // lblName
            //
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            //
            // lblPass
            //
            resources.ApplyResources(this.lblPass, "lblPass");
            this.lblPass.Name = "lblPass";
            //
            // lblGroup
            //
            resources.ApplyResources(this.lblGroup, "lblGroup");
            this.lblGroup.Name = "lblGroup";
            //
            // label5
            //
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            //
            // Page_Sysprep_WinSeven_07
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.lblPass);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnRemoveCommand);
            this.Controls.Add(this.btnAddCommand);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.tbPass);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lbUsers);
            this.Controls.Add(this.lblDomainInformation);
            this.Controls.Add(this.tbDomain);
            this.Controls.Add(this.tbGroup);
            this.Controls.Add(this.rbDomain);
            this.Controls.Add(this.rbGroup);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinSeven_07";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
