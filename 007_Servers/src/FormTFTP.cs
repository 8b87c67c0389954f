using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Servers
{
	/// <summary>To create a TFTP server and choose the folder to serve.</summary>
	public partial class FormTFTP : Form
	{
		/// <summary>Server answering the read requests</summary>
		private TftpServer _tftpServer = null;

		/// <summary>Event to inform the closition of this form</summary>
		public event ServerClosedHandler ClosedTFTP;

		/// <summary>Method to raise the closition event</summary>
		protected virtual void OnClosedTFTP(EventArgs e)
		{
			if (ClosedTFTP != null)
			{
				ClosedTFTP(this, e);
			}
		}

		/// <summary>Constructor to prepare the form</summary>
		public FormTFTP()
		{
			InitializeComponent();
		}

		/// <summary>Method to prepare the form <see cref="Form.Load"/></summary>
		private void FormTFTP_Load(object sender, EventArgs e)
		{
			UpdateStartStopButton();
			NetworkInterfaces.FindNetworkInterfaces(cbInterfaces);
			txtFolder.Select();
		}

		/// <summary>Method to decide if start or stop the server</summary>
		private void UpdateStartStopButton()
		{
			if (cbStart.Checked)
			{
				// Validate: folder
				if (String.IsNullOrEmpty(txtFolder.Text))
				{
					MessageBox.Show(Properties.Resources.strWarningFolder, Properties.Resources.strAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbStart.Checked = false;
					return;
				}
				if (!Directory.Exists(txtFolder.Text))
				{
					MessageBox.Show(Properties.Resources.strErrorFolder, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cbStart.Checked = false;
					return;
				}

				// Validate: interface address
				IPAddress address = (IPAddress)cbAddresses.SelectedItem;
				if (address == null)
				{
					MessageBox.Show(Properties.Resources.strErrorInterfaceAddress, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cbStart.Checked = false;
					return;
				}

				// Start the server -------------------------------------------------------------
				try
				{
					_tftpServer = new TftpServer(txtFolder.Text, address);
					_tftpServer.Start();
				}
				catch (SocketException ex)
				{
					_tftpServer = null;
					MessageBox.Show(String.Format(Properties.Resources.strErrorServerStart, ex.Message), Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cbStart.Checked = false;
					return;
				}
				cbStart.Text = Properties.Resources.strStop;
				txtFolder.Enabled = false;
				btnChooseFolder.Enabled = false;
				cbInterfaces.Enabled = false;
				cbAddresses.Enabled = false;
			}
			else
			{
				if (_tftpServer != null && _tftpServer.IsRunning())
				{
					_tftpServer.Stop();
				}
				cbStart.Text = Properties.Resources.strStart;
				txtFolder.Enabled = true;
				btnChooseFolder.Enabled = true;
				cbInterfaces.Enabled = true;
				cbAddresses.Enabled = true;
			}
		}

		/// <summary>Method to stop the server <see cref="Form.FormClosed"/></summary>
		private void FormTFTP_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (_tftpServer != null && _tftpServer.IsRunning())
			{
				_tftpServer.Stop();
			}
			OnClosedTFTP(EventArgs.Empty);
		}

		/// <summary>Method to confirm the closition of the form <see cref="Form.FormClosing"/></summary>
		private void FormTFTP_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_tftpServer != null && _tftpServer.IsRunning())
			{
				if (MessageBox.Show(Properties.Resources.strTFTPRunningClose, "TFTP", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>Method to choose the folder to serve <see cref="Button.Click"/></summary>
		private void btnChooseFolder_Click(object sender, EventArgs e)
		{
			if (chooseFolder.ShowDialog() == DialogResult.OK)
			{
				txtFolder.Text = chooseFolder.SelectedPath;
			}
		}

		/// <summary>Method to choose the state of the server <see cref="CheckBox.CheckedChanged"/></summary>
		private void cbStart_CheckedChanged(object sender, EventArgs e)
		{
			UpdateStartStopButton();
		}

		/// <summary>To show the available IP for this interface</summary>
		private void cbInterfaces_SelectedIndexChanged(object sender, EventArgs e)
		{
			NetworkInterfaces.ShowAddresses(cbInterfaces, cbAddresses);
		}
	}
}
