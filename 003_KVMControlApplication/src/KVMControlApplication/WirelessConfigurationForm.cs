/*
 * A dialog that shows and changes the wireless link preference, Host or ME, kept in the shared
 * WirelessConfigurationState instance. The constructor subscribes to that state's state,
 * preference and message events and then feeds the current values through the same handlers, so
 * the dialog opens already in sync. Most handlers check InvokeRequired and re-post themselves with
 * BeginInvoke, because events and timer ticks can arrive off the UI thread. While an operation is
 * in progress, a 100 ms timer sweeps the progress bar. A confirmed radio button click passes the
 * new preference to WirelessControl. OnFormClosed stops the timer and removes the subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using Timer=System.Timers.Timer;

namespace KVMControlApplication
{   
    public partial class WirelessConfigurationForm : Form
    {
        /// <summary>
        /// System.Timers timer, so Elapsed runs on a pool thread; the handler marshals each tick
        /// back to the UI thread.
        /// </summary>
        private Timer _advanceProgressBar;

        /// <summary>
        /// Caption and text of the OK/Cancel confirmation that both radio button click handlers
        /// show before changing the preference.
        /// </summary>
        private const String CAPTION_MSG_CHANGE_PREFERENCE_SELECTION = "Alteração de Preferência de Link";
        private const String TXT_MSG_CHANGE_PREFERENCE_SELECTION = "Em alguns casos, mudar os modos de conexão pode\ncausar desconexões temporárias - Nesse caso favor reconectar.\nDeseja continuar?";

        public WirelessConfigurationForm()
        {
            InitializeComponent();

            // The bar runs from 0 to 20 and each tick adds 1, so one full sweep takes 20 × 100 ms
            // = 2 seconds.
            progressBarLinkPreferenceChange.Step = 1;

            progressBarLinkPreferenceChange.Minimum = 0;
            progressBarLinkPreferenceChange.Maximum = 20;        
          
            progressBarLinkPreferenceChange.Value = progressBarLinkPreferenceChange.Minimum;

            // AutoReset keeps the 100 ms ticks repeating until one of the state handlers or form
            // closing calls Stop.
            _advanceProgressBar = new Timer(100);
            _advanceProgressBar.AutoReset = true;
            _advanceProgressBar.Elapsed += new ElapsedEventHandler(_advanceProgressBar_Elapsed);
            
            WirelessConfigurationState.GetInstance().OnStateChanged += new WirelessConfigurationState.StateChange(WirelessConfigurationForm_OnStateChanged);
            WirelessConfigurationState.GetInstance().OnPreferenceChanged += new WirelessConfigurationState.LinkPreferenceChanged(WirelessConfigurationForm_OnPreferenceChanged);
            WirelessConfigurationState.GetInstance().OnMessageChanged += new WirelessConfigurationState.MessageChange(WirelessConfigurationForm_OnMessageChanged);
            
            WirelessConfigurationState.GetInstance().WirelessControlState = WirelessConfigurationState.GetInstance().WirelessControlState;
            // Pushes the current preference, control state and message through the event handlers.
            // The controls then match the shared state from the start, instead of waiting for the
            // next change.
            WirelessConfigurationForm_OnPreferenceChanged( WirelessConfigurationState.GetInstance().LinkPreference );
            WirelessConfigurationForm_OnStateChanged( WirelessConfigurationState.GetInstance().WirelessControlState);
            WirelessConfigurationForm_OnMessageChanged( WirelessConfigurationState.GetInstance().Message );

        }

        void WirelessConfigurationForm_OnMessageChanged(string message)
        {
            updateTextMessage(message);
        }

        delegate void updateTextMessage_D(String message);
        /// <summary>
        /// Sets the read-only description box; called from another thread, it posts itself to the
        /// UI thread and returns without waiting.
        /// </summary>
        private void updateTextMessage(String message)
        {
            if (InvokeRequired)
                BeginInvoke(new updateTextMessage_D(updateTextMessage), message);
            else
                textBoxDescription.Text = message;
        }

        void WirelessConfigurationForm_OnPreferenceChanged(LINK_PREFERENCE linkPreference)
        {            
            // Shows the enum name as text, for example "Host" or "ME".
            this.lblLinkPreference.Text = linkPreference.ToString();

            // Host checks the Host button and unchecks ME, and ME does the reverse; any other
            // value leaves both buttons as they are.
            if (linkPreference == LINK_PREFERENCE.Host)                 
            {
                enableDisableForm(false, true);               
            }

            if (linkPreference == LINK_PREFERENCE.ME)
            {
                enableDisableForm(true, false);
            }


        }

        delegate void WirelessConfigurationForm_OnStateChanged_D(WirelessConfigurationState.WIRELESS_CONTROL_STATE state);
        void WirelessConfigurationForm_OnStateChanged(WirelessConfigurationState.WIRELESS_CONTROL_STATE state)
        {
            if (InvokeRequired)
                BeginInvoke(new WirelessConfigurationForm_OnStateChanged_D(WirelessConfigurationForm_OnStateChanged), state);
            else
            {
                // DISABLE and ENABLE both stop the timer and hide the bar at its minimum, so the
                // next operation sweeps from 0 again. They differ only in whether the radio
                // buttons stay usable.
                if (state == WirelessConfigurationState.WIRELESS_CONTROL_STATE.DISABLE)
                {                    
                    enableDisableForm(null, null);
                    _advanceProgressBar.Stop();

                    lock (progressBarLinkPreferenceChange)
                    {
                        progressBarLinkPreferenceChange.Value = progressBarLinkPreferenceChange.Minimum;
                        progressBarLinkPreferenceChange.Visible = false;
                    }
                }
                else if (state == WirelessConfigurationState.WIRELESS_CONTROL_STATE.ENABLE)
                {
                    // A preference that is neither ME nor Host gives (false, false), which enables
                    // both buttons with neither checked.
                    bool ME_PREFERENCE = (WirelessConfigurationState.GetInstance().LinkPreference == LINK_PREFERENCE.ME);
                    bool HOST_PREFERENCE = (WirelessConfigurationState.GetInstance().LinkPreference == LINK_PREFERENCE.Host);
                    
                    enableDisableForm(ME_PREFERENCE, HOST_PREFERENCE);
                    _advanceProgressBar.Stop();

                    lock (progressBarLinkPreferenceChange)
                    {
                        progressBarLinkPreferenceChange.Value = progressBarLinkPreferenceChange.Minimum;
                        progressBarLinkPreferenceChange.Visible = false;
                    }
                }
                else if (state == WirelessConfigurationState.WIRELESS_CONTROL_STATE.OPERATION_IN_PROGRESS)
                {
                    // Both buttons are disabled, so no second change can start while the bar is
                    // animating.
                    enableDisableForm(null, null);
                    progressBarLinkPreferenceChange.Visible = true;
                    _advanceProgressBar.Start();
                }
            }
        }

        /// <summary>
        /// The shared state outlives the window, so the window lets go of its events when it
        /// closes, and the timer stops posting ticks to it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _advanceProgressBar.Stop();
            WirelessConfigurationState.GetInstance().OnStateChanged -= new WirelessConfigurationState.StateChange(WirelessConfigurationForm_OnStateChanged);
            WirelessConfigurationState.GetInstance().OnPreferenceChanged -= new WirelessConfigurationState.LinkPreferenceChanged(WirelessConfigurationForm_OnPreferenceChanged);
            WirelessConfigurationState.GetInstance().OnMessageChanged -= new WirelessConfigurationState.MessageChange(WirelessConfigurationForm_OnMessageChanged);
            base.OnFormClosed(e);
        }

        ~WirelessConfigurationForm()
        {
            _advanceProgressBar.Stop();
        }

        delegate void enableDisableForm_d(bool? enableMEPreference, bool? enableHostPreference);
        /// <summary>
        /// Each argument controls one radio button. Null disables that button and keeps its Checked
        /// value. True or false enables it and sets Checked to that value. For example, (null,
        /// null) greys out both buttons, and (true, false) enables both with only ME checked.
        /// </summary>
        private void enableDisableForm(bool? enableMEPreference, bool? enableHostPreference)
        {
            if (InvokeRequired)
                BeginInvoke(new enableDisableForm_d(enableDisableForm), enableMEPreference, enableHostPreference);
            else
            {
                if (enableMEPreference == null)
                {
                    this.amT_RadioButtonMEPreference.Enabled = false;
                }
                else
                {
                    this.amT_RadioButtonMEPreference.Enabled = true;
                    this.amT_RadioButtonMEPreference.Checked = (bool) enableMEPreference;
                }

                if (enableHostPreference == null)
                {
                    this.amT_RadioButtonHostPreference.Enabled = false;
                }
                else
                {
                    this.amT_RadioButtonHostPreference.Enabled = true;
                    this.amT_RadioButtonHostPreference.Checked = (bool) enableHostPreference;
                }
            }
        }

        delegate void _advanceProgressBar_Elapsed_D(object sender, System.Timers.ElapsedEventArgs e);
        private void _advanceProgressBar_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (InvokeRequired)
                BeginInvoke(new _advanceProgressBar_Elapsed_D(_advanceProgressBar_Elapsed), sender, e);
            else
            {
                // Wraps the bar around: at Value 20 it resets to 0 and the increment gives 1.
                // After the first tick the bar therefore cycles 1…20, 1…20 and never exceeds
                // Maximum.
                if (progressBarLinkPreferenceChange.Maximum == progressBarLinkPreferenceChange.Value)
                    progressBarLinkPreferenceChange.Value = progressBarLinkPreferenceChange.Minimum;

                progressBarLinkPreferenceChange.Value += 1;
            }
        }

        private void amT_RadioButtonHostPreference_Click(object sender, EventArgs e)
        {
            // The buttons have AutoCheck off, so a click does not toggle them. This handler does
            // all checking itself, only when Host is not already selected, and only after the user
            // confirms. Cancel leaves both buttons and the preference unchanged.
            if (amT_RadioButtonHostPreference.Checked == false)
            {
                DialogResult res = MessageBox.Show(this, TXT_MSG_CHANGE_PREFERENCE_SELECTION, CAPTION_MSG_CHANGE_PREFERENCE_SELECTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (res == DialogResult.OK)
                {
                    // Both buttons are set by hand because AutoCheck is off and nothing else
                    // unchecks the other one.
                    this.amT_RadioButtonMEPreference.Checked = false;
                    this.amT_RadioButtonHostPreference.Checked = true;
                    WirelessControl.GetInstance().SetPreference(LINK_PREFERENCE.Host);
                }
            }
        }

        private void amT_RadioButtonMEPreference_Click(object sender, EventArgs e)
        {
            // Mirror of the Host handler: runs only when ME is not already checked, and applies
            // the change only after OK.
            if (amT_RadioButtonMEPreference.Checked == false)
            {
                DialogResult res = MessageBox.Show(this, TXT_MSG_CHANGE_PREFERENCE_SELECTION, CAPTION_MSG_CHANGE_PREFERENCE_SELECTION, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (res == DialogResult.OK)
                {
                    this.amT_RadioButtonMEPreference.Checked = true;
                    this.amT_RadioButtonHostPreference.Checked = false;
                    WirelessControl.GetInstance().SetPreference(LINK_PREFERENCE.ME);
                }
            }
        }

        private void WirelessConfigurationForm_Load(object sender, EventArgs e)
        {

        }

    

    }
}
