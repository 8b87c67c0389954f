namespace ManageabilityControls
{
    partial class ScriptCommandForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptCommandForm));
            this.commandLabel = new System.Windows.Forms.Label();
            this.commandComboBox = new System.Windows.Forms.ComboBox();
            this.arg1Label = new System.Windows.Forms.Label();
            this.arg1TextBox = new System.Windows.Forms.TextBox();
            this.arg2Label = new System.Windows.Forms.Label();
            this.arg2TextBox = new System.Windows.Forms.TextBox();
            this.numberLabel = new System.Windows.Forms.Label();
            this.numberUpDown = new System.Windows.Forms.NumericUpDown();
            this.resetComboBox = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // commandLabel
            // 
            resources.ApplyResources(this.commandLabel, "commandLabel");
            this.commandLabel.Name = "commandLabel";
            // 
            // commandComboBox
            // 
            resources.ApplyResources(this.commandComboBox, "commandComboBox");
            this.commandComboBox.Name = "commandComboBox";
            this.commandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.commandComboBox.FormattingEnabled = true;
            this.commandComboBox.SelectedIndexChanged += new System.EventHandler(this.commandComboBox_SelectedIndexChanged);
            // 
            // arg1Label
            // 
            resources.ApplyResources(this.arg1Label, "arg1Label");
            this.arg1Label.Name = "arg1Label";
            // 
            // arg1TextBox
            // 
            resources.ApplyResources(this.arg1TextBox, "arg1TextBox");
            this.arg1TextBox.Name = "arg1TextBox";
            // 
            // arg2Label
            // 
            resources.ApplyResources(this.arg2Label, "arg2Label");
            this.arg2Label.Name = "arg2Label";
            // 
            // arg2TextBox
            // 
            resources.ApplyResources(this.arg2TextBox, "arg2TextBox");
            this.arg2TextBox.Name = "arg2TextBox";
            // 
            // numberLabel
            // 
            resources.ApplyResources(this.numberLabel, "numberLabel");
            this.numberLabel.Name = "numberLabel";
            // 
            // numberUpDown
            // 
            resources.ApplyResources(this.numberUpDown, "numberUpDown");
            this.numberUpDown.Name = "numberUpDown";
            this.numberUpDown.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            // 
            // resetComboBox
            // 
            resources.ApplyResources(this.resetComboBox, "resetComboBox");
            this.resetComboBox.Name = "resetComboBox";
            this.resetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resetComboBox.FormattingEnabled = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ScriptCommandForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resetComboBox);
            this.Controls.Add(this.numberUpDown);
            this.Controls.Add(this.numberLabel);
            this.Controls.Add(this.arg2TextBox);
            this.Controls.Add(this.arg2Label);
            this.Controls.Add(this.arg1TextBox);
            this.Controls.Add(this.arg1Label);
            this.Controls.Add(this.commandComboBox);
            this.Controls.Add(this.commandLabel);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "ScriptCommandForm";
            this.Load += new System.EventHandler(this.ScriptCommandForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label commandLabel;
        private System.Windows.Forms.ComboBox commandComboBox;
        private System.Windows.Forms.Label arg1Label;
        private System.Windows.Forms.TextBox arg1TextBox;
        private System.Windows.Forms.Label arg2Label;
        private System.Windows.Forms.TextBox arg2TextBox;
        private System.Windows.Forms.Label numberLabel;
        private System.Windows.Forms.NumericUpDown numberUpDown;
        private System.Windows.Forms.ComboBox resetComboBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
