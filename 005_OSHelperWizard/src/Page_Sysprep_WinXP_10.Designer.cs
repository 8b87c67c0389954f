using System;
namespace OSHelperWizard
{
    partial class Page_Sysprep_WinXP_10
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_Sysprep_WinXP_10));
            this.btnMoveDownCommand = new System.Windows.Forms.Button();
            this.btnMoveUpCommand = new System.Windows.Forms.Button();
            this.btnRemoveCommand = new System.Windows.Forms.Button();
            this.btnAddCommand = new System.Windows.Forms.Button();
            this.lblOneCommandInformation = new System.Windows.Forms.Label();
            this.lblExecuteCommand = new System.Windows.Forms.Label();
            this.tbAddCommand = new System.Windows.Forms.TextBox();
            this.lblAddCommand = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lbExecuteCommand = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // btnMoveDownCommand
            // 
            this.btnMoveDownCommand.AccessibleDescription = null;
            this.btnMoveDownCommand.AccessibleName = null;
            resources.ApplyResources(this.btnMoveDownCommand, "btnMoveDownCommand");
            this.btnMoveDownCommand.BackgroundImage = null;
            this.btnMoveDownCommand.Font = null;
            this.btnMoveDownCommand.Name = "btnMoveDownCommand";
            this.btnMoveDownCommand.UseVisualStyleBackColor = true;
            this.btnMoveDownCommand.Click += new System.EventHandler(this.btnMoveDownCommand_Click);
            // 
            // btnMoveUpCommand
            // 
            this.btnMoveUpCommand.AccessibleDescription = null;
            this.btnMoveUpCommand.AccessibleName = null;
            resources.ApplyResources(this.btnMoveUpCommand, "btnMoveUpCommand");
            this.btnMoveUpCommand.BackgroundImage = null;
            this.btnMoveUpCommand.Font = null;
            this.btnMoveUpCommand.Name = "btnMoveUpCommand";
            this.btnMoveUpCommand.UseVisualStyleBackColor = true;
            this.btnMoveUpCommand.Click += new System.EventHandler(this.btnMoveUpCommand_Click);
            // 
            // btnRemoveCommand
            // 
            this.btnRemoveCommand.AccessibleDescription = null;
            this.btnRemoveCommand.AccessibleName = null;
            resources.ApplyResources(this.btnRemoveCommand, "btnRemoveCommand");
            this.btnRemoveCommand.BackgroundImage = null;
            this.btnRemoveCommand.Font = null;
            this.btnRemoveCommand.Name = "btnRemoveCommand";
            this.btnRemoveCommand.UseVisualStyleBackColor = true;
            this.btnRemoveCommand.Click += new System.EventHandler(this.btnRemoveCommand_Click);
            // 
            // btnAddCommand
            // 
            this.btnAddCommand.AccessibleDescription = null;
            this.btnAddCommand.AccessibleName = null;
            resources.ApplyResources(this.btnAddCommand, "btnAddCommand");
            this.btnAddCommand.BackgroundImage = null;
            this.btnAddCommand.Font = null;
            this.btnAddCommand.Name = "btnAddCommand";
            this.btnAddCommand.UseVisualStyleBackColor = true;
            this.btnAddCommand.Click += new System.EventHandler(this.btnAddCommand_Click);
            // 
            // lblOneCommandInformation
            // 
            this.lblOneCommandInformation.AccessibleDescription = null;
            this.lblOneCommandInformation.AccessibleName = null;
            resources.ApplyResources(this.lblOneCommandInformation, "lblOneCommandInformation");
            this.lblOneCommandInformation.Name = "lblOneCommandInformation";
            // 
            // lblExecuteCommand
            // 
            this.lblExecuteCommand.AccessibleDescription = null;
            this.lblExecuteCommand.AccessibleName = null;
            resources.ApplyResources(this.lblExecuteCommand, "lblExecuteCommand");
            this.lblExecuteCommand.Name = "lblExecuteCommand";
            // 
            // tbAddCommand
            // 
            this.tbAddCommand.AccessibleDescription = null;
            this.tbAddCommand.AccessibleName = null;
            resources.ApplyResources(this.tbAddCommand, "tbAddCommand");
            this.tbAddCommand.BackgroundImage = null;
            this.tbAddCommand.Name = "tbAddCommand";
            // 
            // lblAddCommand
            // 
            this.lblAddCommand.AccessibleDescription = null;
            this.lblAddCommand.AccessibleName = null;
            resources.ApplyResources(this.lblAddCommand, "lblAddCommand");
            this.lblAddCommand.Name = "lblAddCommand";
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
            // lbExecuteCommand
            // 
            this.lbExecuteCommand.AccessibleDescription = null;
            this.lbExecuteCommand.AccessibleName = null;
            resources.ApplyResources(this.lbExecuteCommand, "lbExecuteCommand");
            this.lbExecuteCommand.BackgroundImage = null;
            this.lbExecuteCommand.Font = null;
            this.lbExecuteCommand.FormattingEnabled = true;
            this.lbExecuteCommand.Name = "lbExecuteCommand";
            // 
            // Page_Sysprep_WinXP_10
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnMoveDownCommand);
            this.Controls.Add(this.btnMoveUpCommand);
            this.Controls.Add(this.btnRemoveCommand);
            this.Controls.Add(this.btnAddCommand);
            this.Controls.Add(this.lblOneCommandInformation);
            this.Controls.Add(this.lblExecuteCommand);
            this.Controls.Add(this.tbAddCommand);
            this.Controls.Add(this.lblAddCommand);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.lbExecuteCommand);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_Sysprep_WinXP_10";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnMoveDownCommand;
        private System.Windows.Forms.Button btnRemoveCommand;
        private System.Windows.Forms.Button btnAddCommand;
        private System.Windows.Forms.Label lblOneCommandInformation;
        private System.Windows.Forms.Label lblExecuteCommand;
        private System.Windows.Forms.TextBox tbAddCommand;
        private System.Windows.Forms.Label lblAddCommand;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.ListBox lbExecuteCommand;
        private System.Windows.Forms.Button btnMoveUpCommand;
    }
}
