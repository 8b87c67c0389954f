/*
 * A wizard page offering four radio-button choices, which getOption reads back as an integer code.
 * The constructor stores the parent wizard, builds the controls from resources and preselects
 * rbWinpeElbefen. On Load, rbWinpeElbefen's tooltip text from resources is used as a format string
 * and filled with parent.MyProductName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OSHelperWizard {
    public class Page_WindowsPEChoice : FormPage {
        private Wizard parent;
        private IContainer components;
        private Label lblText;
        private RadioButton rbWinpeUSB;
        private RadioButton rbWinpeCD;
        private RadioButton rbWinpeElbefen;
        private ToolTip toolTip;
        private RadioButton rbWinpePXE;

        public Page_WindowsPEChoice(Wizard parent, int index) : base(index) {
            this.parent = parent;
            InitializeComponent();
            // Runs after InitializeComponent, so a fresh page always starts with code 3 selected.
            rbWinpeElbefen.Checked = true;
        }

        /// <summary>
        /// CD 1, USB 2, rbWinpeElbefen 3, PXE 4; 0 only when no button is checked.
        /// </summary>
        public int getOption() {
            if (rbWinpeCD.Checked) {
                return 1;
            }
            if (rbWinpeUSB.Checked) {
                return 2;
            }
            if (rbWinpeElbefen.Checked) {
                return 3;
            }
            if (rbWinpePXE.Checked) {
                return 4;
            }
            return 0;
        }

        private void Page_WindowsPEChoice_Load(object sender, EventArgs e) {
            // The designer set this tooltip from resources, so that text acts as the template
            // here; text without {0} comes back unchanged.
            toolTip.SetToolTip(rbWinpeElbefen, string.Format(toolTip.GetToolTip(rbWinpeElbefen), parent.MyProductName));
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_WindowsPEChoice));
            lblText = new Label();
            rbWinpeUSB = new RadioButton();
            rbWinpeCD = new RadioButton();
            rbWinpeElbefen = new RadioButton();
            toolTip = new ToolTip(components);
            rbWinpePXE = new RadioButton();
            SuspendLayout();
            lblText.AccessibleDescription = null;
            lblText.AccessibleName = null;
            resources.ApplyResources(lblText, "lblText");
            lblText.Name = "lblText";
            toolTip.SetToolTip(lblText, resources.GetString("lblText.ToolTip"));
            rbWinpeUSB.AccessibleDescription = null;
            rbWinpeUSB.AccessibleName = null;
            resources.ApplyResources(rbWinpeUSB, "rbWinpeUSB");
            rbWinpeUSB.BackgroundImage = null;
            rbWinpeUSB.Name = "rbWinpeUSB";
            rbWinpeUSB.TabStop = true;
            toolTip.SetToolTip(rbWinpeUSB, resources.GetString("rbWinpeUSB.ToolTip"));
            rbWinpeUSB.UseVisualStyleBackColor = true;
            rbWinpeCD.AccessibleDescription = null;
            rbWinpeCD.AccessibleName = null;
            resources.ApplyResources(rbWinpeCD, "rbWinpeCD");
            rbWinpeCD.BackgroundImage = null;
            rbWinpeCD.Name = "rbWinpeCD";
            rbWinpeCD.TabStop = true;
            toolTip.SetToolTip(rbWinpeCD, resources.GetString("rbWinpeCD.ToolTip"));
            rbWinpeCD.UseVisualStyleBackColor = true;
            rbWinpeElbefen.AccessibleDescription = null;
            rbWinpeElbefen.AccessibleName = null;
            resources.ApplyResources(rbWinpeElbefen, "rbWinpeElbefen");
            rbWinpeElbefen.BackgroundImage = null;
            rbWinpeElbefen.Name = "rbWinpeElbefen";
            rbWinpeElbefen.TabStop = true;
            toolTip.SetToolTip(rbWinpeElbefen, resources.GetString("rbWinpeElbefen.ToolTip"));
            rbWinpeElbefen.UseVisualStyleBackColor = true;
            toolTip.AutomaticDelay = 200;
            toolTip.AutoPopDelay = 30000;
            toolTip.BackColor = System.Drawing.Color.LightYellow;
            toolTip.InitialDelay = 200;
            toolTip.ReshowDelay = 40;
            toolTip.ToolTipIcon = ToolTipIcon.Info;
            toolTip.ToolTipTitle = "About:";
            rbWinpePXE.AccessibleDescription = null;
            rbWinpePXE.AccessibleName = null;
            resources.ApplyResources(rbWinpePXE, "rbWinpePXE");
            rbWinpePXE.BackgroundImage = null;
            rbWinpePXE.Name = "rbWinpePXE";
            rbWinpePXE.TabStop = true;
            toolTip.SetToolTip(rbWinpePXE, resources.GetString("rbWinpePXE.ToolTip"));
            rbWinpePXE.UseVisualStyleBackColor = true;
            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = null;
            Controls.Add(rbWinpePXE);
            Controls.Add(rbWinpeElbefen);
            Controls.Add(rbWinpeUSB);
            Controls.Add(rbWinpeCD);
            Controls.Add(lblText);
            Font = null;
            FormBorderStyle = FormBorderStyle.None;
            Icon = null;
            Name = "Page_WindowsPEChoice";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            Load += Page_WindowsPEChoice_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
