/*
 * Builds an unattended-setup answer file for the Windows sysprep tool from wizard settings, and
 * can run sysprep with it. A caller picks one of two constructors, one for XP and Server 2003 or
 * one for later systems, to fill the shared private fields, then calls createSysprepInf with an OS
 * code. Codes 1 and 2 lead to sysprepWinXP, which expands the tools from a cab into C:\Sysprep and
 * writes an INI-style sysprep.inf there. Codes 3 to 5 lead to sysprepWinSeven, which writes an XML
 * answer file into the user's temp folder. Either writer then launches sysprep and judges success
 * by scanning its output text, or returns a message saying the file is ready.
 */
using System;
using System.Text;
using System.IO;
using System.Security;
using System.Windows.Forms;

namespace OSHelperWizard
{
    /// <summary>
    /// Holds one set of answer-file settings. The public constants are the OS codes
    /// createSysprepInf accepts: XP and Server 2003 share the INF writer, and the three later codes
    /// share the XML writer, which adds two server components only for WINSERVER2008.
    /// </summary>
    class Sysprep
    {
        // Constants
        public const int WINXP = 1;
        public const int WINSERVER2003 = 2;
        public const int WINVISTA = 3;
        public const int WINSEVEN = 4;
        public const int WINSERVER2008 = 5;
        /// <summary>
        /// Settings are kept as the strings the wizard supplies and are mostly concatenated into
        /// the output unchanged. A product key of "----" means no key was given. In the INF, an
        /// empty time zone, identify sequence or computer name means the matching line is left out.
        /// </summary>
        private String _deployCabLocation, _name, _organization, _timeZoneCode, _productKey,
            _computerName, _adminPass, _autoLoginCount, _groupName, _domainName, _domainUser, _domainPass,
            _identifySequence, _perServerCount, _architecture, _inputLocation, _adminName, _networkLocation;
        /// <summary>
        /// _oneTimeCommands becomes the run-once or first-logon command list. Both writers read its
        /// Length, so it has to be an array, possibly empty, rather than null.
        /// </summary>
        private String[] _oneTimeCommands, _commands;
        /// <summary>
        /// Each row is one user with four columns, which the XML writer reads as 0 name, 1
        /// password, 2 group and 3 display name.
        /// </summary>
        private String[,] _userList;
        /// <summary>
        /// Written verbatim into the OOBE ProtectYourPC element, so it must already hold the exact
        /// text that element takes.
        /// </summary>
        private String _protectYourPC;
        /// <summary>
        /// Only the XP constructor sets _autoAdminPass, _autoRegion and _createDomainAccount, and
        /// only the later constructor sets _skipRearm, _autoActivation and _copyProfile, so each of
        /// these stays false under the other constructor.
        /// </summary>
        private bool _manualComputerName,
             _autoAdminPass,
             _autoLogin,
             _domain,
             _createDomainAccount,
             _autoRegion,
             _autoExecuteSysprep,
             _isPerServer,
             _skipRearm,
             _autoActivation,
             _copyProfile;

        /// <summary>
        /// XP and 2003 Constructor
        /// </summary>
        /// <param name="deployCabLocation"></param>
        /// <param name="name"></param>
        /// <param name="organization"></param>
        /// <param name="timeZoneCode"></param>
        /// <param name="productKey"></param>
        /// <param name="computerName"></param>
        /// <param name="adminPass"></param>
        /// <param name="autoLoginCount"></param>
        /// <param name="groupName"></param>
        /// <param name="domainName"></param>
        /// <param name="domainUser"></param>
        /// <param name="domainPass"></param>
        /// <param name="oneTimeCommands"></param>
        /// <param name="commands"></param>
        /// <param name="identifySequence"></param>
        /// <param name="perServerCount"></param>
        /// <param name="manualComputerName"></param>
        /// <param name="autoAdminPass"></param>
        /// <param name="autoLogin"></param>
        /// <param name="domain"></param>
        /// <param name="createDomainAccount"></param>
        /// <param name="autoRegion"></param>
        /// <param name="autoExecuteSysprep"></param>
        /// <param name="isPerServer"></param>
        public Sysprep(String deployCabLocation, String name, String organization,
            String timeZoneCode, String productKey, String computerName, String adminPass, String autoLoginCount,
            String groupName, String domainName, String domainUser, String domainPass,
            String[] oneTimeCommands, String[] commands, String identifySequence,
            String perServerCount, bool manualComputerName, bool autoAdminPass, bool autoLogin,
            bool domain, bool createDomainAccount, bool autoRegion, bool autoExecuteSysprep, bool isPerServer)
        {
            // Sets every field sysprepWinXP reads. The later-OS fields such as _architecture,
            // _adminName and _userList stay null, so an object built this way suits codes 1 and 2.
            this._deployCabLocation = deployCabLocation;
            this._name = name;
            this._organization = organization;
            this._timeZoneCode = timeZoneCode;
            this._productKey = productKey;
            this._computerName = computerName;
            this._adminPass = adminPass;
            this._autoLoginCount = autoLoginCount;
            this._groupName = groupName;
            this._domainName = domainName;
            this._domainUser = domainUser;
            this._domainPass = domainPass;
            this._oneTimeCommands = oneTimeCommands;
            this._commands = commands;
            this._identifySequence = identifySequence;
            this._manualComputerName = manualComputerName;
            this._autoAdminPass = autoAdminPass;
            this._autoLogin = autoLogin;
            this._domain = domain;
            this._createDomainAccount = createDomainAccount;
            this._autoRegion = autoRegion;
            this._autoExecuteSysprep = autoExecuteSysprep;
            this._isPerServer = isPerServer;
            this._perServerCount = perServerCount;
        }


        /// <summary>
        /// Constructor for Vista and up. AB-537
        /// </summary>
        /// <param name="name"></param>
        /// <param name="organization"></param>
        /// <param name="timeZoneCode"></param>
        /// <param name="productKey"></param>
        /// <param name="computerName"></param>
        /// <param name="adminName"></param>
        /// <param name="adminPass"></param>
        /// <param name="autoLoginCount"></param>
        /// <param name="groupName"></param>
        /// <param name="domainName"></param>
        /// <param name="oneTimeCommands"></param>
        /// <param name="userList"></param>
        /// <param name="architecture"></param>
        /// <param name="inputLocation"></param>
        /// <param name="networkLocation"></param>
        /// <param name="protectYourPC"></param>
        /// <param name="manualComputerName"></param>
        /// <param name="autoLogin"></param>
        /// <param name="domain"></param>
        /// <param name="autoExecuteSysprep"></param>
        /// <param name="isPerServer"></param>
        /// <param name="skipRearm"></param>
        /// <param name="autoActivation"></param>
        /// <param name="copyProfile"></param>
        public Sysprep(String name, String organization,
            String timeZoneCode, String productKey, String computerName, String adminName, String adminPass, String autoLoginCount,
            String groupName, String domainName,
            String[] oneTimeCommands, String[,] userList, String architecture, String inputLocation, String networkLocation,
            String protectYourPC, bool manualComputerName, bool autoLogin, bool domain, bool autoExecuteSysprep, bool isPerServer, bool skipRearm, bool autoActivation, bool copyProfile)
        {
            // Sets every field sysprepWinSeven reads. _deployCabLocation, _identifySequence,
            // _domainUser and _domainPass stay null here, since the XML writer does not read them.
            this._name = name;
            this._organization = organization;
            this._timeZoneCode = timeZoneCode;
            this._productKey = productKey;
            this._computerName = computerName;
            this._adminName = adminName;
            this._adminPass = adminPass;
            this._autoLoginCount = autoLoginCount;
            this._groupName = groupName;
            this._domainName = domainName;
            this._oneTimeCommands = oneTimeCommands;
            this._userList = userList;
            this._architecture = architecture;
            this._inputLocation = inputLocation;
            this._networkLocation = networkLocation;
            this._protectYourPC = protectYourPC;
            this._manualComputerName = manualComputerName;
            this._autoLogin = autoLogin;
            this._domain = domain;
            this._autoExecuteSysprep = autoExecuteSysprep;
            this._isPerServer = isPerServer;
            this._skipRearm = skipRearm;
            this._autoActivation = autoActivation;
            this._copyProfile = copyProfile;
        }


        /// <summary>
        /// Dispatches on the OS code: 1 and 2 go to the INF writer, and 3, 4 and 5 go to the XML
        /// writer. The code is passed on so each writer can add its server-only parts. Any other
        /// value returns an empty string and writes nothing.
        /// </summary>
        public String createSysprepInf(int SOType)
        {
            switch (SOType)
            {
                case (WINXP):
                    return sysprepWinXP(SOType);
                case (WINSERVER2003):
                    return sysprepWinXP(SOType);
                case (WINVISTA):
                    return sysprepWinSeven(SOType);
                case (WINSEVEN):
                    return sysprepWinSeven(SOType);
                case (WINSERVER2008):
                    return sysprepWinSeven(SOType);
                default:
                    return "";
            }
        }

        /// <summary>
        /// For windows xp and windows server 2003
        /// </summary>
        /// <returns></returns>
        public String sysprepWinXP(int SOType)
        {
            // error records a failed step. Once it is set, the INF may still be written, but the
            // method ends with the completion-error message instead of running sysprep.
            bool error = false;
            String output = "";

            // The log is recreated in the working directory on each call. File.Delete does nothing
            // when the file is absent, so a first run does not fail here.
            File.Delete("OSHelperWizard.log");
            TextWriter logger = new StreamWriter("OSHelperWizard.log");
            // Create a sysprep directory if necessary
            try
            {
                // Both folders are created through FolderUtils.Local. CreateDirectory does not
                // fail when a folder already exists, so repeat runs reuse the folders.
                Directory.CreateDirectory(FolderUtils.Local("C:\\Sysprep"));
                Directory.CreateDirectory(FolderUtils.Local("C:\\Sysprep\\i386"));
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                logger.WriteLine("DirectoryNotFoundException: " + e.ToString());
                error = true;
            }
            catch (System.IO.IOException e)
            {
                logger.WriteLine("IOException: " + e.ToString());
                error = true;
            }
            catch (System.UnauthorizedAccessException e)
            {
                logger.WriteLine("UnauthorizedAccessException: " + e.ToString());
                error = true;
            }
            catch (System.NotSupportedException e)
            {
                logger.WriteLine("NotSupportedException: " + e.ToString());
                error = true;
            }
            catch (System.Exception e)
            {
                // The handlers above differ only in their log prefix. This one catches any other
                // exception, so every failure is logged and sets error.
                logger.WriteLine("Exception: " + e.ToString());
                error = true;
            }
            // Without its folder there is nowhere to write the INF.
            if (error)
            {
                logger.Close();
                return OSHelperWizard.Properties.Resources.strSysprepCompletionError;
            }

            // Copy the sysprep tools from wherever they are, from the deploy.cab
            output = Command.executeCommand("expand \"" + (_deployCabLocation ?? "").Replace("\"", "") + "\" -F:*.* c:\\Sysprep\\");
            // Success is judged only by expand listing sysprep.exe in its output. If that name is
            // missing, the INF is still written but sysprep is not run.
            if (output.IndexOf("sysprep.exe") < 0)
            {
                error = true;
            }

            // Create a sysprep.inf file
            TextWriter tw = new StreamWriter("C:\\Sysprep\\sysprep.inf");
            // The INF goes to a fixed path and replaces any earlier sysprep.inf. Sections are
            // separated by blank lines and follow the order of the writes below.
            tw.WriteLine(";SetupMgrTag");
            tw.WriteLine("[Unattended]");
            tw.WriteLine("InstallFilesPath=C:\\sysprep\\i386");

            tw.WriteLine("");

            tw.WriteLine("[GuiUnattended]");
            if (_autoAdminPass)
            {
                // EncryptedAdminPassword=NO is written whether or not a password is given, which
                // marks any password as plain text.
                tw.WriteLine("AdminPassword=\"" + _adminPass + "\"");
            }
            tw.WriteLine("EncryptedAdminPassword=NO");
            if (_autoLogin)
            {
                tw.WriteLine("AutoLogon=Yes");
                // An empty logon count falls back to one automatic logon. Any other text is copied
                // as is, so "3" gives AutoLogonCount=3.
                if (_autoLoginCount == "")
                {
                    tw.WriteLine("AutoLogonCount=1");
                }
                else
                {
                    tw.WriteLine("AutoLogonCount=" + _autoLoginCount);
                }
            }
            if (_autoRegion)
            {
                tw.WriteLine("OEMSkipRegional=1");
            }
            else
            {
                tw.WriteLine("OEMSkipRegional=0");
            }
            // Time zone and identify sequence lines are left out when their values are empty,
            // rather than written blank.
            if (_timeZoneCode != "")
            {
                tw.WriteLine("TimeZone=" + _timeZoneCode);
            }
            if (_identifySequence != "")
            {
                tw.WriteLine("OEMDuplicatorstring=" + _identifySequence);
            }
            tw.WriteLine("");

            tw.WriteLine("[UserData]");
            // "----" is treated as no product key, so the ProductKey line is skipped.
            if (_productKey != "----")
            {
                tw.WriteLine("ProductKey=" + _productKey);
            }
            tw.WriteLine("FullName=\"" + _name + "\"");
            tw.WriteLine("OrgName=\"" + _organization + "\"");
            // With a manual name, an empty computer name writes no ComputerName line at all.
            // Without a manual name, * is written so that setup generates a name.
            if (_manualComputerName)
            {
                if (_computerName != "")
                {
                    tw.WriteLine("ComputerName=" + _computerName);
                }
            }
            else
            {
                tw.WriteLine("ComputerName=*");
            }
            tw.WriteLine("");

            // License mode applies only to the Server 2003 code. Per-server writes the typed user
            // count, so a perServerCount of "25" gives AutoUsers=25. Otherwise per-seat is
            // written.
            if (SOType == WINSERVER2003)
            {
                tw.WriteLine("[LicenseFilePrintData]");
                if (_isPerServer)
                {
                    tw.WriteLine("AutoMode=PerServer");
                    tw.WriteLine("AutoUsers=" + _perServerCount);
                }
                else
                {
                    tw.WriteLine("AutoMode=PerSeat");
                }
            }
            tw.WriteLine("");
            tw.WriteLine("[SetupMgr]");
            tw.WriteLine("DistFolder=C:\\sysprep\\i386");
            tw.WriteLine("DistShare=windist");
            tw.WriteLine("");

            // Run-once commands are numbered from zero, so two commands give Command0 and
            // Command1. Each is wrapped in quotes as typed, and an empty array leaves the section
            // out.
            if (_oneTimeCommands.Length > 0)
            {
                tw.WriteLine("[GuiRunOnce]");
                for (int i = 0; i < _oneTimeCommands.Length; i++)
                {
                    tw.WriteLine("Command" + i + "=\"" + _oneTimeCommands[i] + "\"");
                }
                tw.WriteLine("");
            }

            tw.WriteLine("[Identification]");
            // Domain membership writes JoinDomain, and adds the domain admin user and password
            // only when an account is to be created. Otherwise the machine joins the workgroup
            // named in _groupName.
            if (_domain)
            {
                tw.WriteLine("JoinDomain=" + _domainName);
                if (_createDomainAccount)
                {
                    tw.WriteLine("DomainAdmin=" + _domainUser);
                    tw.WriteLine("DomainAdminPassword=" + _domainPass);
                }
            }
            else
            {
                tw.WriteLine("JoinWorkgroup=" + _groupName);
            }

            tw.WriteLine("");
            tw.WriteLine("[Networking]");
            tw.WriteLine("InstallDefaultComponents=Yes");
            tw.WriteLine("");
            // Closing flushes the INF before sysprep may read it below.
            tw.Close();

            // Sysprep runs only when the folder and cab steps both succeeded and the user asked
            // for it. The -reseal and -shutdown switches end with the machine shutting down.
            if (!error)
            {
                if (_autoExecuteSysprep)
                {
                    output = Command.executeCommand("C:\\sysprep\\sysprep -quiet -mini -reseal -shutdown");
                    // Any "Error" or "error" in sysprep's text output counts as failure and is
                    // logged. Every return path closes the logger first, so the log file is
                    // released.
                    if (output.IndexOf("Error") >= 0 || output.IndexOf("error") >= 0)
                    {
                        logger.WriteLine(output);
                        logger.Close();
                        return OSHelperWizard.Properties.Resources.strErrorRunningSysPrep;
                    }
                    else
                    {
                        logger.Close();
                        return OSHelperWizard.Properties.Resources.strConfigFileCreatedAndWillShutdown;
                    }
                }
                else
                {
                    logger.Close();
                    // Without auto-execution, returns the resource message for a file created
                    // without running sysprep.
                    return OSHelperWizard.Properties.Resources.strConfigFileCreatedPlusCommand;
                }
            }
            else
            {
                logger.Close();
                return OSHelperWizard.Properties.Resources.strSysprepCompletionError;
            }
        }

        /// <summary>
        /// Create a sysprep for Windows 7, Windows 7 Server, Vista, Vista Server, etc. AB-537
        /// </summary>
        /// <param name="SOType"></param>
        /// <returns></returns>
        public String sysprepWinSeven(int SOType)
        {
            // The XML goes to sysprep.xml in the current user's temp folder and is overwritten on
            // each call. The same path is later passed to sysprep and shown in the success
            // message.
            String tempPath = System.IO.Path.GetTempPath();
            tempPath = System.IO.Path.Combine(tempPath, "sysprep.xml");
            TextWriter tw;
            try
            {
                // UTF8 here matches the encoding declared in the XML header written next.
                tw = new StreamWriter(tempPath, false, System.Text.Encoding.UTF8);
            }
            catch (FileNotFoundException)
            {
                // If opening fails with FileNotFoundException, the file is created and the open is
                // retried once. Any other exception propagates to the caller.
                File.Create(tempPath);
                tw = new StreamWriter(tempPath, false, System.Text.Encoding.UTF8);
            }

            tw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            tw.WriteLine("<unattend xmlns=\"urn:schemas-microsoft-com:unattend\">");

            // Start generalize section
            tw.WriteLine("<settings pass=\"generalize\">");
            // Every component tag repeats the same _architecture value as its
            // processorArchitecture, so a single value governs all components in the file.
            tw.WriteLine("<component name=\"Microsoft-Windows-Security-SPP\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // SkipRearm is always written, as 1 or 0 from the switch, never omitted.
            if (_skipRearm)
            {
                tw.WriteLine("<SkipRearm>1</SkipRearm>");
            }
            else
            {
                tw.WriteLine("<SkipRearm>0</SkipRearm>");
            }
            tw.WriteLine("</component>");
            tw.WriteLine("<component name=\"Microsoft-Windows-PnpSysprep\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // Device drivers are kept through generalize: non-present devices are not cleaned up,
            // and installed devices persist.
            tw.WriteLine("<DoNotCleanUpNonPresentDevices>false</DoNotCleanUpNonPresentDevices>");
            tw.WriteLine("<PersistAllDeviceInstalls>true</PersistAllDeviceInstalls>");
            tw.WriteLine("</component>");

            // Only the Server 2008 code adds the components that stop Server Manager and the
            // initial configuration tasks from opening at logon.
            if (SOType == WINSERVER2008)
            {
                tw.WriteLine("<component name=\"Microsoft-Windows-ServerManager-SvrMgrNc\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
                tw.WriteLine("<DoNotOpenServerManagerAtLogon>true</DoNotOpenServerManagerAtLogon>");
                tw.WriteLine("</component>");
                tw.WriteLine("<component name=\"Microsoft-Windows-OutOfBoxExperience\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
                tw.WriteLine("<DoNotOpenInitialConfigurationTasksAtLogon>true</DoNotOpenInitialConfigurationTasksAtLogon>");
                tw.WriteLine("</component>");
            }

            tw.WriteLine("</settings>");
            // End generalize section

            // Start specialize section
            tw.WriteLine("<settings pass=\"specialize\">");
            // The Deployment component is written empty and carries no settings.
            tw.WriteLine("<component name=\"Microsoft-Windows-Deployment\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            tw.WriteLine("</component>");
            tw.WriteLine("<component name=\"Microsoft-Windows-Security-SPP-UX\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // The switch is inverted: _autoActivation true writes SkipAutoActivation false, and
            // false writes true.
            if (_autoActivation)
            {
                tw.WriteLine("<SkipAutoActivation>false</SkipAutoActivation>");
            }
            else
            {
                tw.WriteLine("<SkipAutoActivation>true</SkipAutoActivation>");
            }
            tw.WriteLine("</component>");
            tw.WriteLine("<component name=\"Microsoft-Windows-Shell-Setup\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            if (_copyProfile)
            {
                tw.WriteLine("<CopyProfile>true</CopyProfile>");
            }
            else
            {
                tw.WriteLine("<CopyProfile>false</CopyProfile>");
            }
            // In this pass the registered organization and owner are fixed literals. The values
            // the user entered are written later, in the oobeSystem pass.
            tw.WriteLine("<RegisteredOrganization>Microsoft</RegisteredOrganization>");
            tw.WriteLine("<RegisteredOwner>AutoBVT</RegisteredOwner>");
            tw.WriteLine("<ShowWindowsLive>false</ShowWindowsLive>");
            // The time zone is written unescaped. A manual computer name is escaped for XML, and
            // otherwise * is written.
            tw.WriteLine("<TimeZone>" + _timeZoneCode + "</TimeZone>");
            if (_manualComputerName)
            {
                tw.WriteLine("<ComputerName>" + SecurityElement.Escape(_computerName) + "</ComputerName>");
            }
            else
            {
                tw.WriteLine("<ComputerName>*</ComputerName>");
            }
            tw.WriteLine("</component>");
            tw.WriteLine("</settings>");
            // End specialize section

            // Start oobeSystem section
            tw.WriteLine("<settings pass=\"oobeSystem\">");
            // The single _inputLocation value fills all four locale settings, so input, system,
            // interface language and user locale always match.
            tw.WriteLine("<component name=\"Microsoft-Windows-International-Core\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            tw.WriteLine("<InputLocale>" + _inputLocation + "</InputLocale>");
            tw.WriteLine("<SystemLocale>" + _inputLocation + "</SystemLocale>");
            tw.WriteLine("<UILanguage>" + _inputLocation + "</UILanguage>");
            tw.WriteLine("<UserLocale>" + _inputLocation + "</UserLocale>");
            tw.WriteLine("</component>");
            tw.WriteLine("<component name=\"Microsoft-Windows-Shell-Setup\" processorArchitecture=\"" + _architecture + "\" publicKeyToken=\"31bf3856ad364e35\" language=\"neutral\" versionScope=\"nonSxS\" xmlns:wcm=\"http://schemas.microsoft.com/WMIConfig/2002/State\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // An AutoLogon block is written whenever a product key is present, even with
            // auto-login off. Example: autoLogin false with a key gives LogonCount 1, while
            // autoLogin true uses the typed count. The overwritten _autoLoginCount stays in the
            // field for later calls.
            if (_autoLogin || _productKey != "----")
            {
                if (!_autoLogin)
                {
                    _autoLoginCount = "1"; // a single logon is enough to run the activation commands
                }
                tw.WriteLine("<AutoLogon>");
                tw.WriteLine("<Password>");
                // Logon uses the admin name and password, both escaped for XML, and the password
                // is stored as plain text in the file.
                tw.WriteLine("<Value>" + SecurityElement.Escape(_adminPass) + "</Value>");
                tw.WriteLine("<PlainText>true</PlainText>");
                tw.WriteLine("</Password>");
                tw.WriteLine("<Enabled>true</Enabled>");
                tw.WriteLine("<LogonCount>" + _autoLoginCount + "</LogonCount>");
                tw.WriteLine("<Username>" + SecurityElement.Escape(_adminName) + "</Username>");
                tw.WriteLine("</AutoLogon>");
            }
            tw.WriteLine("<FirstLogonCommands>"); //AB-503
            // commandCount holds the Order of the last command written. Each block advances it so
            // that the next block continues the sequence.
            int commandCount = 0;

            //Current application path that contains this sysprep installer.AB-503
            String exePath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            //Append the executable name.
            exePath += "\\OSHelperWizard.exe";

            //Delete OSHelperWizard after sysprep.
            commandCount++;
            // The first command, Order 1, force-deletes this wizard's executable, quietly, from
            // the folder it ran from.
            tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
            tw.WriteLine("<CommandLine>del /F /Q \"" + exePath + "\"</CommandLine>");
            tw.WriteLine("<Order>" + commandCount + "</Order>");
            tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
            tw.WriteLine("</SynchronousCommand>");


            //Always delete this user after sysprep.AB-503
            commandCount++;
            tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
            // Order 2 removes the temporary account that the LocalAccounts section below creates,
            // so that account lasts only until the first logon commands run.
            tw.WriteLine("<CommandLine>net user ElbefenTemp /del</CommandLine>");
            tw.WriteLine("<Order>" + commandCount + "</Order>");
            tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
            tw.WriteLine("</SynchronousCommand>");

            //Add activation. Incremented by two to leave commandCount as the last command executed after the user preencered ones.
            if (_productKey != "----")
            {
                // The two activation commands take the next two slots. Example: commandCount 2
                // becomes 4, so the key is installed at Order 3 and activation runs at Order 4.
                // The key is escaped for XML.
                commandCount = commandCount + 2;
                tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
                tw.WriteLine("<CommandLine>cscript //b c:\\windows\\system32\\slmgr.vbs /ipk " + SecurityElement.Escape(_productKey) + "</CommandLine>");
                tw.WriteLine("<Order>" + (commandCount - 1) + "</Order>");
                tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
                tw.WriteLine("</SynchronousCommand>");
                tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
                tw.WriteLine("<CommandLine>cscript //b c:\\windows\\system32\\slmgr.vbs /ato</CommandLine>");
                tw.WriteLine("<Order>" + commandCount + "</Order>");
                tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
                tw.WriteLine("</SynchronousCommand>");
            }

            //Add in user preenterd commands to run. AB-503
            if (_oneTimeCommands.Length > 0)
            {
                // User commands start right after the current count. With a key and two commands
                // they get Orders 5 and 6; without a key they get 3 and 4.
                for (int i = 0; i < _oneTimeCommands.Length; i++)
                {
                    tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
                    tw.WriteLine("<CommandLine>" + SecurityElement.Escape(_oneTimeCommands[i]) + "</CommandLine>");
                    tw.WriteLine("<Order>" + (i + 1 + commandCount) + "</Order>");
                    tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
                    tw.WriteLine("</SynchronousCommand>");
                }
            }
            // The count moves past the user commands in one step, so with a key and two commands
            // it reaches 6.
            commandCount = commandCount + _oneTimeCommands.Length;

            //Always add reboot to last command executed.AB-503
            commandCount++;
            // Reboot always takes the final Order. That is 7 with a key and two commands, 5 with
            // two commands and no key, and 3 with neither.
            tw.WriteLine("<SynchronousCommand wcm:action=\"add\">");
            tw.WriteLine("<CommandLine>shutdown -r</CommandLine>");
            tw.WriteLine("<Order>" + (commandCount) + "</Order>");
            tw.WriteLine("<RequiresUserInput>false</RequiresUserInput>");
            tw.WriteLine("</SynchronousCommand>");
            tw.WriteLine("</FirstLogonCommands>");
            //AB-503

            tw.WriteLine("<OOBE>");
            // NetworkLocation and ProtectYourPC are copied from their fields as given, without
            // escaping.
            tw.WriteLine("<HideEULAPage>true</HideEULAPage>");
            tw.WriteLine("<NetworkLocation>" + _networkLocation + "</NetworkLocation>");
            tw.WriteLine("<ProtectYourPC>" + _protectYourPC + "</ProtectYourPC>");
            tw.WriteLine("</OOBE>");
            tw.WriteLine("<UserAccounts>");
            tw.WriteLine("<AdministratorPassword>");
            // The built-in administrator password is the same _adminPass used for auto-logon, and
            // it is also stored as plain text.
            tw.WriteLine("<Value>" + SecurityElement.Escape(_adminPass) + "</Value>");
            tw.WriteLine("<PlainText>true</PlainText>");
            tw.WriteLine("</AdministratorPassword>");
            tw.WriteLine("<LocalAccounts>");
            // The temporary local account is always written first, as a Guests member whose
            // password, display name and name share one fixed literal. The second first-logon
            // command removes it.
            tw.WriteLine("<LocalAccount wcm:action=\"add\">");
            tw.WriteLine("<Password>");
            tw.WriteLine("<Value>ElbefenTemp</Value>");
            tw.WriteLine("<PlainText>true</PlainText>");
            tw.WriteLine("</Password>");
            tw.WriteLine("<DisplayName>ElbefenTemp</DisplayName>");
            tw.WriteLine("<Group>Guests</Group>");
            tw.WriteLine("<Name>ElbefenTemp</Name>");
            tw.WriteLine("</LocalAccount>");
            // In the domain case, LocalAccounts closes after the temporary account. The _userList
            // rows become domain accounts that use only the name and group columns, so passwords
            // and display names are not written.
            if (_domain)
            {
                tw.WriteLine("</LocalAccounts>");
                tw.WriteLine("<DomainAccounts>");
                tw.WriteLine("<DomainAccountList wcm:action=\"add\">");
                tw.WriteLine("<Domain>" + SecurityElement.Escape(_domainName) + "</Domain>");
                // Length of a two-dimensional array counts every cell, so dividing by the four
                // columns gives the row count. Example: 3 users × 4 columns = 12 cells, and 12 / 4
                // = 3 iterations.
                for (int i = 0; i < _userList.Length / 4; i++)
                {
                    tw.WriteLine("<DomainAccount wcm:action=\"add\">");
                    tw.WriteLine("<Name>" + SecurityElement.Escape(_userList[i, 0]) + "</Name>");
                    tw.WriteLine("<Group>" + SecurityElement.Escape(_userList[i, 2]) + "</Group>");
                    tw.WriteLine("</DomainAccount>");
                }
                tw.WriteLine("</DomainAccountList>");
                tw.WriteLine("</DomainAccounts>");
            }
            else
            {
                // In the workgroup case, each row becomes a local account using all four columns,
                // and LocalAccounts is closed after the loop.
                for (int i = 0; i < _userList.Length / 4; i++)
                {
                    tw.WriteLine("<LocalAccount wcm:action=\"add\">");
                    tw.WriteLine("<Password>");
                    tw.WriteLine("<Value>" + SecurityElement.Escape(_userList[i, 1]) + "</Value>");
                    tw.WriteLine("<PlainText>true</PlainText>");
                    tw.WriteLine("</Password>");
                    tw.WriteLine("<DisplayName>" + SecurityElement.Escape(_userList[i, 3]) + "</DisplayName>");
                    tw.WriteLine("<Group>" + SecurityElement.Escape(_userList[i, 2]) + "</Group>");
                    tw.WriteLine("<Name>" + SecurityElement.Escape(_userList[i, 0]) + "</Name>");
                    tw.WriteLine("</LocalAccount>");
                }
                tw.WriteLine("</LocalAccounts>");
            }
            tw.WriteLine("</UserAccounts>");
            // The user's organization and name go here, escaped, whereas the specialize pass wrote
            // fixed values. The time zone is repeated for this pass.
            tw.WriteLine("<RegisteredOrganization>" + SecurityElement.Escape(_organization) + "</RegisteredOrganization>");
            tw.WriteLine("<RegisteredOwner>" + SecurityElement.Escape(_name) + "</RegisteredOwner>");
            tw.WriteLine("<TimeZone>" + _timeZoneCode + "</TimeZone>");
            tw.WriteLine("</component>");
            tw.WriteLine("</settings>");
            // End oobeSystem section

            tw.WriteLine("</unattend>");
            // Closing flushes the file so sysprep reads the complete XML.
            tw.Close();

            if (_autoExecuteSysprep)
            {
                // Runs the system sysprep to generalize, enter OOBE and shut down, using the temp
                // file as the answer file. The path is quoted so that it may contain spaces.
                String output = Command.executeCommand("C:\\Windows\\system32\\sysprep\\sysprep /quiet /generalize /oobe /shutdown /unattend:\"" + tempPath + "\"");
                // As for XP, any "Error" or "error" in sysprep's output counts as failure.
                if (output.IndexOf("Error") >= 0 || output.IndexOf("error") >= 0)
                {
                    return OSHelperWizard.Properties.Resources.strErrorRunningSysPrep;
                }
                return OSHelperWizard.Properties.Resources.strConfigFileCreatedAndWillShutdown;
            }
            else
            {
                // Without auto-execution, the temp path is inserted into the resource message so
                // the user can find the file.
                return String.Format(OSHelperWizard.Properties.Resources.strSysprepSuccessPlusParameter,tempPath);
            }
        }
    }
}
