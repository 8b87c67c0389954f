/*
 * Shows a borderless wizard page that collects two location paths and up to three driver paths,
 * and returns them as one Configuration. The constructor builds the controls from resources and
 * then fills in the defaults. Ticking ckAddDrivers runs checkDrivers, which shows or hides the
 * driver fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OSHelperWizard
{
	public class Page_WindowsPE_CDConfiguration : FormPage
	{
		private Wizard parent;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblWinAikLocation;
		private System.Windows.Forms.TextBox tbWinAikLocation;
		private System.Windows.Forms.TextBox tbIsoLocation;
		private System.Windows.Forms.Label lblIsoLocation;
		private System.Windows.Forms.CheckBox ckAddDrivers;
		private System.Windows.Forms.Label lblDriversLocation3;
		private System.Windows.Forms.TextBox tbDriversLocation3;
		private System.Windows.Forms.Label lblDriversLocation2;
		private System.Windows.Forms.TextBox tbDriversLocation2;
		private System.Windows.Forms.Label lblDriversLocation1;
		private System.Windows.Forms.TextBox tbDriversLocation1;
		private System.Windows.Forms.ToolTip toolTip;
		public Page_WindowsPE_CDConfiguration(Wizard parent,int index)  : base(index)
		{
			this.parent=parent;
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// This runs after InitializeComponent because the boxes do not exist before it, so
			// these defaults replace any Text the resources applied.
			tbWinAikLocation.Text=WindowsPE._WinpeFolder;
			tbIsoLocation.Text=@"C:\Winpe";
		}

		public Configuration getConfiguration() {
			// Arguments 2, 4, 5 and 6 are null. The driver paths are passed even when the box is
			// unchecked and they are hidden, so the receiver must go by the Checked flag.
			return new Configuration(tbWinAikLocation.Text,null,tbIsoLocation.Text,null,null,null,ckAddDrivers.Checked,tbDriversLocation1.Text,tbDriversLocation2.Text,tbDriversLocation3.Text);
		}


		void ckAddDrivers_CheckedChanged(object sender, EventArgs e)
		{
			checkDrivers();
		}
		
		public bool validateFields()
		{
		// Only the two location boxes are required, and only emptiness is tested, so a path of a
		// single space passes; the driver boxes are never checked.
		if(tbWinAikLocation.Text=="" || tbIsoLocation.Text=="")
		{
		return false;
		}
		return true;
		}
		
		public void checkDrivers()
		{
		// All six driver controls change together, so a label is never shown without its box;
		// hidden boxes keep their text.
		if(ckAddDrivers.Checked==true)
		{
		lblDriversLocation1.Visible=true;
		tbDriversLocation1.Visible=true;
		lblDriversLocation2.Visible=true;
		tbDriversLocation2.Visible=true;
		lblDriversLocation3.Visible=true;
		tbDriversLocation3.Visible=true;
		}		
		else
		{
		lblDriversLocation1.Visible=false;
		tbDriversLocation1.Visible=false;
		lblDriversLocation2.Visible=false;
		tbDriversLocation2.Visible=false;
		lblDriversLocation3.Visible=false;
		tbDriversLocation3.Visible=false;
		}
		}
		
		void ckAddDrivers_CheckedChanged_1(object sender, EventArgs e)
		{
			checkDrivers();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container owns toolTip, which is released only on an explicit Dispose and not
			// from a finalizer.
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_WindowsPE_CDConfiguration));
			this.lblText = new System.Windows.Forms.Label();
			this.lblWinAikLocation = new System.Windows.Forms.Label();
			this.tbWinAikLocation = new System.Windows.Forms.TextBox();
			this.tbIsoLocation = new System.Windows.Forms.TextBox();
			this.lblIsoLocation = new System.Windows.Forms.Label();
			this.ckAddDrivers = new System.Windows.Forms.CheckBox();
			this.lblDriversLocation3 = new System.Windows.Forms.Label();
			this.tbDriversLocation3 = new System.Windows.Forms.TextBox();
			this.lblDriversLocation2 = new System.Windows.Forms.Label();
			this.tbDriversLocation2 = new System.Windows.Forms.TextBox();
			this.lblDriversLocation1 = new System.Windows.Forms.Label();
			this.tbDriversLocation1 = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblText
			// 
			this.lblText.AccessibleDescription = null;
			this.lblText.AccessibleName = null;
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			this.toolTip.SetToolTip(this.lblText, resources.GetString("lblText.ToolTip"));
			// 
			// lblWinAikLocation
			// 
			this.lblWinAikLocation.AccessibleDescription = null;
			this.lblWinAikLocation.AccessibleName = null;
			resources.ApplyResources(this.lblWinAikLocation, "lblWinAikLocation");
			this.lblWinAikLocation.Name = "lblWinAikLocation";
			this.toolTip.SetToolTip(this.lblWinAikLocation, resources.GetString("lblWinAikLocation.ToolTip"));
			// 
			// tbWinAikLocation
			// 
			this.tbWinAikLocation.AccessibleDescription = null;
			this.tbWinAikLocation.AccessibleName = null;
			resources.ApplyResources(this.tbWinAikLocation, "tbWinAikLocation");
			this.tbWinAikLocation.BackgroundImage = null;
			this.tbWinAikLocation.Name = "tbWinAikLocation";
			this.toolTip.SetToolTip(this.tbWinAikLocation, resources.GetString("tbWinAikLocation.ToolTip"));
			// 
			// tbIsoLocation
			// 
			this.tbIsoLocation.AccessibleDescription = null;
			this.tbIsoLocation.AccessibleName = null;
			resources.ApplyResources(this.tbIsoLocation, "tbIsoLocation");
			this.tbIsoLocation.BackgroundImage = null;
			this.tbIsoLocation.Name = "tbIsoLocation";
			this.toolTip.SetToolTip(this.tbIsoLocation, resources.GetString("tbIsoLocation.ToolTip"));
			// 
			// lblIsoLocation
			// 
			this.lblIsoLocation.AccessibleDescription = null;
			this.lblIsoLocation.AccessibleName = null;
			resources.ApplyResources(this.lblIsoLocation, "lblIsoLocation");
			this.lblIsoLocation.Name = "lblIsoLocation";
			this.toolTip.SetToolTip(this.lblIsoLocation, resources.GetString("lblIsoLocation.ToolTip"));
			// 
			// ckAddDrivers
			// 
			this.ckAddDrivers.AccessibleDescription = null;
			this.ckAddDrivers.AccessibleName = null;
			resources.ApplyResources(this.ckAddDrivers, "ckAddDrivers");
			this.ckAddDrivers.BackgroundImage = null;
			this.ckAddDrivers.Name = "ckAddDrivers";
			this.toolTip.SetToolTip(this.ckAddDrivers, resources.GetString("ckAddDrivers.ToolTip"));
			this.ckAddDrivers.UseVisualStyleBackColor = true;
			this.ckAddDrivers.CheckedChanged += new System.EventHandler(this.ckAddDrivers_CheckedChanged_1);
			// 
			// lblDriversLocation3
			// 
			this.lblDriversLocation3.AccessibleDescription = null;
			this.lblDriversLocation3.AccessibleName = null;
			resources.ApplyResources(this.lblDriversLocation3, "lblDriversLocation3");
			this.lblDriversLocation3.Name = "lblDriversLocation3";
			this.toolTip.SetToolTip(this.lblDriversLocation3, resources.GetString("lblDriversLocation3.ToolTip"));
			// 
			// tbDriversLocation3
			// 
			this.tbDriversLocation3.AccessibleDescription = null;
			this.tbDriversLocation3.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation3, "tbDriversLocation3");
			this.tbDriversLocation3.BackgroundImage = null;
			this.tbDriversLocation3.Name = "tbDriversLocation3";
			this.toolTip.SetToolTip(this.tbDriversLocation3, resources.GetString("tbDriversLocation3.ToolTip"));
			// 
			// lblDriversLocation2
			// 
			this.lblDriversLocation2.AccessibleDescription = null;
			this.lblDriversLocation2.AccessibleName = null;
			resources.ApplyResources(this.lblDriversLocation2, "lblDriversLocation2");
			this.lblDriversLocation2.Name = "lblDriversLocation2";
			this.toolTip.SetToolTip(this.lblDriversLocation2, resources.GetString("lblDriversLocation2.ToolTip"));
			// 
			// tbDriversLocation2
			// 
			this.tbDriversLocation2.AccessibleDescription = null;
			this.tbDriversLocation2.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation2, "tbDriversLocation2");
			this.tbDriversLocation2.BackgroundImage = null;
			this.tbDriversLocation2.Name = "tbDriversLocation2";
			this.toolTip.SetToolTip(this.tbDriversLocation2, resources.GetString("tbDriversLocation2.ToolTip"));
			// 
			// lblDriversLocation1
			// 
			this.lblDriversLocation1.AccessibleDescription = null;
			this.lblDriversLocation1.AccessibleName = null;
			resources.ApplyResources(this.lblDriversLocation1, "lblDriversLocation1");
			this.lblDriversLocation1.Name = "lblDriversLocation1";
			this.toolTip.SetToolTip(this.lblDriversLocation1, resources.GetString("lblDriversLocation1.ToolTip"));
			// 
			// tbDriversLocation1
			// 
			this.tbDriversLocation1.AccessibleDescription = null;
			this.tbDriversLocation1.AccessibleName = null;
			resources.ApplyResources(this.tbDriversLocation1, "tbDriversLocation1");
			this.tbDriversLocation1.BackgroundImage = null;
			this.tbDriversLocation1.Name = "tbDriversLocation1";
			this.toolTip.SetToolTip(this.tbDriversLocation1, resources.GetString("tbDriversLocation1.ToolTip"));
			// 
			// toolTip
			// 
			this.toolTip.AutomaticDelay = 200;
			this.toolTip.AutoPopDelay = 30000;
			this.toolTip.BackColor = System.Drawing.Color.LightYellow;
			this.toolTip.InitialDelay = 200;
			this.toolTip.ReshowDelay = 40;
			this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			this.toolTip.ToolTipTitle = "About:";
			// 
			// Page_WindowsPE_CDConfiguration
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblDriversLocation3);
			this.Controls.Add(this.tbDriversLocation3);
			this.Controls.Add(this.lblDriversLocation2);
			this.Controls.Add(this.tbDriversLocation2);
			this.Controls.Add(this.lblDriversLocation1);
			this.Controls.Add(this.tbDriversLocation1);
			this.Controls.Add(this.ckAddDrivers);
			this.Controls.Add(this.tbIsoLocation);
			this.Controls.Add(this.lblIsoLocation);
			this.Controls.Add(this.tbWinAikLocation);
			this.Controls.Add(this.lblWinAikLocation);
			this.Controls.Add(this.lblText);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = null;
			this.Name = "Page_WindowsPE_CDConfiguration";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
