using System;
namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_09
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_09));
            this.lbExecuteOneCommand = new System.Windows.Forms.ListBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.tbAddOneCommand = new System.Windows.Forms.TextBox();
            this.lblAddOneCommand = new System.Windows.Forms.Label();
            this.lblExecuteOneCommand = new System.Windows.Forms.Label();
            this.lblCommandInformation = new System.Windows.Forms.Label();
            this.btnAddOneCommand = new System.Windows.Forms.Button();
            this.btnRemoveOneCommand = new System.Windows.Forms.Button();
            this.btnMoveUpOneCommand = new System.Windows.Forms.Button();
            this.btnMoveDownOneCommand = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbExecuteOneCommand
            // 
            this.lbExecuteOneCommand.AccessibleDescription = null;
            this.lbExecuteOneCommand.AccessibleName = null;
            resources.ApplyResources(this.lbExecuteOneCommand, "lbExecuteOneCommand");
            this.lbExecuteOneCommand.BackgroundImage = null;
            this.lbExecuteOneCommand.Font = null;
            this.lbExecuteOneCommand.FormattingEnabled = true;
            this.lbExecuteOneCommand.Name = "lbExecuteOneCommand";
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
            // tbAddOneCommand
            // 
            this.tbAddOneCommand.AccessibleDescription = null;
            this.tbAddOneCommand.AccessibleName = null;
            resources.ApplyResources(this.tbAddOneCommand, "tbAddOneCommand");
            this.tbAddOneCommand.BackgroundImage = null;
            this.tbAddOneCommand.Name = "tbAddOneCommand";
            // 
            // lblAddOneCommand
            // 
            this.lblAddOneCommand.AccessibleDescription = null;
            this.lblAddOneCommand.AccessibleName = null;
            resources.ApplyResources(this.lblAddOneCommand, "lblAddOneCommand");
            this.lblAddOneCommand.Name = "lblAddOneCommand";
            // 
            // lblExecuteOneCommand
            // 
            this.lblExecuteOneCommand.AccessibleDescription = null;
            this.lblExecuteOneCommand.AccessibleName = null;
            resources.ApplyResources(this.lblExecuteOneCommand, "lblExecuteOneCommand");
            this.lblExecuteOneCommand.Name = "lblExecuteOneCommand";
            // 
            // lblCommandInformation
            // 
            this.lblCommandInformation.AccessibleDescription = null;
            this.lblCommandInformation.AccessibleName = null;
            resources.ApplyResources(this.lblCommandInformation, "lblCommandInformation");
            this.lblCommandInformation.Name = "lblCommandInformation";
            // 
            // btnAddOneCommand
            // 
            this.btnAddOneCommand.AccessibleDescription = null;
            this.btnAddOneCommand.AccessibleName = null;
            resources.ApplyResources(this.btnAddOneCommand, "btnAddOneCommand");
            this.btnAddOneCommand.BackgroundImage = null;
            this.btnAddOneCommand.Font = null;
            this.btnAddOneCommand.Name = "btnAddOneCommand";
            this.btnAddOneCommand.UseVisualStyleBackColor = true;
            this.btnAddOneCommand.Click += new System.EventHandler(this.btnAddOneCommand_Click);
            // 
            // btnRemoveOneCommand
            // 
            this.btnRemoveOneCommand.AccessibleDescription = null;
            this.btnRemoveOneCommand.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveOneCommand, "btnRemoveOneCommand");
            this.btnRemoveOneCommand.BackgroundImage = null;
            this.btnRemoveOneCommand.Font = null;
            this.btnRemoveOneCommand.Name = "btnRemoveOneCommand";
            this.btnRemoveOneCommand.UseVisualStyleBackColor = true;
            this.btnRemoveOneCommand.Click += new System.EventHandler(this.btnRemoveOneCommand_Click);
            // 
            // btnMoveUpOneCommand
            // 
            this.btnMoveUpOneCommand.AccessibleDescription = null;
            this.btnMoveUpOneCommand.AccessibleName = null;
            resources.ApplyResources(this.btnMoveUpOneCommand, "btnMoveUpOneCommand");
            this.btnMoveUpOneCommand.BackgroundImage = null;
            this.btnMoveUpOneCommand.Font = null;
            this.btnMoveUpOneCommand.Name = "btnMoveUpOneCommand";
            this.btnMoveUpOneCommand.UseVisualStyleBackColor = true;
            this.btnMoveUpOneCommand.Click += new System.EventHandler(this.btnMoveUpOneCommand_Click);
            // 
            // btnMoveDownOneCommand
            // 
            this.btnMoveDownOneCommand.AccessibleDescription = null;
            this.btnMoveDownOneCommand.AccessibleName = null;
            resources.ApplyResources(this.btnMoveDownOneCommand, "btnMoveDownOneCommand");
            this.btnMoveDownOneCommand.BackgroundImage = null;
            this.btnMoveDownOneCommand.Font = null;
            this.btnMoveDownOneCommand.Name = "btnMoveDownOneCommand";
            this.btnMoveDownOneCommand.UseVisualStyleBackColor = true;
            this.btnMoveDownOneCommand.Click += new System.EventHandler(this.btnMoveDownOneCommand_Click);
            // 
            // Page_Sysprep_WinXP_09
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnMoveDownOneCommand);
            this.Controls.Add(this.btnMoveUpOneCommand);
            this.Controls.Add(this.btnRemoveOneCommand);
            this.Controls.Add(this.btnAddOneCommand);
            this.Controls.Add(this.lblCommandInformation);
            this.Controls.Add(this.lblExecuteOneCommand);
            this.Controls.Add(this.tbAddOneCommand);
            this.Controls.Add(this.lblAddOneCommand);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lbExecuteOneCommand);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_09";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lbExecuteOneCommand;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.TextBox tbAddOneCommand;
        private System.Windows.Forms.Label lblAddOneCommand;
        private System.Windows.Forms.Label lblExecuteOneCommand;
        private System.Windows.Forms.Label lblCommandInformation;
        private System.Windows.Forms.Button btnAddOneCommand;
        private System.Windows.Forms.Button btnRemoveOneCommand;
        private System.Windows.Forms.Button btnMoveDownOneCommand;
        private System.Windows.Forms.Button btnMoveUpOneCommand;
    }
}
