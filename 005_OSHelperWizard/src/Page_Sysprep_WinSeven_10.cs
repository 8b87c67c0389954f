/*
 * Lets the user build an ordered list of command strings: add one from the text box, remove the
 * selected one, or move it up or down. getOneCommandList reads the list back from top to bottom.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinSeven_10 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_10(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        private void btnAddOneCommand_Click(object sender, EventArgs e)
        {
            // Only an empty box is ignored; text made only of spaces is still added. Clearing the
            // box afterwards readies it for the next entry.
            if (tbAddOneCommand.Text.Length > 0)
            {
                lbExecuteOneCommand.Items.Add(tbAddOneCommand.Text);
                tbAddOneCommand.Text = "";
            }
        }

        private void btnRemoveOneCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteOneCommand.SelectedIndex;
            if (index >= 0)
            {
                lbExecuteOneCommand.Items.RemoveAt(index);
            }
        }

        private void btnMoveUpOneCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteOneCommand.SelectedIndex;
            // The item is captured before RemoveAt, because after removal the selection no longer
            // points to it.
            Object obj = lbExecuteOneCommand.SelectedItem;

            if (index > 0)
            {

                lbExecuteOneCommand.Items.RemoveAt(index);
                lbExecuteOneCommand.Items.Insert(index - 1, obj);

                // Reselecting the moved item lets repeated clicks keep moving the same entry; for
                // example, index 3 goes to 2, then to 1.
                lbExecuteOneCommand.SelectedIndex = index - 1;
            }
        }

        private void btnMoveDownOneCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteOneCommand.SelectedIndex;
            Object obj = lbExecuteOneCommand.SelectedItem;


            // Skips the click when nothing is selected or when the last item is selected, since
            // the last item has no lower position to move to.
            if (index >= 0 && index < lbExecuteOneCommand.Items.Count - 1)
            {

                lbExecuteOneCommand.Items.RemoveAt(index);
                lbExecuteOneCommand.Items.Insert(index + 1, obj);

                lbExecuteOneCommand.SelectedIndex = index + 1;
            }
        }

        public String[] getOneCommandList()
        {
            if (lbExecuteOneCommand.Items.Count < 0)
            {
                return null;
            }

            // An empty list yields an empty array, and entries keep their on-screen order.
            String[] listOneCommand = new String[lbExecuteOneCommand.Items.Count];
            for (int i = 0; i < lbExecuteOneCommand.Items.Count; i++ )
            {
                listOneCommand[i] = lbExecuteOneCommand.Items[i].ToString();
            }
            return listOneCommand;
        }
        
    }
}
