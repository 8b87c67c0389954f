/*
 * Shows a read-only dialog of the current KVM connection settings: scaling and encoding texts come
 * from the caller, and the host, color level, authentication and encryption are read from the
 * shared Configuration instance.
 */
using System;
using System.Windows.Forms;

using Intel.Manageability.KVM;

namespace KVMControlApplication
{
    public partial class ConnectionDataForm : Form
    {
        public ConnectionDataForm(
            string scaling,
            string lastUseEncoding,
            string requestedEncoding)
        {
            // Must run first, since it creates the value labels written below.
            InitializeComponent();

            amT_LableScalingValue.Text = scaling;
            amT_LableLastUseEncodingValue.Text = lastUseEncoding;
            amT_LableRequestedEncodingValue.Text = requestedEncoding;
            amT_LableRemoteMachineValue.Text = Configuration.GetInstance().Basic.AmtHost;

            EnumObject<Configuration.COLOR_LEVEL> enumLevel = new EnumObject<Configuration.COLOR_LEVEL>(Configuration.GetInstance().RFB.ColorLevel);
            String level = enumLevel.ToString();

            amT_LableColorLevelValue.Text = level;

            // Any port mode other than redirection is shown as RFB password authentication.
            String authentication = "Senha RFB";
            if(Configuration.GetInstance().Basic.PortMode == Configuration.KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION)
            {
                authentication = "Redirecionamento";
            }
            amT_LableAuthenticationValue.Text = authentication;

            String encryption = "Sem Encriptação";
            // Both conditions must hold, so RFB port mode with TlsEnable set still shows no
            // encryption.
            if(Configuration.GetInstance().Basic.PortMode == Configuration.KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION &&
               Configuration.GetInstance().Basic.TlsEnable == true)
            {
                encryption = "TLS";
            }

            amT_LableEncryptionValue.Text = encryption;
        }
    }
}
