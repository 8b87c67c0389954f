using System;

namespace OSHelperWizard
{
    /// <summary>
    /// Time zone, as the Windows time zone name.
    /// </summary>
    public partial class Page_Sysprep_WinSeven_03 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinSeven_03(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            for (int i = 0; i < Page_Sysprep_WinXP_03.TimeZones.GetLength(0); i++)
            {
                cbTimeZone.Items.Add(Page_Sysprep_WinXP_03.TimeZones[i, 0]);
            }
            cbTimeZone.SelectedIndex = 10;
        }

        /// <summary>
        /// The Windows name of the chosen time zone.
        /// </summary>
        public String getTimeZoneCode()
        {
            return Page_Sysprep_WinXP_03.TimeZones[cbTimeZone.SelectedIndex, 2];
        }
    }
}
