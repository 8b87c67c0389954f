/*
 * Opens each terminal dialog through its menu item or handler against a Device object that serves
 * HTTP and redirection on local ports, then checks both the dialog's controls and the device's
 * recorded state. xUnit builds a new instance for each test, so the constructor starts a new
 * device and terminal and waits for the console, and Dispose closes every open form and stops the
 * device. Modal dialogs are answered either by WithDialog's timer or by Answering, and private
 * members are reached by name.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AmtDevice;
using ManageabilityControls;
using ManageabilityStack;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	/// <summary>The dialogs that the terminal opens, through their own handlers, against the device stand-in</summary>
	public class TerminalDialogsTests : IDisposable
	{
		private const int HttpPort = 28992, RedirectionPort = 28994;
		private readonly Device device = new Device("admin", "P@ssw0rd");
		private readonly AmtSystem computer;
		private readonly TerminalForm terminal;

		public TerminalDialogsTests()
		{
			device.Start(HttpPort, RedirectionPort, 28993, 28995);
			// OptInRequired starts at 0 here; the user consent test sets its own value before
			// asking for a code.
			device.Set("IPS_OptInService", "OptInRequired", "0");
			// The client is given the same HTTP and redirection ports the device listens on.
			computer = new AmtSystem("127.0.0.1", "admin", "P@ssw0rd", false) { HttpPort = HttpPort, RedirectionPort = RedirectionPort };
			terminal = new TerminalForm(computer, true) { OpenRedirect = true };
			terminal.Show();
			// The constructor waits until the private serial driver exists and the console banner
			// is on screen, so every test starts with redirection running.
			Assert.True(PumpUntil(() => Get<SerialHighDriver>(terminal, "serial") != null && Screen().Contains("Managed PC console")));
		}

		public void Dispose()
		{
			// The open forms are copied to a list first, because closing a form removes it from
			// Application.OpenForms while that collection is being walked.
			foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
			{
				form.Close();
			}
			device.Stop();
		}

		private string Screen()
		{
			return new string(terminal.screen);
		}

		private static T Open<T>() where T : Form
		{
			T form = null;
			// The lambda assigns form as it checks, so the matching form is ready to return once
			// PumpUntil reports success.
			Assert.True(PumpUntil(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault()) != null));
			return form;
		}

		/// <summary>Runs the action; the modal dialog of type T that it opens is filled in and closed</summary>
		private static void WithDialog<T>(Action<T> answer, Action action) where T : Form
		{
			// A WinForms timer still ticks while action waits in a modal dialog's message loop.
			// Every 100 ms it looks for a visible T, and once it finds one it stops before
			// answering so the answer runs only once. The timer is disposed even if action throws.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += delegate
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog != null)
				{
					timer.Stop();
					answer(dialog);
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
		}

		[Fact]
		public void ScriptIsSavedReopenedRunSteppedAndStopped()
		{
			Get<ToolStripMenuItem>(terminal, "scriptingToolStripMenuItem").PerformClick();
			ScriptingForm scripting = Open<ScriptingForm>();
			ListView list = Get<ListView>(scripting, "scriptingListView");
			string folder = Path.Combine(Path.GetTempPath(), "scripts-" + Guid.NewGuid());
			Directory.CreateDirectory(folder);
			try
			{
				// The file has seven lines, one of them only a space and a tab; six commands are
				// expected, so the blank line is skipped. IfOnScreen names the label skip, which
				// lands in arg2 of the third command.
				File.WriteAllText(Path.Combine(folder, "a.txt"), "WaitFor \"Managed PC console\"\n \t\nSend \"first\\r\"\nIfOnScreen \"first\",\"skip\"\nSend \"never\\r\"\n:skip\nReset 4\n");
				Assert.True((bool)Call(scripting, "OpenScript", new FileInfo(Path.Combine(folder, "a.txt"))));
				Assert.Equal(6, list.Items.Count);
				Call(scripting, "SaveScript", new FileInfo(Path.Combine(folder, "b.scp")));
				Call(scripting, "SaveScript", new FileInfo(Path.Combine(folder, "c.txt")));
				foreach (string saved in new[] { "b.scp", "c.txt" })
				{
					// Clearing the list with the New handler first makes sure the list shown comes
					// from the reopened file.
					Call(scripting, "newScriptToolStripMenuItem_Click", this, null);
					Assert.True((bool)Call(scripting, "OpenScript", new FileInfo(Path.Combine(folder, saved))));
					Assert.Equal(new[] { "WAIT FOR \"Managed PC console\"", "SEND \"first\\r\"", "IF ON SCREEN...", "SEND \"never\\r\"", "LABEL \"skip\"", "RESET PowerDown" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
					Assert.Equal("skip", ((ScriptingForm.ScriptCommand)list.Items[2].Tag).arg2);
				}

				// Step: one command a click
				Call(scripting, "stepButton_Click", this, null);
				// Two steps run WaitFor and the first Send, leaving runIndex at 2; Stop puts it
				// back to -1, the same value a finished run leaves.
				Call(scripting, "stepButton_Click", this, null);
				Assert.True(PumpUntil(() => Screen().Contains("> first")));
				Assert.Equal(2, Get<int>(scripting, "runIndex"));
				Call(scripting, "stopButton_Click", this, null);
				Assert.Equal(-1, Get<int>(scripting, "runIndex"));

				// Run, pause, run on to the end: the jump skips "never" and the reset powers the PC down
				scripting.RunScript(Path.Combine(folder, "b.scp"));
				Assert.True(PumpUntil(() => Get<int>(scripting, "runIndex") >= 1));
				Call(scripting, "pauseButton_Click", this, null);
				int paused = Get<int>(scripting, "runIndex");
				// While paused, 1.5 s of pumping must leave runIndex where it was.
				Pump(1500);
				Assert.Equal(paused, Get<int>(scripting, "runIndex"));
				Call(scripting, "runButton_Click", this, null);
				// The run must end with runIndex at -1 and the device's PowerState reading 8 after
				// the Reset command.
				Assert.True(PumpUntil(() => device.Get("CIM_AssociatedPowerManagementService", "PowerState") == "8" && Get<int>(scripting, "runIndex") == -1));
				// Because first is already on screen, IfOnScreen jumps to skip, so never is never
				// sent.
				Assert.DoesNotContain("never", Screen());

				File.WriteAllText(Path.Combine(folder, "bad.scp"), "not a script");
				Assert.Contains("This file is not a valid script.", Answering(DialogResult.OK, () => Assert.False((bool)Call(scripting, "OpenScript", new FileInfo(Path.Combine(folder, "bad.scp"))))));
				// A type that no script holds is not made from the file
				File.WriteAllBytes(Path.Combine(folder, "other.scp"), Utils.SerializeBinary(new Hashtable { { "commands", new ArrayList { new Version(1, 2) } } }));
				Assert.Contains("This file is not a valid script.", Answering(DialogResult.OK, () => Assert.False((bool)Call(scripting, "OpenScript", new FileInfo(Path.Combine(folder, "other.scp"))))));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void TextScriptKeepsATrailingBackslash()
		{
			// The input is a quote, x and a backslash with no closing quote; the single result
			// keeps the backslash after x.
			Assert.Equal(new[] { "x\\" }, ScriptingForm.SplitQuotesCommand("\"x\\"));
		}

		[Fact]
		public void TcpRedirectionCarriesAClientToTheManagedSideAndRemovingTheMappingDropsTheRow()
		{
			// The listener plays the managed side that the redirection connects to on port 28997.
			TcpListener server = new TcpListener(IPAddress.Loopback, 28997);
			server.Start();
			Get<ToolStripMenuItem>(terminal, "tCPPortRedirectorToolStripMenuItem").PerformClick();
			TcpRedirectForm form = Open<TcpRedirectForm>();
			ListView list = Get<ListView>(form, "tcpListView");
			// The add dialog is modal, so WithDialog fills in local port 28998 and remote port
			// 28997 and presses OK while the Add click waits.
			Action add = () => WithDialog<AddTcpRedirectPortsForm>(d => { d.LocalPort = 28998; d.RemotePort = 28997; Get<Button>(d, "okButton").PerformClick(); }, () => Get<Button>(form, "addButton").PerformClick());
			add();
			Assert.Equal(new[] { "28998", "28997" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(2).Select(s => s.Text));
			add();
			// Adding the same pair a second time still leaves a single row.
			Assert.Equal(1, list.Items.Count);

			using (TcpClient client = new TcpClient("127.0.0.1", 28998))
			using (TcpClient managed = server.AcceptTcpClient())
			{
				managed.GetStream().Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
				Assert.Equal("hello", Encoding.ASCII.GetString(Receive(client, 5)));
				client.GetStream().Write(Encoding.ASCII.GetBytes("hi"), 0, 2);
				Assert.Equal("hi", Encoding.ASCII.GetString(Receive(managed, 2)));
				// In counts bytes from the managed side and out counts bytes from the local
				// client: 5 for hello and 2 for hi. The current status text is given as the
				// failure message.
				Assert.True(PumpUntil(() => list.Items[0].SubItems[2].Text == "Connected (5 bytes in/ 2 bytes out)", 3000), list.Items[0].SubItems[2].Text);
				// SetPowerStateLabel is called directly to refresh the connection count while the
				// client is still connected.
				Call(terminal, "SetPowerStateLabel");
				Assert.Equal("1 TCP connection(s)", Get<Label>(terminal, "tcpLabel1").Text);
			}

			list.Items[0].Selected = true;
			Call(form, "removeButton_Click", this, null);
			Assert.Equal(0, list.Items.Count);
			server.Stop();
		}

		[Fact]
		public void ProcessMonitorListsTheProcessesAndEndsOne()
		{
			Get<ToolStripMenuItem>(terminal, "processMonitorToolStripMenuItem").PerformClick();
			ProcessMonitorForm form = Open<ProcessMonitorForm>();
			ListView list = Get<ListView>(form, "processListView");
			// The device reports five processes; ending notepad.exe must leave four rows and
			// remove it from device.Processes.
			Assert.True(PumpUntil(() => list.Items.Count == 5));
			list.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "notepad.exe").Selected = true;
			Call(form, "endProcessButton_Click", this, null);
			Assert.True(PumpUntil(() => list.Items.Count == 4));
			Assert.DoesNotContain("1480\tnotepad.exe", device.Processes);
		}

		[Fact]
		public void KeyCodeReachesTheConsole()
		{
			Get<ToolStripMenuItem>(terminal, "sendKeyCodeToolStripMenuItem").PerformClick();
			sendKeyCodeForm form = Open<sendKeyCodeForm>();
			Get<ListBox>(form, "keyListBox").SelectedItem = "Ctrl+Alt+Del";
			Get<Button>(form, "sendButton").PerformClick();
			// Ctrl+Alt+Del must reach the console as three key-down entries in this order; the
			// screen text is given as the failure message.
			Assert.True(PumpUntil(() => Screen().Contains("[key down 0000 0000 0011][key down 0000 0000 0012][key down 000A 0000 002E]")), Screen());
		}

		[Fact]
		public void UserConsentRefusesAWrongCodeGrantsTheShownOneAndOffersAReboot()
		{
			// A nonzero OptInRequired makes the form go through the code exchange; requesting must
			// move OptInState to 2.
			device.Set("IPS_OptInService", "OptInRequired", "4294967295");
			UserConsentRequestForm form = new UserConsentRequestForm(computer);
			form.Show();
			Func<string> state = () => Get<Label>(form, "userConsentStateLabel").Text;
			Assert.True(PumpUntil(() => state() == "Press \"Request\" to begin"));
			Get<Button>(form, "requestUserConsentButton").PerformClick();
			Assert.True(PumpUntil(() => state() == "Code displayed, enter below"));
			Assert.Equal("2", device.Get("IPS_OptInService", "OptInState"));

			TextBox code = Get<TextBox>(form, "consentCodeTextBox");
			// The wrong code is six digits that differ from the device's code: 000000, or 000001
			// when 000000 is the code.
			code.Text = device.OptInCode == "000000" ? "000001" : "000000";
			Assert.Contains("Code not accepted.", Answering(DialogResult.OK, () => Get<Button>(form, "submitCodeButton").PerformClick()));
			code.Text = device.OptInCode;
			Get<Button>(form, "submitCodeButton").PerformClick();
			Assert.True(PumpUntil(() => state() == "Request granted"));
			// Once consent is granted the cancel button reads Release, and pressing it returns the
			// form to its start text.
			Assert.Equal("Release", Get<Button>(form, "CancelUserConsentButton").Text);
			Get<Button>(form, "CancelUserConsentButton").PerformClick();
			Assert.True(PumpUntil(() => state() == "Press \"Request\" to begin"));

			// Nothing entered for 15 s: the reboot offer, which powers up the PC that is off
			device.ChangePower(8);
			Get<Button>(form, "requestUserConsentButton").PerformClick();
			// Moving the private spriteCounter forward to 13 lets the reboot offer appear within
			// the 5 s that PumpUntil waits below.
			typeof(UserConsentRequestForm).GetField("spriteCounter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, 13);
			bool offered = false;
			// The offer is a modal dialog, so WithDialog presses Reboot on it and sets offered,
			// which ends the wait.
			WithDialog<UserConsentReboot>(d => { offered = true; Get<Button>(d, "rebootButton").PerformClick(); }, () => PumpUntil(() => offered, 5000));
			Assert.True(offered);
			// The reboot changes PowerState from the 8 set above to 2.
			Assert.Equal("2", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));
		}
	}
}
