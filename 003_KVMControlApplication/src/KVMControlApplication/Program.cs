using System;
using System.Windows.Forms;

namespace KVMControlApplication
{
    static class Program
    {
        /// <summary>
        /// The connection dialog first; on OK the remote session window, which connects once it shows.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            KVMConsoleForm kvmForm = new KVMConsoleForm(KVMConsoleForm.FormStartType.MainScreen);
            if (kvmForm.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new RemoteSessionForm());
            }
        }
    }
}
