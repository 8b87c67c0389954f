/*
 * Defines three named values, Next, Cancel and Finish, for an action button's state.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using OSHelperWizard.Properties;

namespace OSHelperWizard
{
    public enum ActionButtonState
    {
        Next,
        Cancel,
        Finish
    }
}
