namespace Servers
{
	partial class FormDHCP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDHCP));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbInterfaces = new System.Windows.Forms.ComboBox();
            this.txtServerAddress = new System.Windows.Forms.TextBox();
            this.txtSubnet = new System.Windows.Forms.TextBox();
            this.txtPoolStart = new System.Windows.Forms.TextBox();
            this.txtPoolEnd = new System.Windows.Forms.TextBox();
            this.txtBootFile = new System.Windows.Forms.TextBox();
            this.cbStart = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbInterfaces
            // 
            resources.ApplyResources(this.cbInterfaces, "cbInterfaces");
            this.cbInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterfaces.FormattingEnabled = true;
            this.cbInterfaces.Name = "cbInterfaces";
            this.cbInterfaces.SelectedIndexChanged += new System.EventHandler(this.cbInterfaces_SelectedIndexChanged);
            // 
            // txtServerAddress
            // 
            resources.ApplyResources(this.txtServerAddress, "txtServerAddress");
            this.txtServerAddress.Name = "txtServerAddress";
            // 
            // txtSubnet
            // 
            resources.ApplyResources(this.txtSubnet, "txtSubnet");
            this.txtSubnet.Name = "txtSubnet";
            // 
            // txtPoolStart
            // 
            resources.ApplyResources(this.txtPoolStart, "txtPoolStart");
            this.txtPoolStart.Name = "txtPoolStart";
            // 
            // txtPoolEnd
            // 
            resources.ApplyResources(this.txtPoolEnd, "txtPoolEnd");
            this.txtPoolEnd.Name = "txtPoolEnd";
            // 
            // txtBootFile
            // 
            resources.ApplyResources(this.txtBootFile, "txtBootFile");
            this.txtBootFile.Name = "txtBootFile";
            // 
            // cbStart
            // 
            resources.ApplyResources(this.cbStart, "cbStart");
            this.cbStart.Name = "cbStart";
            this.cbStart.UseVisualStyleBackColor = true;
            this.cbStart.CheckedChanged += new System.EventHandler(this.cbStart_CheckedChanged);
            // 
            // FormDHCP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbStart);
            this.Controls.Add(this.txtBootFile);
            this.Controls.Add(this.txtPoolEnd);
            this.Controls.Add(this.txtPoolStart);
            this.Controls.Add(this.txtSubnet);
            this.Controls.Add(this.txtServerAddress);
            this.Controls.Add(this.cbInterfaces);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormDHCP";
            this.Load += new System.EventHandler(this.FormDHCP_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDHCP_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDHCP_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbInterfaces;
		private System.Windows.Forms.TextBox txtServerAddress;
		private System.Windows.Forms.TextBox txtSubnet;
		private System.Windows.Forms.TextBox txtPoolStart;
		private System.Windows.Forms.TextBox txtPoolEnd;
		private System.Windows.Forms.TextBox txtBootFile;
		private System.Windows.Forms.CheckBox cbStart;
	}
}
