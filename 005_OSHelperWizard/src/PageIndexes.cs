namespace OSHelperWizard
{
    /// <summary>
    /// Index of each wizard page, as NextPage and PreviousPage switch on them. The sysprep pages
    /// take their base plus 1 to 13 (XP) or 1 to 11 (Vista/7), so the bases stay far apart.
    /// </summary>
    public static class PageIndexes
    {
        public const int INTRO = 1;
        public const int FUNCTION_CHOICE = 2;
        public const int WINDOWS_PE_CHOICE = 3;
        public const int WINDOWS_PE_CD_CONFIG = 4;
        public const int WINDOWS_PE_FLASH_CONFIG = 5;
        public const int WINDOWS_PE_ELBEFEN_CONFIG = 6;
        public const int WINDOWS_PE_PXE_CONFIG = 7;
        public const int PROGRESS = 8;
        public const int FINISH = 9;
        public const int SYSPREP_CHOICE = 10;
        public const int SYSPREP_WIN_XP = 100;
        public const int SYSPREP_WIN_SEVEN = 200;
    }
}
