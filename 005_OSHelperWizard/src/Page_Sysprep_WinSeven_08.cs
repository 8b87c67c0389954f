/*
 * Records a network location and a security switch for this step, starting as Work with the switch
 * on. The wizard reads both values back as strings.
 */
using System.Windows.Forms;

namespace OSHelperWizard {
    ///<summary> Sysprep Step 8 </summary>
    public partial class Page_Sysprep_WinSeven_08 : FormPage {
        private Wizard parent;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Page_Sysprep_WinSeven_08(Wizard parent, int index) : base(index) {
            this.parent = parent;
            InitializeComponent();
            this.rbWork.Checked = true;
            this.ckSecurityActived.Checked = true;
        }

        //Return the network type
        public string getNetworkType() {
            if (this.rbHome.Checked) {
                return "Home";
            } else if(this.rbPublic.Checked){
                return "Public";
            }
            // Work is also returned when no radio button is checked.
            return "Work";
        }

        //Get the Security status
        public string getSecurityActived() {
            if (this.ckSecurityActived.Checked) {
                // The state is returned as the text "1" or "0" rather than as a bool.
                return "1";
            }
            return "0";
        }
    }
}
