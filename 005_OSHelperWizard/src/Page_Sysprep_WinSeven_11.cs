/*
 * Shows a check box that the constructor sets to checked and reports its current state to callers
 * through getAutoSysprep.
 */
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinSeven_11 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_11(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            ckAutoSysprep.Checked = true;
        }

        public bool getAutoSysprep()
        {
            return ckAutoSysprep.Checked;
        }
    }
}
