using System;

namespace OSHelperWizard
{
    /// <summary>
    /// Product key, in five groups of five characters, and the activation options.
    /// </summary>
    public partial class Page_Sysprep_WinSeven_04 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_04(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// The five groups joined by "-"; "----" when no key is typed.
        /// </summary>
        public String getProductKey()
        {
            return String.Join("-", tbKey1.Text, tbKey2.Text, tbKey3.Text, tbKey4.Text, tbKey5.Text);
        }

        /// <summary>
        /// True to skip the rearm of the activation clock when generalizing.
        /// </summary>
        public bool getRearmWindows()
        {
            return ckSkipRearm.Checked;
        }

        public bool getAutoActivateWindows()
        {
            return ckAutoActivate.Checked;
        }
    }
}
