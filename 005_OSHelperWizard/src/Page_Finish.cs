/*
 * Final wizard page that shows a result message and a picture. A caller sets the text with
 * setTitle and chooses the ok, error or warning image with setImage, both after construction,
 * because the controls exist only once InitializeComponent has run.
 */
namespace OSHelperWizard
{
    /// <summary>
    /// Last page: the result text and its picture.
    /// </summary>
    public partial class Page_Finish : FormPage
    {
        private Wizard parent;

        public Page_Finish(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        public void setTitle(string title)
        {
            lblTitle.Text = title;
        }

        /// <summary>
        /// 1 success, 2 error, 3 warning.
        /// </summary>
        public void setImage(int image)
        {
            // Any other code, for example 0, matches no case and leaves the image that was set
            // before.
            switch (image)
            {
                case 1:
                    pbImage.Image = OSHelperWizard.Properties.Resources.ok;
                    break;
                case 2:
                    pbImage.Image = OSHelperWizard.Properties.Resources.error;
                    break;
                case 3:
                    pbImage.Image = OSHelperWizard.Properties.Resources.warning;
                    break;
            }
        }
    }
}
