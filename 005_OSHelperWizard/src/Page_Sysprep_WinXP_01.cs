using System;
using System.IO;
using System.Windows.Forms;

namespace OSHelperWizard
{
    public partial class Page_Sysprep_WinXP_01 : FormPage
    {
        private Wizard parent;

        public Page_Sysprep_WinXP_01(Wizard parent, int index)
            : base(index)
        {
            this.parent = parent;
            InitializeComponent();
        }

        /// <summary>
        /// Returns the cab file that deployCabFileExist checks: the text as typed, with the file name
        /// added to a folder.
        /// </summary>
        public String getDeployCabLocation()
        {
            String fileLocation = tbCabLocation.Text;
            // The file name counts in any casing, anywhere in the path. Any other text, including
            // an empty box, is treated as a folder and gets "\DEPLOY.CAB" appended.
            if (fileLocation.IndexOf("DEPLOY.CAB", StringComparison.OrdinalIgnoreCase) < 0)
            {
                fileLocation = fileLocation + "\\DEPLOY.CAB";
            }
            return fileLocation;
        }


        public Boolean deployCabFileExist()
        {
            return File.Exists(FolderUtils.Local(getDeployCabLocation()));
        }
    }
}
