namespace OSHelperWizard
{
    /// <summary>
    /// First page: tells what the wizard does.
    /// </summary>
    public partial class Page_Intro : FormPage
    {
        private Wizard parent;

        public Page_Intro(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }
    }
}
