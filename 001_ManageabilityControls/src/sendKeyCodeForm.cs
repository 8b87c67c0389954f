/*
 * Lists named key combinations and sends the selected one to the remote computer when Send is
 * clicked or an item is double-clicked. Each name maps to a delegate: some write key-down and
 * key-up events straight to the serial driver, and the others replay a key event through the
 * terminal's own keyboard handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Sends key combinations that the local keyboard keeps for itself (Ctrl+Alt+Del, Alt+F4...) and
    /// function keys through the terminal's serial driver.
    /// </summary>
    public partial class sendKeyCodeForm : Form
    {
        private TerminalForm terminal;
        /// <summary>
        /// The constructor fills this with 18 entries (six named combinations plus F1 to F12), so
        /// the list is never empty when the form loads and selecting index 0 is valid.
        /// </summary>
        private Dictionary<string, Action<SerialHighDriver>> keyCodes = new Dictionary<string, Action<SerialHighDriver>>();

        public sendKeyCodeForm(TerminalForm terminal)
        {
            this.terminal = terminal;
            InitializeComponent();
            // Key presses of the remote keyboard: the virtual key codes of Delete and F4
            keyCodes["Ctrl+Alt+Del"] = delegate(SerialHighDriver serial) { serial.WriteCtrlDown(); serial.WriteAltDown(); serial.WriteSpecialKey(true, 0x0A, 0, 0x2E); serial.WriteSpecialKey(false, 0x0A, 0, 0x2E); serial.WriteAltUp(); serial.WriteCtrlUp(); };
            keyCodes["Alt+F4"] = delegate(SerialHighDriver serial) { serial.WriteAltDown(); serial.WriteSpecialKey(true, 0x02, 0, 0x73); serial.WriteSpecialKey(false, 0x02, 0, 0x73); serial.WriteAltUp(); };
            // These go through the terminal's key-press handler as the control characters that the
            // combinations type, and they ignore the serial argument.
            keyCodes["Ctrl+C"] = delegate { terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs('\x03')); };
            keyCodes["Ctrl+D"] = delegate { terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs('\x04')); };
            keyCodes["Ctrl+Z"] = delegate { terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs('\x1a')); };
            keyCodes["Esc"] = delegate { terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Escape)); };
            for (Keys key = Keys.F1; key <= Keys.F12; key++)
            {
                // Copied on each pass because the for variable is shared by all the delegates;
                // without the copy, every entry would send Keys.F13, the value that ends the loop.
                Keys functionKey = key;
                keyCodes[key.ToString()] = delegate { terminal.TerminalForm_KeyDown(this, new KeyEventArgs(functionKey)); };
            }
        }

        private void sendKeyCodeForm_Load(object sender, EventArgs e)
        {
            if (Owner != null) Icon = Owner.Icon;
            foreach (string key in keyCodes.Keys) keyListBox.Items.Add(key);
            keyListBox.SelectedIndex = 0;
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // This also guards the delegates that never use the serial argument: nothing is sent
            // while the terminal has no serial driver.
            if ((terminal.serial == null) || (keyListBox.SelectedItem == null)) return;
            keyCodes[(string)keyListBox.SelectedItem](terminal.serial);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
