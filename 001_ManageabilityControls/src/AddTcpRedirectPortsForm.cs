using System;
using System.Windows.Forms;

namespace ManageabilityControls
{
    /// <summary>
    /// Asks for a local port and the port of the managed PC that it is redirected to.
    /// </summary>
    public partial class AddTcpRedirectPortsForm : Form
    {
        public AddTcpRedirectPortsForm()
        {
            InitializeComponent();
        }

        public int LocalPort
        {
            get { return (int)localPortNumericUpDown.Value; }
            set { localPortNumericUpDown.Value = value; }
        }

        public int RemotePort
        {
            get { return (int)remotePortNumericUpDown.Value; }
            set { remotePortNumericUpDown.Value = value; }
        }
    }
}
