using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MulticastLibrary;
using System.IO;
using System.Net.NetworkInformation;
using System.Net;


namespace Servers
{
	/// <summary>To create a Multicast server and choose the image to distribute.</summary>
	public partial class FormMulticast : Form
	{
		/// <summary>Server to control the OS processes</summary>
		private MulticastServer _multicastServer = null;

		/// <summary>Event to inform the closition of this form</summary>
		public event ServerClosedHandler ClosedMulticast;

		/// <summary>Method to raise the closition event</summary>
		protected virtual void OnClosedMulticast(EventArgs e)
		{
			if (ClosedMulticast != null)
			{
				ClosedMulticast(this, e);
			}
		}

		/// <summary>Constructor to prepare the form</summary>
		public FormMulticast()
		{
			InitializeComponent();
		}

		/// <summary>Method to adjust the options and prepare the form <see cref="Form.Load"/></summary>
		private void FormMulticast_Load(object sender, EventArgs e)
		{
			// cbStart starts unchecked, so this runs the stop branch: the box gets the start text
			// and every input is enabled.
			UpdateStartStopButton();
			NetworkInterfaces.FindNetworkInterfaces(cbInterfaces);

			// Default values
			txtAddress.Text = "225.6.7.8";
			txtMulticastPort.Text = "1045";
			txtImageFile.Select();

			// Fills the label from the designer default of 800 before the range is recomputed from
			// the link speed.
			tbMaxSpeed_Scroll(null, null);
			// Requires an interface to be selected here; its Id is read directly.
			NetworkInterface interfaceNetwork = (NetworkInterface)cbInterfaces.SelectedItem;
			NetworkToolsWMI tools = new NetworkToolsWMI(interfaceNetwork.Id);
			long speed = tools.GetInterfaceSpeed();
			// SetRange comes before Value, so the new Value falls inside the range. A reported
			// speed of 1,000,000,000 gives 10 to 1000.
			tbMaxSpeed.SetRange(10, (int)(speed / 1000000.0));
			// This is 80% of the link speed, which is 800 for the example above; a link slower than
			// the range's lowest value gets that value.
			tbMaxSpeed.Value = Math.Max(tbMaxSpeed.Minimum, (int)(0.8 * speed / 1000000.0));
			// Aims at about ten ticks: (1000 - 10) / 10 = 99.
			tbMaxSpeed.TickFrequency = (int)(speed / 1000000.0 - 10) / 10;
			// Scroll is not raised when Value is set in code, so the label is refreshed by hand.
			tbMaxSpeed_Scroll(null, null);
		}

		/// <summary>Method to decide if start or stop the server</summary>
		private void UpdateStartStopButton()
		{
			if (cbStart.Checked)
			{
				// Validations of form before start the server ---------------------------------

				// Validate: IP Address
				IPAddress ipAddress;
				if (!String.IsNullOrEmpty(txtAddress.Text))
				{
					if (!IPAddress.TryParse(txtAddress.Text, out ipAddress))
					{
						MessageBox.Show(Properties.Resources.strErrorMulticastAddress, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
						// Unchecking raises CheckedChanged, which re-enters this method through
						// the stop branch and re-enables the inputs; the return ends the start
						// attempt.
						cbStart.Checked = false;
						return;
					}
				}
				else
				{
					MessageBox.Show(Properties.Resources.strWarningMulticastAddress, Properties.Resources.strAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbStart.Checked = false;
					return;
				}

				// Validate: Multicast Port
				int multicastPort = 0;
				if (!String.IsNullOrEmpty(txtMulticastPort.Text))
				{
					// Accepted range is 1 to 65535; text that does not parse and zero get the same
					// error.
					if (!Int32.TryParse(txtMulticastPort.Text, out multicastPort) || multicastPort < 1 || multicastPort > 65535)
					{
						MessageBox.Show(Properties.Resources.strErrorMulticastPort, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
						cbStart.Checked = false;
						return;
					}

				}
				else
				{
					MessageBox.Show(Properties.Resources.strWarningMulticastPort, Properties.Resources.strAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbStart.Checked = false;
					return;
				}

				// Validate: Image file
				if (!String.IsNullOrEmpty(txtImageFile.Text))
				{
					if (!File.Exists(txtImageFile.Text))
					{
						MessageBox.Show(Properties.Resources.strErrorImageFile, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
						cbStart.Checked = false;
						return;
					}
				}
				else
				{
					MessageBox.Show(Properties.Resources.strWarningImageFile, Properties.Resources.strAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cbStart.Checked = false;
					return;
				}

				// Validate: uftp
				if (!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "uftp" + Path.DirectorySeparatorChar + "uftp.exe"))
				{
					MessageBox.Show(Properties.Resources.strErrorUftpNotFound, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cbStart.Checked = false;
					return;
				}

				// Validate: interface address; the list is empty when the interface has none or
				// loading them failed.
				IPAddress address = (IPAddress)cbAddresses.SelectedItem;
				if (address == null)
				{
					MessageBox.Show(Properties.Resources.strErrorInterfaceAddress, Properties.Resources.strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					cbStart.Checked = false;
					return;
				}

				// Start the server -------------------------------------------------------------
				_multicastServer = new MulticastServer(Application.StartupPath + Path.DirectorySeparatorChar + "uftp");
				_multicastServer.Address = txtAddress.Text;
				_multicastServer.Port = txtMulticastPort.Text;
				_multicastServer.ImageFile = txtImageFile.Text;
				_multicastServer.InterfaceAddress = address.ToString();
				// Example: 800 becomes "819200".
				_multicastServer.MaximumSpeed = (tbMaxSpeed.Value * 1024).ToString(); // Mbps to Kbps
				_multicastServer.Start();
				cbStart.Text = Properties.Resources.strStop;
				// The inputs stay locked while running, so they match the settings the server was
				// started with.
				txtAddress.Enabled = false;
				txtMulticastPort.Enabled = false;
				txtImageFile.Enabled = false;
				cbAddresses.Enabled = false;
				tbMaxSpeed.Enabled = false;
				cbInterfaces.Enabled = false;
				btnChooseImage.Enabled = false;
			}
			else
			{
				// The server is null before the first start.
				if (_multicastServer != null && _multicastServer.IsRunning())
				{
					_multicastServer.Stop();
				}
				cbStart.Text = Properties.Resources.strStart;
				txtAddress.Enabled = true;
				txtMulticastPort.Enabled = true;
				txtImageFile.Enabled = true;
				cbAddresses.Enabled = true;
				tbMaxSpeed.Enabled = true;
				cbInterfaces.Enabled = true;
				btnChooseImage.Enabled = true;
			}
		}

		/// <summary>Method to stop the server <see cref="Form.FormClosed"/></summary>
		private void FormMulticast_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Stop the server before raising ClosedMulticast, since the opening form's handler
			// disposes this form.
			if (_multicastServer != null && _multicastServer.IsRunning())
			{
				_multicastServer.Stop();
			}
			OnClosedMulticast(EventArgs.Empty);
		}

		/// <summary>Method to confirm the closition of the form <see cref="Form.FormClosing"/></summary>
		private void FormMulticast_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (_multicastServer != null && _multicastServer.IsRunning())
			{
				DialogResult r = MessageBox.Show(Properties.Resources.strMulticastRunningClose, "Multicast", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				// Any answer but Yes cancels the close and leaves the server running.
				if (r != DialogResult.Yes)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>Method to choose the image to show <see cref="Button.Click"/></summary>
		private void btnChooseImage_Click(object sender, EventArgs e)
		{
			if (chooseFile.ShowDialog() == DialogResult.OK)
			{
				txtImageFile.Text = chooseFile.FileName;
			}
		}

		/// <summary>Method to choose the state of the server <see cref="CheckBox.CheckedChanged"/></summary>
		private void cbStart_CheckedChanged(object sender, EventArgs e)
		{
			UpdateStartStopButton();
		}

		/// <summary>To show the max speed of the multicast stream</summary>
		private void tbMaxSpeed_Scroll(object sender, EventArgs e)
		{
			// The value is in megabits; 800 shows as "100 MBps / 800 Mbps".
			lblMaxSpeed.Text = String.Format("{0} MBps / {1} Mbps", tbMaxSpeed.Value / 8.0, tbMaxSpeed.Value);
		}

		/// <summary>To show the available IP for this interface</summary>
		private void cbInterfaces_SelectedIndexChanged(object sender, EventArgs e)
		{
			NetworkInterfaces.ShowAddresses(cbInterfaces, cbAddresses);
		}
	}
}
