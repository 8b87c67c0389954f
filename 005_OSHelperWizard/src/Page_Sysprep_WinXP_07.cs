/*
 * Page choosing between joining a workgroup or a domain, with an optional domain account; the
 * constructor starts in workgroup mode with no account, each change re-runs checkFields, and the
 * getters plus verifyDomainUserAndPass expose the result.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_07 : FormPage
    {
        private Wizard parent;

        /// <summary>
        /// Defaults are set after InitializeComponent so the wired handlers fire; checkFields is
        /// also called explicitly because leaving the checkbox false raises no change event.
        /// </summary>
        public Page_Sysprep_WinXP_07(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            rbGroup.Checked = true;
            ckCreateDomainAccount.Checked = false;
            checkFields();
        }

        private void rbGroup_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        private void rbDomain_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        private void ckCreateDomainAccount_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();

        }

        private void checkFields()
        {
            if (ckCreateDomainAccount.Checked == true)
            {
                tbDomainUser.Enabled = true;
                tbDomainPass1.Enabled = true;
                tbDomainPass2.Enabled = true;

            }
            else
            {
                tbDomainUser.Enabled = false;
                tbDomainPass1.Enabled = false;
                tbDomainPass2.Enabled = false;
            }
            // This block runs after the checkbox block and overrides it: pick domain, tick the
            // checkbox, then switch to workgroup, and the account fields end up disabled even
            // though the checkbox stays checked.
            if (rbDomain.Checked == true)
            {
                tbDomain.Enabled = true;
                ckCreateDomainAccount.Enabled = true;
                tbGroup.Enabled = false;


            }
            else
            {
                tbDomain.Enabled = false;
                tbGroup.Enabled = true;
                ckCreateDomainAccount.Enabled = false;
                tbDomainUser.Enabled = false;
                tbDomainPass1.Enabled = false;
                tbDomainPass2.Enabled = false;

            }

        }
        /// <summary>
        /// The result depends only on the checkbox, not on the radio buttons; when it is checked,
        /// the user name must be non-empty and both password boxes must be equal and non-empty.
        /// </summary>
        public bool verifyDomainUserAndPass()
        {
            if (ckCreateDomainAccount.Checked == true)
            {
                if (tbDomainPass1.Text == tbDomainPass2.Text && tbDomainPass1.Text != "" && tbDomainPass2.Text != "" && tbDomainUser.Text != "")
                    return true;
                else
                    return false;

            }
            else
                return true;
        }

        public string getGroupName()
        {
            return tbGroup.Text;
        }
        public string getDomainName()
        {
            return tbDomain.Text;
        }
        public string getDomainUserName()
        {
            return tbDomainUser.Text;
        }
        /// <summary>
        /// Only the first box is returned; verifyDomainUserAndPass is what confirms that it matches
        /// the second.
        /// </summary>
        public string getDomainUserPass()
        {
            return tbDomainPass1.Text;
        }
        public bool getIsDomain()
        {
            return rbDomain.Checked;
        }
        public bool getCreateDomainAccount()
        {
            return ckCreateDomainAccount.Checked;
        }



    }
}
