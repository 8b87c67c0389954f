/*
 * Offers two radio buttons and a count box. checkFields enables the count only while rbPerServer
 * is checked, and the getters report the choice and the count.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_13 : FormPage
    {
        private Wizard parent = null;

        public Page_Sysprep_WinXP_13(Wizard parent, int index)
            : base(index)
        {

            this.parent = parent;
            this.InitializeComponent();

            // Default
            this.rbPerServer.Checked = true;
            // Ensures Enabled matches the default even if no CheckedChanged event fired.
            checkFields();
        }

        private void rbPerServer_CheckedChanged(object sender, EventArgs e)
        {

            checkFields();
        }

        private void rbPerUser_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        private void checkFields()
        {
            if (rbPerServer.Checked)
                this.tbPerServerCount.Enabled = true;
            else
                this.tbPerServerCount.Enabled = false;
        }
        

        public String getPerServerCount()
        {
            // Minimum 1 and starting value 5 give "5" by default.
            return this.tbPerServerCount.Value.ToString();
        }

        public Boolean getIsPerServer()
        {
            return this.rbPerServer.Checked;
        }
    }
}
