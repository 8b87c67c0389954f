namespace OSHelperWizard
{
    /// <summary>
    /// Page that picks the system whose answer file is built.
    /// </summary>
    public partial class Page_SysprepChoice : FormPage
    {
        private Wizard parent;

        public Page_SysprepChoice(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// One of the Sysprep constants; 0 while nothing is chosen.
        /// </summary>
        public int getOption()
        {
            if (rbWinXP.Checked)
            {
                return Sysprep.WINXP;
            }
            if (rbWinServer2003.Checked)
            {
                return Sysprep.WINSERVER2003;
            }
            if (rbWinVista.Checked)
            {
                return Sysprep.WINVISTA;
            }
            if (rbWinSeven.Checked)
            {
                return Sysprep.WINSEVEN;
            }
            if (rbWinServer2008.Checked)
            {
                return Sysprep.WINSERVER2008;
            }
            return 0;
        }
    }
}
