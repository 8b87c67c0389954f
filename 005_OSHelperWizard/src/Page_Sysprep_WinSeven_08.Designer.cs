using System.ComponentModel;
using System.Windows.Forms;
using OSHelperWizard.Properties;

namespace OSHelperWizard {
    partial class Page_Sysprep_WinSeven_08 {
        private IContainer components;
        private RadioButton rbWork;
        private RadioButton rbHome;
        private Label lblTitle;
        private Label lblText;
        private RadioButton rbPublic;
        private Label lblSecurityActived;
        private CheckBox ckSecurityActived;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinSeven_08));
            this.rbWork = new System.Windows.Forms.RadioButton();
            this.rbHome = new System.Windows.Forms.RadioButton();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.rbPublic = new System.Windows.Forms.RadioButton();
            this.lblSecurityActived = new System.Windows.Forms.Label();
            this.ckSecurityActived = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // rbWork
            //
            resources.ApplyResources(this.rbWork, "rbWork");
            this.rbWork.Name = "rbWork";
            this.rbWork.TabStop = true;
            this.rbWork.UseVisualStyleBackColor = true;
            //
            // rbHome
            //
            resources.ApplyResources(this.rbHome, "rbHome");
            this.rbHome.Name = "rbHome";
            this.rbHome.TabStop = true;
            this.rbHome.UseVisualStyleBackColor = true;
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
            // rbPublic
            //
            resources.ApplyResources(this.rbPublic, "rbPublic");
            this.rbPublic.Name = "rbPublic";
            this.rbPublic.TabStop = true;
            this.rbPublic.UseVisualStyleBackColor = true;
            //
            // lblSecurityActived
            //
            resources.ApplyResources(this.lblSecurityActived, "lblSecurityActived");
            this.lblSecurityActived.Name = "lblSecurityActived";
            //
            // ckSecurityActived
            //
            resources.ApplyResources(this.ckSecurityActived, "ckSecurityActived");
            this.ckSecurityActived.Name = "ckSecurityActived";
            this.ckSecurityActived.UseVisualStyleBackColor = true;
            //
            // Page_Sysprep_WinSeven_08
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckSecurityActived);
            this.Controls.Add(this.lblSecurityActived);
            this.Controls.Add(this.rbPublic);
            this.Controls.Add(this.rbWork);
            this.Controls.Add(this.rbHome);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Page_Sysprep_WinSeven_08";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
