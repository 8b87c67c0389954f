/*
 * Page that collects the owner name and organization; each getter returns its text box's current
 * text exactly as typed.
 */
using System;

namespace OSHelperWizard
{
    /// <summary>
    /// Owner and organization the system is registered to.
    /// </summary>
    public partial class Page_Sysprep_WinSeven_02 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_02(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// Nothing is trimmed or validated here, so any checks on the value fall to the caller.
        /// </summary>
        public String getName()
        {
            return tbName.Text;
        }

        public String getOrganization()
        {
            return tbOrganization.Text;
        }
    }
}
