/*
 * Shows a drop-down of time zones built from a static table and returns the XP numeric code of the
 * one chosen. The constructor fills the list after InitializeComponent has created the combo box,
 * putting a "not set" entry before the table rows, so each list position sits one above its table
 * row, and getTimeZoneCode undoes that offset. The Windows 7 time zone page fills its list from
 * the same table without adding such an entry.
 */
using System;

namespace OSHelperWizard
{
    /// <summary>
    /// Time zone, as the XP numeric index.
    /// </summary>
    public partial class Page_Sysprep_WinXP_03 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinXP_03(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
            // Added before the loop so that it lands at index 0; any item inserted ahead of it
            // would shift every zone by one more than getTimeZoneCode subtracts.
            cbTimeZone.Items.Add("(Not set: setup asks)");
            for (int i = 0; i < TimeZones.GetLength(0); i++)
            {
                cbTimeZone.Items.Add(TimeZones[i, 0]);
            }
            // Starts on the placeholder, so the time zone stays unset unless the user picks one.
            cbTimeZone.SelectedIndex = 0;
        }

        /// <summary>
        /// Each time zone: the name shown, the XP index and the Windows time zone name.
        /// </summary>
        public static readonly String[,] TimeZones = {
            { "(GMT-12:00) International Date Line West", "000", "Dateline Standard Time" },
            { "(GMT-10:00) Hawaii", "002", "Hawaiian Standard Time" },
            { "(GMT-09:00) Alaska", "003", "Alaskan Standard Time" },
            { "(GMT-08:00) Pacific Time (US & Canada)", "004", "Pacific Standard Time" },
            { "(GMT-07:00) Mountain Time (US & Canada)", "010", "Mountain Standard Time" },
            { "(GMT-06:00) Central Time (US & Canada)", "020", "Central Standard Time" },
            { "(GMT-05:00) Eastern Time (US & Canada)", "035", "Eastern Standard Time" },
            { "(GMT-04:00) Atlantic Time (Canada)", "050", "Atlantic Standard Time" },
            { "(GMT-03:00) Brasilia", "065", "E. South America Standard Time" },
            { "(GMT-03:00) Buenos Aires", "070", "Argentina Standard Time" },
            { "(GMT) Dublin, Edinburgh, Lisbon, London", "085", "GMT Standard Time" },
            { "(GMT+01:00) Amsterdam, Berlin, Bern, Rome, Stockholm, Vienna", "110", "W. Europe Standard Time" },
            { "(GMT+01:00) Brussels, Copenhagen, Madrid, Paris", "105", "Romance Standard Time" },
            { "(GMT+02:00) Athens, Bucharest, Istanbul", "130", "GTB Standard Time" },
            { "(GMT+02:00) Cairo", "120", "Egypt Standard Time" },
            { "(GMT+03:00) Moscow, St. Petersburg, Volgograd", "145", "Russian Standard Time" },
            { "(GMT+05:30) Chennai, Kolkata, Mumbai, New Delhi", "190", "India Standard Time" },
            { "(GMT+08:00) Beijing, Chongqing, Hong Kong, Urumqi", "210", "China Standard Time" },
            { "(GMT+09:00) Osaka, Sapporo, Tokyo", "235", "Tokyo Standard Time" },
            { "(GMT+10:00) Canberra, Melbourne, Sydney", "255", "AUS Eastern Standard Time" },
            { "(GMT+12:00) Auckland, Wellington", "290", "New Zealand Standard Time" }
        };

        /// <summary>
        /// The XP index of the chosen time zone; "" leaves it out of the answer file.
        /// </summary>
        public String getTimeZoneCode()
        {
            // Index 0 gives an empty string; any other index reads table row SelectedIndex - 1, so
            // index 11 reads row 10 and returns "085".
            return cbTimeZone.SelectedIndex > 0 ? TimeZones[cbTimeZone.SelectedIndex - 1, 1] : "";
        }
    }
}
