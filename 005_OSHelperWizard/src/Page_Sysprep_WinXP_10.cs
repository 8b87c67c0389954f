/*
 * Keeps an ordered list of command strings in a list box that the user edits with add, remove,
 * move-up and move-down buttons. The list box holds the only copy of the commands. getCommandList
 * returns a fresh array of them in the displayed order.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_10 : FormPage
    {
        private Wizard parent = null;

        public Page_Sysprep_WinXP_10(Wizard parent, int index): base(index)
        {
            this.parent = parent;
            this.InitializeComponent();
        }

        private void btnAddCommand_Click(object sender, EventArgs e)
        {
            // A command is added only when the box holds text. The box is then emptied for the
            // next entry.
            if (tbAddCommand.Text.Length > 0)
            {
                lbExecuteCommand.Items.Add(tbAddCommand.Text);
                tbAddCommand.Text = "";
            }
        }

        private void btnRemoveCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteCommand.SelectedIndex;
            if (index >= 0)
                lbExecuteCommand.Items.RemoveAt(index);
        }

        private void btnMoveUpCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteCommand.SelectedIndex;
            Object Selected = lbExecuteCommand.SelectedItem;

            if (index > 0) 
            {
                lbExecuteCommand.Items.RemoveAt(index);
                lbExecuteCommand.Items.Insert(index - 1, Selected);
                lbExecuteCommand.SelectedIndex = index - 1;
            }
        }

        private void btnMoveDownCommand_Click(object sender, EventArgs e)
        {
            int index = lbExecuteCommand.SelectedIndex;
            Object Selected = lbExecuteCommand.SelectedItem;

            // Count - 1 is the last index, so the last row and no selection (-1) are skipped.
            // Example: with 4 items, selection 1 moves to 2, while selection 3 stays put.
            if (index >= 0 && index < lbExecuteCommand.Items.Count - 1) 
            {
                lbExecuteCommand.Items.RemoveAt(index);
                lbExecuteCommand.Items.Insert(index + 1, Selected);
                lbExecuteCommand.SelectedIndex = index + 1;
            }        
        }

        public String[] getCommandList()
        {
            if (lbExecuteCommand.Items.Count < 0)
                return null;

            String[] commandList = new String[lbExecuteCommand.Items.Count];

            for (int i = 0; i < lbExecuteCommand.Items.Count; i++)
            {
                // Each item is turned into text with ToString, giving the entries in on-screen
                // order.
                commandList[i] = lbExecuteCommand.Items[i].ToString();
            }

            return commandList;
        }
    }
}
