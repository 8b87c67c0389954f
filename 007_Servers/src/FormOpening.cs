using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Servers
{
	/// <summary>Form to open the server&apos;s configurations</summary>
	public partial class FormOpening : Form
	{
		/// <summary>To know if the form TFTP is shown</summary>
		private FormTFTP _serverTFTP = null;

		/// <summary>To control the TFTP singleton, and if not exists create a new window</summary>
		private FormTFTP ServerTFTP
		{
			get
			{
				// Created on demand; the closed handler nulls the field, so the next click builds
				// a fresh form instead of showing a disposed one.
				if (_serverTFTP == null)
				{
					_serverTFTP = new FormTFTP();
					// Without this subscription the field would keep the closed, disposed form.
					_serverTFTP.ClosedTFTP += OnClosedTFTP;
				}
				return _serverTFTP;
			}
			set { _serverTFTP = value; }
		}

		/// <summary>To know if the form DHCP is shown</summary>
		FormDHCP _serverDHCP = null;

		/// <summary>To control the DHCP singleton, and if not exists create a new window</summary>
		private FormDHCP ServerDHCP
		{
			get
			{
				if (_serverDHCP == null)
				{
					_serverDHCP = new FormDHCP();
					_serverDHCP.ClosedDHCP += OnClosedDHCP;
				}
				return _serverDHCP;
			}
			set { _serverDHCP = value; }
		}
		
		/// <summary>To know if the form Multicast is shown</summary>
		FormMulticast _serverMulticast = null;

		/// <summary>To control the Multicast singleton, and if not exists create a new window</summary>
		private FormMulticast ServerMulticast
		{
			get
			{
				if (_serverMulticast == null)
				{
					_serverMulticast = new FormMulticast();
					_serverMulticast.ClosedMulticast += OnClosedMulticast;
				}
				return _serverMulticast;
			}
			set { _serverMulticast = value; }
		}

		/// <summary>Constructor of this window</summary>
		public FormOpening()
		{
			InitializeComponent();
		}

		/// <summary>Method to show the welcome message and the version <see cref="Form.Load"/></summary>
		private void FormOpening_Load(object sender, EventArgs e)
		{
			lblWelcome.Text = String.Format(Properties.Resources.strWelcomeMessage, Application.ProductName);
			// The version shown is the ProductVersion of the running assembly's file.
			lblVersion.Text = String.Format("v. {0}", FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion);
		}

		/// <summary>Method to show TFTP form <see cref="Button.Click"/></summary>
		private void btnTFTP_Click(object sender, EventArgs e)
		{
			ServerTFTP.Show();
		}

		/// <summary>Method to show DHCP form <see cref="Button.Click"/></summary>
		private void btnDHCP_Click(object sender, EventArgs e)
		{
			ServerDHCP.Show();
		}

		/// <summary>Method to show Multicast form <see cref="Button.Click"/></summary>
		private void btnMulticast_Click(object sender, EventArgs e)
		{
			ServerMulticast.Show();
		}

		/// <summary>Handler called when DHCP form is closed</summary>
		private void OnClosedDHCP(object sender, EventArgs e)
		{
			// Dispose must come before the null assignment: reading the property after nulling
			// would create a new form and dispose that one instead.
			ServerDHCP.Dispose();
			ServerDHCP = null;
		}

		/// <summary>Handler called when TFTP form is closed</summary>
		private void OnClosedTFTP(object sender, EventArgs e)
		{
			ServerTFTP.Dispose();
			ServerTFTP = null;
		}

		/// <summary>Handler called when Multicast form is closed</summary>
		private void OnClosedMulticast(object sender, EventArgs e)
		{
			ServerMulticast.Dispose();
			ServerMulticast = null;
		}

		/// <summary>To show the manual from the resources <see cref="LinkLabel.LinkClicked"/></summary>
		private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// The manual is written to manual.html in the TEMP folder, overwritten on each
				// click, with {0} replaced by the product name.
				string tmpFilePath = Environment.GetEnvironmentVariable("TEMP") + "\\manual.html";
				File.WriteAllText(tmpFilePath, new StringBuilder(Properties.Resources.manual).Replace("{0}", Application.ProductName).ToString());
				Process process = Process.Start(tmpFilePath);
				// Process.Start returns null when no new process is started; that case shows the
				// same error as a failed write.
				if(process!=null)
				{
					process.Dispose();
				}
				else
				{
					throw new Exception();
				}
			}
			catch
			{
				MessageBox.Show(Properties.Resources.strManualError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
