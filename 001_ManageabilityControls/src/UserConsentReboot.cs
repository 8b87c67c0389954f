using System;
using System.Windows.Forms;
using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// Offered while a consent request waits for its code: reboots the remote computer, or powers it up,
    /// so that the code shows on its screen.
    /// </summary>
    public partial class UserConsentReboot : Form
    {
        private AmtSystem system;

        public UserConsentReboot(AmtSystem system)
        {
            this.system = system;
            InitializeComponent();
        }

        private void rebootButton_Click(object sender, EventArgs e)
        {
            AmtRemoteControl.AmtPowerStates state;
            bool batteryPower, osLockup;
            AmtCallStatus status = system.Remote.GetSystemPowerStateEx(out state, out batteryPower, out osLockup);
            if (status == AmtCallStatus.SUCCESS)
            {
                status = (state == AmtRemoteControl.AmtPowerStates.Off) ? system.Remote.PowerUp() : system.Remote.Reset();
            }
            if (status != AmtCallStatus.SUCCESS)
            {
                MessageBox.Show(this, String.Format("The computer could not be rebooted ({0}).", status), "User Consent", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
