using System;
using System.Windows.Forms;

namespace ManageabilityControls
{
    /// <summary>
    /// Edits one script command: its kind, and the arguments that kind takes.
    /// </summary>
    public partial class ScriptCommandForm : Form
    {
        /// <summary>The command shown when the form opens (null for a new one), and the edited one after OK.</summary>
        public ScriptingForm.ScriptCommand command = null;

        public ScriptCommandForm()
        {
            InitializeComponent();
            // The items are the enum names that Kind parses back, so every entry must stay an
            // exact enum name.
            commandComboBox.Items.AddRange(Enum.GetNames(typeof(ScriptingForm.ScriptCommands)));
            resetComboBox.Items.AddRange(Enum.GetNames(typeof(ScriptingForm.ResetArgs)));
            // resetComboBox follows the enum's value order, and its index is what gets saved in
            // arg3.
            resetComboBox.SelectedIndex = 0;
        }

        private void ScriptCommandForm_Load(object sender, EventArgs e)
        {
            if (command == null)
            {
                // Setting SelectedItem raises SelectedIndexChanged, which shows the right argument
                // fields before the form appears.
                commandComboBox.SelectedItem = ScriptingForm.ScriptCommands.Send.ToString();
                return;
            }
            commandComboBox.SelectedItem = command.command.ToString();
            arg1TextBox.Text = command.arg1;
            arg2TextBox.Text = command.arg2;
            // arg3 is clamped into the list range; for example, the unset value int.MinValue gives
            // index 0. Other kinds load only a positive arg3, capped at the 86400 maximum.
            if (command.command == ScriptingForm.ScriptCommands.Reset) resetComboBox.SelectedIndex = Math.Max(0, Math.Min(command.arg3, resetComboBox.Items.Count - 1));
            else if (command.arg3 > 0) numberUpDown.Value = Math.Min(command.arg3, (int)numberUpDown.Maximum);
        }

        private ScriptingForm.ScriptCommands Kind
        {
            // This assumes an item is selected. Load always selects one before OK can be pressed.
            get { return (ScriptingForm.ScriptCommands)Enum.Parse(typeof(ScriptingForm.ScriptCommands), (string)commandComboBox.SelectedItem); }
        }

        /// <summary>Shows the arguments of the chosen kind of command.</summary>
        private void commandComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ScriptingForm.ScriptCommands kind = Kind;
            bool label = (kind == ScriptingForm.ScriptCommands.Label) || (kind == ScriptingForm.ScriptCommands.Jump);
            arg1Label.Visible = arg1TextBox.Visible = label || (kind == ScriptingForm.ScriptCommands.IfOnScreen) || (kind == ScriptingForm.ScriptCommands.WaitFor) || (kind == ScriptingForm.ScriptCommands.Send) || (kind == ScriptingForm.ScriptCommands.Message);
            arg1Label.Text = label ? "Label:" : "Text:";
            arg2Label.Visible = arg2TextBox.Visible = (kind == ScriptingForm.ScriptCommands.IfOnScreen);
            numberLabel.Visible = numberUpDown.Visible = (kind == ScriptingForm.ScriptCommands.Wait) || (kind == ScriptingForm.ScriptCommands.Jump);
            numberLabel.Text = (kind == ScriptingForm.ScriptCommands.Jump) ? "Times (0: always):" : "Seconds:";
            resetComboBox.Visible = (kind == ScriptingForm.ScriptCommands.Reset);
            // Reset reuses numberLabel as the caption for the reset list, even though numberUpDown
            // stays hidden.
            if (resetComboBox.Visible) { numberLabel.Visible = true; numberLabel.Text = "Reset:"; }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ScriptingForm.ScriptCommands kind = Kind;
            // Hidden fields are stored as null, and a hidden number as int.MinValue, so arguments
            // the kind doesn't take stay unset.
            string arg1 = arg1TextBox.Visible ? arg1TextBox.Text : null;
            string arg2 = arg2TextBox.Visible ? arg2TextBox.Text : null;
            int arg3 = int.MinValue;
            if (numberUpDown.Visible) arg3 = (int)numberUpDown.Value;
            if (resetComboBox.Visible) arg3 = resetComboBox.SelectedIndex;
            command = new ScriptingForm.ScriptCommand(kind, arg1, arg2, arg3, int.MinValue);
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
