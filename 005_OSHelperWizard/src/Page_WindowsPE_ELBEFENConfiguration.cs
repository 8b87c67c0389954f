/*
 * Collects settings for a WinPE build and packs them into a Configuration object. The constructor
 * builds the controls and sets two defaults. On Load, the product and company names are filled
 * into label and tooltip templates, and the tool and install paths get default values.
 * ckAddDrivers shows or hides the three driver-path fields through checkDrivers. validateFields
 * reports whether the input is complete and consistent, while getConfiguration does no checks of
 * its own and only normalizes trailing backslashes before building the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace OSHelperWizard {
    public class Page_WindowsPE_ELBEFENConfiguration : FormPage {
        private Wizard parent;
        private IContainer components;
        private TextBox tbWinpeLocation;
        private Label lblWinpeLocation;
        private TextBox tbWinAikLocation;
        private Label lblWinAikLocation;
        private Label lblText;
        private Label lblPass1;
        private TextBox tbUser;
        private Label lblUser;
        private Label lblPass2;
        private Panel panelScroll;
        private Label lblServerAddress;
        private TextBox tbServerAddress;
        private CheckBox ckAddDrivers;
        private TextBox tbPass1;
        private TextBox tbPass2;
        private Label lblElbefenLocation;
        private TextBox tbElbefenLocation;
        private TextBox tbDriversLocation1;
        private Label lblDriversLocation1;
        private Label lblDriversLocation3;
        private TextBox tbDriversLocation3;
        private Label lblDriversLocation2;
        private TextBox tbDriversLocation2;
        private ToolTip toolTip;

        public Page_WindowsPE_ELBEFENConfiguration(Wizard parent, int index) : base(index) {
            this.parent = parent;
            InitializeComponent();
            // Load runs later and overwrites tbWinAikLocation and tbElbefenLocation, but not these
            // two defaults.
            tbWinpeLocation.Text = "C:\\Winpe\\";
            tbUser.Text = "instalador";
        }

        public Configuration getConfiguration() {
            // The fix is written back into the text box, so the user sees the normalized path;
            // "C:\Winpe" becomes "C:\Winpe\", and an empty field becomes "\".
            if (!tbElbefenLocation.Text.EndsWith("\\")) {
                tbElbefenLocation.Text += '\\';
            }
            if (!tbWinpeLocation.Text.EndsWith("\\")) {
                tbWinpeLocation.Text += '\\';
            }
            // Driver paths get a backslash only when non-empty, so unused fields stay empty
            // instead of becoming "\".
            if (tbDriversLocation1.Text.Length > 0 && !tbDriversLocation1.Text.EndsWith("\\")) {
                tbDriversLocation1.Text += '\\';
            }
            if (tbDriversLocation2.Text.Length > 0 && !tbDriversLocation2.Text.EndsWith("\\")) {
                tbDriversLocation2.Text += '\\';
            }
            if (tbDriversLocation3.Text.Length > 0 && !tbDriversLocation3.Text.EndsWith("\\")) {
                tbDriversLocation3.Text += '\\';
            }
            // Only tbPass1 is passed on, because tbPass2 serves solely as the confirmation checked
            // in validateFields. Driver paths are passed even when ckAddDrivers is unchecked.
            return new Configuration(tbWinAikLocation.Text, tbElbefenLocation.Text, tbWinpeLocation.Text, tbUser.Text, tbPass1.Text, tbServerAddress.Text, ckAddDrivers.Checked, tbDriversLocation1.Text, tbDriversLocation2.Text, tbDriversLocation3.Text);
        }

        private void ckAddDrivers_CheckedChanged(object sender, EventArgs e) {
            checkDrivers();
        }
        public bool validateFields() {
            // Six fields must be non-empty; the driver paths are optional, and tbPass2 is covered
            // only by the equality check below.
            if (tbWinAikLocation.Text != "" && tbElbefenLocation.Text != "" && tbWinpeLocation.Text != ""
                && tbUser.Text != "" && tbPass1.Text != "" && tbServerAddress.Text != "") {
                if (tbPass1.Text != tbPass2.Text) {
                    return false;
                }
                if (tbServerAddress.Text.IndexOf(':') == -1) {
                    return false;
                }
                return true;
            }
            return false;
        }
        public void checkDrivers() {
            if (ckAddDrivers.Checked) {
                lblDriversLocation1.Visible = true;
                tbDriversLocation1.Visible = true;
                lblDriversLocation2.Visible = true;
                tbDriversLocation2.Visible = true;
                lblDriversLocation3.Visible = true;
                tbDriversLocation3.Visible = true;
                return;
            }
            lblDriversLocation1.Visible = false;
            tbDriversLocation1.Visible = false;
            lblDriversLocation2.Visible = false;
            tbDriversLocation2.Visible = false;
            lblDriversLocation3.Visible = false;
            tbDriversLocation3.Visible = false;
        }

        private void Page_WindowsPE_ELBEFENConfiguration_Load(object sender, EventArgs e) {
            // The label texts from resources are templates; {0} receives the product name.
            lblElbefenLocation.Text = string.Format(lblElbefenLocation.Text, parent.MyProductName);
            // This tooltip template takes three arguments, and the product name fills both {0} and
            // {2}.
            toolTip.SetToolTip(lblElbefenLocation, string.Format(toolTip.GetToolTip(lblElbefenLocation), parent.MyProductName, parent.MyCompanyName, parent.MyProductName));
            lblUser.Text = string.Format(lblUser.Text, parent.MyProductName);
            lblServerAddress.Text = string.Format(lblServerAddress.Text, parent.MyProductName);
            toolTip.SetToolTip(lblServerAddress, string.Format(toolTip.GetToolTip(lblServerAddress), parent.MyProductName));
            tbWinAikLocation.Text = WindowsPE._WinpeFolder;

            // This variable exists on 64-bit Windows; when it is null, the ProgramFiles special
            // folder is used instead.
            var progFiles = Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            if (progFiles != null) {
                // The format string yields a relative "company\product\" part, e.g. "C:\Program
                // Files (x86)\A\B\" for company A and product B. Its trailing backslash means
                // getConfiguration adds none.
                tbElbefenLocation.Text = Path.Combine(progFiles, string.Format("{0}\\{1}\\", parent.MyCompanyName, parent.MyProductName));
            } else {
                tbElbefenLocation.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), string.Format("{0}\\{1}\\", parent.MyCompanyName, parent.MyProductName));
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every input control sits inside panelScroll, and only lblText is placed outside it. The
        /// CheckedChanged handler wired here is what keeps the driver fields' visibility in step
        /// with the checkbox.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_WindowsPE_ELBEFENConfiguration));
            tbWinpeLocation = new TextBox();
            lblWinpeLocation = new Label();
            tbWinAikLocation = new TextBox();
            lblWinAikLocation = new Label();
            lblText = new Label();
            lblPass1 = new Label();
            tbUser = new TextBox();
            lblUser = new Label();
            lblPass2 = new Label();
            panelScroll = new Panel();
            lblDriversLocation3 = new Label();
            tbDriversLocation3 = new TextBox();
            lblDriversLocation2 = new Label();
            tbDriversLocation2 = new TextBox();
            lblDriversLocation1 = new Label();
            tbDriversLocation1 = new TextBox();
            lblElbefenLocation = new Label();
            tbElbefenLocation = new TextBox();
            tbPass1 = new TextBox();
            tbPass2 = new TextBox();
            ckAddDrivers = new CheckBox();
            lblServerAddress = new Label();
            tbServerAddress = new TextBox();
            toolTip = new ToolTip(components);
            panelScroll.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(tbWinpeLocation, "tbWinpeLocation");
            tbWinpeLocation.Name = "tbWinpeLocation";
            resources.ApplyResources(lblWinpeLocation, "lblWinpeLocation");
            lblWinpeLocation.Name = "lblWinpeLocation";
            toolTip.SetToolTip(lblWinpeLocation, resources.GetString("lblWinpeLocation.ToolTip"));
            resources.ApplyResources(tbWinAikLocation, "tbWinAikLocation");
            tbWinAikLocation.Name = "tbWinAikLocation";
            resources.ApplyResources(lblWinAikLocation, "lblWinAikLocation");
            lblWinAikLocation.Name = "lblWinAikLocation";
            toolTip.SetToolTip(lblWinAikLocation, resources.GetString("lblWinAikLocation.ToolTip"));
            resources.ApplyResources(lblText, "lblText");
            lblText.Name = "lblText";
            resources.ApplyResources(lblPass1, "lblPass1");
            lblPass1.Name = "lblPass1";
            toolTip.SetToolTip(lblPass1, resources.GetString("lblPass1.ToolTip"));
            resources.ApplyResources(tbUser, "tbUser");
            tbUser.Name = "tbUser";
            resources.ApplyResources(lblUser, "lblUser");
            lblUser.Name = "lblUser";
            toolTip.SetToolTip(lblUser, resources.GetString("lblUser.ToolTip"));
            resources.ApplyResources(lblPass2, "lblPass2");
            lblPass2.Name = "lblPass2";
            toolTip.SetToolTip(lblPass2, resources.GetString("lblPass2.ToolTip"));
            resources.ApplyResources(panelScroll, "panelScroll");
            panelScroll.Controls.Add(lblDriversLocation3);
            panelScroll.Controls.Add(tbDriversLocation3);
            panelScroll.Controls.Add(lblDriversLocation2);
            panelScroll.Controls.Add(tbDriversLocation2);
            panelScroll.Controls.Add(lblDriversLocation1);
            panelScroll.Controls.Add(tbDriversLocation1);
            panelScroll.Controls.Add(lblElbefenLocation);
            panelScroll.Controls.Add(tbElbefenLocation);
            panelScroll.Controls.Add(tbPass1);
            panelScroll.Controls.Add(tbPass2);
            panelScroll.Controls.Add(ckAddDrivers);
            panelScroll.Controls.Add(lblServerAddress);
            panelScroll.Controls.Add(tbServerAddress);
            panelScroll.Controls.Add(lblWinAikLocation);
            panelScroll.Controls.Add(tbWinAikLocation);
            panelScroll.Controls.Add(lblPass2);
            panelScroll.Controls.Add(lblWinpeLocation);
            panelScroll.Controls.Add(tbWinpeLocation);
            panelScroll.Controls.Add(lblPass1);
            panelScroll.Controls.Add(lblUser);
            panelScroll.Controls.Add(tbUser);
            panelScroll.Name = "panelScroll";
            resources.ApplyResources(lblDriversLocation3, "lblDriversLocation3");
            lblDriversLocation3.Name = "lblDriversLocation3";
            toolTip.SetToolTip(lblDriversLocation3, resources.GetString("lblDriversLocation3.ToolTip"));
            resources.ApplyResources(tbDriversLocation3, "tbDriversLocation3");
            tbDriversLocation3.Name = "tbDriversLocation3";
            resources.ApplyResources(lblDriversLocation2, "lblDriversLocation2");
            lblDriversLocation2.Name = "lblDriversLocation2";
            toolTip.SetToolTip(lblDriversLocation2, resources.GetString("lblDriversLocation2.ToolTip"));
            resources.ApplyResources(tbDriversLocation2, "tbDriversLocation2");
            tbDriversLocation2.Name = "tbDriversLocation2";
            resources.ApplyResources(lblDriversLocation1, "lblDriversLocation1");
            lblDriversLocation1.Name = "lblDriversLocation1";
            toolTip.SetToolTip(lblDriversLocation1, resources.GetString("lblDriversLocation1.ToolTip"));
            resources.ApplyResources(tbDriversLocation1, "tbDriversLocation1");
            tbDriversLocation1.Name = "tbDriversLocation1";
            resources.ApplyResources(lblElbefenLocation, "lblElbefenLocation");
            lblElbefenLocation.Name = "lblElbefenLocation";
            toolTip.SetToolTip(lblElbefenLocation, resources.GetString("lblElbefenLocation.ToolTip"));
            resources.ApplyResources(tbElbefenLocation, "tbElbefenLocation");
            tbElbefenLocation.Name = "tbElbefenLocation";
            resources.ApplyResources(tbPass1, "tbPass1");
            tbPass1.Name = "tbPass1";
            tbPass1.UseSystemPasswordChar = true;
            resources.ApplyResources(tbPass2, "tbPass2");
            tbPass2.Name = "tbPass2";
            tbPass2.UseSystemPasswordChar = true;
            resources.ApplyResources(ckAddDrivers, "ckAddDrivers");
            ckAddDrivers.Name = "ckAddDrivers";
            toolTip.SetToolTip(ckAddDrivers, resources.GetString("ckAddDrivers.ToolTip"));
            ckAddDrivers.UseVisualStyleBackColor = true;
            ckAddDrivers.CheckedChanged += ckAddDrivers_CheckedChanged;
            resources.ApplyResources(lblServerAddress, "lblServerAddress");
            lblServerAddress.Name = "lblServerAddress";
            toolTip.SetToolTip(lblServerAddress, resources.GetString("lblServerAddress.ToolTip"));
            resources.ApplyResources(tbServerAddress, "tbServerAddress");
            tbServerAddress.Name = "tbServerAddress";
            toolTip.AutomaticDelay = 200;
            toolTip.AutoPopDelay = 30000;
            toolTip.BackColor = System.Drawing.Color.LightYellow;
            toolTip.InitialDelay = 200;
            toolTip.ReshowDelay = 40;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            toolTip.ToolTipTitle = "About:";
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelScroll);
            Controls.Add(lblText);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Page_WindowsPE_ELBEFENConfiguration";
            Load += Page_WindowsPE_ELBEFENConfiguration_Load;
            panelScroll.ResumeLayout(false);
            panelScroll.PerformLayout();
            ResumeLayout(false);
        }
    }
}
