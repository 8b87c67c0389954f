/*
 * Builds Windows PE boot media on a background thread: an ISO, a USB stick, an image carrying
 * OSdeployMCast.exe's runtime files, or a PXE boot folder with its own BCD store. Each build runs
 * ADK and DISM command-line tools as child processes and logs to OSHelperWizard.log beside the
 * executable. A public create method stores the configuration, attaches one DoWork handler and
 * starts the single shared BackgroundWorker. Steps publish text through _progressText before
 * ReportProgress, and record outcome in _error, _driver and _finishText. The completion handler
 * turns those fields into the finish page's title and image, then advances the wizard.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace OSHelperWizard
{
    /// <summary>
    /// One instance owns one BackgroundWorker, so only one build runs at a time, and all builds
    /// share the result fields below.
    /// </summary>
    public class WindowsPE
    {
        /// <summary>
        /// Receives the percentage and _progressText each time the worker reports progress.
        /// </summary>
        private Page_Progress _pageProgress;
        /// <summary>
        /// Gets its title from _finishText and an image number from _error and _driver once a build
        /// completes.
        /// </summary>
        private Page_Finish _pageFinish;
        /// <summary>
        /// Read by the CD, USB and ELBEFEN builds and by installPEDrivers; it is set by the public
        /// create method before the worker starts.
        /// </summary>
        private Configuration _configuration;
        /// <summary>
        /// Read only by the PXE build, which looks its values up by string key.
        /// </summary>
        private GenericConfiguration _genericConfiguration;
        /// <summary>
        /// Written on the worker thread just before each ReportProgress call, because
        /// ProgressChangedEventArgs carries only the number.
        /// </summary>
        private String _progressText = "";
        /// <summary>
        /// Written by a build and read once, by bwAsync_RunWorkerCompleted, as the finish page
        /// title.
        /// </summary>
        private String _finishText = "";
        /// <summary>
        /// Static, so every instance shares it. Each build sets it from its configuration, and a
        /// non-empty value then overrides the registry lookup in _WinpeFolder.
        /// </summary>
        private static string _AIKLocation;
        private Wizard _parent;
        /// <summary>
        /// Set by any failure that makes the build unusable; selects the error text and image 2 on
        /// the finish page.
        /// </summary>
        private bool _error;
        /// <summary>
        /// Set when driver injection reports "Error"; when _error is false, it selects the
        /// driver-warning text and image 3.
        /// </summary>
        private bool _driver;
        /// <summary>
        /// Reused for every build; its DoWork handler is swapped per build while the progress and
        /// completion handlers stay attached.
        /// </summary>
        private BackgroundWorker m_AsyncWorker = new BackgroundWorker();

        /// <summary>
        /// Wires the progress and completion handlers once; the build handler is attached later by
        /// whichever create method is called.
        /// </summary>
        public WindowsPE(Wizard parent, Page_Progress progress, Page_Finish finish)
        {
            this._pageProgress = progress;
            this._pageFinish = finish;
            this._parent = parent;

            // Without cancellation support, the CancelAsync call in the create methods would throw
            // InvalidOperationException.
            m_AsyncWorker.WorkerReportsProgress = true;
            m_AsyncWorker.WorkerSupportsCancellation = true;

            m_AsyncWorker.ProgressChanged += new ProgressChangedEventHandler(bwAsync_ProgressChanged);
            m_AsyncWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwAsync_RunWorkerCompleted);
        }

        /// <summary>
        /// Returns the ADK root folder with a trailing backslash, or _AIKLocation when a build has
        /// set it. The registry result is not stored, so while _AIKLocation is empty each read
        /// repeats the lookup and can show the message box again.
        /// </summary>
        public static string _WinpeFolder
        {
            get
            {
                if (!String.IsNullOrEmpty(_AIKLocation))
                {
                    return _AIKLocation;
                }

                try
                {
                    // Reads the 32-bit view of the Windows Kits key, which is where 64-bit Windows
                    // keeps it for 32-bit software.
                    using (RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows Kits\Installed Roots"))
                    {
                        if (reg == null)
                        {
                            // A missing key is turned into an exception so that it ends in the
                            // same message box as the other failures below.
                            throw new Exception();
                        }
                        String kitRoot = (String) reg.GetValue(@"KitsRoot");
                        // Falls back to KitsRoot81 when KitsRoot is absent. If both are absent,
                        // kitRoot stays null, Path.Combine throws, and the catch shows the message
                        // box.
                        if (kitRoot == null)
                        {
                            kitRoot = (String)reg.GetValue(@"KitsRoot81");
                        }
                        // For example, a root of C:\Kits\ gives C:\Kits\Assessment and Deployment
                        // Kit\.
                        return Path.Combine(kitRoot, @"Assessment and Deployment Kit\");
                    }
                }
                catch 
                {
                    MessageBox.Show(Properties.Resources.strAdkNotFound, Properties.Resources.strAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Callers then build paths on an empty root. _Dism, for example, becomes the
                // relative path Deployment Tools\x86\DISM\dism.exe.
                return "";

            }
        }

        public static string _Dism
        {
            get
            {
                // Always the x86 DISM under the ADK's Deployment Tools folder; if the root is
                // C:\Kits\Assessment and Deployment Kit\, it is C:\Kits\Assessment and Deployment
                // Kit\Deployment Tools\x86\DISM\dism.exe.
                return Path.Combine(_WinpeFolder, @"Deployment Tools\x86\DISM\dism.exe");
            }
        }
        /// <summary>
        /// Runs one command line through cmd.exe, writes its output, error text and exit code to
        /// the log between separator lines, and returns true only for exit code 0. A failure to
        /// start the process is logged, and false is returned.
        /// </summary>
        private static bool ExecuteCommand(String command, TextWriter log)
        {
            log.WriteLine("--------------------------------------------------------------------------");
            log.WriteLine("Running cmd.exe /c " + command);
            // With /s, cmd.exe strips only the outermost pair of quotes added here, so a command
            // like "a.bat" && "b.cmd" x86 "C:\dir" keeps its own inner quoting intact.
            ProcessStartInfo processStartInfo = new ProcessStartInfo("cmd.exe", Command.Arguments("/s /c \"" + command + "\""));
            processStartInfo.CreateNoWindow = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardError = true;
            processStartInfo.RedirectStandardOutput = true;

            // Stays false when Process.Start or a stream read throws, so the caller sees the same
            // result as a non-zero exit.
            bool result = false;
            try
            {
                using (Process p = Process.Start(processStartInfo))
                {
                    // stderr is read alongside stdout, so a child that fills the stderr pipe first
                    // cannot block both processes.
                    System.Threading.Tasks.Task<String> stdErrRead = p.StandardError.ReadToEndAsync();
                    // Reading stdout to its end on this thread blocks until the child closes the
                    // stream.
                    log.WriteLine(p.StandardOutput.ReadToEnd());
                    String stdErr = stdErrRead.Result;
                    if (!String.IsNullOrEmpty(stdErr))
                    {
                        log.WriteLine("Errors:");
                        log.WriteLine(stdErr);
                    }
                    // Both streams can reach EOF before the exit, so the exit is awaited first.
                    p.WaitForExit();
                    log.WriteLine(String.Format("Exit code: {0}", p.ExitCode));
                    // Only the exit code decides success; text written to stderr alone does not
                    // make the command fail.
                    result = (p.ExitCode == 0);
                }
            }
            catch (Exception ex)
            {
                log.WriteLine(ex.ToString());
            }
            log.WriteLine("--------------------------------------------------------------------------");
            return result;
        }

        /// <summary>
        /// Stores the configuration for the worker thread, which reads it through _configuration
        /// and installPEDrivers after RunWorkerAsync.
        /// </summary>
        public void createWinpeCD(Configuration configuration)
        {
            this._configuration = configuration;
            // DoWork gets this build's handler; RunWorkerCompleted removes every handler, so a
            // later call runs only its own build. When the worker is busy, the call only requests
            // cancellation and starts nothing.
            m_AsyncWorker.DoWork += new DoWorkEventHandler(bwCreateWinpeCD);
            if (m_AsyncWorker.IsBusy)
                m_AsyncWorker.CancelAsync();
            else
                m_AsyncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same start sequence as createWinpeCD; the USB build reads the target drive from the same
        /// configuration field the CD build uses for its folder.
        /// </summary>
        public void createWinpeUSB(Configuration configuration)
        {
            this._configuration = configuration;
            // As in createWinpeCD, the handler is added whatever IsBusy says; a busy run's
            // completion removes it again.
            m_AsyncWorker.DoWork += new DoWorkEventHandler(bwCreateWinpeUSB);
            if (m_AsyncWorker.IsBusy)
                m_AsyncWorker.CancelAsync();
            else
                m_AsyncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same start sequence as createWinpeCD, for the build that copies OSdeployMCast.exe's
        /// runtime files into the image.
        /// </summary>
        public void createWinpeELBEFEN(Configuration configuration)
        {
            this._configuration = configuration;
            // As in createWinpeCD, the completion removes the handler.
            m_AsyncWorker.DoWork += new DoWorkEventHandler(bwCreateWinpeELBEFEN);
            if (m_AsyncWorker.IsBusy)
                m_AsyncWorker.CancelAsync();
            else
                m_AsyncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// The only builder fed by a GenericConfiguration; its values are read by key inside
        /// bwCreateWinpePxe.
        /// </summary>
        public void createWinpePxe(GenericConfiguration configuration)
        {
            this._genericConfiguration = configuration;
            // As in createWinpeCD, the completion removes the handler.
            m_AsyncWorker.DoWork += new DoWorkEventHandler(bwCreateWinpePxe);
            if (m_AsyncWorker.IsBusy)
                m_AsyncWorker.CancelAsync();
            else
                m_AsyncWorker.RunWorkerAsync();
        }

        /// <summary>
        /// PXE build: packs helper files into a cabinet, runs copype from
        /// _AIKLocation\Tools\PETools, mounts winpe.wim with imagex, copies boot files out and
        /// deployment files in, appends the deployment script to startnet.cmd, adds drivers,
        /// commits, and writes a BCD store into buildLocation. Every failing step logs, sets _error
        /// and _finishText, closes the log and returns.
        /// </summary>
        private void bwCreateWinpePxe(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Overwrites the shared static, so later reads of _WinpeFolder and _Dism in any build
            // use this folder until it changes.
            _AIKLocation = (string)_genericConfiguration.GetConfiguration("AikLocation");
            string multicastAddress = (string)_genericConfiguration.GetConfiguration("MulticastAddress");
            string multicastPort = (string)_genericConfiguration.GetConfiguration("MulticastPort");
            string buildLocation = (string)_genericConfiguration.GetConfiguration("FilesLocation");

            // An unboxing cast; the value stored under InstallDrivers has to be a bool.
            bool drivers = (bool)_genericConfiguration.GetConfiguration("InstallDrivers");
            string drivers1 = (string)_genericConfiguration.GetConfiguration("Drivers1");
            string drivers2 = (string)_genericConfiguration.GetConfiguration("Drivers2");
            string drivers3 = (string)_genericConfiguration.GetConfiguration("Drivers3");
            // Both flags are cleared because the instance and its fields are reused from the
            // previous build.
            _error = _driver = false;

            // Each build starts a fresh log file in the executable's folder; File.Delete does
            // nothing when the file is absent.
            String logPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\OSHelperWizard.log";
            File.Delete(logPath);
            TextWriter log = new StreamWriter(logPath);
            // Missing parameters end the build at once, with the log closed.
            if (String.IsNullOrEmpty(_AIKLocation) ||
                String.IsNullOrEmpty(multicastAddress) ||
                String.IsNullOrEmpty(multicastPort) ||
                String.IsNullOrEmpty(buildLocation))
            {
                log.WriteLine("Invalid parameters for the creation of the Windows PE image for boot via PXE.");
                _error = true;
                _finishText = Properties.Resources.strSysprepErrorImage;
                log.Close();
                return;
            }

          // 0. Create cabinets
            log.WriteLine("Creating cabinet");
            // The text is set before ReportProgress, so the progress handler shows it with the
            // matching percentage.
            _progressText = "( " + Convert.ToString(0) + "% ) Creating cabinet...";
            worker.ReportProgress(0);

            // The files are taken from the executable's folder and its uftp subfolder; any missing
            // file or packing failure ends the build in the catch below.
            CabinetMaker cabinetMaker = new CabinetMaker();
            String workDir = Path.GetDirectoryName(Application.ExecutablePath);
            try
            {
                cabinetMaker.AddFile(workDir + @"\uftp\Changes.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\hidedos.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\instsrv.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\LICENSE.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\ReadMe.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\srvany.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\uftp.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\uftpd.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\uftpd_man.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\uftpproxyd.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\uftpproxyd_man.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\uftp_keymgt.exe");
                cabinetMaker.AddFile(workDir + @"\uftp\uftp_keymgt_man.txt");
                cabinetMaker.AddFile(workDir + @"\uftp\uftp_man.txt");
                cabinetMaker.AddFile(workDir + @"\HelperTools.exe");
                
                // Later steps copy DeploymentFiles.cab from the executable's folder into the image
                // and delete it at the end.
                cabinetMaker.MakeCab();
            }
            catch (Exception ex)
            {
                _finishText = "Error while creating cabinet: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            // 1. Copy PE contents to working directory
            log.WriteLine("Copying Windows PE files...");
            _progressText = "( " + Convert.ToString(10) + "% ) Copying Windows PE files...";
            worker.ReportProgress(10);

            // The tool paths below are joined with a leading backslash, so one trailing backslash
            // is dropped: C:\AIK\ becomes C:\AIK, and the result is
            // C:\AIK\Tools\PETools\copype.cmd rather than a doubled separator.
            if (_AIKLocation.EndsWith(@"\"))
            {
                _AIKLocation = _AIKLocation.Substring(0, _AIKLocation.Length - 1);
            }

            // Any earlier output folder is removed first, so copype starts without leftovers from
            // an earlier run.
            if (Directory.Exists(buildLocation))
            {
                try
                {
                    FolderUtils.DeleteDirectoryRecursive(buildLocation);
                }
                catch (Exception ex)
                {
                    _finishText = "The output folder already exists and cannot be removed: " + ex.ToString();
                    log.WriteLine(_finishText);
                    _error = true;
                    log.Close();
                    return;
                }
            }

            try
            {
                // Runs copype for x86 with the PETools folder as its working directory; the
                // throwing variant turns a failure into the catch below.
                Command.executeCommandThrowing(_AIKLocation + @"\Tools\PETools\copype.cmd", "x86 " + buildLocation, _AIKLocation + @"\Tools\PETools\");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while running copype.cmd: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            // 3. Prepare Windows PE files
            log.WriteLine("Preparing Windows PE...");
            _progressText = "( " + Convert.ToString(20) + "% ) Preparing Windows PE...";
            worker.ReportProgress(20);

            try
            {
                // The CD boot sector and the ISO tree are not needed for network boot; boot.sdi is
                // moved to the build root before the ISO folder is deleted with it.
                File.Delete(FolderUtils.Local(buildLocation + @"\etfsboot.com"));
                File.Move(FolderUtils.Local(buildLocation + @"\ISO\boot\boot.sdi"), FolderUtils.Local(buildLocation + @"\boot.sdi"));
                FolderUtils.DeleteDirectoryRecursive(buildLocation + @"\ISO");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while performing operations on Windows PE's files: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            _progressText = "( " + Convert.ToString(30) + "% ) Preparing Windows PE...";
            worker.ReportProgress(30);
            try
            {
                // Mounts image index 1 of winpe.wim read-write under buildLocation\mount; the next
                // steps work inside that folder until it is unmounted.
                Command.executeCommandThrowing(_AIKLocation + @"\Tools\x86\imagex.exe", @"/mountrw " + buildLocation + @"\winpe.wim 1 " + buildLocation + @"\mount");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while mounting Windows PE: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            _progressText = "( " + Convert.ToString(40) + "% ) Preparing Windows PE...";
            worker.ReportProgress(40);
            try
            {
                // These boot files are copied out while the image is mounted, because they are
                // read from inside the mount folder; bcdedit.exe is also run from its copy later
                // on.
                File.Copy(buildLocation + @"\mount\Windows\Boot\PXE\pxeboot.n12", buildLocation + @"\pxeboot.n12");
                File.Copy(buildLocation + @"\mount\Windows\Boot\PXE\bootmgr.exe", buildLocation + @"\bootmgr.exe");
                File.Copy(buildLocation + @"\mount\Windows\System32\bcdedit.exe", buildLocation + @"\bcdedit.exe");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while performing operations on Windows PE's files: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            try
            {
                // Places the cabinet in the image's System32 folder, so it is available inside the
                // booted Windows PE.
                File.Copy(workDir + "\\DeploymentFiles.cab", buildLocation + "\\mount\\Windows\\System32\\DeploymentFiles.cab");
            }
            catch (Exception ex)
            {
                _finishText = "Error copying DeploymentFiles cabinet: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            try
            {
                // Copies imagex.exe from the kit into the image so it can be run inside the booted
                // Windows PE.
                File.Copy(_AIKLocation + @"\Tools\x86\imagex.exe", buildLocation + @"\mount\Windows\System32\imagex.exe");
            }
            catch (Exception ex)
            {
                _finishText = "Error copying imagex: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            String startDeploymentTemplate = "";
            try
            {
                startDeploymentTemplate = File.ReadAllText(Path.GetDirectoryName(Application.ExecutablePath) + "\\StartDeploymentTemplate.cmd");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while reading deployment template file: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            // An empty template counts as a failure, just as a failed read does.
            if (String.IsNullOrEmpty(startDeploymentTemplate))
            {
                _finishText = "Could not read the template file named StartDeployment";
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            String startDeployment = startDeploymentTemplate.Replace("{0}", multicastAddress);
            startDeployment = startDeployment.Replace("{1}", multicastPort);
                        
            try
            {
                // startnet.cmd is the script Windows PE runs at startup, so the appended commands
                // run on each network boot.
                File.AppendAllText(buildLocation + @"\mount\Windows\System32\startnet.cmd", startDeployment);
            }
            catch
            {
                _finishText = "Error appending to startup script.";
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            // 4. Install drivers
            if (drivers)
            {
                // Each of up to three driver folders is tried only when non-empty; failures set
                // _driver but never end the build.
                _progressText = "( " + Convert.ToString(50) + "% ) Installing drivers...";
                worker.ReportProgress(50);
                log.WriteLine("Installing drivers...");
                if (!String.IsNullOrEmpty(drivers1))
                {
                    // DISM is called by name and found on the search path. The image and driver
                    // paths are not quoted, so they must not contain spaces.
                    string drivers1FinishText = Command.executeCommand("DISM.exe", "/image:" + buildLocation + "\\mount /Add-Driver /driver:" + drivers1 + "\\ /recurse");
                    // A result holding "Error" counts as a driver failure; only a result without
                    // it, but holding "Exception", leads to the peimg retry.
                    if (drivers1FinishText.IndexOf("Error") >= 0)
                    {
                        _driver = true;
                    }
                    else if (drivers1FinishText.IndexOf("Exception") >= 0)
                    {
                        // DISM failed to run, fall back to peimg
                        drivers1FinishText = Command.executeCommand("peimg", "/inf=" + drivers1 + "\\*.inf " + buildLocation + "\\mount\\windows");
                        if (drivers1FinishText.IndexOf("Error") >= 0)
                        {
                            _driver = true;
                        }
                    }
                    // The log receives the peimg output when the fallback ran, otherwise the DISM
                    // output.
                    log.WriteLine(drivers1FinishText);
                }
                // Same handling as the first driver folder.
                if (!String.IsNullOrEmpty(drivers2))
                {
                    string drivers2FinishText = Command.executeCommand("DISM.exe", "/image:" + buildLocation + "\\mount /Add-Driver /driver:" + drivers2 + "\\ /recurse");
                    if (drivers2FinishText.IndexOf("Error") >= 0)
                    {
                        _driver = true;
                    }
                    else if (drivers2FinishText.IndexOf("Exception") >= 0)
                    {
                        // DISM failed to run, fall back to peimg
                        drivers2FinishText = Command.executeCommand("peimg", "/inf=" + drivers2 + "\\*.inf " + buildLocation + "\\mount\\windows");
                        if (drivers2FinishText.IndexOf("Error") >= 0)
                        {
                            _driver = true;
                        }
                    }
                    log.WriteLine(drivers2FinishText);
                }
                // Same handling as the first driver folder.
                if (!String.IsNullOrEmpty(drivers3))
                {
                    string drivers3FinishText = Command.executeCommand("DISM.exe", "/image:" + buildLocation + "\\mount /Add-Driver /driver:" + drivers3 + "\\ /recurse");
                    if (drivers3FinishText.IndexOf("Error") >= 0)
                    {
                        _driver = true;
                    }
                    else if (drivers3FinishText.IndexOf("Exception") >= 0)
                    {
                        // DISM failed to run, fall back to peimg
                        drivers3FinishText = Command.executeCommand("peimg", "/inf=" + drivers3 + "\\*.inf " + buildLocation + "\\mount\\windows");
                        if (drivers3FinishText.IndexOf("Error") >= 0)
                        {
                            _driver = true;
                        }
                    }
                    log.WriteLine(drivers3FinishText);
                }

            }
            // 5. Umount
            _progressText = "( " + Convert.ToString(60) + "% ) Preparing Windows PE...";
            worker.ReportProgress(60);
            try
            {
                // Commits the changes, so the startnet.cmd edit, the added files and any drivers
                // are saved into winpe.wim.
                Command.executeCommandThrowing(_AIKLocation + @"\Tools\x86\imagex.exe", "/unmount /commit " + buildLocation + @"\mount");
            }
            catch (Exception ex)
            {
                _finishText = "Exception while mounting Windows PE: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            // 6. Create Boot Configuration Data Store
            log.WriteLine("Creating BCD store...");
            _progressText = "( " + Convert.ToString(80) + "% ) Creating BCD store...";
            worker.ReportProgress(80);
            try
            {
                String bcd = buildLocation + @"\BCD";
                // Builds a new store file named BCD in the build root with the bcdedit.exe taken
                // from the image.
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-createstore " + bcd);

                // The {ramdiskoptions} object says where the ramdisk's SDI file is; the osloader
                // entry below refers to it in its device settings.
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -create {ramdiskoptions} -d \"Ramdisk options\"");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set {ramdiskoptions} ramdisksdidevice boot");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set {ramdiskoptions} ramdisksdipath \\Boot\\boot.sdi");

                // for /f with tokens=3 echoes the third word of each line bcdedit prints on
                // creation, which carries the new entry's identifier in braces.
                String entryCode = Command.executeCommand("for /f \"tokens=3\" %a in ('" + buildLocation + @"\bcdedit.exe -store " + bcd + " -create -D \"Windows PE\" -application osloader') do echo %a");
                // Takes the 38 characters after the first line break followed by "{": 32 hex
                // digits, 4 hyphens and 2 braces. If the output is too short for that range,
                // Substring throws and the catch reports a BCD failure.
                String bootEntry = entryCode.Substring(entryCode.IndexOf("\r\n{") + 2, 38);

                // Makes the new entry a Windows PE loader whose system and OS device is winpe.wim,
                // loaded as a ramdisk from \Boot on the boot device.
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set " + bootEntry + " systemroot \\Windows");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set " + bootEntry + " detecthal Yes");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set " + bootEntry + " winpe Yes");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set " + bootEntry + " osdevice ramdisk=[boot]\\Boot\\winpe.wim,{ramdiskoptions}");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set " + bootEntry + " device ramdisk=[boot]\\Boot\\winpe.wim,{ramdiskoptions}");

                // The boot manager shows the new entry as its only choice and waits 30 seconds.
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -create {bootmgr} -d \"Windows Boot Manager\"");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set {bootmgr} timeout 30");
                Command.executeCommandThrowing(buildLocation + @"\bcdedit.exe", "-store " + bcd + " -set {bootmgr} displayorder " + bootEntry);

                // The copied bcdedit.exe is needed only to build the store, so it is removed from
                // the output.
                File.Delete(FolderUtils.Local(buildLocation + @"\bcdedit.exe"));
            }
            catch (Exception ex)
            {
                _finishText = "Exception while creating BCD store: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }
            try
            {
                // Removes the cabinet made at the start and the now-empty mount folder, leaving
                // only the boot files in buildLocation.
                File.Delete(FolderUtils.Local(workDir + @"\DeploymentFiles.cab"));
                FolderUtils.DeleteDirectoryRecursive(buildLocation + @"\mount");
            }
            catch (Exception ex)
            {
                _finishText = "Error cleaning up unnecessary files and folders: " + ex.ToString();
                log.WriteLine(_finishText);
                _error = true;
                log.Close();
                return;
            }

            // Every failure returns early, so _error is false here.
            if (_error)
            {
                _finishText = Properties.Resources.strSysprepErrorImage;
            }
            else if (_driver)
            {
                _finishText = Properties.Resources.strSysprepSuccessDriverError;
            }
            else
            {
                // The resource is formatted with the output folder as argument {0}.
                _finishText = String.Format(Properties.Resources.strImagePXESuccess, buildLocation);
            }
            _progressText = "( " + Convert.ToString(100) + "% ) Installation successful!";
            worker.ReportProgress(100);
            // Keeps the 100% state on screen before the completion handler loads the next page.
            System.Threading.Thread.Sleep(2500);
            log.WriteLine();
            log.Close();
        }
        /// <summary>
        /// Records a failure that ends the build: sets _error, writes the message to the log,
        /// closes the log and reports 100%. The writer cannot be used after this, so callers only
        /// return.
        /// </summary>
        private void reportFatalFailure(BackgroundWorker bwAsync, TextWriter tw, string message)
        {
            _error = true;
            _progressText = message;
            tw.WriteLine(message);
            tw.Close();
            bwAsync.ReportProgress(100);
        }
        /// <summary>
        /// Recreates location\winpe with copype for x86, using the ADK root from _WinpeFolder.
        /// Returns true on success; on failure it calls reportFatalFailure, which also closes the
        /// log.
        /// </summary>
        private bool copyPE(BackgroundWorker bwAsync, string location, TextWriter tw)
        {
            string ADKDeploymentEnvironmentLocation = _WinpeFolder;
            string winpeLocation = Path.Combine(location, @"winpe");

            _progressText = "( 5% ) Copying WinPE...";
            bwAsync.ReportProgress(5);

            tw.WriteLine("Copying WinPE...");
            try
            {
                // Any earlier copy is removed first; errors are ignored, which covers a folder
                // that does not exist yet.
                System.IO.Directory.Delete(winpeLocation, true);
            }
            catch { }


            // The result has the form "<root>\Deployment Tools\DandISetEnv.bat" && "<root>\Windows
            // Preinstallation Environment\copype.cmd" x86 "<location>\winpe", so copype runs in
            // the same cmd.exe, and only if DandISetEnv.bat succeeds.
            string winpeCommand = "\"" + Path.Combine(ADKDeploymentEnvironmentLocation, @"Deployment Tools\DandISetEnv.bat");
            winpeCommand += @""" && """;
            winpeCommand += Path.Combine(ADKDeploymentEnvironmentLocation, @"Windows Preinstallation Environment\copype.cmd");
            winpeCommand += @""" x86 """ + winpeLocation + "\"";
            if (ExecuteCommand(winpeCommand, tw))
            {
                tw.WriteLine("Files copied successfully.");
                return true;
            }
            else
            {
                reportFatalFailure(bwAsync, tw, "Error copying WinPE files.");
            }
            return false;
        }

        /// <summary>
        /// Mounts index 1 of winpe\media\sources\boot.wim under winpe\mount with DISM and returns
        /// false if its output holds "Error" or "error". Unlike umountPE, it leaves _error and the
        /// log open, so callers close the log themselves.
        /// </summary>
        private bool mountPE(int progressPerc, BackgroundWorker bwAsync, string location, TextWriter tw)
        {
            _progressText = String.Format("( {0}% ) Mounting Windows PE files...", progressPerc);
            bwAsync.ReportProgress(progressPerc);
            tw.WriteLine("Mounting Windows PE files...");

            string dismExe = _Dism;

            // Both paths are quoted inside their switches, for example "/MountDir:C:\my
            // build\winpe\mount", so folders with spaces are accepted.
            String output = Command.executeCommand(dismExe, "/Mount-Image \"/ImageFile:" + Path.Combine(location, @"winpe\media\sources\boot.wim") + "\" /index:1 \"/MountDir:" + Path.Combine(location, @"winpe\mount") + "\"");
            tw.WriteLine(output);
            if (output.IndexOf("Error") >= 0
                || output.IndexOf("error") >= 0)
            {
                _progressText = "Error mounting WinPE boot.wim";
                tw.WriteLine("Error mounting WinPE boot.win.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unmounts winpe\mount with /commit, so changes made while mounted are saved into
        /// boot.wim. Returns false when DISM output holds "Error" or when _error was already set by
        /// an earlier step.
        /// </summary>
        private bool umountPE(int progressPerc, BackgroundWorker bwAsync, string location, TextWriter tw)
        {
            _progressText = String.Format("( {0}% ) Unmounting Windows PE image...", progressPerc);
            bwAsync.ReportProgress(progressPerc);
            tw.WriteLine("Unmounting Windows PE image...");

            // Runs even when an earlier step failed, so a mounted image is not left behind.
            String output = Command.executeCommand(_Dism, "/unmount-wim \"/Mountdir:" + Path.Combine(location, @"winpe\mount") + "\" /commit");
            tw.WriteLine(output);
            // Only a failure found here calls reportFatalFailure and closes the log; a failure
            // recorded earlier makes the method return false with the log still open.
            if (!_error && output.IndexOf("Error") >= 0)
            {
                reportFatalFailure(bwAsync, tw, "Error unmounting WinPE boot.wim.");
                return false;
            }
            return !_error;
        }

        /// <summary>
        /// Adds drivers from the up to three configured folders; an empty string skips that folder.
        /// Any "Error" output sets _driver and is logged; the build goes on, and its callers still
        /// unmount and write to the log, so it ends with the driver warning.
        /// </summary>
        private bool installPEDrivers(int progressPerc, BackgroundWorker bwAsync, string location, TextWriter tw)
        {
            _progressText = String.Format("( {0}% ) Installing drivers...", progressPerc);
            bwAsync.ReportProgress(progressPerc);
            tw.WriteLine("Installing drivers...");
            // Cleared here so this build's driver result alone decides the warning.
            _driver = false;

            string drivers1 = _configuration.getDriversLocation1();
            string drivers2 = _configuration.getDriversLocation2();
            string drivers3 = _configuration.getDriversLocation3();

            string drivers1Output;
            // A folder value of exactly "" skips that DISM call.
            if (drivers1 != "")
            {
                // The quoted form "/image:<location>\winpe\mount" targets the mounted image, and
                // /recurse adds the .inf drivers from the folder's subfolders too.
                drivers1Output = Command.executeCommand(_Dism, @"""/image:" + Path.Combine(location, @"winpe\mount") + @""" /Add-Driver ""/driver:" + drivers1 + @"\"" /recurse");
                if (drivers1Output.IndexOf("Error") >= 0)
                {
                    _driver = true;
                }
                tw.WriteLine(drivers1Output);
            }
            string drivers2Output;
            if (drivers2 != "")
            {
                drivers2Output = Command.executeCommand(_Dism, @"""/image:" + Path.Combine(location, @"winpe\mount") + @""" /Add-Driver ""/driver:" + drivers2 + @"\"" /recurse");
                if (drivers2Output.IndexOf("Error") >= 0)
                {
                    _driver = true;
                }
                tw.WriteLine(drivers2Output);
            }
            string drivers3Output;
            if (drivers3 != "")
            {
                drivers3Output = Command.executeCommand(_Dism, @"""/image:" + Path.Combine(location, @"winpe\mount") + @""" /Add-Driver ""/driver:" + drivers3 + @"\"" /recurse");
                if (drivers3Output.IndexOf("Error") >= 0)
                {
                    _driver = true;
                }
                tw.WriteLine(drivers3Output);
            }
            if (_driver)
            {
                tw.WriteLine("Error injecting drivers into WinPE image");
            }
            return !_driver;
        }
        /// <summary>
        /// CD build: copy WinPE, add drivers as chosen between mount and commit, then let
        /// MakeWinPEMedia /ISO write winpe.iso next to the working folder and remove the folder. A
        /// failed ISO step is logged and sets _error.
        /// </summary>
        private void bwCreateWinpeCD(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Overrides the registry lookup in _WinpeFolder for this and later builds when the
            // configured value is non-empty.
            _AIKLocation = _configuration.getAikLocation();
            string location = _configuration.getLocation();
            bool drivers = _configuration.getDrivers();
            _error = _driver = false;

            // Every build writes to the same log file, which is deleted first so it holds only
            // this run.
            String logPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\OSHelperWizard.log";
            File.Delete(logPath);
            TextWriter tw = new StreamWriter(logPath);

            // No Close is needed here: copyPE's failure path has already closed the log.
            if (!copyPE(worker, location, tw))
            {
                winPECDFinishText();
                return;
            }

            if (drivers)
            {
                // The image is mounted only when drivers are wanted; without drivers, copype's
                // boot.wim goes into the ISO unchanged.
                if (!mountPE(35, worker, location, tw))
                {
                    winPECDFinishText();
                    tw.Close();
                    return;
                }

                // A driver failure is only a warning, so the image is still committed.
                installPEDrivers(51, worker, location, tw);

                // The log was closed by umountPE when it failed; the finish text still shows the
                // driver warning if DISM reported one.
                if (!umountPE(73, worker, location, tw))
                {
                    winPECDFinishText();
                    return;
                }
            }

            _progressText = "( 89% ) Creating Windows PE ISO file...";
            worker.ReportProgress(89);
            tw.WriteLine("Creating Windows PE ISO file...");
            // Same chaining as in copyPE: the environment script runs first, then MakeWinPEMedia
            // runs in the same cmd.exe.
            string buildISOCommand = "\"" + Path.Combine(_WinpeFolder, @"Deployment Tools\DandISetEnv.bat");
            buildISOCommand += @""" && """;
            buildISOCommand += Path.Combine(_WinpeFolder, @"Windows Preinstallation Environment\MakeWinPEMedia.cmd");

            // /F lets MakeWinPEMedia overwrite an existing winpe.iso without stopping to ask; the
            // ISO is written to location, beside the winpe folder it is made from.
            buildISOCommand = buildISOCommand + "\" /ISO /F \"" + Path.Combine(location, @"winpe") + "\" \"" + Path.Combine(location, @"winpe.iso") + "\"";
            if (ExecuteCommand(buildISOCommand, tw))
            {
                tw.WriteLine("ISO created successfully.");
            }
            else
            {
                tw.WriteLine("Failed to create ISO file.");
                _error = true;
            }
            _progressText = "( " + Convert.ToString(89) + "% ) Removing unnecessary files...";
            worker.ReportProgress(89);
            // The working copy is removed whether or not the ISO was made; errors while deleting
            // are ignored.
            try
            {
                System.IO.Directory.Delete(location + @"\winpe", true);
            }
            catch { }

            // Called before the final progress report, so _finishText is set before
            // RunWorkerCompleted reads it.
            winPECDFinishText();

            _progressText = "(100% ) ISO file created successfully!";
            worker.ReportProgress(100);
            tw.Dispose();
            // Delays RunWorkerCompleted, which switches to the finish page.
            System.Threading.Thread.Sleep(2500);
        }

        /// <summary>
        /// Chooses the finish text with error before driver warning; the success text is formatted
        /// with the configured location.
        /// </summary>
        private void winPECDFinishText()
        {
            if (_error)
            {
                _finishText = Properties.Resources.strSysprepErrorImage;
            }
            else if (_driver)
            {
                _finishText = Properties.Resources.strSysprepSuccessDriverError;
            }
            else
            {
                _finishText = String.Format(Properties.Resources.strImageCDSuccess, _configuration.getLocation());
            }
        }

        /// <summary>
        /// USB build: same copy, mount, driver and unmount steps as the CD build, but it works in a
        /// temporary folder and writes to the drive named by the configured location.
        /// </summary>
        private void bwCreateWinpeUSB(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            _AIKLocation = _configuration.getAikLocation();
            string ADKDeploymentEnvironmentLocation = _WinpeFolder;
            string deviceLetter = _configuration.getLocation();
            // The working folder is %TEMP%\WinpeTemp\, so copyPE puts the files in
            // %TEMP%\WinpeTemp\winpe.
            string winpeWorkingDir = Path.Combine(Path.GetTempPath(), "WinpeTemp\\");
            bool drivers = _configuration.getDrivers();

            _error = _driver = false;

            String logPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\OSHelperWizard.log";
            File.Delete(logPath);
            TextWriter tw = new StreamWriter(logPath);
            // As in the CD build, the log is already closed when copyPE fails.
            if (!copyPE(worker, winpeWorkingDir, tw))
            {
                winPEUSBFinishText();
                return;
            }
            else if (drivers)
            {

                // Mounting happens only when drivers are wanted.
                if (!mountPE(35, worker, winpeWorkingDir, tw))
                {
                    winPEUSBFinishText();
                    tw.Close();
                    return;
                }

                installPEDrivers(51, worker, winpeWorkingDir, tw);

                if (!umountPE(73, worker, winpeWorkingDir, tw))
                {
                    winPEUSBFinishText();
                    return;
                }
            }

            _progressText = "( 89% ) Creating Windows PE USB memory stick...";
            worker.ReportProgress(89);
            tw.WriteLine("Creating Windows PE USB memory stick...");
            string buildISOCommand = "\"" + Path.Combine(ADKDeploymentEnvironmentLocation, @"Deployment Tools\DandISetEnv.bat");
            buildISOCommand += @""" && """;
            buildISOCommand += Path.Combine(ADKDeploymentEnvironmentLocation, @"Windows Preinstallation Environment\MakeWinPEMedia.cmd");
            // /UFD writes to the drive given, such as E:, which is passed without quotes; /F lets
            // MakeWinPEMedia format that drive without stopping to ask.
            buildISOCommand = buildISOCommand + "\" /UFD /F \"" + Path.Combine(winpeWorkingDir, @"winpe") + "\" " + deviceLetter;
            if (ExecuteCommand(buildISOCommand, tw))
            {
                tw.WriteLine("USB memory stick created successfully.");
            }
            else
            {
                tw.WriteLine("Failed to create USB memory stick file.");
                _error = true;
            }

            _progressText = "( " + Convert.ToString(89) + "% ) Removing unnecessary files...";
            worker.ReportProgress(89);
            try
            {
                // Deletes the whole temporary folder, not only its winpe subfolder; errors are
                // ignored.
                System.IO.Directory.Delete(winpeWorkingDir, true);
            }
            catch { }

            winPEUSBFinishText();

            _progressText = "(100% ) USB memory stick created successfully!";
            worker.ReportProgress(100);
            tw.Dispose();
            System.Threading.Thread.Sleep(2500);
        }

        /// <summary>
        /// Chooses the finish text in the same order as winPECDFinishText and uses the same success
        /// resource, formatted with the drive.
        /// </summary>
        private void winPEUSBFinishText()
        {
            if (_error)
            {
                _finishText = Properties.Resources.strSysprepErrorImage;
            }
            else if (_driver)
            {
                _finishText = Properties.Resources.strSysprepSuccessDriverError;
            }
            else
            {
                _finishText = String.Format(Properties.Resources.strImageCDSuccess, _configuration.getLocation());
            }
        }
        /// <summary>
        /// Runtime build: copies and always mounts Windows PE, copies boot files out, copies
        /// OSdeployMCast.exe's runtime files in and configures them, optionally adds drivers,
        /// commits, and leaves location\winpe.wim plus a winpeboot folder. Failures after mounting
        /// only set _error, so the image is still unmounted.
        /// </summary>
        private void bwCreateWinpeELBEFEN(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            _AIKLocation = _configuration.getAikLocation();
            string elbefenLocation = _configuration.getElbefenLocation();
            string location = _configuration.getLocation();
            string user = _configuration.getUser();
            string pass = _configuration.getPass();
            string server = _configuration.getServerAddress();
            string drivers1Location = _configuration.getDriversLocation1();
            string drivers2Location = _configuration.getDriversLocation2();
            string drivers3Location = _configuration.getDriversLocation3();
            bool drivers = _configuration.getDrivers();
            _error = _driver = false;

            String logPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\OSHelperWizard.log";
            File.Delete(logPath);
            TextWriter tw = new StreamWriter(logPath);
            string output = "";

            if (!copyPE(worker, location, tw))
            {
                winPEElbefenFinishText();
                return;
            }

            // Unlike the CD and USB builds, this one mounts regardless of the driver setting,
            // because runtime files are always added.
            if (!mountPE(15, worker, location, tw))
            {
                winPEElbefenFinishText();
                tw.Close();
                return;
            }

            // Copy the runtime files to WinPE.
            _progressText = "(30%) Copying " + _parent.MyProductName + "'s runtime files to WinPE...";
            worker.ReportProgress(30);
            tw.WriteLine(_progressText);
            // The current directory is process-wide, so it is saved here and restored after the
            // try block, whatever the outcome.
            String currentDir = Directory.GetCurrentDirectory();
            string gopath = Path.Combine(location, @"winpe");

            try
            {
                // In order to create a bootable device, the BOOTMGR.EXE, PXEBOOT, and BCDEDIT.EXE files must be copied outside the WinPE mount area!
                string bootPath = Path.Combine(location, @"winpeboot");
                // winpeboot lives beside the winpe folder, so it survives the deletion of gopath
                // at the end.
                Directory.CreateDirectory(FolderUtils.Local(bootPath));

                File.Copy(Path.Combine(location, @"winpe\mount\Windows\System32\bcdedit.exe"), Path.Combine(bootPath, @"bcdedit.exe"), true);
                File.Copy(Path.Combine(location, @"winpe\mount\Windows\Boot\PXE\bootmgr.exe"), Path.Combine(bootPath, @"bootmgr.exe"), true);
                File.Copy(Path.Combine(location, @"winpe\mount\Windows\Boot\PXE\pxeboot.n12"), Path.Combine(bootPath, @"pxeboot.n12"), true);

                // OSdeployMCast.exe runs with elbefenLocation as the process's working directory.
                Directory.SetCurrentDirectory(FolderUtils.Local(elbefenLocation));
                string transferCommand = "/copy_client \"";
                // A trailing backslash would sit right before the closing quote and could escape
                // it; C:\build\winpe\ becomes /copy_client "C:\build\winpe".
                if (gopath.EndsWith(@"\"))
                {
                    transferCommand += gopath.Substring(0, gopath.Length - 1);
                }
                else
                {
                    transferCommand += gopath;
                };
                transferCommand += '"';
                // elbefenLocation is joined without a separator, so it must end with a backslash.
                output = Command.executeCommand(elbefenLocation + @"workers\OSdeployMCast.exe", transferCommand);
                tw.WriteLine(output);

                // Output holding "Error" marks the build as failed, but the steps below still run.
                if (output.IndexOf("Error") >= 0)
                {
                    _error = true;
                }
                else
                    tw.WriteLine(String.Format("{0}'s files have been copied successfully.", _parent.MyProductName));
            }
            catch (Exception ex)
            {
                tw.WriteLine("Exception: " + ex.ToString());
                _error = true;
            }

            // Runs after both success and exception, because it sits outside the try.
            Directory.SetCurrentDirectory(currentDir);
            _progressText = "( 51% ) Configuring " + _parent.MyProductName + "'s runtime...";
            worker.ReportProgress(51);
            tw.WriteLine(_progressText);

            //Set log, drivers and mount location
            string arguments = @"/setup /host " + server + " /user " + user + " /pass " + pass + " /path \"" + gopath + "\\mount\"";
            // The setup call targets the executable under gopath and points it at the mounted
            // image through /path "<gopath>\mount"; the logged line holds the path only, not the
            // arguments.
            tw.WriteLine("Launching " + gopath + "\\OSdeployMCast.exe");
            output = Command.executeCommand(gopath + "\\OSdeployMCast.exe", arguments);

            tw.WriteLine(output);
            tw.Flush();
            // A setup failure sets _error, which later makes umountPE return false after
            // unmounting.
            if (output.IndexOf("Error") >= 0)
            {
                _error = true;
            }

            // The mount already exists, so drivers can be added without a mount of their own.
            if (drivers )
            {
                installPEDrivers(65, worker, location, tw);
            }

            // Because umountPE returns false whenever _error is set, any earlier failure in this
            // build also leads here.
            if (!umountPE(78, worker, location, tw))
            {
                winPEElbefenFinishText();
                // umountPE closed the log on its own failure, not on an earlier step's.
                tw.Close();
                return;
            }
            _progressText = "( 80% ) Copying winpe\\media\\sources\\boot.wim...";
            worker.ReportProgress(80);
            try
            {
                // Move, not copy; the loose boot.wim would be removed with gopath anyway. An image
                // of an earlier run in the same folder is replaced.
                File.Delete(FolderUtils.Local(Path.Combine(location, @"winpe.wim")));
                File.Move(FolderUtils.Local(Path.Combine(location, @"winpe\media\sources\boot.wim")), FolderUtils.Local(Path.Combine(location, @"winpe.wim")));
            }
            catch (Exception ex)
            {
                tw.WriteLine("Exception copying winpe\\media\\sources\\boot.wim: " + ex.ToString());
                _error = true;
            }

            _progressText = "( 85% ) Removing unnecessary files...";
            worker.ReportProgress(85);
            try
            {
                // Removes the working tree, including the now-empty mount folder; errors are
                // ignored.
                System.IO.Directory.Delete(gopath, true);
            }
            catch { }

            winPEElbefenFinishText();

            _progressText = "( 100% ) Installation successful!";
            worker.ReportProgress(100);

            System.Threading.Thread.Sleep(2500);
            tw.WriteLine();
            tw.Close();
        }

        /// <summary>
        /// Chooses the finish text in error, driver-warning, success order; the success resource is
        /// formatted with the configured location.
        /// </summary>
        private void winPEElbefenFinishText()
        {
            if (_error)
            {
                _finishText = Properties.Resources.strSysprepErrorImage;
            }
            else if (_driver)
            {
                _finishText = _finishText = Properties.Resources.strImageSuccessOSDeployDriverEror;
            }
            else
            {
                _finishText = String.Format(Properties.Resources.strImageSuccessOSDeploy, _configuration.getLocation());
            }
        }

        /// <summary>
        /// Runs when a build handler returns or throws. A worker started from the UI thread raises
        /// this event back on that thread, which is where the pages are updated.
        /// </summary>
        private void bwAsync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each build's handler is removed whether or not it was attached, since removing an
            // absent delegate does nothing; the next create call then runs only its own handler.
            m_AsyncWorker.DoWork -= new DoWorkEventHandler(bwCreateWinpeCD);
            m_AsyncWorker.DoWork -= new DoWorkEventHandler(bwCreateWinpeUSB);
            m_AsyncWorker.DoWork -= new DoWorkEventHandler(bwCreateWinpeELBEFEN);
            m_AsyncWorker.DoWork -= new DoWorkEventHandler(bwCreateWinpePxe);
            // A build that ended in an exception is a failed build, whatever text it left.
            if (e.Error != null)
            {
                _error = true;
                _finishText = Properties.Resources.strSysprepErrorImage;
            }
            // Uses whatever _finishText the build left, or the error text set just above.
            _pageFinish.setTitle(_finishText);

            // Image 2 for failure, 3 for a driver warning only, 1 for success; _error takes
            // precedence over _driver.
            if (_error)
            {
                _pageFinish.setImage(2);
            }
            else if (_driver)
            {
                _pageFinish.setImage(3);
            }
            else
            {
                _pageFinish.setImage(1);
            }

            // The button state is set before moving on, so the finish page opens with the finish
            // action.
            _parent.SetActionButtonState(ActionButtonState.Finish);
            _parent.loadNextPage();
        }

        /// <summary>
        /// Runs on the thread that started the worker; the percentage comes with the event, and the
        /// text comes from the shared field set before ReportProgress.
        /// </summary>
        private void bwAsync_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _pageProgress.setProgress(e.ProgressPercentage);
            _pageProgress.setProgressText(_progressText);
        }
    }
}
