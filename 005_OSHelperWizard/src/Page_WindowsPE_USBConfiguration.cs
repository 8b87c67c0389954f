/*
 * Collects the settings for building a Windows PE USB drive: the WinPE folder path, the flash
 * drive letter and up to three optional driver folders. The constructor builds the controls, then
 * fills the WinPE box from WindowsPE._WinpeFolder. Ticking the drivers checkbox shows or hides the
 * driver fields through checkDrivers. validateFields normalizes the drive box in place, and
 * getConfiguration packs the current text into a Configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace OSHelperWizard {
    public class Page_WindowsPE_USBConfiguration : FormPage {
        private Wizard parent;
        private IContainer components;
        private TextBox tbFlashLocation;
        private Label lblFlashLocation;
        private TextBox tbWinAikLocation;
        private Label lblWinAikLocation;
        private Label lblText;
        private CheckBox ckAddDrivers;
        private Label lblDriversLocation3;
        private TextBox tbDriversLocation3;
        private Label lblDriversLocation2;
        private TextBox tbDriversLocation2;
        private Label lblDriversLocation1;
        private TextBox tbDriversLocation1;
        private ToolTip toolTip;

        public Page_WindowsPE_USBConfiguration(Wizard parent, Int32 index)
            : base(index) {

            this.parent = parent;
            InitializeComponent();
            // This runs after InitializeComponent because the text box only exists once that
            // method has created it.
            tbWinAikLocation.Text = WindowsPE._WinpeFolder; //Load saved settings

        }

        public Configuration getConfiguration() {
            // Reads the boxes as they stand, so call validateFields first to get a normalized
            // drive letter. The driver paths are passed even when the checkbox is cleared.
            return new Configuration(tbWinAikLocation.Text, null, tbFlashLocation.Text, null, null, null, ckAddDrivers.Checked, tbDriversLocation1.Text, tbDriversLocation2.Text, tbDriversLocation3.Text);
        }

        public string getFlashLocation() {
            return tbFlashLocation.Text;
        }

        private void ckAddDrivers_CheckedChanged(object sender, EventArgs e) {
            checkDrivers();
        }

        /// <summary>
        /// Returns false if either required box is empty. Otherwise it trims the drive box to two
        /// characters: "E" becomes "E:", "E:\boot" becomes "E:", and "E:" stays as it is.
        /// </summary>
        public bool validateFields() {
            if (tbWinAikLocation.Text == "" || tbFlashLocation.Text == "") {
                return false;
            }

            if (tbFlashLocation.Text.Length == 1){
                tbFlashLocation.Text += ":";
            }else if (tbFlashLocation.Text.Length > 2){
                tbFlashLocation.Text = tbFlashLocation.Text.Remove(2);
            }

            return true;
        }

        /// <summary>
        /// Shows or hides all six driver controls together. Hidden boxes keep their text.
        /// </summary>
        public void checkDrivers() {
            if (ckAddDrivers.Checked == true) {
                lblDriversLocation1.Visible = true;
                tbDriversLocation1.Visible = true;

                lblDriversLocation2.Visible = true;
                tbDriversLocation2.Visible = true;

                lblDriversLocation3.Visible = true;
                tbDriversLocation3.Visible = true;
            }
            else {
                lblDriversLocation1.Visible = false;
                tbDriversLocation1.Visible = false;

                lblDriversLocation2.Visible = false;
                tbDriversLocation2.Visible = false;

                lblDriversLocation3.Visible = false;
                tbDriversLocation3.Visible = false;
            }
        }

        private void ckAddDrivers_CheckedChanged_1(object sender, EventArgs e) {
            checkDrivers();
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e) {

        }

        /// <summary>
        /// components owns the tooltip, so disposing it also releases the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Page_WindowsPE_USBConfiguration));
            tbFlashLocation = new TextBox();
            lblFlashLocation = new Label();
            tbWinAikLocation = new TextBox();
            lblWinAikLocation = new Label();
            lblText = new Label();
            ckAddDrivers = new CheckBox();
            lblDriversLocation3 = new Label();
            tbDriversLocation3 = new TextBox();
            lblDriversLocation2 = new Label();
            tbDriversLocation2 = new TextBox();
            lblDriversLocation1 = new Label();
            tbDriversLocation1 = new TextBox();
            toolTip = new ToolTip(components);
            this.SuspendLayout();

            // tbFlashLocation
            tbFlashLocation.AccessibleDescription = null;
            tbFlashLocation.AccessibleName = null;
            resources.ApplyResources(tbFlashLocation, "tbFlashLocation");
            tbFlashLocation.BackgroundImage = null;
            tbFlashLocation.Name = "tbFlashLocation";
            toolTip.SetToolTip(tbFlashLocation, resources.GetString("tbFlashLocation.ToolTip"));

            // lblFlashLocation
            lblFlashLocation.AccessibleDescription = null;
            lblFlashLocation.AccessibleName = null;
            resources.ApplyResources(lblFlashLocation, "lblFlashLocation");
            lblFlashLocation.Name = "lblFlashLocation";
            toolTip.SetToolTip(lblFlashLocation, resources.GetString("lblFlashLocation.ToolTip"));

            // tbWinAikLocation
            tbWinAikLocation.AccessibleDescription = null;
            tbWinAikLocation.AccessibleName = null;
            resources.ApplyResources(tbWinAikLocation, "tbWinAikLocation");
            tbWinAikLocation.BackgroundImage = null;
            tbWinAikLocation.Name = "tbWinAikLocation";
            toolTip.SetToolTip(tbWinAikLocation, resources.GetString("tbWinAikLocation.ToolTip"));

            // lblWinAikLocation
            lblWinAikLocation.AccessibleDescription = null;
            lblWinAikLocation.AccessibleName = null;
            resources.ApplyResources(lblWinAikLocation, "lblWinAikLocation");
            lblWinAikLocation.Name = "lblWinAikLocation";
            toolTip.SetToolTip(lblWinAikLocation, resources.GetString("lblWinAikLocation.ToolTip"));

            // lblText
            lblText.AccessibleDescription = null;
            lblText.AccessibleName = null;
            resources.ApplyResources(lblText, "lblText");
            lblText.Name = "lblText";
            toolTip.SetToolTip(lblText, resources.GetString("lblText.ToolTip"));

            // ckAddDrivers
            ckAddDrivers.AccessibleDescription = null;
            ckAddDrivers.AccessibleName = null;
            resources.ApplyResources(ckAddDrivers, "ckAddDrivers");
            ckAddDrivers.BackgroundImage = null;
            ckAddDrivers.Name = "ckAddDrivers";
            toolTip.SetToolTip(ckAddDrivers, resources.GetString("ckAddDrivers.ToolTip"));
            ckAddDrivers.UseVisualStyleBackColor = true;
            ckAddDrivers.CheckedChanged += new EventHandler(ckAddDrivers_CheckedChanged_1);

            // lblDriversLocation3
            lblDriversLocation3.AccessibleDescription = null;
            lblDriversLocation3.AccessibleName = null;
            resources.ApplyResources(lblDriversLocation3, "lblDriversLocation3");
            lblDriversLocation3.Name = "lblDriversLocation3";
            toolTip.SetToolTip(lblDriversLocation3, resources.GetString("lblDriversLocation3.ToolTip"));

            // tbDriversLocation3
            tbDriversLocation3.AccessibleDescription = null;
            tbDriversLocation3.AccessibleName = null;
            resources.ApplyResources(tbDriversLocation3, "tbDriversLocation3");
            tbDriversLocation3.BackgroundImage = null;
            tbDriversLocation3.Name = "tbDriversLocation3";
            toolTip.SetToolTip(tbDriversLocation3, resources.GetString("tbDriversLocation3.ToolTip"));

            // lblDriversLocation2
            lblDriversLocation2.AccessibleDescription = null;
            lblDriversLocation2.AccessibleName = null;
            resources.ApplyResources(lblDriversLocation2, "lblDriversLocation2");
            lblDriversLocation2.Name = "lblDriversLocation2";
            toolTip.SetToolTip(lblDriversLocation2, resources.GetString("lblDriversLocation2.ToolTip"));

            // tbDriversLocation2
            tbDriversLocation2.AccessibleDescription = null;
            tbDriversLocation2.AccessibleName = null;
            resources.ApplyResources(tbDriversLocation2, "tbDriversLocation2");
            tbDriversLocation2.BackgroundImage = null;
            tbDriversLocation2.Name = "tbDriversLocation2";
            toolTip.SetToolTip(tbDriversLocation2, resources.GetString("tbDriversLocation2.ToolTip"));

            // lblDriversLocation1
            lblDriversLocation1.AccessibleDescription = null;
            lblDriversLocation1.AccessibleName = null;
            resources.ApplyResources(lblDriversLocation1, "lblDriversLocation1");
            lblDriversLocation1.Name = "lblDriversLocation1";
            toolTip.SetToolTip(lblDriversLocation1, resources.GetString("lblDriversLocation1.ToolTip"));

            // tbDriversLocation1
            tbDriversLocation1.AccessibleDescription = null;
            tbDriversLocation1.AccessibleName = null;
            resources.ApplyResources(tbDriversLocation1, "tbDriversLocation1");
            tbDriversLocation1.BackgroundImage = null;
            tbDriversLocation1.Name = "tbDriversLocation1";
            toolTip.SetToolTip(tbDriversLocation1, resources.GetString("tbDriversLocation1.ToolTip"));

            // toolTip
            toolTip.AutomaticDelay = 200;
            toolTip.AutoPopDelay = 30000;
            toolTip.BackColor = Color.LightYellow;
            toolTip.InitialDelay = 200;
            toolTip.ReshowDelay = 40;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            toolTip.ToolTipTitle = "About:";
            toolTip.Popup += new PopupEventHandler(toolTip1_Popup);

            // Page_WindowsPE_USBConfiguration
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(lblDriversLocation3);
            this.Controls.Add(tbDriversLocation3);
            this.Controls.Add(lblDriversLocation2);
            this.Controls.Add(tbDriversLocation2);
            this.Controls.Add(lblDriversLocation1);
            this.Controls.Add(tbDriversLocation1);
            this.Controls.Add(ckAddDrivers);
            this.Controls.Add(tbFlashLocation);
            this.Controls.Add(lblFlashLocation);
            this.Controls.Add(tbWinAikLocation);
            this.Controls.Add(lblWinAikLocation);
            this.Controls.Add(lblText);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = null;
            this.Name = "Page_WindowsPE_USBConfiguration";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
