using System;

namespace OSHelperWizard
{
    /// <summary>
    /// Processor architecture of the installed system.
    /// </summary>
    public partial class Page_Sysprep_WinSeven_01 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_01(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            rbAmd64.Checked = true;
        }

        /// <summary>
        /// The processorArchitecture of the answer file: x86, amd64 or ia64.
        /// </summary>
        public String getOSArchitectureString()
        {
            if (rbIa64.Checked)
            {
                return "ia64";
            }
            if (rbAmd64.Checked)
            {
                return "amd64";
            }
            return "x86";
        }
    }
}
