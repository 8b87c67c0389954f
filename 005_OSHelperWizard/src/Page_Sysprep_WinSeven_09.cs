/*
 * Builds a fixed table of language names paired with locale codes, fills the drop-down with the
 * names in table order, preselects one row, and returns the code of the chosen row through
 * getLocation. The constructor must build the table before filling the list, and fill the list
 * before choosing a row, because each step reads what the previous one produced. getLocation
 * relies on each list position matching the same table row. The table and the drop-down must
 * therefore keep the same order.
 */
using System;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinSeven_09 : FormPage
    {
        private Wizard parent;
        /// <summary>
        /// Table of 124 rows by 2 columns. Column 0 is the name shown to the user and column 1 is
        /// the code that getLocation returns. It stays null until populateLocationListList runs.
        /// </summary>
        private String[,] items;

        public Page_Sysprep_WinSeven_09(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            // InitializeComponent creates cbLocation, so the combo steps below must come after it.
            InitializeComponent();

            // The table has to exist first, because populateLocation reads items and would
            // otherwise hit a null array.
            populateLocationListList();
            populateLocation();
            // Row 94 of the table is {"Portuguese (Brasil)", "pt-br"}. Setting an index past the
            // end of the filled list throws ArgumentOutOfRangeException, so this line must stay
            // after populateLocation. The number must also change if rows are inserted before that
            // row.
            cbLocation.SelectedIndex = 94; // Portuguese (Brasil) : pt-br
        }

        /// <summary>
        /// Adds only the display names, one per row and in table order, so each combo position
        /// equals the table row index that getLocation uses. Calling it a second time would append
        /// another copy of every name.
        /// </summary>
        private void populateLocation()
        {
            // Length on a two-dimensional array counts every cell, so 124 rows by 2 columns gives
            // 248, and dividing by 2 yields the 124 rows to walk.
            for (int i = 0; i < items.Length / 2; i++)
            {
                // Only column 0 is shown here; column 1 stays in items for getLocation to read.
                cbLocation.Items.Add(items[i,0]);              
            }
        }

        /// <summary>
        /// Builds the name-to-code table that populateLocation and getLocation read. It replaces
        /// any earlier table rather than adding to it.
        /// </summary>
        private void populateLocationListList() 
        {
            // The declared size [124,2] must match the initializer exactly or the code does not
            // compile, so adding or removing a row also means changing 124. Some codes appear
            // under more than one name, such as "en", "ko", "no" and "sr", so those names return
            // the same code.
            items = new String[124,2]
            {   {"Afrikaans",                  "af"},
                {"Arabic (EAU)",              "ar-ae"},
                {"Arabic (Bahrain)",          "ar-bh"},
                {"Arabic (Argelia)",          "ar-dz"},
                {"Arabic (Egypt)",            "ar-eg"},
                {"Arabic (Iraq)",             "ar-iq"},
                {"Arabic (Jordan)",           "ar-jo"},
                {"Arabic (Kuwait)",           "ar-kw"},
                {"Arabic (Lebanon)",          "ar-lb"},
                {"Arabic (Libya)",            "ar-ly"},
                {"Arabic (Morocco)",          "ar-ma"},
                {"Arabic (Oman)",             "ar-om"},
                {"Arabic (Qatar)",            "ar-qa"},
                {"Arabic (Saudi Arabia)",     "ar-sa"},
                {"Arabic (Syria)",            "ar-sy"},
                {"Arabic (Tunisia)",          "ar-tn"},
                {"Arabic (Yemen)",            "ar-ye"},
                {"Bielorrussa",                    "be"},
                {"Bulgarian",                      "bg"},
                {"Catalão",                        "ca"},
                {"Czech",                          "cs"},
                {"Danish",                         "da"},
                {"Deutsch (Standard)",             "de"},
                {"Deutsch (Austria)",          "de-at"},
                {"Deutsch (Switzerland)",      "de-ch"},
                {"Deutsch (Liechtenstein)",    "de-li"},
                {"Deutsch (Luxembourg)",       "de-lu"},
                {"Greek",                          "el"},
                {"English (Caribbean)",            "en"},
                {"English",                        "en"},
                {"English (Australia)",        "en-au"},
                {"English (Belize)",           "en-bz"},
                {"English (Canada)",           "en-ca"},
                {"English (United Kingdom)",   "en-gb"},
                {"English (Ireland)",          "en-ie"},
                {"English (Jamaica)",          "en-jm"},
                {"English (New Zealand)",      "en-nz"},
                {"English (Trinidad)",         "en-tt"},
                {"English (United States)",    "en-us"},
                {"English (South Africa)",     "en-za"},
                {"Spanish (Spain)",                "es"},
                {"Spanish (Argentina)",        "es-ar"},
                {"Spanish (Bolivia)",          "es-bo"},
                {"Spanish (Chile)",            "es-cl"},
                {"Spanish (Colombia)",         "es-co"},
                {"Spanish (Costa Rica)",       "es-cr"},
                {"Spanish (Dominican Republic)","es-do"},
                {"Spanish (Ecuador)",          "es-ec"},
                {"Spanish (Guatemala)",        "es-gt"},
                {"Spanish (Honduras)",         "es-hn"},
                {"Spanish (Mexico)",           "es-mx"},
                {"Spanish (Nicaragua)",        "es-ni"},
                {"Spanish (Panama)",           "es-pa"},
                {"Spanish (Peru)",             "es-pe"},
                {"Spanish (Puerto Rico)",      "es-pr"},
                {"Spanish (Paraguay)",         "es-py"},
                {"Spanish (El Salvador)",      "es-sv"},
                {"Spanish (Uruguay)",          "es-uy"},
                {"Spanish (Venezuela)",        "es-ve"},
                {"Estonian",                       "et"},
                {"Basco",                          "eu"},
                {"Persian",                        "fa"},
                {"Finnish",                        "fi"},
                {"Faeroese",                       "fo"},
                {"French (Standard)",              "fr"},
                {"French (Bélgica)",           "fr-be"},
                {"French (Canada)",            "fr-ca"},
                {"French (Switzerland)",       "fr-ch"},
                {"French (Luxemburgo)",        "fr-lu"},
                {"Irish",                          "ga"},
                {"Gaelic (Scotland)",              "gd"},
                {"Hebraico",                       "he"},
                {"Hindi",                          "hi"},
                {"Croatian",                       "hr"},
                {"Hungarian",                      "hu"},
                {"Indonesian",                     "id"},
                {"Islandês",                       "is"},
                {"Italian (Standard)",             "it"},
                {"Italian (Switzerland)",      "it-ch"},
                {"Japanese",                       "ja"},
                {"Ídiche",                         "ji"},
                {"Korean",                         "ko"},
                {"Korean (Johab)",                 "ko"},
                {"Lituano",                        "lt"},
                {"Letão",                          "lv"},
                {"Macedônio (FYROM)",              "mk"},
                {"Malásia",                        "ms"},
                {"Maltês",                         "mt"},
                {"Holandês (Standard)",            "nl"},
                {"Holandês (Bélgica)",         "nl-be"},
                {"Norueguês (Nynorsk)",            "no"},
                {"Norueguês (bokmal)",             "no"},
                {"Polish",                         "pl"},
                {"Portuguese (Portugal)",          "pt"},
                {"Portuguese (Brasil)",         "pt-br"},
                {"Rhaeto-Romanico",                "rm"},
                {"Romenian",                       "ro"},
                {"Romenian (República da Moldávia)","ro-mo"},
                {"Russian",                        "ru"},
                {"Russian (República da Moldávia)","ru-mo"},
                {"Sorbian",                        "sb"},
                {"Eslovaco",                       "sk"},
                {"Esloveno",                       "sl"},
                {"Albanês",                        "sq"},
                {"Sérvio (cirílico)",               "sr"},
                {"Sérvio (latim)",                  "sr"},
                {"Sueco",                          "sv"},
                {"Sueco (Finlândia)",          "sv-fi"},
                {"Sutu",                           "sx"},
                {"Sami (Lapónia)",                 "sz"},
                {"Tailandês",                      "th"},
                {"Tswana",                         "tn"},
                {"Turco",                          "tr"},
                {"Tsonga",                         "ts"},
                {"Ucraniano",                      "uk"},
                {"Urdu",                           "ur"},
                {"Venda",                          "ve"},
                {"Vietnamita",                     "vi"},
                {"Xhosa",                          "xh"},
                {"Chinese (PRC)",               "zh-cn"},
                {"Chinese (Hong Kong SAR)",     "zh-hk"},
                {"Chinese (Singapore)",         "zh-sg"},
                {"Chinese (Taiwan)",            "zh-tw"},
                {"Zulu",                           "zu"}   };
        }

        /// <summary>
        /// Returns column 1 of the table row at the selected combo position; for example, position
        /// 94 returns "pt-br".
        /// </summary>
        public String getLocation(){
            // SelectedIndex is -1 when no entry is selected, and -1 is not a valid table row.
            if (cbLocation.SelectedIndex >= 0) 
            {
                return items[cbLocation.SelectedIndex,1];
            }  
            // With no selection the caller gets an empty string, not null.
            return "";
        }

    }
}
