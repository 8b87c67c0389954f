/*
 * Shows a dialog that reads a remote machine's KVM settings and writes edited settings back to it.
 * TryUpdateFields first disables every field and sets a "processing" form icon, then calls
 * WsmanOperation.InvokeGetCapabilities and pushes each returned value into its control through
 * setter methods that re-run themselves on the UI thread when needed. OK and Apply build a
 * KVMCapabilities from the controls with extractSettingsFromUI and start
 * WsmanOperation.InvokeSetCapabilities asynchronously. Its completion callback,
 * runBgSetCapabilities, reports failures, re-reads the settings through TryUpdateFields, and shows
 * a success box only when both steps succeeded and the form is still visible.
 */
using System;
using System.Windows.Forms;
using Intel.Manageability.KVM;
using static Intel.Manageability.KVM.Configuration;
using System.Runtime.Remoting.Messaging;

namespace KVMControlApplication
{
    public partial class AdditionalOptionsForm : Form
    {
        #region Strings
        #region MsgBox captions
        private const string CAPTURE_MSGBOX_WARNING_DISABLE_OPT_IN = "Desabilitar Opt-In";
        private const string CAPTURE_MSGBOX_ERROR_SETTINGS = "Erro de Configuração";
        private const string CAPTURE_MSGBOX_SUCCESS_SETTINGS = "Configurações Salvas";
        private const string CAPTURE_MSGBOX_ERROR_CONNECT_REMOTE_MACHINE = "Erro de Comunicação";
        #endregion
        #region MsgBox text
        private const string TXT_MSGBOX_ERROR_CONNECT_REMOTE_MACHINE = "Não foi possível conectar-se à máquina remota";
        private const string TXT_MSGBOX_ERROR_SETTINGS = "Não foi possível definir as configurações atuais";
        private const string TXT_MSGBOX_QUESTION_DISABLE_OPT_IN = "Deseja desabilitar o Opt-In ?";
        private const string TXT_MSGBOX_SUCCESS_SETTINGS = "As configurações da máquina remota foram salvas";
        #endregion
        #region Labels
        private const string KVM_STATUS_ENABLED =       "Habilitado";
        private const string KVM_STATUS_DISABLED =      "Desabilitado";
        private const string MSG_KVM_ENABLED = "KVM está Habilitado";
        private const string MSG_KVM_DISABLED = "KVM está Desabilitado";
        #endregion
        /// <summary>
        /// These four texts are both the combo box items and the keys that setKVMStateLabel and
        /// extractSettingsFromUI compare against, so they must stay distinct: if two were equal,
        /// the first matching branch would always win in both directions.
        /// </summary>
        private const string KVM_STATE_ENABLED_ALL_PORTS = "Habilitado - todas as portas";
        private const string KVM_STATE_ENABLED_REDIRECTION_PORT_ONLY = "Habilitado - portas de redirecionamento";
        private const string KVM_STATE_ENABLED_DEFAULT_PORT_ONLY = "Habilitado - porta padrão";
        private const string KVM_STATE_DISABLED = "Desabilitado";
        #endregion
        /// <summary>
        /// The combo box is filled before anything can select one of its strings.
        /// defaultControlsState then pre-checks Monitor 0 and Opt-In, which are the values shown
        /// until TryUpdateFields runs.
        /// </summary>
        public AdditionalOptionsForm()
        {
            this.InitializeComponent();
            this.InitComboBoxKVMStates();
            this.defaultControlsState();
        }
        private void InitComboBoxKVMStates()
        {
            this.comboBoxKVMState.Items.Add(AdditionalOptionsForm.KVM_STATE_ENABLED_ALL_PORTS);
            this.comboBoxKVMState.Items.Add(AdditionalOptionsForm.KVM_STATE_ENABLED_REDIRECTION_PORT_ONLY);
            this.comboBoxKVMState.Items.Add(AdditionalOptionsForm.KVM_STATE_ENABLED_DEFAULT_PORT_ONLY);
            this.comboBoxKVMState.Items.Add(AdditionalOptionsForm.KVM_STATE_DISABLED);
        }
        #region GUI Updater Callbacks

        /// <summary>
        /// Each setter has a matching delegate so that Invoke can call the same method again on the
        /// UI thread with the same argument.
        /// </summary>
        delegate void setVisibleScreen_D(VISIBLE_SCREEN? visibleScreen);
        /// <summary>
        /// A null argument disables all three radio buttons and leaves their checks untouched. A
        /// value enables them and checks the matching one: for example,
        /// VISIBLE_SCREEN_EXTERNAL_SCREEN checks only "Monitor 1".
        /// </summary>
        private void setVisibleScreen(VISIBLE_SCREEN? visibleScreen)
        {
            // These setters are called from the background callback thread, so off the UI thread
            // the call is marshalled synchronously through Invoke, and the return keeps the body
            // from running twice.
            if (this.InvokeRequired)
            {
                this.Invoke(new setVisibleScreen_D(setVisibleScreen), visibleScreen);
                return;
            }

            bool _validVal = visibleScreen.HasValue;
            this.amT_RadioButtonDefaultUserScreen.Enabled = this.amT_RadioButtonExternalScreen.Enabled = this.amT_RadioButtonExternalScreen2.Enabled = _validVal;
            if (_validVal)
            {
                // Core versions below 8.0 cannot show a third screen, so that radio button is
                // disabled and carries an error icon; from 8.0 up the icon is cleared.
                if (new Version(WsmanOperation.GetInstance().GetCoreVersion()) < new Version(8, 0))
                {
                    this.amT_RadioButtonExternalScreen2.Enabled = false;
                    this.errorProvider1.SetIconPadding(this.amT_RadioButtonExternalScreen2, -3);
                    this.errorProvider1.SetError(this.amT_RadioButtonExternalScreen2, "Versões do Intel AMT anteriores ao Release 8.0 não suportam uma terceira tela.");
                }
                else
                {
                    // Passing an empty string clears the error icon for that button.
                    this.errorProvider1.SetError(this.amT_RadioButtonExternalScreen2, string.Empty);
                }
                // These lifted nullable comparisons leave exactly one button checked for the three
                // known values and uncheck all three for any other value.
                this.amT_RadioButtonDefaultUserScreen.Checked = visibleScreen == VISIBLE_SCREEN.VISIBLE_SCREEN_DEFAULT_SCREEN;
                this.amT_RadioButtonExternalScreen.Checked = visibleScreen == VISIBLE_SCREEN.VISIBLE_SCREEN_EXTERNAL_SCREEN;
                this.amT_RadioButtonExternalScreen2.Checked = visibleScreen == VISIBLE_SCREEN.VISIBLE_SCREEN_EXTERNAL_SCREEN2;
            }
        }
        delegate void setKVMStateLabel_D(KVM_STATE? state);
        /// <summary>
        /// Null disables the combo box. Any state other than the three enabled variants,
        /// KVM_STATE_DISABLED included, selects "Desabilitado".
        /// </summary>
        private void setKVMStateLabel(KVM_STATE? state)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setKVMStateLabel_D(setKVMStateLabel), state);
                return;
            }
            bool _validState = state.HasValue;
            this.comboBoxKVMState.Enabled = _validState;
            if (_validState)
            {
                if (state == KVM_STATE.KVM_STATE_ENABLE && state.HasValue)
                    this.comboBoxKVMState.SelectedItem = AdditionalOptionsForm.KVM_STATE_ENABLED_ALL_PORTS;
                else if (state == KVM_STATE.KVM_REDIRECTION_ENABLE_ONLY && state.HasValue)
                    this.comboBoxKVMState.SelectedItem = AdditionalOptionsForm.KVM_STATE_ENABLED_REDIRECTION_PORT_ONLY;
                else if ((int)state == (int)KVM_STATE.KVM_DEFAULT_PORT_ENABLE_ONLY && state.HasValue)
                    this.comboBoxKVMState.SelectedItem = AdditionalOptionsForm.KVM_STATE_ENABLED_DEFAULT_PORT_ONLY;
                else
                    this.comboBoxKVMState.SelectedItem = AdditionalOptionsForm.KVM_STATE_DISABLED;
            }
        }

        delegate void setOptIn_D(bool? optInState);
        /// <summary>
        /// Null disables the checkbox. Setting Checked raises
        /// amT_CheckBoxEnableOptIn_CheckedChanged when the value changes, which also toggles the
        /// timeout box.
        /// </summary>
        private void setOptIn(bool? optInState)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setOptIn_D(setOptIn), optInState);
                return;
            }
            bool _validOptInState = optInState.HasValue;
            this.amT_CheckBoxEnableOptIn.Enabled = _validOptInState;
            if (_validOptInState)
            {
                this.amT_CheckBoxEnableOptIn.Checked = optInState.HasValue && optInState.Value;
            }
        }

        delegate void setOptInTimeout_D(uint? sessionTimeout);
        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside the designer range of 10
        /// to 4095, so a remote value such as 5 would fail here.
        /// </summary>
        private void setOptInTimeout(uint? sessionTimeout)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setOptInTimeout_D(setOptInTimeout), sessionTimeout);
                return;
            }
            bool _validVal = sessionTimeout.HasValue;
            this.numericUpDownOptInTimeout.Enabled = _validVal;
            if (_validVal)
            {
                this.numericUpDownOptInTimeout.Value = sessionTimeout.Value;
            }
        }

        delegate void setTCPSessionTimeout_D(uint? sessionTimeout);
        /// <summary>
        /// The designer limits this box to 0 to 255, and a value assigned outside that range
        /// throws.
        /// </summary>
        private void setTCPSessionTimeout(uint? sessionTimeout)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setTCPSessionTimeout_D(setTCPSessionTimeout), sessionTimeout);
                return;
            }
            bool _validVal = sessionTimeout.HasValue;
            this.numericUpDownTCPSessionTimeout.Enabled = _validVal;
            if (_validVal)
            {
                this.numericUpDownTCPSessionTimeout.Value = sessionTimeout.Value;
            }
        }

        delegate void setRFBPassword_D(string rfbPassword);
        /// <summary>
        /// A non-null argument only enables and empties the box; the current password is never
        /// displayed. Whatever the user types, including nothing, is what extractSettingsFromUI
        /// sends.
        /// </summary>
        private void setRFBPassword(string rfbPassword)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new setRFBPassword_D(setRFBPassword), rfbPassword);
                return;
            }
            bool _validVal = (rfbPassword != null);
            this.textBoxRFBPassword.Enabled = _validVal;
            if (_validVal)
            {
                this.textBoxRFBPassword.Text = string.Empty;
            }
        }

        delegate void changeFormIcon_D(System.IntPtr icon);
        /// <summary>
        /// Wraps an HICON produced by Bitmap.GetHicon so the form icon can act as a connection
        /// indicator.
        /// </summary>
        private void changeFormIcon(System.IntPtr icon)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new changeFormIcon_D(changeFormIcon), icon);
                return;
            }
            this.Icon = System.Drawing.Icon.FromHandle(icon);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns 0 on success; otherwise it returns the nonzero result of InvokeGetCapabilities,
        /// with err set by that call. The query runs on the calling thread, which is a worker
        /// thread when reached from runBgSetCapabilities.
        /// </summary>
        public int TryUpdateFields(ref string err)
        {
            int _err = 0;

            // Every field is disabled first, so if the read fails the form keeps its old values
            // but none of them can be edited.
            this.setVisibleScreen(null);
            this.setKVMStateLabel(null);
            this.setOptIn(null);
            this.setOptInTimeout(null);
            this.setTCPSessionTimeout(null);
            this.setRFBPassword(null);
            this.changeFormIcon(KVMControlApplication.Properties.Resources.processing2.GetHicon());

            KVMCapabilities _kvmSettings;
            if ((_err = WsmanOperation.InvokeGetCapabilities(out _kvmSettings, ref err)) == 0)
            {
                this.changeFormIcon(KVMControlApplication.Properties.Resources.scs_connectionstatus_on.GetHicon());
  
                this.setVisibleScreen(_kvmSettings.visibleScreen);

                this.setKVMStateLabel(_kvmSettings.kvmState);

                this.setOptIn(_kvmSettings.optInPolicyEnable);
                // When Opt-In is off the timeout box is never re-enabled, because it stays
                // disabled from the null call above.
                if (_kvmSettings.optInPolicyEnable) this.setOptInTimeout(_kvmSettings.optInPolicyTimeout);

                this.setTCPSessionTimeout(_kvmSettings.tcpSessionTimeout);

                // An empty string, unlike null, re-enables the password box.
                this.setRFBPassword(string.Empty);
            }
            else
                this.changeFormIcon(KVMControlApplication.Properties.Resources.scs_connectionstatus_off.GetHicon());
            
            return _err;
        }
        #endregion

        #region GUI Events Handlers
        private void defaultControlsState()
        {
            this.amT_RadioButtonDefaultUserScreen.Checked = true;
            this.amT_CheckBoxEnableOptIn.Checked = true;
        }

        /// <summary>
        /// The remote write runs on a thread-pool thread via BeginInvoke, so the UI is not blocked.
        /// The ref err value is not written back here; runBgSetCapabilities gets it through
        /// EndInvoke. This button carries DialogResult.OK, so the dialog closes without waiting for
        /// the write.
        /// </summary>
        private void amT_ButtonOK_Click(object sender, EventArgs e)
        {
            Intel.Manageability.KVM.Configuration.KVMCapabilities _kvmSettings = this.extractSettingsFromUI();
            string err = string.Empty;
            WsmanOperation.InvokeSetCapabilities_D _deleg = new WsmanOperation.InvokeSetCapabilities_D(WsmanOperation.InvokeSetCapabilities);
            _deleg.BeginInvoke(_kvmSettings, ref err, new AsyncCallback(this.runBgSetCapabilities), null);
        }
        /// <summary>
        /// A missing combo selection gives null, which maps to KVM_STATE_DISABLED. When neither of
        /// the first two radio buttons is checked, EXTERNAL_SCREEN2 is chosen. optInPolicyTimeout
        /// keeps its default when Opt-In is unchecked.
        /// </summary>
        private Intel.Manageability.KVM.Configuration.KVMCapabilities extractSettingsFromUI()
        {
            Intel.Manageability.KVM.Configuration.KVMCapabilities _kvmSettings = new KVMCapabilities();

            _kvmSettings.kvmState = (this.comboBoxKVMState.SelectedItem as string == AdditionalOptionsForm.KVM_STATE_ENABLED_ALL_PORTS) ?
                                KVM_STATE.KVM_STATE_ENABLE :
                                (this.comboBoxKVMState.SelectedItem as string == AdditionalOptionsForm.KVM_STATE_ENABLED_REDIRECTION_PORT_ONLY) ?
                                        KVM_STATE.KVM_REDIRECTION_ENABLE_ONLY :
                                        (this.comboBoxKVMState.SelectedItem as string == AdditionalOptionsForm.KVM_STATE_ENABLED_DEFAULT_PORT_ONLY) ?
                                             KVM_STATE.KVM_DEFAULT_PORT_ENABLE_ONLY :
                                               KVM_STATE.KVM_STATE_DISABLED;
            _kvmSettings.optInPolicyEnable = this.amT_CheckBoxEnableOptIn.Checked;
            if (_kvmSettings.optInPolicyEnable) _kvmSettings.optInPolicyTimeout = (uint)this.numericUpDownOptInTimeout.Value;
            _kvmSettings.rfbPassword = this.textBoxRFBPassword.Text;
            _kvmSettings.visibleScreen = (this.amT_RadioButtonDefaultUserScreen.Checked) ? VISIBLE_SCREEN.VISIBLE_SCREEN_DEFAULT_SCREEN : (this.amT_RadioButtonExternalScreen.Checked) ? VISIBLE_SCREEN.VISIBLE_SCREEN_EXTERNAL_SCREEN : VISIBLE_SCREEN.VISIBLE_SCREEN_EXTERNAL_SCREEN2;
            _kvmSettings.tcpSessionTimeout = (uint)this.numericUpDownTCPSessionTimeout.Value;
            return _kvmSettings;
        }
        /// <summary>
        /// Runs on the thread that completed the asynchronous call. It recovers the original
        /// delegate from AsyncResult.AsyncDelegate because EndInvoke must be called on that same
        /// delegate to get the return code and err.
        /// </summary>
        private void runBgSetCapabilities(IAsyncResult o)
        {
            string err = string.Empty;
            // Each failure reason is appended to _msg, so a refresh error shown after a write
            // error also repeats the write's reason.
            string _msg = "\nMotivo: ";
            bool _allSettingsApplyed = true;
            WsmanOperation.InvokeSetCapabilities_D _deleg = (WsmanOperation.InvokeSetCapabilities_D)((System.Runtime.Remoting.Messaging.AsyncResult)o).AsyncDelegate;
            if (_deleg.EndInvoke(ref err, o) != 0)
            {
                _allSettingsApplyed = false;
                _msg += err;
                System.Windows.Forms.MessageBox.Show(AdditionalOptionsForm.TXT_MSGBOX_ERROR_SETTINGS + _msg, AdditionalOptionsForm.CAPTURE_MSGBOX_ERROR_SETTINGS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The form is refreshed whether or not the write succeeded, so the controls show what
            // the remote machine now reports.
            if (this.TryUpdateFields(ref err) != 0)
            {
                _allSettingsApplyed = false;
                _msg += err;
                MessageBox.Show(AdditionalOptionsForm.TXT_MSGBOX_ERROR_SETTINGS + _msg, AdditionalOptionsForm.CAPTURE_MSGBOX_ERROR_SETTINGS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The Visible check suppresses the success box once the dialog has closed, as happens
            // after OK.
            if (_allSettingsApplyed && this.Visible)
                MessageBox.Show(AdditionalOptionsForm.TXT_MSGBOX_SUCCESS_SETTINGS, AdditionalOptionsForm.CAPTURE_MSGBOX_SUCCESS_SETTINGS, MessageBoxButtons.OK, MessageBoxIcon.Information);   
        }
        #endregion
        #region System.Windows.Forms.Controls's Events Handlers
        /// <summary>
        /// The timeout box is editable only while Opt-In is checked, which matches
        /// extractSettingsFromUI sending a timeout only in that case.
        /// </summary>
        private void amT_CheckBoxEnableOptIn_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownOptInTimeout.Enabled = this.amT_CheckBoxEnableOptIn.Checked;
        }

        /// <summary>
        /// This does the same as OK, but this button sets no DialogResult, so the dialog stays open
        /// and the success box can appear.
        /// </summary>
        private void amT_OuterButtonApply_Click(object sender, EventArgs e)
        {
            Intel.Manageability.KVM.Configuration.KVMCapabilities _kvmSettings = this.extractSettingsFromUI();
            string err = string.Empty;
            WsmanOperation.InvokeSetCapabilities_D _deleg = new WsmanOperation.InvokeSetCapabilities_D(WsmanOperation.InvokeSetCapabilities);
            _deleg.BeginInvoke(_kvmSettings, ref err, new AsyncCallback(this.runBgSetCapabilities), null);
        }
        #endregion
    }
}
