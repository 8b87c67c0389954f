/*
 * Form meant to be hosted inside another form, carrying an integer index that it only stores and
 * returns.
 */
using System.Windows.Forms;

namespace OSHelperWizard
{
    public class FormPage : Form
    {
        private int index;

		public FormPage(int index) : base()
        {
            // TopLevel false lets the form be added as a child control. It starts hidden.
            this.TopLevel = false;
            this.Visible = false;
            this.index = index;
        }

        /// <summary>
        /// Leaves the form top-level with index 0.
        /// </summary>
        public FormPage() : base()
        {

        }

        public int getIndex()
        {
            return index;
        }

        public void setIndex(int index)
        {
            this.index = index;
        }
    }
}
