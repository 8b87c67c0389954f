/*
 * Page whose title, status line and progress bar are driven from outside while an image is built;
 * each setter writes straight into a control that InitializeComponent creates.
 */
namespace OSHelperWizard
{
    /// <summary>
    /// Page shown while an image is built.
    /// </summary>
    public partial class Page_Progress : FormPage
    {
        private Wizard parent;

        public Page_Progress(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        public void setTitle(string title)
        {
            lblTitle.Text = title;
        }

        public void setProgressText(string text)
        {
            lblProgressText.Text = text;
        }

        /// <summary>
        /// Percentage from 0 to 100.
        /// </summary>
        public void setProgress(int percentage)
        {
            // ProgressBar throws ArgumentOutOfRangeException for a value outside its Minimum to
            // Maximum range, so the caller must keep percentages within it.
            pbProgress.Value = percentage;
        }
    }
}
