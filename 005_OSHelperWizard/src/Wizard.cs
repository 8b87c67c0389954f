/*
 * A multi-page setup wizard form that leads the user either to build a WinPE boot image (CD, USB
 * flash, PXE or one further configuration page) or to collect the answers for a Sysprep file for
 * XP/Server 2003 or Vista/7/Server 2008. Every page is created once on load and added to the
 * pPages panel, and moving between pages only hides the current page, repoints pageAtual and shows
 * the new one. NextPage and PreviousPage switch on the current page's index to choose the target,
 * and failed checks show an error box while the user stays on the same page. One action button
 * changes meaning through buttonState, and the operating system picked on the Sysprep choice page
 * is kept in SOFlag for later branching and generation. WinPE builds are handed to a WindowsPE
 * helper built with the progress and finish pages, while Sysprep results are shown on the finish
 * page as soon as the call returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;

namespace OSHelperWizard
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Top-level pages. They stay null until Wizard_Load calls AddPagesToPanel, and each
        /// receives this form and a PageIndexes value that must agree with the case label NextPage
        /// and PreviousPage use for it, because both methods match pageAtual.getIndex() against
        /// those same constants.
        /// </summary>
        private Page_Intro pageIntro;
        private Page_FunctionChoice pageFunctionChoice;
        private Page_SysprepChoice pageSysprepChoice;
        private Page_WindowsPEChoice pageWindowsPeChoice;
        private Page_WindowsPE_CDConfiguration pageWindowsPeCdConfiguration;
        private Page_WindowsPE_USBConfiguration pageWindowsPeUsbConfiguration;
        private Page_WindowsPE_ELBEFENConfiguration pageWindowsPeElbefenConfiguration;
        private Page_WindowsPE_PXEConfiguration pageWindowsPePxeConfiguration;
        private Page_Progress pageProgress;
        private Page_Finish pageFinish;

        /// <summary>
        /// XP/Server 2003 pages 01 to 13, indexed SYSPREP_WIN_XP plus their number. The forward
        /// path is not strictly linear: page 04 branches on SOFlag, page 09 continues to 11, and
        /// page 13 is only entered for Server 2003.
        /// </summary>
        private Page_Sysprep_WinXP_01 pageSysprepWinXP_01;
        private Page_Sysprep_WinXP_02 pageSysprepWinXP_02;
        private Page_Sysprep_WinXP_03 pageSysprepWinXP_03;
        private Page_Sysprep_WinXP_04 pageSysprepWinXP_04;
        private Page_Sysprep_WinXP_05 pageSysprepWinXP_05;
        private Page_Sysprep_WinXP_06 pageSysprepWinXP_06;
        private Page_Sysprep_WinXP_07 pageSysprepWinXP_07;
        private Page_Sysprep_WinXP_08 pageSysprepWinXP_08;
        private Page_Sysprep_WinXP_09 pageSysprepWinXP_09;
        private Page_Sysprep_WinXP_10 pageSysprepWinXP_10;
        private Page_Sysprep_WinXP_11 pageSysprepWinXP_11;
        private Page_Sysprep_WinXP_12 pageSysprepWinXP_12;
        private Page_Sysprep_WinXP_13 pageSysprepWinXP_13;

        /// <summary>
        /// Vista/7/Server 2008 pages 01 to 11, indexed SYSPREP_WIN_SEVEN plus their number and
        /// visited strictly in order both forward and back.
        /// </summary>
        private Page_Sysprep_WinSeven_01 pageSysprepWinSeven_01;
        private Page_Sysprep_WinSeven_02 pageSysprepWinSeven_02;
        private Page_Sysprep_WinSeven_03 pageSysprepWinSeven_03;
        private Page_Sysprep_WinSeven_04 pageSysprepWinSeven_04;
        private Page_Sysprep_WinSeven_05 pageSysprepWinSeven_05;
        private Page_Sysprep_WinSeven_06 pageSysprepWinSeven_06;
        private Page_Sysprep_WinSeven_07 pageSysprepWinSeven_07;
        private Page_Sysprep_WinSeven_08 pageSysprepWinSeven_08;
        private Page_Sysprep_WinSeven_09 pageSysprepWinSeven_09;
        private Page_Sysprep_WinSeven_10 pageSysprepWinSeven_10;
        private Page_Sysprep_WinSeven_11 pageSysprepWinSeven_11;

        /// <summary>
        /// The page now shown. Only GotoPage changes it, and it must be set before any navigation,
        /// which Wizard_Load does, because GotoPage and both navigation methods dereference it.
        /// </summary>
        private FormPage pageAtual;
        /// <summary>
        /// Text returned by the last Sysprep generation. It becomes the finish page title, and on
        /// the XP path it is also searched for "erro" to choose the finish image.
        /// </summary>
        private String result = "";
        /// <summary>
        /// Current mode of btnAction. It is written only through SetActionButtonState, so the
        /// button text and what btnAction_Click does stay in step.
        /// </summary>
        private ActionButtonState buttonState;
        private WindowsPE winPE;                // Handles the WindowsPE creation operations (CD, USB Flash, etc.)

        /// <summary>
        /// Filled from the executable's version resource in UpdateCompanyInformation. Being public,
        /// other code holding this form can read them, and MyProductName is used here as the title
        /// of one validation error box.
        /// </summary>
        public String MyProductName;
        public String MyCompanyName;

        //FLAG WINDOWS / SO
        private int SOFlag;

        /// <summary>
        /// Builds only the designer controls. The pages, the WindowsPE helper and pageAtual are set
        /// later in Wizard_Load, so no navigation may happen between construction and load.
        /// </summary>
        public Wizard()
        {
            InitializeComponent();
        }

        #region Aux
        /// <summary>
        /// Creates each page once, bound to this form and its own index, and adds all of them to
        /// pPages, so changing pages is only a matter of toggling Visible. Only the intro page is
        /// explicitly made visible here.
        /// </summary>
        private void AddPagesToPanel()
        {
            pageIntro = new Page_Intro(this, PageIndexes.INTRO);
            pageFunctionChoice = new Page_FunctionChoice(this, PageIndexes.FUNCTION_CHOICE);
            pageWindowsPeChoice = new Page_WindowsPEChoice(this, PageIndexes.WINDOWS_PE_CHOICE);
            pageWindowsPeCdConfiguration = new Page_WindowsPE_CDConfiguration(this, PageIndexes.WINDOWS_PE_CD_CONFIG);
            pageWindowsPeUsbConfiguration = new Page_WindowsPE_USBConfiguration(this, PageIndexes.WINDOWS_PE_FLASH_CONFIG);
            pageWindowsPeElbefenConfiguration = new Page_WindowsPE_ELBEFENConfiguration(this, PageIndexes.WINDOWS_PE_ELBEFEN_CONFIG);
            pageProgress = new Page_Progress(this, PageIndexes.PROGRESS);
            pageFinish = new Page_Finish(this, PageIndexes.FINISH);

            pageSysprepChoice = new Page_SysprepChoice(this, PageIndexes.SYSPREP_CHOICE);
            // Windows XP
            pageSysprepWinXP_01 = new Page_Sysprep_WinXP_01(this, PageIndexes.SYSPREP_WIN_XP + 1);
            // XP page n gets SYSPREP_WIN_XP + n, so page 05 carries SYSPREP_WIN_XP + 5. Because
            // switch case labels must be distinct constants, the compiler already rejects any
            // overlap between these offsets and the other PageIndexes values used in the same
            // switch.
            pageSysprepWinXP_02 = new Page_Sysprep_WinXP_02(this, PageIndexes.SYSPREP_WIN_XP + 2);
            pageSysprepWinXP_03 = new Page_Sysprep_WinXP_03(this, PageIndexes.SYSPREP_WIN_XP + 3);
            pageSysprepWinXP_04 = new Page_Sysprep_WinXP_04(this, PageIndexes.SYSPREP_WIN_XP + 4);
            pageSysprepWinXP_05 = new Page_Sysprep_WinXP_05(this, PageIndexes.SYSPREP_WIN_XP + 5);
            pageSysprepWinXP_06 = new Page_Sysprep_WinXP_06(this, PageIndexes.SYSPREP_WIN_XP + 6);
            pageSysprepWinXP_07 = new Page_Sysprep_WinXP_07(this, PageIndexes.SYSPREP_WIN_XP + 7);
            pageSysprepWinXP_08 = new Page_Sysprep_WinXP_08(this, PageIndexes.SYSPREP_WIN_XP + 8);
            pageSysprepWinXP_09 = new Page_Sysprep_WinXP_09(this, PageIndexes.SYSPREP_WIN_XP + 9);
            pageSysprepWinXP_10 = new Page_Sysprep_WinXP_10(this, PageIndexes.SYSPREP_WIN_XP + 10);
            pageSysprepWinXP_11 = new Page_Sysprep_WinXP_11(this, PageIndexes.SYSPREP_WIN_XP + 11);
            pageSysprepWinXP_12 = new Page_Sysprep_WinXP_12(this, PageIndexes.SYSPREP_WIN_XP + 12);
            pageSysprepWinXP_13 = new Page_Sysprep_WinXP_13(this, PageIndexes.SYSPREP_WIN_XP + 13);
            // Windows Vista/7
            pageSysprepWinSeven_01 = new Page_Sysprep_WinSeven_01(this, PageIndexes.SYSPREP_WIN_SEVEN + 1);
            // Vista/7 pages follow the same scheme with SYSPREP_WIN_SEVEN, so the last page, whose
            // Next builds the answer data, carries SYSPREP_WIN_SEVEN + 11.
            pageSysprepWinSeven_02 = new Page_Sysprep_WinSeven_02(this, PageIndexes.SYSPREP_WIN_SEVEN + 2);
            pageSysprepWinSeven_03 = new Page_Sysprep_WinSeven_03(this, PageIndexes.SYSPREP_WIN_SEVEN + 3);
            pageSysprepWinSeven_04 = new Page_Sysprep_WinSeven_04(this, PageIndexes.SYSPREP_WIN_SEVEN + 4);
            pageSysprepWinSeven_05 = new Page_Sysprep_WinSeven_05(this, PageIndexes.SYSPREP_WIN_SEVEN + 5);
            pageSysprepWinSeven_06 = new Page_Sysprep_WinSeven_06(this, PageIndexes.SYSPREP_WIN_SEVEN + 6);
            pageSysprepWinSeven_07 = new Page_Sysprep_WinSeven_07(this, PageIndexes.SYSPREP_WIN_SEVEN + 7);
            pageSysprepWinSeven_08 = new Page_Sysprep_WinSeven_08(this, PageIndexes.SYSPREP_WIN_SEVEN + 8);
            pageSysprepWinSeven_09 = new Page_Sysprep_WinSeven_09(this, PageIndexes.SYSPREP_WIN_SEVEN + 9);
            pageSysprepWinSeven_10 = new Page_Sysprep_WinSeven_10(this, PageIndexes.SYSPREP_WIN_SEVEN + 10);
            pageSysprepWinSeven_11 = new Page_Sysprep_WinSeven_11(this, PageIndexes.SYSPREP_WIN_SEVEN + 11);

            // The PXE page is created after the Sysprep pages, and its place in this sequence has
            // no effect on navigation, which works only by index and visibility.
            pageWindowsPePxeConfiguration = new Page_WindowsPE_PXEConfiguration(this, PageIndexes.WINDOWS_PE_PXE_CONFIG);

            // Add to panel
            pPages.Controls.Add(pageIntro);
            // Every page becomes a child of pPages. GotoPage relies on this and never adds or
            // removes controls afterwards, only changing which page is visible.
            pPages.Controls.Add(pageFunctionChoice);
            pPages.Controls.Add(pageWindowsPeChoice);
            pPages.Controls.Add(pageWindowsPeCdConfiguration);
            pPages.Controls.Add(pageWindowsPeUsbConfiguration);
            pPages.Controls.Add(pageWindowsPeElbefenConfiguration);
            pPages.Controls.Add(pageWindowsPePxeConfiguration);
            pPages.Controls.Add(pageProgress);
            pPages.Controls.Add(pageFinish);
            pPages.Controls.Add(pageSysprepChoice);
            // Windows XP
            pPages.Controls.Add(pageSysprepWinXP_01);
            pPages.Controls.Add(pageSysprepWinXP_02);
            pPages.Controls.Add(pageSysprepWinXP_03);
            pPages.Controls.Add(pageSysprepWinXP_04);
            pPages.Controls.Add(pageSysprepWinXP_05);
            pPages.Controls.Add(pageSysprepWinXP_06);
            pPages.Controls.Add(pageSysprepWinXP_07);
            pPages.Controls.Add(pageSysprepWinXP_08);
            pPages.Controls.Add(pageSysprepWinXP_09);
            pPages.Controls.Add(pageSysprepWinXP_10);
            pPages.Controls.Add(pageSysprepWinXP_11);
            pPages.Controls.Add(pageSysprepWinXP_12);
            pPages.Controls.Add(pageSysprepWinXP_13);
            // Windows Seven
            pPages.Controls.Add(pageSysprepWinSeven_01);
            pPages.Controls.Add(pageSysprepWinSeven_02);
            pPages.Controls.Add(pageSysprepWinSeven_03);
            pPages.Controls.Add(pageSysprepWinSeven_04);
            pPages.Controls.Add(pageSysprepWinSeven_05);
            pPages.Controls.Add(pageSysprepWinSeven_06);
            pPages.Controls.Add(pageSysprepWinSeven_07);
            pPages.Controls.Add(pageSysprepWinSeven_08);
            pPages.Controls.Add(pageSysprepWinSeven_09);
            pPages.Controls.Add(pageSysprepWinSeven_10);
            pPages.Controls.Add(pageSysprepWinSeven_11);

            // Matches pageAtual = pageIntro in Wizard_Load, so the visible page and the tracked
            // page agree from the start.
            pageIntro.Visible = true;
        }
        #endregion

        #region Controles de Eventos
        /// <summary>
        /// Load-time setup in a required order: pages must exist before WindowsPE receives
        /// pageProgress and pageFinish and before pageAtual points at pageIntro. The button is then
        /// put into Next mode so the first click reaches NextPage, and finally the company details
        /// and logo are applied.
        /// </summary>
        private void Wizard_Load(object sender, EventArgs e)
        {
            AddPagesToPanel();
            // Must follow AddPagesToPanel, otherwise the helper would receive null for both pages
            // it is given.
            winPE = new WindowsPE(this, this.pageProgress, this.pageFinish);
            pageAtual = pageIntro;
            SetActionButtonState(ActionButtonState.Next);

            // Setup texts using product name
            UpdateCompanyInformation();
        }

        /// <summary>
        /// Reads the company and product names from the running executable's version resource, then
        /// picks the header logo by comparing the company name with three fixed strings, falling
        /// back to a default logo for any other value.
        /// </summary>
        private void UpdateCompanyInformation()
        {
            // GetExecutingAssembly().Location is the file path of this assembly, and
            // FileVersionInfo.GetVersionInfo reads the version resource fields stored in that
            // file.
            System.Diagnostics.FileVersionInfo version_info = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.MyCompanyName = version_info.CompanyName;
            this.MyProductName = version_info.ProductName;

            // Equals is called on MyCompanyName itself, so this step expects the version resource
            // to supply a company name. string.Equals compares ordinally and case-sensitively, so
            // a value that differs only in case or spacing falls through to the default logo.
            if (MyCompanyName.Equals("teltaZo"))
            {
                pictureBox1.Image = OSHelperWizard.Properties.Resources.logo_elbefen_big;
            }
            else if (MyCompanyName.Equals("LAN Designers"))
            {
                pictureBox1.Image = OSHelperWizard.Properties.Resources.logo_third_big;
            }
            else if (MyCompanyName.Equals("Galnonia"))
            {
                pictureBox1.Image = OSHelperWizard.Properties.Resources.logo_galnonia_infra_big;
            }
            else
            {
                // Any company name not matched above gets this logo, replacing the image the
                // designer put into pictureBox1.
                pictureBox1.Image = OSHelperWizard.Properties.Resources.logo_lanmanager;
            }            
        }

        /// <summary>
        /// Advances from the current page according to its index. Each case either moves on,
        /// validates input and shows an error box while staying put, or starts the final work.
        /// Indexes with no case reach default and nothing happens. Many cases also set btnPrevious
        /// visibility, because nothing else in this form keeps that state in step with the page
        /// shown.
        /// </summary>
        private void NextPage()
        {
            // Dispatch is by the page's stored index, not by comparing page objects.
            int index = pageAtual.getIndex();

            switch (index)
            {
                // INTRO ##########
                case PageIndexes.INTRO:
                    // Leaving the intro makes Back available, and PreviousPage hides it again when
                    // the user returns to the intro.
                    btnPrevious.Visible = true;
                    GotoPage(pageFunctionChoice);
                    break;
                // FUNCTION CHOICE  ##########
                case PageIndexes.FUNCTION_CHOICE:
                    {
                        btnPrevious.Visible = true;
                        // Per the case comments, 0 means nothing selected, 1 WinPE and 2 Sysprep.
                        // Any other value matches no case and the wizard stays on this page
                        // without a message.
                        int selectedOption = pageFunctionChoice.getOption();

                        switch (selectedOption)
                        {
                            // No option selected
                            case 0:
                                // pageAtual is left unchanged, so after closing the box the user
                                // can make a selection and press Next again.
                                MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorSelectOptions,
                                    OSHelperWizard.Properties.Resources.strAppName, 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            // WinPE
                            case 1:
                                GotoPage(pageWindowsPeChoice);
                                break;
                            // Sysprep
                            case 2:
                                GotoPage(pageSysprepChoice);
                                break;
                        }
                    }
                    break;
                // WINDOWS PE CHOICE  ##########
                case PageIndexes.WINDOWS_PE_CHOICE:
                    {
                        btnPrevious.Visible = true;
                        int saida;
                        // Options 1 to 4 lead to the CD, USB flash, third and PXE configuration
                        // pages. 0 shows the same selection error used on the function choice
                        // page, and other values do nothing.
                        saida = (this.pageWindowsPeChoice.getOption());
                        switch (saida)
                        {
                            case 0:
                                MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorSelectOptions,
                                    OSHelperWizard.Properties.Resources.strAppName, 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case 1:
                                GotoPage(pageWindowsPeCdConfiguration);
                                // checkDrivers runs on the configuration page right after it
                                // becomes visible, once per forward entry, so going Back and
                                // forward again runs it again.
                                pageWindowsPeCdConfiguration.checkDrivers();
                                break;
                            case 2:
                                GotoPage(pageWindowsPeUsbConfiguration);
                                pageWindowsPeUsbConfiguration.checkDrivers();
                                break;
                            case 3:
                                GotoPage(pageWindowsPeElbefenConfiguration);
                                pageWindowsPeElbefenConfiguration.checkDrivers();
                                break;
                            case 4:
                                GotoPage(pageWindowsPePxeConfiguration);
                                pageWindowsPePxeConfiguration.checkDrivers();
                                break;
                        }
                    }
                    break;
                // WINDOWS PE CD CONFIGURATION ##########
                case PageIndexes.WINDOWS_PE_CD_CONFIG:
                    // Valid CD fields switch to the progress page and start the build. Back is
                    // hidden and the action button disabled first, so neither button can be used
                    // while the progress page is current. Invalid fields show an error and keep
                    // the page.
                    if (pageWindowsPeCdConfiguration.validateFields() == true)
                    {
                        btnPrevious.Visible = false;
                        btnAction.Enabled = false;
                        // Title and progress text are set before the page is shown, and
                        // setProgressText("") clears any text already there.
                        pageProgress.setTitle(OSHelperWizard.Properties.Resources.strCreatingWinPECDImage);
                        pageProgress.setProgressText("");
                        GotoPage(pageProgress);
                        // The configuration is read from the page at this moment. What follows,
                        // including reaching the finish page, is up to WindowsPE, which was given
                        // pageProgress and pageFinish in Wizard_Load.
                        this.winPE.createWinpeCD(pageWindowsPeCdConfiguration.getConfiguration());
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorEmptyFields,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                // WINDOWS PE FLASH CONFIGURATION  ##########
                case PageIndexes.WINDOWS_PE_FLASH_CONFIG:
                    if (pageWindowsPeUsbConfiguration.validateFields() == true)
                    {
                        // Before a USB build the user must confirm formatting of the location from
                        // getFlashLocation, inserted into the prompt through String.Format.
                        // Answering No leaves everything unchanged: same page, Back visible and
                        // the action button enabled.
                        if (MessageBox.Show(String.Format(OSHelperWizard.Properties.Resources.strPromptFormatUnit, pageWindowsPeUsbConfiguration.getFlashLocation()),
                            OSHelperWizard.Properties.Resources.strPromptFormatUnitTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            btnPrevious.Visible = false;
                            btnAction.Enabled = false;
                            pageProgress.setTitle(OSHelperWizard.Properties.Resources.strCreatingWinPEFlashImage);
                            pageProgress.setProgressText("");
                            GotoPage(pageProgress);
                            this.winPE.createWinpeUSB(pageWindowsPeUsbConfiguration.getConfiguration());
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorEmptyFields,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                case PageIndexes.WINDOWS_PE_ELBEFEN_CONFIG:   // ELBEFEN
                    // Same flow as the CD build, but on failure the message covers empty fields or
                    // a password mismatch, and the box title is MyProductName from the version
                    // resource instead of strAppName.
                    if (pageWindowsPeElbefenConfiguration.validateFields() == true)
                    {
                        btnPrevious.Visible = false;
                        btnAction.Enabled = false;
                        pageProgress.setTitle(OSHelperWizard.Properties.Resources.strCreatingWinPEImage);
                        pageProgress.setProgressText("");
                        GotoPage(pageProgress);
                        this.winPE.createWinpeELBEFEN(pageWindowsPeElbefenConfiguration.getConfiguration());
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorEmptyFieldOrPassMissmatch,
                            this.MyProductName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                // PROGRESS ##########
                case PageIndexes.PROGRESS:
                    // Moves from progress to finish and re-enables the action button that was
                    // disabled when the build started. Since that button was disabled, this case
                    // is reached through loadNextPage. buttonState stays Next, so the following
                    // click lands in the FINISH case.
                    btnPrevious.Visible = false;
                    btnAction.Enabled = true;
                    GotoPage(pageFinish);
                    break;
                // FINISH ##########
                case PageIndexes.FINISH:
                    // On the WinPE path the button is still in Next mode on the finish page, so
                    // its click reaches here and Environment.Exit ends the process at once with
                    // exit code 1, without closing forms normally. The Sysprep paths set Finish
                    // mode instead and end through Application.Exit in btnAction_Click.
                    Environment.Exit(1);
                    break;
                case PageIndexes.SYSPREP_CHOICE:
                    btnPrevious.Visible = true;
                    // SOFlag keeps the chosen OS for the page 04 branch and for createSysprepInf.
                    // A value matching neither group below leaves the wizard on this page.
                    SOFlag = (this.pageSysprepChoice.getOption());
                    if (SOFlag == Sysprep.WINXP || SOFlag == Sysprep.WINSERVER2003)
                    {
                        GotoPage(pageSysprepWinXP_01);
                    }
                    else if (SOFlag == Sysprep.WINSEVEN || SOFlag == Sysprep.WINVISTA || SOFlag == Sysprep.WINSERVER2008)
                    {
                        GotoPage(pageSysprepWinSeven_01);
                    }
                    break;

                // WINDOWS XP
                case PageIndexes.SYSPREP_WIN_XP + 1:
                    btnPrevious.Visible = true;
                    // The first XP page only lets the user continue when deployCabFileExist
                    // returns true. Its location is later passed as the first argument of the XP
                    // Sysprep constructor.
                    if (pageSysprepWinXP_01.deployCabFileExist())
                    {
                        GotoPage(pageSysprepWinXP_02);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorDeployCabNotFound,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 2:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_03);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 3:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_04); 
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 4:
                    btnPrevious.Visible = true;
                    // WINXP continues to page 05, while WINSERVER2003 goes through page 13 first.
                    // Example: choosing Server 2003 gives 04, 13, 05, 06. Any other SOFlag value
                    // leaves the wizard here.
                    if (SOFlag == Sysprep.WINXP)
                    {
                        GotoPage(pageSysprepWinXP_05);
                    }
                    else if (SOFlag == Sysprep.WINSERVER2003)
                    {
                        GotoPage(pageSysprepWinXP_13);
                    }
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 5:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_06);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 6:
                    btnPrevious.Visible = true;
                    // Page 06 must pass verifyPassword before page 07 is shown; on failure
                    // strErrorPasswordMismatch is shown and the page stays.
                    if (pageSysprepWinXP_06.verifyPassword() == true)
                    {
                        GotoPage(pageSysprepWinXP_07);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorPasswordMismatch,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 7:
                    btnPrevious.Visible = true;
                    // A failed domain user and password check on page 07 reuses the same password
                    // mismatch message and keeps the page.
                    if (pageSysprepWinXP_07.verifyDomainUserAndPass() == true)
                    {
                        GotoPage(pageSysprepWinXP_08);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorPasswordMismatch,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 8:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_09);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 9:
                    btnPrevious.Visible = true;
                    // Page 09 continues straight to page 11, and PreviousPage maps 11 back to 09
                    // to match.
                    GotoPage(pageSysprepWinXP_11);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 10:
                    btnPrevious.Visible = true;
                    // When page 10 is current, Next also continues to page 11.
                    GotoPage(pageSysprepWinXP_11);                              
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 11:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_12);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 12:   // XP
                    // Last XP step. Values are read straight from the page objects, which live for
                    // the whole form, then createSysprepInf(SOFlag) is called and its returned
                    // text is shown on the finish page. Arguments must stay in the constructor's
                    // parameter order: many are strings or booleans, so the compiler would not
                    // catch two of them being swapped.
                    Sysprep sysprepgeraXP;
                    sysprepgeraXP = new Sysprep(pageSysprepWinXP_01.getDeployCabLocation(),
                                                pageSysprepWinXP_02.getName(),
                                                pageSysprepWinXP_02.getOrganization(),
                                                pageSysprepWinXP_03.getTimeZoneCode(),
                                                pageSysprepWinXP_04.getProductKey(),
                                                pageSysprepWinXP_05.getComputerName(),
                                                pageSysprepWinXP_06.getAdminPass(),
                                                pageSysprepWinXP_06.getAutoLoginCount(),
                                                pageSysprepWinXP_07.getGroupName(),
                                                pageSysprepWinXP_07.getDomainName(),
                                                pageSysprepWinXP_07.getDomainUserName(),
                                                pageSysprepWinXP_07.getDomainUserPass(),
                                                pageSysprepWinXP_09.getOneCommandList(),
                                                pageSysprepWinXP_10.getCommandList(),
                                                pageSysprepWinXP_11.getIdentifySequence(),
                                                pageSysprepWinXP_13.getPerServerCount(),
                                                pageSysprepWinXP_05.getManualComputerName(),
                                                pageSysprepWinXP_06.getAutoAdminPass(),
                                                pageSysprepWinXP_06.getAutoLogin(),
                                                pageSysprepWinXP_07.getIsDomain(),
                                                pageSysprepWinXP_07.getCreateDomainAccount(),
                                                pageSysprepWinXP_08.getIsAutoRegion(),
                                                pageSysprepWinXP_12.getAutoSysprep(),
                                                pageSysprepWinXP_13.getIsPerServer());
                    
                    result = sysprepgeraXP.createSysprepInf(SOFlag);
                    // IndexOf returns -1 when "erro" is absent. Any case-sensitive occurrence, for
                    // example at index 0 of a text beginning with "erro", gives a value of 0 or
                    // more and selects image 2; otherwise image 1 is used.
                    if(result.IndexOf("erro") >= 0)//significa erro
                    {
                        this.pageFinish.setImage(2);
                    }
                    else
                    {
                        this.pageFinish.setImage(1);
                    }
                    this.pageFinish.setTitle(result);
                    btnPrevious.Visible = false;
                    // Back is hidden and the button switches to Finish, so its next click calls
                    // Application.Exit instead of NextPage.
                    this.SetActionButtonState(ActionButtonState.Finish);
                    GotoPage(pageFinish);
                    break; 
                case PageIndexes.SYSPREP_WIN_XP + 13:   // XP
                
                    // Page 13 is only entered from page 04 for Server 2003 and leads into the
                    // shared page 05.
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_05);
                    break;

                // VISTA / WIN 7                    
                case PageIndexes.SYSPREP_WIN_SEVEN + 1:
                    // Vista/7 pages advance in order, with page 06's password check as the only
                    // validation on this path.
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_02);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 2:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_03);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 3:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_04);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 4:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_05);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 5:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_06);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 6:
                    btnPrevious.Visible = true;
                    // Page 07 is only reached when page 06's verifyPassword returns true;
                    // otherwise the mismatch error is shown and the page stays.
                    if (pageSysprepWinSeven_06.verifyPassword() == true)
                    {
                        GotoPage(pageSysprepWinSeven_07);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorPasswordMismatch,
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 7:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_08);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 8:            
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_09);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 9:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_10);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 10:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_11);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 11: // VISTA / WIN 7
                    Sysprep sysprepgeraSeven;
                    // Last Vista/7 step. Arguments follow the constructor's parameters, not page
                    // order: page 10's command list comes before page 07's user list, page 01's
                    // architecture string appears midway, and one position gets a fixed false.
                    sysprepgeraSeven = new Sysprep(pageSysprepWinSeven_02.getName(),
                                                   pageSysprepWinSeven_02.getOrganization(),
                                                   pageSysprepWinSeven_03.getTimeZoneCode(),
                                                   pageSysprepWinSeven_04.getProductKey(),
                                                   pageSysprepWinSeven_05.getComputerName(),
                                                   pageSysprepWinSeven_06.getAdminName(),
                                                   pageSysprepWinSeven_06.getAdminPass(),
                                                   pageSysprepWinSeven_06.getAutoLoginCount(),
                                                   pageSysprepWinSeven_07.getGroupName(),
                                                   pageSysprepWinSeven_07.getDomainName(),
                                                   pageSysprepWinSeven_10.getOneCommandList(),
                                                   pageSysprepWinSeven_07.getUserList(),
                                                   pageSysprepWinSeven_01.getOSArchitectureString(),
                                                   pageSysprepWinSeven_09.getLocation(),
                                                   pageSysprepWinSeven_08.getNetworkType(),
                                                   pageSysprepWinSeven_08.getSecurityActived(),
                                                   pageSysprepWinSeven_05.getManualComputerName(),
                                                   pageSysprepWinSeven_06.getAutoLogin(),
                                                   pageSysprepWinSeven_07.getIsDomain(),
                                                   pageSysprepWinSeven_11.getAutoSysprep(),
                                                   false, 
                                                   pageSysprepWinSeven_04.getRearmWindows(),
                                                   pageSysprepWinSeven_04.getAutoActivateWindows(),
                                                   pageSysprepWinSeven_06.getCopyProfile()
                                                   );
                    result = sysprepgeraSeven.createSysprepInf(SOFlag);
                    // On this path only the finish title is set from the result; no finish image
                    // is chosen.
                    this.pageFinish.setTitle(result);
                    btnPrevious.Visible = false;
                    this.SetActionButtonState(ActionButtonState.Finish);
                    GotoPage(pageFinish);
                    break;
                // Windows PXE                    
                case PageIndexes.WINDOWS_PE_PXE_CONFIG:
                    // PXE follows the CD pattern: on valid fields the buttons are locked, the
                    // progress page is shown and the build is handed to WindowsPE; otherwise an
                    // error is shown and the page stays.
                    if (pageWindowsPePxeConfiguration.validateFields() == true)
                    {
                        btnPrevious.Visible = false;
                        btnAction.Enabled = false;
                        pageProgress.setTitle(OSHelperWizard.Properties.Resources.strCreatingWinPEPXEImage);
                        pageProgress.setProgressText("");
                        GotoPage(pageProgress);
                        this.winPE.createWinpePxe(pageWindowsPePxeConfiguration.getConfiguration());
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(OSHelperWizard.Properties.Resources.strErrorEmptyFields, 
                            OSHelperWizard.Properties.Resources.strAppName,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps each index back to the page that precedes it on the forward path. The intro,
        /// progress, finish and unknown indexes do nothing. XP page 05 always goes back to 04, and
        /// page 13 also goes back to 04.
        /// </summary>
        private void PreviousPage()
        {
            switch (pageAtual.getIndex())
            {
                // FUNCTION CHOICE ##########
                case PageIndexes.FUNCTION_CHOICE:
                    // Back is hidden on return to the intro because the intro has no page before
                    // it.
                    btnPrevious.Visible = false;
                    GotoPage(pageIntro);
                    break;
                // WINDOWS PE CHOICE ##########
                case PageIndexes.WINDOWS_PE_CHOICE:
                    btnPrevious.Visible = true;
                    GotoPage(pageFunctionChoice);
                    break;
                // WINDOWS_PE_CD_CONFIG, WINDOWS_PE_FLASH_CONFIG, WINDOWS_PE_ELBEFEN_CONFIG ##########
                case PageIndexes.WINDOWS_PE_CD_CONFIG:
                // CD, USB and the third configuration page all return to the WinPE choice page;
                // PXE does the same in its own case further down.
                case PageIndexes.WINDOWS_PE_FLASH_CONFIG:
                case PageIndexes.WINDOWS_PE_ELBEFEN_CONFIG:
                    btnPrevious.Visible = true;
                    GotoPage(pageWindowsPeChoice);
                    break;
                case PageIndexes.SYSPREP_CHOICE:
                    btnPrevious.Visible = true;
                    GotoPage(pageFunctionChoice);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 1:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepChoice);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 2:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_01);                    
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 3:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_02);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 4:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_03);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 5:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_04);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 6:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_05);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 7:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_06);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 8:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_07);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 9:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_08);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 10:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_09);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 11:
                    btnPrevious.Visible = true;
                    // Page 11 goes back to 09, mirroring the forward step from 09 to 11.
                    GotoPage(pageSysprepWinXP_09);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 12:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinXP_11);
                    break;
                case PageIndexes.SYSPREP_WIN_XP + 13:
                    btnPrevious.Visible = true;
                    // Page 13 goes back to 04, the page that branched to it.
                    GotoPage(pageSysprepWinXP_04);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 1:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepChoice);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 2:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_01);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 3:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_02);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 4:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_03);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 5:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_04);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 6:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_05);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 7:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_06);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 8:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_07);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 9:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_08);
                    break;
                case PageIndexes.SYSPREP_WIN_SEVEN + 10:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_09);
                    break;                    
                case PageIndexes.SYSPREP_WIN_SEVEN + 11:
                    btnPrevious.Visible = true;
                    GotoPage(pageSysprepWinSeven_10);
                    break;                        
                case PageIndexes.WINDOWS_PE_PXE_CONFIG: //PXE
                    btnPrevious.Visible = true;
                    GotoPage(this.pageWindowsPeChoice);
                    break;
                // No backward step exists from progress or finish, and Back is already hidden when
                // either page is reached.
                case PageIndexes.PROGRESS:
                case PageIndexes.FINISH:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Whether anything moves depends on PreviousPage's case for the current index.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            PreviousPage();
        }

        /// <summary>
        /// The click's meaning comes from buttonState: Next advances, Cancel closes this form, and
        /// Finish calls Application.Exit.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            switch (this.buttonState)
            {
                case ActionButtonState.Next:
                    NextPage();
                    break;
                case ActionButtonState.Cancel:
                    this.Close();
                    break;
                case ActionButtonState.Finish:
                    Application.Exit();
                    break;
            }
        }

        /// <summary>
        /// Public so other code holding the form can change the button mode. Text comes from string
        /// resources, and a state not listed here is still stored but keeps the previous text.
        /// </summary>
        public void SetActionButtonState(ActionButtonState state)
        {
            switch (state)
            {
                case ActionButtonState.Next:
                    btnAction.Text = OSHelperWizard.Properties.Resources.strNext;
                    break;
                case ActionButtonState.Cancel:
                    btnAction.Text = OSHelperWizard.Properties.Resources.strCancel;
                    break;
                case ActionButtonState.Finish:
                    btnAction.Text = OSHelperWizard.Properties.Resources.strFinish;
                    break;
            }
            buttonState = state;
        }

        /// <summary>
        /// Hides the current page, repoints pageAtual and shows the new one. Passing the current
        /// page again leaves it visible, because showing happens last.
        /// </summary>
        private void GotoPage(FormPage page)
        {
            pageAtual.Visible = false;
            pageAtual = page;
            pageAtual.Visible = true;
        }


        #endregion

        private void Wizard_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Public route into NextPage for code outside this form. Called while the progress page is
        /// current, it moves to finish and re-enables the action button. It must not run before
        /// Wizard_Load, because pageAtual is still null then.
        /// </summary>
        public void loadNextPage()
        {
            this.NextPage();
        }

    }
}
