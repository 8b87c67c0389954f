namespace OSHelperWizard
{
    /// <summary>
    /// Page that picks the wizard's function.
    /// </summary>
    public partial class Page_FunctionChoice : FormPage
    {
        private Wizard parent;

        public Page_FunctionChoice(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// WinPE media 1, Sysprep 2; 0 while nothing is chosen.
        /// </summary>
        public int getOption()
        {
            if (rbWindowsPE.Checked)
            {
                return 1;
            }
            if (rbSysprep.Checked)
            {
                return 2;
            }
            return 0;
        }
    }
}
