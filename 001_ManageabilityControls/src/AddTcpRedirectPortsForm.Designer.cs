namespace ManageabilityControls
{
    partial class AddTcpRedirectPortsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddTcpRedirectPortsForm));
            this.label1 = new System.Windows.Forms.Label();
            this.localPortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.remotePortNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // localPortNumericUpDown
            // 
            resources.ApplyResources(this.localPortNumericUpDown, "localPortNumericUpDown");
            this.localPortNumericUpDown.Name = "localPortNumericUpDown";
            this.localPortNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.localPortNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.localPortNumericUpDown.Value = new decimal(new int[] { 8080, 0, 0, 0 });
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // remotePortNumericUpDown
            // 
            resources.ApplyResources(this.remotePortNumericUpDown, "remotePortNumericUpDown");
            this.remotePortNumericUpDown.Name = "remotePortNumericUpDown";
            this.remotePortNumericUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.remotePortNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.remotePortNumericUpDown.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AddTcpRedirectPortsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.remotePortNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.localPortNumericUpDown);
            this.Controls.Add(this.label1);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "AddTcpRedirectPortsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown localPortNumericUpDown;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown remotePortNumericUpDown;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
