/*
 * Runs the user-consent (opt-in) exchange for an AmtSystem in a dialog: the user requests consent,
 * types the six-digit code, and can cancel or release it. A background thread rereads
 * OptInRequired and OptInState every 200 ms into _optInRequired and _optInState under lock(this).
 * updateForm is called from the one-second refresh timer and after each action. It waits on the
 * dirty flag for a read newer than the action, then sets the labels, the picture and which buttons
 * are enabled. RequestUserConsentIfNeeded is the static entry point that opens the dialog only
 * when the required level and current state call for it.
 */
using System;
using System.Windows.Forms;
using ManageabilityStack;
using System.Globalization;
using System.Threading;
using System.Management;

namespace ManageabilityControls
{
    public partial class UserConsentRequestForm : Form
    {
        // This form is public, so we'll hide the default constructor
        private UserConsentRequestForm() : base()
        {
            // Every public constructor chains here, so the controls exist before the code below
            // touches them.
            InitializeComponent();
        }

        public UserConsentRequestForm(AmtSystem system):this(system, true)
        {
            
        }

        public UserConsentRequestForm(AmtSystem system, bool standAlone)
            : this()
        {
            this.system = system;
            if (!standAlone)
            {
                // When opened by RequestUserConsentIfNeeded, the instructions are prefixed to say
                // an action triggered the dialog.
                string existing = this.instructionsLabel.Text;
                this.instructionsLabel.Text = "You initiated an action that requires user consent.\n\n" + existing;
            }
            // Started before updateForm, because updateForm below waits until this thread's first
            // getState clears the initial dirty=true.
            this._pollingThread = new Thread(pollState);
            this._pollingThread.Name = "OptIn Poll State";
            this._pollingThread.Start(null);

            this.refreshTimer.Start();
            this.updateForm();
        }

        /// <summary>
        /// Returns true when the action may proceed: missing consent data, no required level, or a
        /// required level below the given level skip the dialog. Otherwise the dialog is shown only
        /// if consent is not already AllComplete or KVMComplete. The state is then read again, so
        /// the result reflects what happened in the dialog.
        /// </summary>
        public static bool RequestUserConsentIfNeeded(IWin32Window owner, AmtSystem system, AmtUserConsent.OptInRequiredValues level)
        {
            if (system.UserConsent == null || system.UserConsent.OptInRequired == null
                || system.UserConsent.OptInRequired < level)
            {
                return true;
            }

            if (system.UserConsent.OptInState != AmtUserConsent.OptInStates.AllComplete
                && system.UserConsent.OptInState != AmtUserConsent.OptInStates.KVMComplete)
            {
                using (UserConsentRequestForm form = new UserConsentRequestForm(system, false))
                {
                    form.ShowDialog(owner);
                }
            }
            if (system.UserConsent.OptInState != AmtUserConsent.OptInStates.AllComplete
                && system.UserConsent.OptInState != AmtUserConsent.OptInStates.KVMComplete)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the class style named CS_NOCLOSE, which in Win32 disables the window's
                // Close command; closeButton becomes the way out, and it is itself disabled while
                // a request is pending.
                cp.ClassStyle |= NativeMethods.CS_NOCLOSE;
                return cp;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Marking dirty makes updateForm wait for a poll that began after StartOptIn, so the form
        /// shows the new state rather than an older one.
        /// </summary>
        private void requestUserConsentButton_Click(object sender, EventArgs e)
        {
            this.system.UserConsent.StartOptIn();
            this.dirty = true;
            updateForm();
            timeElapsed = false;
            // Starts the dot animation and the countdown to the reboot prompt in
            // refreshTimer_Tick. closeButton is disabled here even if the poll has not yet
            // reported Requested.
            spriteCounter = 0;
            this.closeButton.Enabled = false;
        }
        private void considerReboot()
        {
            using (UserConsentReboot rebootConsent = new UserConsentReboot(system))
            {
                rebootConsent.ShowDialog(this);
            }
        }
        /// <summary>
        /// Takes the latest state snapshot and sets every control from it; while either value is
        /// still unknown it returns early and leaves the controls unchanged.
        /// </summary>
        private void updateForm()
        {
            AmtUserConsent.OptInStates? optInState = null;
            AmtUserConsent.OptInRequiredValues? optInRequired = null;

            // With the polling thread running, this spins on the UI thread, yielding its time
            // slice, until getState clears dirty; once the thread is stopped, it reads the state
            // itself.
            if (_pollingThread != null)
            {
                // wait for the polling thread to refresh the state
                while (dirty)
                {
                    Thread.Sleep(0);
                }
            }
            else
            {
                getState();
            }

            // Now read the state
            lock (this)
            {
                optInState = this._optInState;
                optInRequired = this._optInRequired;
            }

            // The single | evaluates both tests; a null in either value means no snapshot has been
            // taken yet.
            if (!optInState.HasValue | !optInRequired.HasValue)
            {
                return;
            }
            this.userConsentStateLabel.Text = lookupStateString(optInState);

            // With no consent required the picture is hidden, though the label still shows the
            // state text.
            if (optInRequired == AmtUserConsent.OptInRequiredValues.None)
            {
                this.userConsentPictureBox.Visible = false;
            }
            else
            {
                this.userConsentPictureBox.Visible = true;
                switch (optInState.GetValueOrDefault())
                {
                    case AmtUserConsent.OptInStates.NotStarted:
                        this.userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_required;
                        break;
                    case AmtUserConsent.OptInStates.Requested:
                    case AmtUserConsent.OptInStates.CodeEntered:
                        this.userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_in_progress;
                        break;
                    case AmtUserConsent.OptInStates.AllComplete:
                    case AmtUserConsent.OptInStates.KVMComplete:
                        this.userConsentPictureBox.BackgroundImage = ManageabilityControls.Properties.Resources.Consent_granted;
                        break;
                }
            }

            // Request only applies from NotStarted with consent required. Cancel is enabled in
            // every other state and turns into Release once consent is complete.
            this.requestUserConsentButton.Enabled = optInRequired != AmtUserConsent.OptInRequiredValues.None && optInState == AmtUserConsent.OptInStates.NotStarted;
            this.CancelUserConsentButton.Enabled = !(optInState == AmtUserConsent.OptInStates.NotStarted);
            if (optInState == AmtUserConsent.OptInStates.KVMComplete || optInState == AmtUserConsent.OptInStates.AllComplete)
            {
            
                // Only a UI culture equal to pt-BR gets the Portuguese captions; every other
                // culture gets English.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                {              
                    CancelUserConsentButton.Text = "Liberar";               
                }
                else
                {
                    CancelUserConsentButton.Text = "Release";               
                }
            }
            else
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                {
                    CancelUserConsentButton.Text = "Cancelar Requisição";
                }
                else
                {
                    CancelUserConsentButton.Text = "Cancel Request";
                }
            }
            // The code box and the monitor switch only apply once a code has been displayed, i.e.
            // in CodeEntered.
            this.consentCodeTextBox.Enabled = (optInState == AmtUserConsent.OptInStates.CodeEntered);

            this.switchMonitorButton.Enabled = (optInState == AmtUserConsent.OptInStates.CodeEntered);

            // Closing is blocked while a request is pending or waiting for a code.
            this.closeButton.Enabled = (optInState != AmtUserConsent.OptInStates.Requested && optInState != AmtUserConsent.OptInStates.CodeEntered);
        }

        private void consentCodeTextBox_TextChanged(object sender, EventArgs e)
        {
            // Submit is enabled only for exactly six digits, e.g. "012345" matches but "12345" and
            // "1234567" do not.
            this.submitCodeButton.Enabled = codeRegEx.IsMatch(this.consentCodeTextBox.Text);
        }

        private void CancelUserConsentButton_Click(object sender, EventArgs e)
        {
            // On failure the state is not marked dirty and the form stays as it is.
            if (!this.system.UserConsent.CancelOptIn())
            {
                MessageBox.Show(this, "Cannot release consent at this time.", "Error",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.dirty = true;
            this.consentCodeTextBox.Text = String.Empty;
            this.updateForm();
           
        }

        /// <summary>
        /// Each one-second tick advances spriteCounter while it is non-negative. From 0 to 14 it
        /// just increments. The first time it reaches 15, timeElapsed is set and the reboot dialog
        /// opens modally. After that it wraps modulo 20: 15, 16, …, 19, 0, 1, ….
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e)
        {
                if (this.spriteCounter >= 0)
                {
                    if (spriteCounter < 15 || timeElapsed == true)
                    {
                        this.spriteCounter = (this.spriteCounter + 1) % 20;
                    }
                    else
                    {
                        timeElapsed = true;

                        considerReboot();
                    }
                    
                }

            this.updateForm();
            // The appended dots number spriteCounter/2, e.g. 7 gives three dots and 19 gives nine.
            if (this._optInState == AmtUserConsent.OptInStates.Requested)
            {
                string sprites = new string('.', this.spriteCounter / 2);
                this.userConsentStateLabel.Text += sprites;
            }
        }

        private void submitCodeButton_Click(object sender, EventArgs e)
        {
            // Resets the countdown. An accepted code sets it to -1, which stops both the dots and
            // the reboot prompt; a rejected code leaves it counting from zero.
            this.spriteCounter = 0;
            uint codeNumeric = 0;
            try
            {
                // A parse failure raises FormatException, which is reported below as not a
                // six-digit number.
                codeNumeric = System.Convert.ToUInt32(this.consentCodeTextBox.Text);
            }
            catch (FormatException)
            {
                System.Windows.Forms.MessageBox.Show(this, "Code was not a six-digit number.", "Error",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!this.system.UserConsent.SendUserCode(codeNumeric))
            {
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                {
                    System.Windows.Forms.MessageBox.Show(this, "Código não aceito", "Erro",
                                                   MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, "Code not accepted.", "Error",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                this.spriteCounter = -1;
            }
            // Whether or not the code was accepted, the box is cleared and the next updateForm
            // waits for a fresh read.
            this.dirty = true;
            this.submitCodeButton.Enabled = false;
            this.consentCodeTextBox.Text = string.Empty;
            this.updateForm();
        }

        private void switchMonitorButton_Click(object sender, EventArgs e)
        {
            this.system.UserConsent.SwitchSpriteMonitor();
        }

        /// <summary>
        /// Runs until FormClosing calls Interrupt, which raises ThreadInterruptedException at the
        /// next Sleep or blocking wait and ends the thread quietly.
        /// </summary>
        private void pollState(object x)
        {
            try
            {
                while (true)
                {
                    getState();
                    Thread.Sleep(200);
                }
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                ;
            }
        }

        private void getState()
        {
            AmtUserConsent instance = this.system.UserConsent;
            // Only a read begun after a caller set dirty may clear it; an older one is published
            // and the next read clears it.
            bool fresh = this.dirty;
            AmtUserConsent.OptInRequiredValues? optInRequired = null;
            AmtUserConsent.OptInStates? optInState = null;

            // Locking on the AmtUserConsent instance keeps ClearCache and both reads together,
            // relative to any other thread locking the same instance, so the two values come from
            // one refresh.
            lock (instance)
            {
                instance.ClearCache();
                optInRequired = instance.OptInRequired;
                optInState = instance.OptInState;
            }

            // Published under lock(this), matching the read in updateForm, so the two values are
            // always taken as a pair.
            lock (this)
            {
                this._optInRequired = optInRequired;
                this._optInState = optInState;
                if (fresh) this.dirty = false;
            }
        }

        private void UserConsentRequestForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nulling the field makes any later updateForm read the state itself instead of
            // waiting on dirty.
            if (_pollingThread != null)
            {
                _pollingThread.Interrupt();
                _pollingThread = null;
            }

            if (refreshTimer.Enabled)
                refreshTimer.Stop();

        }

        /// <summary>
        /// Maps each state to a caption in the current UI culture; null or any state not listed
        /// yields an empty string.
        /// </summary>
        private static string lookupStateString(AmtUserConsent.OptInStates? state)
        {
            string rv = "";
            switch (state)
            {
                case AmtUserConsent.OptInStates.NotStarted:
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                    {
                        rv = "Pressione \"Requisitar\" para começar";
                    }
                    else
                    {
                        rv = "Press \"Request\" to begin";
                    }
                     
                    break;
                case AmtUserConsent.OptInStates.Requested:
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                    {
                        rv = "Requisitando";
                    }
                    else
                    {
                        rv = "Requesting";
                    }
                    break;
                case AmtUserConsent.OptInStates.CodeEntered:
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                    {
                        rv = "Digite abaixo o código exibido ";
                    }
                    else
                    {
                        rv = "Code displayed, enter below";
                    }
                    break;
                case AmtUserConsent.OptInStates.AllComplete:
                case AmtUserConsent.OptInStates.KVMComplete:
                    if (System.Threading.Thread.CurrentThread.CurrentUICulture.Equals(new CultureInfo("pt-br")))
                    {
                        rv = "Autorização garatida";
                    }
                    else
                    {
                        rv = "Request granted";
                    }
                    break;
            }
            return rv;
        }
    }
}
