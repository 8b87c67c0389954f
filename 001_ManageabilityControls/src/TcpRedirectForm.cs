/*
 * Shows a dialog listing the port mappings held by a shared TcpRedirector, one row per mapping
 * with local port, remote port, and state with byte counts. Add, remove and the Delete key change
 * the redirector, then call UpdateData. The one-second timer and the Load handler also call
 * UpdateData to bring the rows back in line with redirectorList. When an AmtSystem is given, the
 * form subscribes to its state changes on load and closes itself once that system is no longer
 * Monitored. It unsubscribes while closing.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using ManageabilityStack;

namespace ManageabilityControls
{
	public partial class TcpRedirectForm : Form
	{
        private TcpRedirector redirector;
        /// <summary>
        /// Null is allowed; then no state-change subscription is made and only the user closes the
        /// form.
        /// </summary>
        AmtSystem computer = null;

		public TcpRedirectForm(TcpRedirector redirector, AmtSystem computer)
		{
            this.computer = computer;
            this.redirector = redirector;
			InitializeComponent();
		}

        /// <summary>
        /// A local port that is already mapped is ignored without any message, so each local port
        /// keeps a single mapping.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            AddTcpRedirectPortsForm form = new AddTcpRedirectPortsForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                if (!redirector.IsMapped(form.LocalPort))
                {
                    redirector.AddMapping(form.LocalPort, form.RemotePort);
                    UpdateData();
                }
            }
        }

        /// <summary>
        /// Matches rows to redirectorList in three passes, using Tag on each redirect as a "has a
        /// row" flag. E.g. rows 8080 and 9090 against mappings 8080 and 7070: row 8080 is refreshed
        /// in place, row 9090 is dropped, and 7070 is appended.
        /// </summary>
        private void UpdateData()
        {
            // Every redirect gets a bool here first, because the last pass casts Tag to bool.
            foreach (TcpRedirector.TcpRedirect data in redirector.redirectorList.Values)
            {
                data.Tag = false;
            }
            
            // Stale rows are collected and removed after the loop, since removing from Items while
            // enumerating it would break the foreach.
            ArrayList badnessList = new ArrayList();

            foreach (ListViewItem curData in tcpListView.Items)
            {
                // The first cell always holds a port written by this method, so Parse is expected
                // to succeed.
                int localPort = int.Parse(curData.SubItems[0].Text);
                TcpRedirector.TcpRedirect redirect = (TcpRedirector.TcpRedirect)redirector.redirectorList[localPort];
                if (redirect != null)
                {
                    curData.SubItems[1].Text = redirect.remoteport.ToString();
                    curData.SubItems[2].Text = String.Format("{0} ({1} bytes in/ {2} bytes out)", redirect.state, redirect.datain.ToString(), redirect.dataout.ToString());
                    curData.Tag = true;
                    redirect.Tag = true;
                }
                else
                {
                    badnessList.Add(curData);
                }
            }

            foreach (ListViewItem curItem in badnessList)
            {
                tcpListView.Items.Remove(curItem);
            }

            foreach (TcpRedirector.TcpRedirect redirect in redirector.redirectorList.Values)
            {
                if (!(bool)redirect.Tag)
                {
                    String[] items = new String[3] {redirect.localport.ToString(),
                                                    redirect.remoteport.ToString(),
                                                    String.Format("{0} ({1} bytes in/ {2} bytes out)",
                                                    redirect.state,
                                                    redirect.datain.ToString(),
                                                    redirect.dataout.ToString())};
                    ListViewItem newItem = new ListViewItem(items);
                    newItem.Tag = true;
                    tcpListView.Items.Add(newItem);
                }
            }
        }

        private void tcpListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            removeButton.Enabled = tcpListView.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Also reached from the Delete key with null arguments, which it does not read.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (tcpListView.SelectedItems.Count != 1)
                return;
            ListViewItem curItem = tcpListView.SelectedItems[0];
            int localPort;
            if (!int.TryParse(curItem.SubItems[0].Text, out localPort))
                return;
            redirector.RemoteMapping(localPort);
            UpdateData();
        }

        private void TcpRedirectForm_Load(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TcpRedirectForm_Load_1(object sender, EventArgs e)
        {
            if (this.Owner != null)
            {
                this.Icon = this.Owner.Icon;
            }
            UpdateData();
            if (computer != null)
            {
                // Subscribed after the first UpdateData; FormClosing removes the same handler so
                // the AmtSystem stops calling a closed form.
                this.computer.OnStateChanged += new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
            }
        }

        // called by the computer object when its state changes
        private void SystemStateChangedHandler(ManageabilityStack.AmtSystem computer)
        {
            try
            {
                // The event may be raised off the UI thread, so Invoke moves the work onto it; any
                // failure, such as the form's handle already being gone, is swallowed.
                this.Invoke(new AmtSystem.ObjectStateHandler(this.SystemStateChangedHandlerEx), computer);
            }
            catch (Exception)
            {

            }
        }

        // Update the GUI
        private void SystemStateChangedHandlerEx(ManageabilityStack.AmtSystem computer)
        {
            // Any state other than Monitored closes the dialog.
            if (computer.State != ManageabilityStack.AmtSystemObjState.Monitored)
            {
                Close();
            }
        }

        private void tcpListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeButton_Click(this, null);
                e.Handled = true;
            }
        }

        private void TcpRedirectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (computer != null)
            {
                // A new delegate for the same target and method compares equal, so this removes
                // the handler added on load.
                computer.OnStateChanged -= new ManageabilityStack.AmtSystem.ObjectStateHandler(this.SystemStateChangedHandler);
            }
        }
    }
}
