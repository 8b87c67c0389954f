/*
 * Shows a borderless wizard page, with its inputs inside panelScroll, for PXE settings: a location
 * path, a multicast address and port, a files location and up to three driver paths. Defaults are
 * written in the Load handler, not the constructor. checkDrivers runs when ckAddDrivers changes
 * and shows or hides the driver fields together. getConfiguration packs every field into a
 * GenericConfiguration under fixed names, and validateFields requires the four non-driver text
 * fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OSHelperWizard
{
	public class Page_WindowsPE_PXEConfiguration : FormPage
	{
		private Wizard parent;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Panel panelScroll;
		private System.Windows.Forms.TextBox tbDriversLocation2;
		private System.Windows.Forms.Label lblDrivers2;
		private System.Windows.Forms.TextBox tbDriversLocation1;
		private System.Windows.Forms.Label lblDrivers1;
		private System.Windows.Forms.CheckBox ckAddDrivers;
		private System.Windows.Forms.TextBox txtMulticastPort;
		private System.Windows.Forms.TextBox txtMulticastAddress;
		private System.Windows.Forms.TextBox txtAikLocation;
		private System.Windows.Forms.Label lblMulticastPort;
		private System.Windows.Forms.Label lblMulticastAddress;
		private System.Windows.Forms.Label lblAikLocation;
		private System.Windows.Forms.TextBox tbDriversLocation3;
		private System.Windows.Forms.Label lblDrivers3;
		private System.Windows.Forms.Label lblFilesLocation;
		private System.Windows.Forms.TextBox txtFilesLocation;
		public Page_WindowsPE_PXEConfiguration(Wizard parent,int index)  : base(index)
		{
			this.parent=parent;
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}


		/// <summary>
		/// The three driver label/box pairs are toggled as a unit. Their text is kept while hidden,
		/// so it still reaches getConfiguration.
		/// </summary>
		public void checkDrivers()
		{
		if(ckAddDrivers.Checked==true)
		{
		lblDrivers1.Visible=true;
		tbDriversLocation1.Visible=true;
		lblDrivers2.Visible=true;
		tbDriversLocation2.Visible=true;
		lblDrivers3.Visible=true;
		tbDriversLocation3.Visible=true;
		}		
		else
		{
		lblDrivers1.Visible=false;
		tbDriversLocation1.Visible=false;
		lblDrivers2.Visible=false;
		tbDriversLocation2.Visible=false;
		lblDrivers3.Visible=false;
		tbDriversLocation3.Visible=false;
		}
		}
		
		/// <summary>
		/// This builds eight entries whose keys readers must match exactly. InstallDrivers holds
		/// the bool, the others hold raw text, and Drivers1 to Drivers3 are added even when the box
		/// is unchecked.
		/// </summary>
		public GenericConfiguration getConfiguration() {
		    GenericConfiguration config = new GenericConfiguration();
			config.AddConfiguration("AikLocation", txtAikLocation.Text);
			config.AddConfiguration("MulticastAddress", txtMulticastAddress.Text);
			config.AddConfiguration("MulticastPort", txtMulticastPort.Text);
			config.AddConfiguration("FilesLocation", txtFilesLocation.Text);
			config.AddConfiguration("InstallDrivers", ckAddDrivers.Checked);
			config.AddConfiguration("Drivers1", tbDriversLocation1.Text);
			config.AddConfiguration("Drivers2", tbDriversLocation2.Text);
			config.AddConfiguration("Drivers3", tbDriversLocation3.Text);
			return config;
		}
		
		public bool validateFields()
		{
		// Only emptiness is tested, so a port of "abc" or an address of a single space passes, and
		// the driver boxes are not required.
		if(string.IsNullOrEmpty(txtAikLocation.Text) || string.IsNullOrEmpty(txtMulticastAddress.Text) || string.IsNullOrEmpty(txtMulticastPort.Text) || string.IsNullOrEmpty(txtFilesLocation.Text))
		{
		return false;
		}
		return true;
		}
		
		void ckAddDrivers_CheckedChanged(object sender, EventArgs e)
		{
			checkDrivers();
		}
		
		void Page_WindowsPE_PXEConfiguration_Load(object sender, EventArgs e)
		{
			// Load fires once, before the page is first shown and after the constructor, so these
			// defaults overwrite anything set on the boxes in between.
			txtAikLocation.Text= WindowsPE._WinpeFolder;
			txtMulticastAddress.Text="225.6.7.8";
			txtMulticastPort.Text="1045";
			txtFilesLocation.Text= @"C:\Boot";
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never creates components here, so the null check is what keeps
			// this path from throwing.
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_WindowsPE_PXEConfiguration));
			this.lblText = new System.Windows.Forms.Label();
			this.panelScroll = new System.Windows.Forms.Panel();
			this.lblFilesLocation = new System.Windows.Forms.Label();
			this.txtFilesLocation = new System.Windows.Forms.TextBox();
			this.tbDriversLocation3 = new System.Windows.Forms.TextBox();
			this.lblDrivers3 = new System.Windows.Forms.Label();
			this.tbDriversLocation2 = new System.Windows.Forms.TextBox();
			this.lblDrivers2 = new System.Windows.Forms.Label();
			this.tbDriversLocation1 = new System.Windows.Forms.TextBox();
			this.lblDrivers1 = new System.Windows.Forms.Label();
			this.ckAddDrivers = new System.Windows.Forms.CheckBox();
			this.txtMulticastPort = new System.Windows.Forms.TextBox();
			this.txtMulticastAddress = new System.Windows.Forms.TextBox();
			this.txtAikLocation = new System.Windows.Forms.TextBox();
			this.lblMulticastPort = new System.Windows.Forms.Label();
			this.lblMulticastAddress = new System.Windows.Forms.Label();
			this.lblAikLocation = new System.Windows.Forms.Label();
			this.panelScroll.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.AccessibleDescription = null;
			this.lblText.AccessibleName = null;
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// panelScroll
			// 
			this.panelScroll.AccessibleDescription = null;
			this.panelScroll.AccessibleName = null;
			resources.ApplyResources(this.panelScroll, "panelScroll");
			this.panelScroll.BackgroundImage = null;
			this.panelScroll.Controls.Add(this.lblFilesLocation);
			this.panelScroll.Controls.Add(this.txtFilesLocation);
			this.panelScroll.Controls.Add(this.tbDriversLocation3);
			this.panelScroll.Controls.Add(this.lblDrivers3);
			this.panelScroll.Controls.Add(this.tbDriversLocation2);
			this.panelScroll.Controls.Add(this.lblDrivers2);
			this.panelScroll.Controls.Add(this.tbDriversLocation1);
			this.panelScroll.Controls.Add(this.lblDrivers1);
			this.panelScroll.Controls.Add(this.ckAddDrivers);
			this.panelScroll.Controls.Add(this.txtMulticastPort);
			this.panelScroll.Controls.Add(this.txtMulticastAddress);
			this.panelScroll.Controls.Add(this.txtAikLocation);
			this.panelScroll.Controls.Add(this.lblMulticastPort);
			this.panelScroll.Controls.Add(this.lblMulticastAddress);
			this.panelScroll.Controls.Add(this.lblAikLocation);
			this.panelScroll.Font = null;
			this.panelScroll.Name = "panelScroll";
			// 
			// lblFilesLocation
			// 
			this.lblFilesLocation.AccessibleDescription = null;
			this.lblFilesLocation.AccessibleName = null;
			resources.ApplyResources(this.lblFilesLocation, "lblFilesLocation");
			this.lblFilesLocation.Name = "lblFilesLocation";
			// 
			// txtFilesLocation
			// 
			this.txtFilesLocation.AccessibleDescription = null;
			this.txtFilesLocation.AccessibleName = null;
			resources.ApplyResources(this.txtFilesLocation, "txtFilesLocation");
			this.txtFilesLocation.BackgroundImage = null;
			this.txtFilesLocation.Name = "txtFilesLocation";
			// 
			// tbDriversLocation3
			// 
			this.tbDriversLocation3.AccessibleDescription = null;
			this.tbDriversLocation3.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation3, "tbDriversLocation3");
			this.tbDriversLocation3.BackgroundImage = null;
			this.tbDriversLocation3.Name = "tbDriversLocation3";
			// 
			// lblDrivers3
			// 
			this.lblDrivers3.AccessibleDescription = null;
			this.lblDrivers3.AccessibleName = null;
			resources.ApplyResources(this.lblDrivers3, "lblDrivers3");
			this.lblDrivers3.Name = "lblDrivers3";
			// 
			// tbDriversLocation2
			// 
			this.tbDriversLocation2.AccessibleDescription = null;
			this.tbDriversLocation2.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation2, "tbDriversLocation2");
			this.tbDriversLocation2.BackgroundImage = null;
			this.tbDriversLocation2.Name = "tbDriversLocation2";
			// 
			// lblDrivers2
			// 
			this.lblDrivers2.AccessibleDescription = null;
			this.lblDrivers2.AccessibleName = null;
			resources.ApplyResources(this.lblDrivers2, "lblDrivers2");
			this.lblDrivers2.Name = "lblDrivers2";
			// 
			// tbDriversLocation1
			// 
			this.tbDriversLocation1.AccessibleDescription = null;
			this.tbDriversLocation1.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation1, "tbDriversLocation1");
			this.tbDriversLocation1.BackgroundImage = null;
			this.tbDriversLocation1.Name = "tbDriversLocation1";
			// 
			// lblDrivers1
			// 
			this.lblDrivers1.AccessibleDescription = null;
			this.lblDrivers1.AccessibleName = null;
			resources.ApplyResources(this.lblDrivers1, "lblDrivers1");
			this.lblDrivers1.Name = "lblDrivers1";
			// 
			// ckAddDrivers
			// 
			this.ckAddDrivers.AccessibleDescription = null;
			this.ckAddDrivers.AccessibleName = null;
			resources.ApplyResources(this.ckAddDrivers, "ckAddDrivers");
			this.ckAddDrivers.BackgroundImage = null;
			this.ckAddDrivers.Name = "ckAddDrivers";
			this.ckAddDrivers.UseVisualStyleBackColor = true;
			this.ckAddDrivers.CheckedChanged += new System.EventHandler(this.ckAddDrivers_CheckedChanged);
			// 
			// txtMulticastPort
			// 
			this.txtMulticastPort.AccessibleDescription = null;
			this.txtMulticastPort.AccessibleName = null;
			resources.ApplyResources(this.txtMulticastPort, "txtMulticastPort");
			this.txtMulticastPort.BackgroundImage = null;
			this.txtMulticastPort.Name = "txtMulticastPort";
			// 
			// txtMulticastAddress
			// 
			this.txtMulticastAddress.AccessibleDescription = null;
			this.txtMulticastAddress.AccessibleName = null;
			resources.ApplyResources(this.txtMulticastAddress, "txtMulticastAddress");
			this.txtMulticastAddress.BackgroundImage = null;
			this.txtMulticastAddress.Name = "txtMulticastAddress";
			// 
			// txtAikLocation
			// 
			this.txtAikLocation.AccessibleDescription = null;
			this.txtAikLocation.AccessibleName = null;
			resources.ApplyResources(this.txtAikLocation, "txtAikLocation");
			this.txtAikLocation.BackgroundImage = null;
			this.txtAikLocation.Name = "txtAikLocation";
			// 
			// lblMulticastPort
			// 
			this.lblMulticastPort.AccessibleDescription = null;
			this.lblMulticastPort.AccessibleName = null;
			resources.ApplyResources(this.lblMulticastPort, "lblMulticastPort");
			this.lblMulticastPort.Name = "lblMulticastPort";
			// 
			// lblMulticastAddress
			// 
			this.lblMulticastAddress.AccessibleDescription = null;
			this.lblMulticastAddress.AccessibleName = null;
			resources.ApplyResources(this.lblMulticastAddress, "lblMulticastAddress");
			this.lblMulticastAddress.Name = "lblMulticastAddress";
			// 
			// lblAikLocation
			// 
			this.lblAikLocation.AccessibleDescription = null;
			this.lblAikLocation.AccessibleName = null;
			resources.ApplyResources(this.lblAikLocation, "lblAikLocation");
			this.lblAikLocation.Name = "lblAikLocation";
			// 
			// Page_WindowsPE_PXEConfiguration
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.panelScroll);
			this.Controls.Add(this.lblText);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.Name = "Page_WindowsPE_PXEConfiguration";
			this.Load += new System.EventHandler(this.Page_WindowsPE_PXEConfiguration_Load);
			this.panelScroll.ResumeLayout(false);
			this.panelScroll.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
