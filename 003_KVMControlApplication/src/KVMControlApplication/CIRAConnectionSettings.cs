/*
 * Shows a dialog for the HTTP and SOCKS proxy host, username, password and port, read from and
 * written to the Proxy object of the shared KVM Configuration instance. The constructor fills the
 * eight text boxes from that instance, and OK copies them back. The port boxes revert to the
 * stored port when their text is not a valid port. Clear only empties the boxes, so the
 * configuration changes only when OK is clicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Intel.Manageability.KVM;

namespace KVMControlApplication
{
    public partial class CIRAConnectionSettings : Form
    {
        /// <summary>
        /// LoadSettings must run after InitializeComponent, because it writes into text boxes that
        /// InitializeComponent creates.
        /// </summary>
        public CIRAConnectionSettings()
        {
            InitializeComponent();
            LoadSettings();            
        }

        private void LoadSettings()
        {
            textBoxHostHttp.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyHostHttp;
            textBoxUsernameHttp.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyUsernameHttp;
            textBoxPasswordHttp.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPasswordHttp;
            textBoxPortHttp.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortHttp.ToString();

            textBoxHostSocks.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyHostSocks;
            textBoxUsernameSocks.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyUsernameSocks;
            textBoxPasswordSocks.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPasswordSocks;
            textBoxPortSocks.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortSocks.ToString();
        }
        
        /// <summary>
        /// Runs when the OK button is clicked, and the designer sets DialogResult.OK on that
        /// button. Host, username and password are stored exactly as typed, including empty text.
        /// </summary>
        private void amT_ButtonOK_Click(object sender, EventArgs e)
        {
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyHostHttp = textBoxHostHttp.Text;
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyUsernameHttp = textBoxUsernameHttp.Text;
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPasswordHttp = textBoxPasswordHttp.Text;

            ushort port;

            // A port is stored only if the text parses as 0–65535, so "70000" or "" leaves the
            // stored port unchanged. The same local is reused for the SOCKS parse below.
            if (UInt16.TryParse(textBoxPortHttp.Text, out port))
                Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortHttp = port;
            
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyHostSocks = textBoxHostSocks.Text;
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyUsernameSocks = textBoxUsernameSocks.Text;
            Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPasswordSocks = textBoxPasswordSocks.Text;

            if (UInt16.TryParse(textBoxPortSocks.Text, out port))
                Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortSocks = port;
        }

        /// <summary>
        /// Leaves the configuration untouched. If OK follows, the empty hosts, usernames and
        /// passwords are saved, while empty ports fail the parse and keep their stored values.
        /// </summary>
        private void amT_ButtonClear_Click(object sender, EventArgs e)
        {
            textBoxHostHttp.Text = String.Empty;
            textBoxPortHttp.Text = String.Empty;
            textBoxUsernameHttp.Text = String.Empty;
            textBoxPasswordHttp.Text = String.Empty;
            textBoxHostSocks.Text = String.Empty;
            textBoxPortSocks.Text = String.Empty;
            textBoxUsernameSocks.Text = String.Empty;
            textBoxPasswordSocks.Text = String.Empty;
        }

        private void amT_ButtonCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Never cancels the focus change. Text that is not a valid ushort, such as "abc" or "-1",
        /// is replaced with the stored HTTP port.
        /// </summary>
        private void textBoxPortHttp_Validating(object sender, CancelEventArgs e)
        {
            ushort port;
            if (false == UInt16.TryParse(textBoxPortHttp.Text, out port))
                textBoxPortHttp.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortHttp.ToString();
        }

        /// <summary>
        /// Applies the same rule as the HTTP port box, using the stored SOCKS port.
        /// </summary>
        private void textBoxPortSocks_Validating(object sender, CancelEventArgs e)
        {
            ushort port;
            if (false == UInt16.TryParse(textBoxPortSocks.Text, out port))
                textBoxPortSocks.Text = Intel.Manageability.KVM.Configuration.GetInstance().Proxy.ProxyPortSocks.ToString();                
        }
        
    }
}
