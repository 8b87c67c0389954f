using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using OSHelperWizard;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	/// <summary>The sysprep jobs, walked through the wizard's own pages, run from a folder standing for the PC's drives.</summary>
	public class SysprepTests
	{
		private static string MakeDrives()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs")))
			{
				root = Path.GetDirectoryName(root);
			}
			string drives = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Process.Start("sh", Path.Combine(root, "stubs/windows-tools/install") + " " + drives).WaitForExit();
			return drives;
		}

		private static void Next(Wizard wizard, params string[] radios)
		{
			FormPage page = Get<FormPage>(wizard, "pageAtual");
			foreach (string radio in radios)
			{
				Get<RadioButton>(page, radio).Checked = true;
			}
			Assert.Empty(Answering(DialogResult.OK, () => Call(wizard, "NextPage")));
			Assert.NotSame(page, Get<FormPage>(wizard, "pageAtual"));
		}

		private static T Page<T>(Wizard wizard, string field, string control) where T : Control
		{
			return Get<T>(Get<FormPage>(wizard, field), control);
		}

		private static void RunWizard(Action<Wizard> walk)
		{
			string drives = MakeDrives();
			string before = Directory.GetCurrentDirectory();
			Directory.SetCurrentDirectory(drives);
			try
			{
				using (Wizard wizard = new Wizard())
				{
					Answering(DialogResult.OK, () => { wizard.Show(); Pump(); });
					Next(wizard);
					Next(wizard, "rbSysprep");
					walk(wizard);
				}
			}
			finally
			{
				Directory.SetCurrentDirectory(before);
			}
		}

		[Fact]
		public void Server2003AnswerFileIsWrittenIntoCSysprepFromEveryPageAndSysprepRuns()
		{
			RunWizard(wizard =>
			{
				Next(wizard, "rbWinServer2003");
				Page<TextBox>(wizard, "pageSysprepWinXP_01", "tbCabLocation").Text = Path.GetFullPath("D:/SUPPORT/TOOLS/DEPLOY.CAB");
				Next(wizard);
				Page<TextBox>(wizard, "pageSysprepWinXP_02", "tbName").Text = "Ana Souza";
				Page<TextBox>(wizard, "pageSysprepWinXP_02", "tbOrganization").Text = "Escola";
				Next(wizard);
				Page<ComboBox>(wizard, "pageSysprepWinXP_03", "cbTimeZone").SelectedIndex = 9;
				Next(wizard);
				for (int i = 1; i <= 5; i++)
				{
					Page<TextBox>(wizard, "pageSysprepWinXP_04", "tbKey" + i).Text = new string((char)('A' + i), 5);
				}
				Next(wizard);
				Next(wizard, "rbPerServer");
				Page<TextBox>(wizard, "pageSysprepWinXP_05", "tbComputerName").Text = "LAB-01";
				Next(wizard, "rbManualComputerName");
				Page<TextBox>(wizard, "pageSysprepWinXP_06", "tbAdminPass1").Text = "s3cret";
				Page<TextBox>(wizard, "pageSysprepWinXP_06", "tbAdminPass2").Text = "s3cret";
				for (int page = 6; page <= 10; page++)
				{
					Next(wizard);
				}
				Assert.Equal(Get<FormPage>(wizard, "pageSysprepWinXP_12"), Get<FormPage>(wizard, "pageAtual"));
				Next(wizard);

				Assert.StartsWith("Unattend file created! Sysprep will run", Get<string>(wizard, "result"));
				string inf = File.ReadAllText("C:/Sysprep/sysprep.inf");
				Assert.Contains("TimeZone=065", inf);
				Assert.Contains("ProductKey=BBBBB-CCCCC-DDDDD-EEEEE-FFFFF", inf);
				Assert.Contains("FullName=\"Ana Souza\"", inf);
				Assert.Contains("ComputerName=LAB-01", inf);
				Assert.Contains("[LicenseFilePrintData]", inf);
				Assert.Contains("-quiet -mini -reseal -shutdown", File.ReadAllText("C:/Sysprep/Panther/setupact.log"));
			});
		}

		[Fact]
		public void Windows7AnswerFileIsWrittenToTempAndSysprepRunsWithIt()
		{
			RunWizard(wizard =>
			{
				Next(wizard, "rbWinSeven");
				Next(wizard, "rbX86");
				Page<TextBox>(wizard, "pageSysprepWinSeven_02", "tbName").Text = "Ana Souza";
				Next(wizard);
				Page<ComboBox>(wizard, "pageSysprepWinSeven_03", "cbTimeZone").SelectedIndex = 8;
				Next(wizard);
				Next(wizard);
				Page<TextBox>(wizard, "pageSysprepWinSeven_05", "tbComputerName").Text = "LAB-02";
				Next(wizard, "rbManualComputerName");
				Page<TextBox>(wizard, "pageSysprepWinSeven_06", "tbAdminPass1").Text = "s3cret";
				Page<TextBox>(wizard, "pageSysprepWinSeven_06", "tbAdminPass2").Text = "s3cret";
				for (int page = 6; page <= 11; page++)
				{
					Next(wizard);
				}

				Assert.StartsWith("Unattend file created! Sysprep will run", Get<string>(wizard, "result"));
				string xml = File.ReadAllText(Path.Combine(Path.GetTempPath(), "sysprep.xml"));
				Assert.Contains("processorArchitecture=\"x86\"", xml);
				Assert.Contains("<RegisteredOwner>Ana Souza</RegisteredOwner>", xml);
				Assert.Contains("<TimeZone>E. South America Standard Time</TimeZone>", xml);
				Assert.Contains("<ComputerName>LAB-02</ComputerName>", xml);
				Assert.DoesNotContain("slmgr.vbs /ipk", xml);
				Assert.Contains("/unattend:" + Path.Combine(Path.GetTempPath(), "sysprep.xml"), File.ReadAllText("C:/Windows/System32/Sysprep/Panther/setupact.log"));
			});
		}
	}
}
