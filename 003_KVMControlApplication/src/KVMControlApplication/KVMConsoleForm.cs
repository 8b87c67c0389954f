/*
 * Collects the remote machine, its credentials and its transport options, and writes them into the
 * shared Configuration singleton's Basic settings. The constructor fills the port-mode list first,
 * then loads the stored values into the controls. In SignIn mode it hides everything except the
 * credentials. SaveSettings runs both for OK and before the Options dialog, so an empty host
 * blocks either path. The Options path also stores the typed values before the remote settings are
 * fetched.
 */
using System;
using System.Windows.Forms;
using Intel.Manageability.KVM;
using KVM_PORT_MODE = Intel.Manageability.KVM.Configuration.KVM_PORT_MODE;

namespace KVMControlApplication
{
    /// <summary>
    /// The connection dialog: the remote machine, its Intel(r) AMT credentials and how to reach it. In SignIn
    /// mode only the credentials are asked for. OK writes Configuration.Basic.
    /// </summary>
    public partial class KVMConsoleForm : Form
    {
        public enum FormStartType
        {
            MainScreen,
            SignIn
        }

        private const string CAPTION_MSGBOX_HOST = "Máquina remota";
        private const string TXT_MSGBOX_HOST = "Favor informar o nome ou o endereço da máquina remota";
        private const string CAPTION_MSGBOX_OPTIONS = "Configurações da Máquina";

        /// <summary>
        /// Decides whether SaveSettings writes the host, TLS, CIRA, port mode and RFB password, or
        /// only the credentials.
        /// </summary>
        private FormStartType _startType;

        public KVMConsoleForm(FormStartType startType)
        {
            InitializeComponent();
            _startType = startType;

            // Each enum value is wrapped so the combo box can list it. This must run before
            // LoadSettings, which selects an item by matching its Value.
            foreach (KVM_PORT_MODE mode in EnumObject<KVM_PORT_MODE>.Enumerate())
                comboBoxPortMode.Items.Add(new EnumObject<KVM_PORT_MODE>(mode));
            // The suggestions share the collection that SaveSettings adds each new host to.
            textBoxHost.AutoCompleteCustomSource = Configuration.GetInstance().NamesCollection;
            LoadSettings();

            if (startType == FormStartType.SignIn)
            {
                // Only the credentials: the session's target and transport stay as they are
                this.Text = "Credenciais Intel(r) AMT";
                // The hidden controls are still filled by LoadSettings, but SaveSettings ignores
                // them in this mode, so their stored values stay unchanged.
                foreach (Control control in new Control[] { amT_LableHost, textBoxHost, amT_CheckBoxTLS, amT_InnerButtonTLS, amT_CheckBoxCIRA, amT_InnerButtonCIRA,
                                                            amT_LablePortMode, comboBoxPortMode, amT_LableRFBPassword, textBoxRFBPassword, amT_InnerButtonOptions })
                    control.Visible = false;
            }
        }

        private void LoadSettings()
        {
            Configuration.BasicSettings basic = Configuration.GetInstance().Basic;
            textBoxHost.Text = basic.AmtHost;
            textBoxUsername.Text = basic.AmtUsername;
            textBoxPassword.Text = basic.AmtPassword;
            amT_CheckBoxWindowsAuthentication.Checked = basic.WindowsAuthentication;
            amT_CheckBoxTLS.Checked = basic.TlsEnable;
            amT_CheckBoxCIRA.Checked = basic.CIRAEnable;
            textBoxRFBPassword.Text = basic.RFBPassword;
            // Picks the item whose Value equals the stored mode. If nothing matches, the selection
            // is left as it is.
            foreach (EnumObject<KVM_PORT_MODE> mode in comboBoxPortMode.Items)
                if (mode.Value == basic.PortMode)
                    comboBoxPortMode.SelectedItem = mode;
            // The handler is called directly because setting Checked raises CheckedChanged only
            // when the value actually changes. Without this call, the username and password boxes
            // could stay enabled next to a loaded checked box.
            amT_CheckBoxWindowsAuthentication_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>Writes the fields into the configuration; false, with a message, when the host is missing</summary>
        private bool SaveSettings()
        {
            Configuration.BasicSettings basic = Configuration.GetInstance().Basic;
            if (_startType == FormStartType.MainScreen)
            {
                // Trimming makes a whitespace-only host count as missing: "  " becomes "" and
                // triggers the warning.
                string host = textBoxHost.Text.Trim();
                if (host == string.Empty)
                {
                    MessageBox.Show(this, TXT_MSGBOX_HOST, CAPTION_MSGBOX_HOST, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxHost.Focus();
                    return false;
                }
                basic.AmtHost = host;
                // The Contains check keeps repeated hosts out of the autocomplete list.
                if (!Configuration.GetInstance().NamesCollection.Contains(host))
                    Configuration.GetInstance().NamesCollection.Add(host);
                basic.TlsEnable = amT_CheckBoxTLS.Checked;
                basic.CIRAEnable = amT_CheckBoxCIRA.Checked;
                basic.PortMode = ((EnumObject<KVM_PORT_MODE>)comboBoxPortMode.SelectedItem).Value;
                basic.RFBPassword = textBoxRFBPassword.Text;
            }
            // Credentials are written in both modes.
            basic.AmtUsername = textBoxUsername.Text;
            basic.AmtPassword = textBoxPassword.Text;
            basic.WindowsAuthentication = amT_CheckBoxWindowsAuthentication.Checked;
            return true;
        }

        private void amT_ButtonOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only on success, so a missing host leaves the modal dialog open
            // with focus on the host box.
            if (SaveSettings())
                this.DialogResult = DialogResult.OK;
        }

        private void amT_CheckBoxWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            // Windows authentication logs in as the user running the program
            textBoxUsername.Enabled = textBoxPassword.Enabled = !amT_CheckBoxWindowsAuthentication.Checked;
        }

        private void amT_InnerButtonTLS_Click(object sender, EventArgs e)
        {
            TLSConnectionSettings tlsForm = new TLSConnectionSettings();
            tlsForm.ShowDialog(this);
        }

        private void amT_InnerButtonCIRA_Click(object sender, EventArgs e)
        {
            CIRAConnectionSettings ciraForm = new CIRAConnectionSettings();
            ciraForm.ShowDialog(this);
        }

        /// <summary>The remote machine's KVM settings, read from the machine and host just typed</summary>
        private void amT_InnerButtonOptions_Click(object sender, EventArgs e)
        {
            // Saving first puts the typed host and credentials into the configuration before
            // TryUpdateFields runs. A missing host stops here with the same warning.
            if (!SaveSettings())
                return;
            AdditionalOptionsForm optionsForm = new AdditionalOptionsForm();
            string err = string.Empty;
            // TryUpdateFields runs on the UI thread and blocks it, so the wait cursor is the only
            // feedback until it returns.
            this.Cursor = Cursors.WaitCursor;
            int result = optionsForm.TryUpdateFields(ref err);
            this.Cursor = Cursors.Default;
            // Any nonzero result counts as a failure. The reason line is appended only when err
            // came back non-empty.
            if (result != 0)
            {
                MessageBox.Show(this, "Não foi possível conectar-se à máquina remota" + (err == string.Empty ? string.Empty : "\nMotivo: " + err), CAPTION_MSGBOX_OPTIONS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The options dialog opens only after its fields were filled successfully.
            optionsForm.ShowDialog(this);
        }
    }
}
