using System;
using System.Text;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Lists the processes of the managed computer, which its serial agent reports in PLST data blocks,
    /// and ends the chosen one with a PKIL block.
    /// </summary>
    public partial class ProcessMonitorForm : Form
    {
        /// <summary>
        /// Set once in the constructor; the driver is subscribed on Load and unsubscribed on
        /// FormClosed, so the handler is never left attached after the form closes.
        /// </summary>
        private SerialHighDriver serial;
        private AmtSystem computer;

        public ProcessMonitorForm(SerialHighDriver serial, AmtSystem computer)
        {
            this.serial = serial;
            this.computer = computer;
            InitializeComponent();
        }

        private void ProcessMonitorForm_Load(object sender, EventArgs e)
        {
            if (computer != null) Text += " - " + computer.HostName;
            serial.ProcessDataBlockEvent += new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
            serial.WriteDataBlock("PLST", null);
        }

        private void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data)
        {
            // The handler may run off the window's thread, and BeginInvoke needs a window handle.
            // The catch covers a handle destroyed between this check and the call.
            if ((name != "PLST") || (data == null) || !IsHandleCreated) return;
            string list = Encoding.UTF8.GetString(data);
            try { BeginInvoke(new MethodInvoker(delegate { ShowProcesses(list); })); }
            catch (InvalidOperationException) { }
        }

        /// <summary>One process a line: its id, a tab, its name.</summary>
        private void ShowProcesses(string list)
        {
            processListView.BeginUpdate();
            processListView.Items.Clear();
            foreach (string line in list.Split('\n'))
            {
                if (line.Trim().Length == 0) continue;
                // The first tab-separated field becomes the item text, which is the PID column,
                // and the second becomes the name. A trailing '\r' from CRLF lines is dropped.
                processListView.Items.Add(new ListViewItem(line.TrimEnd('\r').Split('\t')));
            }
            processListView.EndUpdate();
            // Clearing the items also drops the selection, so the button is disabled until a new
            // row is chosen.
            endProcessButton.Enabled = false;
        }

        private void processListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            endProcessButton.Enabled = (processListView.SelectedItems.Count == 1);
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            serial.WriteDataBlock("PLST", null);
        }

        private void endProcessButton_Click(object sender, EventArgs e)
        {
            if (processListView.SelectedItems.Count != 1) return;
            // The PKIL payload is the id text from the first column of the selected row.
            serial.WriteDataBlock("PKIL", Encoding.UTF8.GetBytes(processListView.SelectedItems[0].Text));
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ProcessMonitorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            serial.ProcessDataBlockEvent -= new SerialHighDriver.ProcessDataBlockHandler(ProcessDataBlockHandler);
        }
    }
}
