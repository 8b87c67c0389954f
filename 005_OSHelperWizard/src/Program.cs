/*
 * Opens the Wizard form only when the current Windows identity holds the Administrator role.
 * Otherwise it relaunches its own executable with the shell's runas verb, which requests
 * elevation, and then exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
using OSHelperWizard.Properties;

namespace OSHelperWizard
{
    static class Program
    {
        internal static bool IsAdmin()

        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            WindowsPrincipal principal = new WindowsPrincipal(identity);

            return principal.IsInRole(WindowsBuiltInRole.Administrator);

        }

        internal static void RestartElevated()

        {
            var startInfo = new ProcessStartInfo();

            // The runas verb takes effect only through shell execution, so this must stay true.
            startInfo.UseShellExecute = true;

            startInfo.WorkingDirectory = Environment.CurrentDirectory;

            startInfo.FileName = Application.ExecutablePath;

            startInfo.Verb = "runas";

            // A Win32Exception, such as when the user declines the elevation prompt, is swallowed,
            // and Application.Exit still runs.
            try

            {

                Process.Start(startInfo);

            }

            catch (Win32Exception)

            {


            }

            Application.Exit();

        }
        
        [STAThread]
        static void Main()
        {
            if (IsAdmin())
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Wizard());
            }
            else
            {
                RestartElevated();
            }
        }
    }
}
