using System.Windows.Forms;
namespace Servers
{
	partial class FormMulticast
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMulticast));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtMulticastPort = new System.Windows.Forms.TextBox();
            this.txtImageFile = new System.Windows.Forms.TextBox();
            this.btnChooseImage = new System.Windows.Forms.Button();
            this.cbStart = new System.Windows.Forms.CheckBox();
            this.chooseFile = new System.Windows.Forms.OpenFileDialog();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbInterfaces = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbMaxSpeed = new System.Windows.Forms.TrackBar();
            this.lblMaxSpeed = new System.Windows.Forms.Label();
            this.cbAddresses = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtAddress
            // 
            this.txtAddress.AccessibleDescription = null;
            this.txtAddress.AccessibleName = null;
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.BackgroundImage = null;
            this.txtAddress.Name = "txtAddress";
            // 
            // txtMulticastPort
            // 
            this.txtMulticastPort.AccessibleDescription = null;
            this.txtMulticastPort.AccessibleName = null;
            resources.ApplyResources(this.txtMulticastPort, "txtMulticastPort");
            this.txtMulticastPort.BackgroundImage = null;
            this.txtMulticastPort.Name = "txtMulticastPort";
            // 
            // txtImageFile
            // 
            this.txtImageFile.AccessibleDescription = null;
            this.txtImageFile.AccessibleName = null;
            resources.ApplyResources(this.txtImageFile, "txtImageFile");
            this.txtImageFile.BackgroundImage = null;
            this.txtImageFile.Name = "txtImageFile";
            // 
            // btnChooseImage
            // 
            this.btnChooseImage.AccessibleDescription = null;
            this.btnChooseImage.AccessibleName = null;
            resources.ApplyResources(this.btnChooseImage, "btnChooseImage");
            this.btnChooseImage.BackgroundImage = null;
            this.btnChooseImage.Font = null;
            this.btnChooseImage.Name = "btnChooseImage";
            this.btnChooseImage.UseVisualStyleBackColor = true;
            this.btnChooseImage.Click += new System.EventHandler(this.btnChooseImage_Click);
            // 
            // cbStart
            // 
            this.cbStart.AccessibleDescription = null;
            this.cbStart.AccessibleName = null;
            resources.ApplyResources(this.cbStart, "cbStart");
            this.cbStart.BackgroundImage = null;
            this.cbStart.Name = "cbStart";
            this.cbStart.UseVisualStyleBackColor = true;
            this.cbStart.CheckedChanged += new System.EventHandler(this.cbStart_CheckedChanged);
            // 
            // chooseFile
            // 
            resources.ApplyResources(this.chooseFile, "chooseFile");
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cbInterfaces
            // 
            this.cbInterfaces.AccessibleDescription = null;
            this.cbInterfaces.AccessibleName = null;
            resources.ApplyResources(this.cbInterfaces, "cbInterfaces");
            this.cbInterfaces.BackgroundImage = null;
            this.cbInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterfaces.FormattingEnabled = true;
            this.cbInterfaces.Name = "cbInterfaces";
            this.cbInterfaces.SelectedIndexChanged += new System.EventHandler(this.cbInterfaces_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbMaxSpeed
            // 
            this.tbMaxSpeed.AccessibleDescription = null;
            this.tbMaxSpeed.AccessibleName = null;
            resources.ApplyResources(this.tbMaxSpeed, "tbMaxSpeed");
            this.tbMaxSpeed.BackgroundImage = null;
            this.tbMaxSpeed.Font = null;
            this.tbMaxSpeed.LargeChange = 100;
            this.tbMaxSpeed.Maximum = 1000;
            this.tbMaxSpeed.Minimum = 10;
            this.tbMaxSpeed.Name = "tbMaxSpeed";
            this.tbMaxSpeed.SmallChange = 10;
            this.tbMaxSpeed.TickFrequency = 100;
            this.tbMaxSpeed.Value = 800;
            this.tbMaxSpeed.Scroll += new System.EventHandler(this.tbMaxSpeed_Scroll);
            // 
            // lblMaxSpeed
            // 
            this.lblMaxSpeed.AccessibleDescription = null;
            this.lblMaxSpeed.AccessibleName = null;
            resources.ApplyResources(this.lblMaxSpeed, "lblMaxSpeed");
            this.lblMaxSpeed.Name = "lblMaxSpeed";
            // 
            // cbAddresses
            // 
            this.cbAddresses.AccessibleDescription = null;
            this.cbAddresses.AccessibleName = null;
            resources.ApplyResources(this.cbAddresses, "cbAddresses");
            this.cbAddresses.BackgroundImage = null;
            this.cbAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAddresses.FormattingEnabled = true;
            this.cbAddresses.Name = "cbAddresses";
            // 
            // FormMulticast
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cbAddresses);
            this.Controls.Add(this.lblMaxSpeed);
            this.Controls.Add(this.tbMaxSpeed);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbInterfaces);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbStart);
            this.Controls.Add(this.btnChooseImage);
            this.Controls.Add(this.txtImageFile);
            this.Controls.Add(this.txtMulticastPort);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormMulticast";
            this.Load += new System.EventHandler(this.FormMulticast_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMulticast_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMulticast_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.tbMaxSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.TextBox txtMulticastPort;
		private System.Windows.Forms.TextBox txtImageFile;
		private System.Windows.Forms.Button btnChooseImage;
		private System.Windows.Forms.CheckBox cbStart;
		private System.Windows.Forms.OpenFileDialog chooseFile;
		private Label label5;
		private Label label6;
		private ComboBox cbInterfaces;
		private Label label7;
		private TrackBar tbMaxSpeed;
		private Label lblMaxSpeed;
		private ComboBox cbAddresses;
    }
}
