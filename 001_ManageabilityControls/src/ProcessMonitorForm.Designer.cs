namespace ManageabilityControls
{
    partial class ProcessMonitorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessMonitorForm));
            this.processListView = new System.Windows.Forms.ListView();
            this.pidColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.refreshButton = new System.Windows.Forms.Button();
            this.endProcessButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // processListView
            // 
            resources.ApplyResources(this.processListView, "processListView");
            this.processListView.Name = "processListView";
            this.processListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pidColumnHeader,
            this.nameColumnHeader});
            this.processListView.FullRowSelect = true;
            this.processListView.GridLines = true;
            this.processListView.MultiSelect = false;
            this.processListView.UseCompatibleStateImageBehavior = false;
            this.processListView.View = System.Windows.Forms.View.Details;
            this.processListView.SelectedIndexChanged += new System.EventHandler(this.processListView_SelectedIndexChanged);
            // 
            // pidColumnHeader
            // 
            resources.ApplyResources(this.pidColumnHeader, "pidColumnHeader");
            // 
            // nameColumnHeader
            // 
            resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // endProcessButton
            // 
            resources.ApplyResources(this.endProcessButton, "endProcessButton");
            this.endProcessButton.Name = "endProcessButton";
            this.endProcessButton.UseVisualStyleBackColor = true;
            this.endProcessButton.Click += new System.EventHandler(this.endProcessButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // ProcessMonitorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.endProcessButton);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.processListView);
            this.CancelButton = this.closeButton;
            this.Name = "ProcessMonitorForm";
            this.Load += new System.EventHandler(this.ProcessMonitorForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProcessMonitorForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView processListView;
        private System.Windows.Forms.ColumnHeader pidColumnHeader;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Button endProcessButton;
        private System.Windows.Forms.Button closeButton;
    }
}
