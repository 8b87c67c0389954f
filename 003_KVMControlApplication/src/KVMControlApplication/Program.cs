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
            // Under Mono a form made on a pool thread (a result box) would install a context there
            // that the WS-Management requests then wait on; the window's thread needs none.
            WindowsFormsSynchronizationContext.AutoInstall = false;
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
