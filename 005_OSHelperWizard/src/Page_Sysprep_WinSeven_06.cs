using System.Windows.Forms;

namespace OSHelperWizard {
    ///<summary> Sysprep Step 6 </summary>
    public partial class Page_Sysprep_WinSeven_06 : FormPage {
        private Wizard parent;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Page_Sysprep_WinSeven_06(Wizard parent, int index) : base(index) {
            this.parent = parent;
            InitializeComponent();

            /*Sync with XP*/
            ckCopyProfile.Checked = false;
            ckAutoLogon.Checked = true;
        }

        //Returns if password matches
        public bool verifyPassword() {
            // True only when both boxes hold the same text and that text is not empty, so two
            // empty boxes count as a mismatch.
            if (tbAdminPass1.Text == tbAdminPass2.Text) {
                if (tbAdminPass1.Text != "" && tbAdminPass1.Text != "") {
                    return true;
                }
            }
            return false;
        }

        //Returns the Administrator name
        public string getAdminName() {
            return tbAdminName.Text;
        }

        //Returns the Administrator Pass
        public string getAdminPass() {
            return tbAdminPass1.Text;
        }

        //Get Autologin Count
        public string getAutoLoginCount() {
            // The spinner is bounded 1 to 50 with no decimal places, so this yields a whole number
            // such as "1" or "50".
            return this.tbAutoLoginCount.Value.ToString();
        }

        //Get Copy Profile
        public bool getCopyProfile() {
            return this.ckCopyProfile.Checked;
        }

        //Get Auto Login
        public bool getAutoLogin() {
            return this.ckAutoLogon.Checked;
        }
    }
}
