/*
 * Shows one check box and reports its state through getAutoSysprep.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_12 : FormPage
    {
        private Wizard parent = null;

        public Page_Sysprep_WinXP_12(Wizard parent, int index): base(index)
        {
            this.parent = parent;
            this.InitializeComponent();
            // Set after InitializeComponent, so the page starts checked.
            this.ckAutoSysprep.Checked = true;
        }

        public Boolean getAutoSysprep()
        {
            return this.ckAutoSysprep.Checked;
        }

    }
}
