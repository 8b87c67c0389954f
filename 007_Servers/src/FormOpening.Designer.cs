using System.Windows.Forms;
namespace Servers
{
	partial class FormOpening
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOpening));
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblWelcomeDescription = new System.Windows.Forms.Label();
            this.btnTFTP = new System.Windows.Forms.Button();
            this.btnDHCP = new System.Windows.Forms.Button();
            this.btnMulticast = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblHelp = new System.Windows.Forms.LinkLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.BackColor = System.Drawing.Color.White;
            this.lblWelcome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblWelcome, "lblWelcome");
            this.lblWelcome.Name = "lblWelcome";
            // 
            // lblWelcomeDescription
            // 
            resources.ApplyResources(this.lblWelcomeDescription, "lblWelcomeDescription");
            this.lblWelcomeDescription.Name = "lblWelcomeDescription";
            // 
            // btnTFTP
            // 
            resources.ApplyResources(this.btnTFTP, "btnTFTP");
            this.btnTFTP.Name = "btnTFTP";
            this.btnTFTP.UseVisualStyleBackColor = true;
            this.btnTFTP.Click += new System.EventHandler(this.btnTFTP_Click);
            // 
            // btnDHCP
            // 
            resources.ApplyResources(this.btnDHCP, "btnDHCP");
            this.btnDHCP.Name = "btnDHCP";
            this.btnDHCP.UseVisualStyleBackColor = true;
            this.btnDHCP.Click += new System.EventHandler(this.btnDHCP_Click);
            // 
            // btnMulticast
            // 
            resources.ApplyResources(this.btnMulticast, "btnMulticast");
            this.btnMulticast.Name = "btnMulticast";
            this.btnMulticast.UseVisualStyleBackColor = true;
            this.btnMulticast.Click += new System.EventHandler(this.btnMulticast_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblVersion});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // lblVersion
            // 
            this.lblVersion.Name = "lblVersion";
            resources.ApplyResources(this.lblVersion, "lblVersion");
            // 
            // lblHelp
            // 
            resources.ApplyResources(this.lblHelp, "lblHelp");
            this.lblHelp.BackColor = System.Drawing.Color.White;
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.TabStop = true;
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHelp_LinkClicked);
            // 
            // FormOpening
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnMulticast);
            this.Controls.Add(this.btnDHCP);
            this.Controls.Add(this.btnTFTP);
            this.Controls.Add(this.lblWelcomeDescription);
            this.Controls.Add(this.lblWelcome);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormOpening";
            this.Load += new System.EventHandler(this.FormOpening_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblWelcome;
		private System.Windows.Forms.Label lblWelcomeDescription;
		private System.Windows.Forms.Button btnTFTP;
		private System.Windows.Forms.Button btnDHCP;
		private System.Windows.Forms.Button btnMulticast;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel lblVersion;
		private System.Windows.Forms.LinkLabel lblHelp;
    }
}
