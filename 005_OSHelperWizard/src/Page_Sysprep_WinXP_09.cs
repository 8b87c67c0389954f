/*
 * Lets the user build an ordered list of command strings: the add button appends the typed text to
 * the list box, the selected entry can be removed or moved one place up or down, and
 * getOneCommandList copies the entries out. The list box is the only store of the commands, so
 * callers receive them in the order the user arranged on screen.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_09 : FormPage
    {
        private Wizard parent = null;

        public Page_Sysprep_WinXP_09(Wizard parent, int index): base(index)
        {
            this.parent = parent;
            // The controls and the four button handlers exist only after this call.
            this.InitializeComponent();
        }

        private void btnAddOneCommand_Click(object sender, EventArgs e)
        {
            // Empty text is skipped. Clearing the box after adding means a second click adds
            // nothing.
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
                lbExecuteOneCommand.Items.RemoveAt(index);
        }

        private void btnMoveUpOneCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteOneCommand.SelectedIndex;
            Object Selected = lbExecuteOneCommand.SelectedItem;

            // Skips the top row and no selection (-1). Example: selection at 2 is removed,
            // reinserted at 1, and the selection follows it to 1.
            if (index > 0) 
            {
                lbExecuteOneCommand.Items.RemoveAt(index);
                lbExecuteOneCommand.Items.Insert(index - 1, Selected);
                lbExecuteOneCommand.SelectedIndex = index - 1;
            }
        }

        private void btnMoveDownOneCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteOneCommand.SelectedIndex;
            Object Selected = lbExecuteOneCommand.SelectedItem;

            if (index >= 0 && index < lbExecuteOneCommand.Items.Count - 1) 
            {
                lbExecuteOneCommand.Items.RemoveAt(index);
                lbExecuteOneCommand.Items.Insert(index + 1, Selected);
                lbExecuteOneCommand.SelectedIndex = index + 1;
            }        
        }

        public String[] getOneCommandList()
        {
            if (lbExecuteOneCommand.Items.Count < 0)
                return null;

            String[] commandList = new String[lbExecuteOneCommand.Items.Count];

            for (int i = 0; i < lbExecuteOneCommand.Items.Count; i++)
            {
                commandList[i] = lbExecuteOneCommand.Items[i].ToString();
            }

            return commandList;
        }
    }
}
