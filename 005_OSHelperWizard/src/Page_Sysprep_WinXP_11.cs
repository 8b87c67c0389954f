/*
 * Returns the text typed into the identification box as entered, without trimming or checks.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_11 : FormPage
    {
        private Wizard parent = null;

        public Page_Sysprep_WinXP_11(Wizard parent, int index): base(index)
        {
            this.parent = parent;
            this.InitializeComponent();
        }
        
        public String getIdentifySequence()
        {
            return this.tbIdentification.Text;
        }
    }
}
