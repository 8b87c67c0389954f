/*
 * Drives the OSHelperWizard form end to end through its own pages and checks what each job leaves
 * behind. The jobs run against a stub PC: a temp folder built once by the
 * stubs/windows-tools/install script, which stands in for the machine's drives. RunWizard points
 * the current directory at that folder, moves past the first two pages and hands the wizard to a
 * test's walk. Next, Refused and Build press the wizard's private NextPage through FormDriver
 * reflection while answering any message box. The results are then read from the stub drives with
 * tar, xorriso and mtools.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OSHelperWizard;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	/// <summary>The wizard's jobs, walked through its own pages, run from a folder standing for the PC's drives.</summary>
	public class WizardJobsTests
	{
		private static string MakeDrives()
		{
			// Climbs from the test binaries' folder until a parent holds "stubs". If no parent has
			// one, GetDirectoryName eventually returns null and Path.Combine throws, so the class
			// cannot load.
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs")))
			{
				root = Path.GetDirectoryName(root);
			}
			// A fresh GUID-named folder, so no stub PC left over from an earlier run is reused.
			string drives = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			// The install script takes the target folder as its only argument, and WaitForExit
			// keeps the tests from starting before the drives are laid out.
			Process.Start("sh", Path.Combine(root, "stubs/windows-tools/install") + " " + drives).WaitForExit();
			return drives;
		}

		/// <summary>One PC for all the jobs, as the wizard keeps the kit's folder once it has found it</summary>
		private static readonly string Drives = MakeDrives();

		private static void Next(Wizard wizard, params string[] radios)
		{
			// Remembers the page before the click, so the assertion below can prove the wizard
			// really moved on.
			FormPage page = Get<FormPage>(wizard, "pageAtual");
			foreach (string radio in radios)
			{
				Get<RadioButton>(page, radio).Checked = true;
			}
			// Answering collects the texts of the message boxes it closes, so an empty result
			// means the page raised no complaint.
			Assert.Empty(Answering(DialogResult.OK, () => Call(wizard, "NextPage")));
			Assert.NotSame(page, Get<FormPage>(wizard, "pageAtual"));
		}

		private static T Page<T>(Wizard wizard, string field, string control) where T : Control
		{
			return Get<T>(Get<FormPage>(wizard, field), control);
		}

		private static void RunWizard(string function, Action<Wizard> walk)
		{
			// Paths such as "C:/Sysprep/sysprep.inf" have no leading slash, so outside Windows the
			// wizard and the tests resolve them under Drives while it is the current directory.
			// The finally block restores the old one even when an assertion throws inside walk.
			string before = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(Drives);
			try
			{
				using (Wizard wizard = new Wizard())
				{
					// Showing the form can pop a box, so it is answered with OK, and Pump lets the
					// form finish loading before pages are read.
					Answering(DialogResult.OK, () => { wizard.Show(); Pump(); });
					// Leaves the welcome page with no radio picked, then picks the job (for
					// example "rbWindowsPE") on the next page. The walk therefore starts on that
					// job's first page.
					Next(wizard);
					Next(wizard, function);
					walk(wizard);
				}
			}
			finally
			{
				Directory.SetCurrentDirectory(before);
			}
		}

		/// <summary>Starts the image job on its configuration page and waits for the finish page</summary>
		private static string Build(Wizard wizard, DialogResult answer = DialogResult.OK)
		{
			// The answer matters for jobs that ask before acting: the USB job is given Yes for its
			// confirmation.
			Answering(answer, () => Call(wizard, "NextPage"));
			// Polls for up to 600 rounds of Pump(100) while the job runs. If the finish page is
			// never reached, the finish title is still read and the caller's assertion fails.
			for (int i = 0; i < 600 && Get<FormPage>(wizard, "pageAtual") != Get<FormPage>(wizard, "pageFinish"); i++)
			{
				Pump(100);
			}
			return Page<Label>(wizard, "pageFinish", "lblTitle").Text;
		}

		/// <summary>The files of a boot image (a tar archive under the stand-ins)</summary>
		private static string ImageEntries(string image)
		{
			// GNU tar's --force-local keeps a path that contains a colon from being taken as
			// host:file.
			return Run("tar", "--force-local -tf " + image);
		}

		[Fact]
		public void CdImageIsBuiltWithTheDriversAddedToTheBootImage()
		{
			string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			// The drivers folder sits beside the output folder rather than inside it, so the
			// output holds only what the job writes. The one-line .inf is enough for it to be
			// copied.
			string drivers = Path.Combine(output + "-drivers", "net");
			Directory.CreateDirectory(drivers);
			File.WriteAllText(Path.Combine(drivers, "e1000.inf"), "[Version]");
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpeCD");
				Page<TextBox>(wizard, "pageWindowsPeCdConfiguration", "tbIsoLocation").Text = output;
				Page<CheckBox>(wizard, "pageWindowsPeCdConfiguration", "ckAddDrivers").Checked = true;
				Page<TextBox>(wizard, "pageWindowsPeCdConfiguration", "tbDriversLocation1").Text = drivers;

				Assert.StartsWith("Congratulations! Your WinPE CD/DVD image was created", Build(wizard));
				string bootImage = Path.Combine(output, "boot.wim");
				// The boot image lives inside the ISO, so xorriso extracts /sources/boot.wim into
				// the output folder before its entries are listed.
				Run("xorriso", "-osirrox on -indev " + Path.Combine(output, "winpe.iso") + " -extract /sources/boot.wim " + bootImage);
				Assert.Contains("Windows/INF/e1000.inf", ImageEntries(bootImage));
				// The job's working folder must be gone once the ISO is written.
				Assert.False(Directory.Exists(Path.Combine(output, "winpe")));
			});
		}

		[Fact]
		public void UsbFlashDriveIsFormattedAndGetsTheMediaAfterTheConfirmation()
		{
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpeUSB");
				// E: is a drive the stub PC provides, so the format and the copy succeed.
				Page<TextBox>(wizard, "pageWindowsPeUsbConfiguration", "tbFlashLocation").Text = "E:";

				Assert.DoesNotContain("ERROR", Build(wizard, DialogResult.Yes));
				// mdir lists the drive's sources folder in 8.3 columns, so boot.wim shows as "boot
				// wim".
				Assert.Contains("boot     wim", Run("mdir", "-i E: ::/sources"));
				Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "WinpeTemp")));
			});

			// A driver folder without drivers: the drive is still made, with the driver warning
			string noDrivers = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(noDrivers);
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpeUSB");
				Page<TextBox>(wizard, "pageWindowsPeUsbConfiguration", "tbFlashLocation").Text = "E:";
				Page<CheckBox>(wizard, "pageWindowsPeUsbConfiguration", "ckAddDrivers").Checked = true;
				Page<TextBox>(wizard, "pageWindowsPeUsbConfiguration", "tbDriversLocation1").Text = noDrivers;
				// An empty drivers folder does not stop the job: the finish title is the one
				// asserted here, and the media is still copied.
				Assert.Equal("You sysprep.xml was successfullt created and sysprep exited scceussfully.", Build(wizard, DialogResult.Yes));
				Assert.Contains("boot     wim", Run("mdir", "-i E: ::/sources"));
			});

			// A drive that the PC does not have
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpeUSB");
				// The stub PC has no F:, so the finish page shows the re-pack error.
				Page<TextBox>(wizard, "pageWindowsPeUsbConfiguration", "tbFlashLocation").Text = "F:";
				Assert.Equal(">> There was an error while trying to re-pack this image, please review logs and try again.", Build(wizard, DialogResult.Yes));
			});
		}

		[Fact]
		public void RuntimeBootImageGetsTheRuntimeClientItsSettingsAndBootFiles()
		{
			void Fill(Wizard wizard, string runtime)
			{
				// Moves on with whatever radio the image-type page already has checked. The fields
				// filled next are on the runtime configuration page, so that default must lead
				// there.
				Next(wizard);
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbElbefenLocation").Text = runtime;
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbWinpeLocation").Text = "C:\\RT\\Out";
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbPass1").Text = "pw";
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbPass2").Text = "pw";
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbServerAddress").Text = "127.0.0.1:8080";
			}

			// A second run into the same folder replaces the image of the first
			for (int run = 1; run <= 2; run++)
			{
				RunWizard("rbWindowsPE", wizard =>
				{
					Fill(wizard, "C:\\Program Files\\Runtime");

					Assert.StartsWith("Last OS was successfully re-packed", Build(wizard));
					// GetFullPath resolves the same "C:/RT/Out" against Drives, where the job
					// wrote it.
					string output = Path.GetFullPath("C:/RT/Out");
					string entries = ImageEntries(Path.Combine(output, "winpe.wim"));
					Assert.Contains("Windows/System32/OSdeploy.ini", entries);
					foreach (string file in new[] { "bcdedit.exe", "bootmgr.exe", "pxeboot.n12" })
					{
						// The file name is the assertion message, so a failure names the missing
						// boot file.
						Assert.True(File.Exists(Path.Combine(output, "winpeboot", file)), file);
					}
					Assert.False(Directory.Exists(Path.Combine(output, "winpe")));
				});
			}

			// A runtime folder that is not there: the error is shown, and the log is written to its end
			RunWizard("rbWindowsPE", wizard =>
			{
				// This runtime folder is not on the stub PC, so the re-pack fails.
				Fill(wizard, "C:\\Program Files\\None\\");

				Assert.Equal(">> There was an error while trying to re-pack this image, please review logs and try again.", Build(wizard));
				// The log sits beside the running host's executable. Finding the unmount step in
				// it shows the job still cleaned up after the error.
				string log = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "/OSHelperWizard.log";
				Assert.Contains("Unmounting Windows PE image...", File.ReadAllText(log));
			});
		}

		[Fact]
		public void PxeImageStartsTheMulticastDeploymentAndGetsItsBootStore()
		{
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpePXE");
				Page<TextBox>(wizard, "pageWindowsPePxeConfiguration", "txtFilesLocation").Text = "C:\\PXE\\Out";
				Page<TextBox>(wizard, "pageWindowsPePxeConfiguration", "txtMulticastAddress").Text = "225.1.2.3";

				Assert.StartsWith("Congratulations! Your WinPE PXE image was created successfully at C:\\PXE\\Out", Build(wizard));
				string output = Path.GetFullPath("C:/PXE/Out");
				foreach (string file in new[] { "winpe.wim", "boot.sdi", "pxeboot.n12", "bootmgr.exe", "BCD" })
				{
					Assert.True(File.Exists(Path.Combine(output, file)), file);
				}
				// The PXE job copies bcdedit.exe nowhere into its output, unlike the runtime job's
				// winpeboot folder. It leaves a BCD store there instead, in the stub's text form.
				Assert.False(File.Exists(Path.Combine(output, "bcdedit.exe")));
				Assert.Contains("\"winpe\": \"Yes\"", File.ReadAllText(Path.Combine(output, "BCD")));
				string image = Path.Combine(output, "winpe.wim");
				Assert.Contains("Windows/System32/DeploymentFiles.cab", ImageEntries(image));
				// Extracts startnet.cmd out of the image so its multicast command line can be
				// checked. The expected address matches the one typed on the page, with port 1045.
				Run("tar", "--force-local -xf " + image + " -C " + output + " Windows/System32/startnet.cmd");
				Assert.Contains("uftpd.exe -M 225.1.2.3 -p 1045", File.ReadAllText(Path.Combine(output, "Windows/System32/startnet.cmd")));
			});
		}

		/// <summary>Next on an incomplete page shows its message and stays there</summary>
		private static void Refused(Wizard wizard, string message)
		{
			FormPage page = Get<FormPage>(wizard, "pageAtual");
			// Exactly one message box must appear, with this text.
			Assert.Equal(new[] { message }, Answering(DialogResult.OK, () => Call(wizard, "NextPage")));
			Assert.Same(page, Get<FormPage>(wizard, "pageAtual"));
		}

		[Fact]
		public void IncompletePagesAreRefusedWithTheirMessages()
		{
			RunWizard("rbWindowsPE", wizard =>
			{
				Next(wizard, "rbWinpeCD");
				// An empty ISO location is refused. PreviousPage then returns to the image-type
				// page so the runtime page can be tried with mismatched passwords.
				Page<TextBox>(wizard, "pageWindowsPeCdConfiguration", "tbIsoLocation").Text = "";
				Refused(wizard, "This view has required fields, please fill them all.");
				Call(wizard, "PreviousPage");
				Next(wizard, "rbWinpeElbefen");
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbPass1").Text = "one";
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbPass2").Text = "two";
				Page<TextBox>(wizard, "pageWindowsPeElbefenConfiguration", "tbServerAddress").Text = "127.0.0.1:8080";
				Refused(wizard, "The user and password fields are mandatory and passwords must match.");
			});
			RunWizard("rbSysprep", wizard =>
			{
				Next(wizard, "rbWinXP");
				// D:\SUPPORT on the stub PC lacks the needed file, whereas the Server 2003 test is
				// accepted with D:\SUPPORT\TOOLS. The message's "[filename]" is part of the
				// expected text.
				Page<TextBox>(wizard, "pageSysprepWinXP_01", "tbCabLocation").Text = "D:\\SUPPORT";
				Refused(wizard, "This system needs file [filename] to continue.\r\nPlease re-install the client and continue");
				Call(wizard, "PreviousPage");
				// Two steps back reach the job page. Next keeps rbSysprep, and rbWinSeven opens
				// page 01.
				Call(wizard, "PreviousPage");
				Next(wizard);
				Next(wizard, "rbWinSeven");
				// Five clicks go from pageSysprepWinSeven_01 to _06, where only the first password
				// is typed.
				for (int page = 1; page <= 5; page++)
				{
					Next(wizard);
				}
				Page<TextBox>(wizard, "pageSysprepWinSeven_06", "tbAdminPass1").Text = "s3cret";
				Refused(wizard, "Error, passwords mistmatch, please confirm password by typing in the confirmation field.");
			});
		}

		[Fact]
		public void Server2003AnswerFileIsWrittenIntoCSysprepFromEveryPageAndSysprepRuns()
		{
			RunWizard("rbSysprep", wizard =>
			{
				Next(wizard, "rbWinServer2003");
				Page<TextBox>(wizard, "pageSysprepWinXP_01", "tbCabLocation").Text = "D:\\SUPPORT\\TOOLS";
				Next(wizard);
				Page<TextBox>(wizard, "pageSysprepWinXP_02", "tbName").Text = "Ana Souza";
				Page<TextBox>(wizard, "pageSysprepWinXP_02", "tbOrganization").Text = "Escola";
				Next(wizard);
				// The test expects index 9 of this list to be written as TimeZone=065.
				Page<ComboBox>(wizard, "pageSysprepWinXP_03", "cbTimeZone").SelectedIndex = 9;
				Next(wizard);
				for (int i = 1; i <= 5; i++)
				{
					// For i = 1 to 5 this fills BBBBB, CCCCC, DDDDD, EEEEE, FFFFF, which gives the
					// ProductKey asserted below.
					Page<TextBox>(wizard, "pageSysprepWinXP_04", "tbKey" + i).Text = new string((char)('A' + i), 5);
				}
				Next(wizard);
				// The key page leads to a page holding the licensing radios; picking per-server
				// moves on to pageSysprepWinXP_05.
				Next(wizard, "rbPerServer");
				Page<TextBox>(wizard, "pageSysprepWinXP_05", "tbComputerName").Text = "LAB-01";
				Next(wizard, "rbManualComputerName");
				Page<TextBox>(wizard, "pageSysprepWinXP_06", "tbAdminPass1").Text = "s3cret";
				Page<TextBox>(wizard, "pageSysprepWinXP_06", "tbAdminPass2").Text = "s3cret";
				// Five clicks from _06 must end on pageSysprepWinXP_12, and the sixth click writes
				// the file and runs sysprep.
				for (int page = 6; page <= 10; page++)
				{
					Next(wizard);
				}
				Assert.Equal(Get<FormPage>(wizard, "pageSysprepWinXP_12"), Get<FormPage>(wizard, "pageAtual"));
				Next(wizard);

				// The job's outcome is read from the wizard's private "result" field rather than
				// from a page.
				Assert.StartsWith("Unattend file created! Sysprep will run", Get<string>(wizard, "result"));
				string inf = File.ReadAllText("C:/Sysprep/sysprep.inf");
				Assert.Contains("TimeZone=065", inf);
				Assert.Contains("ProductKey=BBBBB-CCCCC-DDDDD-EEEEE-FFFFF", inf);
				Assert.Contains("FullName=\"Ana Souza\"", inf);
				Assert.Contains("ComputerName=LAB-01", inf);
				Assert.Contains("[LicenseFilePrintData]", inf);
				// The stub sysprep records its arguments in setupact.log, so this checks the
				// switches it was started with.
				Assert.Contains("-quiet -mini -reseal -shutdown", File.ReadAllText("C:/Sysprep/Panther/setupact.log"));
				Assert.True(Directory.Exists("C:/Sysprep/i386"));
			});
		}

		[Fact]
		public void Windows7AnswerFileIsWrittenToTempAndSysprepRunsWithIt()
		{
			RunWizard("rbSysprep", wizard =>
			{
				Next(wizard, "rbWinSeven");
				Next(wizard, "rbX86");
				// The ampersand and angle brackets must come out escaped in the XML answer file.
				Page<TextBox>(wizard, "pageSysprepWinSeven_02", "tbName").Text = "Ana & Bia <Souza>";
				Next(wizard);
				Page<ComboBox>(wizard, "pageSysprepWinSeven_03", "cbTimeZone").SelectedIndex = 8;
				Next(wizard);
				Next(wizard);
				Page<TextBox>(wizard, "pageSysprepWinSeven_05", "tbComputerName").Text = "LAB-02";
				Next(wizard, "rbManualComputerName");
				Page<TextBox>(wizard, "pageSysprepWinSeven_06", "tbAdminPass1").Text = "s3cret";
				Page<TextBox>(wizard, "pageSysprepWinSeven_06", "tbAdminPass2").Text = "s3cret";
				Next(wizard);
				// The first user, in a group typed into the list
				Page<TextBox>(wizard, "pageSysprepWinSeven_07", "tbName").Text = "lab";
				Page<TextBox>(wizard, "pageSysprepWinSeven_07", "tbPass").Text = "pw";
				// Clearing the selection and then typing text makes the group a name not chosen
				// from the list.
				Page<ComboBox>(wizard, "pageSysprepWinSeven_07", "cbGroup").SelectedIndex = -1;
				Page<ComboBox>(wizard, "pageSysprepWinSeven_07", "cbGroup").Text = "Lab Users";
				Page<Button>(wizard, "pageSysprepWinSeven_07", "btnAddCommand").PerformClick();
				// Five clicks from page 07 finish the wizard, which writes sysprep.xml to the temp
				// folder.
				for (int page = 7; page <= 11; page++)
				{
					Next(wizard);
				}

				Assert.StartsWith("Unattend file created! Sysprep will run", Get<string>(wizard, "result"));
				string xml = File.ReadAllText(Path.Combine(Path.GetTempPath(), "sysprep.xml"));
				Assert.Contains("processorArchitecture=\"x86\"", xml);
				Assert.Contains("<RegisteredOwner>Ana &amp; Bia &lt;Souza&gt;</RegisteredOwner>", xml);
				Assert.Contains("<Group>Lab Users</Group>", xml);
				Assert.Contains("<TimeZone>E. South America Standard Time</TimeZone>", xml);
				Assert.Contains("<ComputerName>LAB-02</ComputerName>", xml);
				Assert.DoesNotContain("slmgr.vbs /ipk", xml);
				// The stub sysprep's log must show it was started with /unattend pointing at that
				// temp file.
				Assert.Contains("/unattend:" + Path.Combine(Path.GetTempPath(), "sysprep.xml"), File.ReadAllText("C:/Windows/System32/Sysprep/Panther/setupact.log"));
			});
		}
	}
}
