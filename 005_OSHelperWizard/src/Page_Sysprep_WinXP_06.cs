/*
 * Page holding the administrator password and auto-logon settings: the constructor sets defaults,
 * each radio button or checkbox change re-runs checkFields to enable or disable the matching
 * inputs, and the public getters and verifyPassword expose the choices.
 */
using System;
using System.Windows.Forms;


namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_06 : FormPage
    {
        private Wizard parent;

        /// <summary>
        /// InitializeComponent has to run before the Checked assignments, because it creates the
        /// controls and wires up the CheckedChanged handlers that those assignments then fire.
        /// </summary>
        public Page_Sysprep_WinXP_06(Wizard parent, int index) : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            ckAutoLogon.Checked = true;
            rbPutAdminPass.Checked = true;
            checkFields();
        }

        private void rbAskAdminPass_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        private void rbPutAdminPass_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        private void ckAutoLogon_CheckedChanged(object sender, EventArgs e)
        {
            checkFields();
        }

        /// <summary>
        /// Recomputes enabled state from scratch, so running it repeatedly is harmless; clicking
        /// one radio button unchecks its partner, so both handlers fire and this runs twice.
        /// </summary>
        private void checkFields()
        {
            if (rbPutAdminPass.Checked)
            {
                tbAdminPass1.Enabled = true;
                tbAdminPass2.Enabled = true;
            }
            else
            {
                tbAdminPass1.Enabled = false;
                tbAdminPass2.Enabled = false;
            }
            if (ckAutoLogon.Checked)
            {
                
                tbAutoLoginCount.Enabled = true;
              
            }
            else
            {
                tbAutoLoginCount.Enabled = false;
            }

        }
        /// <summary>
        /// Returns true when the password is typed here and both boxes hold the same non-empty
        /// text, or when the ask-for-password option is chosen instead.
        /// </summary>
        public bool verifyPassword()
        {
            if (rbPutAdminPass.Checked == true)
            {
                if (tbAdminPass1.Text == tbAdminPass2.Text && tbAdminPass1.Text != "" && tbAdminPass1.Text != "")
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        public string getAdminPass()
        {
            return tbAdminPass1.Text;

        }
        /// <summary>
        /// The designer limits Value to 1 through 50, so this returns text such as "1" or "50".
        /// </summary>
        public string getAutoLoginCount()
        {
            return tbAutoLoginCount.Value.ToString();

        }
        public bool getAutoAdminPass()
        {
            return rbPutAdminPass.Checked;
        }
        public bool getAutoLogin()
        {
            return ckAutoLogon.Checked;
        }

    }
}
