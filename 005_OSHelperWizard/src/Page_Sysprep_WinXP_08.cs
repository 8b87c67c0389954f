/*
 * Page offering default regional settings, selected by the constructor, or configuring them during
 * installation; getIsAutoRegion returns true when the default is chosen.
 */
using System.Windows.Forms;


namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_08 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinXP_08(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            rbDefaultRegionalConfig.Checked = true;
        }
      

        public bool getIsAutoRegion()
        {
            return rbDefaultRegionalConfig.Checked;
           
           
        }


    }
}
