using System;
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
	/// <summary>The terminal window's jobs through its own handlers, against the device stand-in on 127.0.0.1</summary>
	public class ManageabilityControlsTests : IDisposable
	{
		/// <summary>
		/// These ports differ from the stack tests' ports, so both classes' devices can listen at
		/// once if the classes run in parallel.
		/// </summary>
		private const int HttpPort = 27992, RedirectionPort = 27994, TlsHttpPort = 27993, TlsRedirectionPort = 27995;
		/// <summary>
		/// Open's default password matches these credentials.
		/// </summary>
		private readonly Device device = new Device("admin", "P@ssw0rd");
		private TerminalForm terminal;

		public ManageabilityControlsTests()
		{
			device.Start(HttpPort, RedirectionPort, TlsHttpPort, TlsRedirectionPort);
			// No consent dialog in the way of the reset actions, unless a test asks for one
			device.Set("IPS_OptInService", "OptInRequired", "0");
		}

		public void Dispose()
		{
			// A test may already have closed the window or replaced it, so only a form that is
			// still open is closed here.
			if (terminal != null && !terminal.IsDisposed)
			{
				terminal.Close();
			}
			device.Stop();
		}

		/// <summary>
		/// setup runs after the form is built but before Show, so properties such as RelayPort,
		/// HashCheck and the image paths are in place when the form loads. With connected false,
		/// the caller waits for its own outcome.
		/// </summary>
		private TerminalForm Open(string password = "P@ssw0rd", bool tls = false, Action<TerminalForm> setup = null, bool connected = true)
		{
			AmtSystem computer = new AmtSystem("127.0.0.1", "admin", password, tls) { HttpPort = tls ? TlsHttpPort : HttpPort, RedirectionPort = tls ? TlsRedirectionPort : RedirectionPort };
			terminal = new TerminalForm(computer, true) { OpenRedirect = true };
			if (setup != null)
			{
				setup(terminal);
			}
			terminal.Show();
			if (connected)
			{
				// Waits until the label reports the session and the device's console banner has
				// reached the screen buffer. If either never happens, the label and screen text go
				// into the failure message.
				Assert.True(PumpUntil(() => Label("solLabel") == "Serial-over-LAN connected" && Screen().Contains("Managed PC console")), Label("solLabel") + Screen());
			}
			return terminal;
		}

		private string Label(string name)
		{
			// Text is read by reflection, so this works for any control type with a Text property,
			// whatever type the field is declared as.
			object label = Get<object>(terminal, name);
			return (string)label.GetType().GetProperty("Text").GetValue(label);
		}

		private string Screen()
		{
			// Copies the character buffer, one char per cell, with the 80-column rows laid end to
			// end.
			return new string(terminal.screen);
		}

		private void Type(string text)
		{
			foreach (char c in text)
			{
				// A carriage return is delivered as a Return key through KeyDown, and every other
				// character goes through KeyPress.
				if (c == '\r')
				{
					terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.Return));
				}
				else
				{
					terminal.TerminalForm_KeyPress(this, new KeyPressEventArgs(c));
				}
			}
		}

		private void Click(string item)
		{
			Get<ToolStripMenuItem>(terminal, item).PerformClick();
		}

		[Fact]
		public void ConnectsShowsTheConsoleAndPowerStateAndTypedKeysReachIt()
		{
			Open();
			Type("dir\r");
			// Passes once the echoed command is on screen and a further '>' follows it, which is
			// the device's next prompt.
			Assert.True(PumpUntil(() => Screen().Contains("> dir") && Screen().IndexOf('>', Screen().IndexOf("> dir") + 1) > 0), Screen());
			Assert.True(PumpUntil(() => Label("powerStateLabel") == "Power: On"), Label("powerStateLabel"));
			// Opening the terminal has turned on the device's redirection listener.
			Assert.Equal("true", device.Get("AMT_RedirectionService", "ListenerEnabled"));
		}

		[Fact]
		public void DisconnectsAndConnectsSerialOverLan()
		{
			Open();
			Click("disconnectSOLToolStripMenuItem");
			// Disconnecting updates the label and clears the serial field at once, with no
			// pumping. Connecting again waits for the banner to reappear.
			Assert.Equal("Serial-over-LAN disconnected", Label("solLabel"));
			Assert.Null(Get<SerialHighDriver>(terminal, "serial"));
			Click("connectSOLToolStripMenuItem");
			Assert.True(PumpUntil(() => Screen().Contains("Managed PC console")));
			Assert.Equal("Serial-over-LAN connected", Label("solLabel"));
		}

		[Fact]
		public void ResetMenuActionsChangeWhatTheDeviceReports()
		{
			Open();
			Click("powerDownToolStripMenuItem");
			// The device's stored PowerState is read directly to confirm each menu action took
			// effect.
			Assert.Equal("8", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));
			Click("powerUpToolStripMenuItem");
			Assert.Equal("2", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));
			// A second power-up is refused by the device. The handler reports the refusal in
			// exactly one dialog, which is answered with OK.
			Assert.Contains("failed (NOT_PERMITTED)", Answering(DialogResult.OK, () => terminal.powerUpToolStripMenuItem_Click(this, null)).Single());
			terminal.remoteBIOSSetupToolStripMenuItem_Click(this, null);
			Assert.Equal("BIOS setup", device.LastBoot);

			string image = Path.GetTempFileName();
			// The 40000 bytes cycle through 0 to 255, more than the 16 sectors the boot reads.
			File.WriteAllBytes(image, Enumerable.Range(0, 40000).Select(i => (byte)i).ToArray());
			try
			{
				terminal.SetImageFile(true, image);
				Assert.Equal(new FileInfo(image).Name, Label("cdromPathLabel"));
				Click("remoteBootToRedirectCDToolStripMenuItem");
				// 16 sectors of 2048 bytes are 32768 bytes read from the 40000-byte image.
				Assert.True(PumpUntil(() => device.IderBytesRead == 16 * 2048));
				// The status label's counters are refreshed by invoking the private
				// SetPowerStateLabel by name.
				Call(terminal, "SetPowerStateLabel");
				// The sent count, 32824, is above the 32768 image bytes the device read.
				Assert.Equal("IDE-R: 32824 bytes sent, 40 bytes received", Label("redirectStatusLabel"));

				// An image chosen while the session runs is the one the next redirected boot reads
				File.WriteAllBytes(image + ".iso", new byte[5000]);
				terminal.SetImageFile(true, image + ".iso");
				Click("remoteBootToRedirectCDToolStripMenuItem");
				// The replacement image holds only 5000 bytes, fewer than 16 sectors, so the
				// device reads the whole file.
				Assert.True(PumpUntil(() => device.IderBytesRead == 5000), device.IderBytesRead.ToString());
			}
			finally
			{
				File.Delete(image);
				File.Delete(image + ".iso");
			}
		}

		[Fact]
		public void CaptureWritesWhatTheTerminalShowsAndTheRelayCarriesTheStream()
		{
			string capture = Path.GetTempFileName();
			// A RelayPort set before Show makes the form accept a TCP client on 27996. That client
			// feeds keys to the console and receives its output.
			Open(setup: t => t.RelayPort = 27996);
			using (TcpClient client = new TcpClient("127.0.0.1", 27996))
			{
				// The private CaptureStream is set by reflection after the session is up, so the
				// file only gets data arriving from then on. The prompt printed before "relayed"
				// is therefore absent from the expected content.
				typeof(TerminalForm).GetField("CaptureStream", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(terminal, new FileStream(capture, FileMode.Create));
				Pump();
				byte[] keys = Encoding.ASCII.GetBytes("relayed\r");
				client.GetStream().Write(keys, 0, keys.Length);
				Assert.True(PumpUntil(() => Screen().Contains("> relayed")), Screen());
				// A read that gets nothing for five seconds throws rather than leaving the loop
				// hanging.
				client.ReceiveTimeout = 5000;
				StringBuilder received = new StringBuilder();
				byte[] buffer = new byte[256];
				while (!received.ToString().Contains("relayed\r\n> "))
				{
					// Keeps reading until the echo and the next prompt have come back through the
					// relay, which may take several chunks.
					received.Append(Encoding.ASCII.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length)));
				}
			}
			// Clicking the capture item ends capturing and leaves it unchecked, after which the
			// file is read.
			Click("captureTerminalDataToolStripMenuItem");
			Assert.False(Get<ToolStripMenuItem>(terminal, "captureTerminalDataToolStripMenuItem").Checked);
			Assert.Equal("relayed\r\n> ", File.ReadAllText(capture));
			File.Delete(capture);
		}

		[Fact]
		public void CharacterModeAndKeyMappingSurviveARestart()
		{
			// connected false skips waiting for the session, since only menu settings are checked.
			Open(connected: false);
			Click("vT100UTF8ToolStripMenuItem");
			Click("alternateToolStripMenuItem");
			terminal.Close();
			// The new window must show the character mode and key mapping chosen in the closed
			// one.
			Open(connected: false);
			try
			{
				Assert.True(Get<ToolStripMenuItem>(terminal, "vT100UTF8ToolStripMenuItem").Checked);
				Assert.False(Get<ToolStripMenuItem>(terminal, "aNSIExtendedASCIIToolStripMenuItem").Checked);
				Assert.True(Get<ToolStripMenuItem>(terminal, "alternateToolStripMenuItem").Checked);
				Assert.False(Get<ToolStripMenuItem>(terminal, "vT100IntelToolStripMenuItem").Checked);
			}
			finally
			{
				// Restores the ANSI and Intel defaults so later windows do not inherit the changed
				// settings.
				Click("aNSIExtendedASCIIToolStripMenuItem");
				Click("vT100IntelToolStripMenuItem");
			}
		}

		[Fact]
		public void SavedImagePathsThatAreNoFileNamesAreDropped()
		{
			// Both paths contain a NUL character, which no file name can hold. The form clears
			// them while loading and leaves the image option unchecked.
			Open(setup: t => { t.floppyImagePath = "floppy\0.img"; t.cdromImagePath = "cd\0.iso"; });
			Assert.Null(terminal.floppyImagePath);
			Assert.Null(terminal.cdromImagePath);
			Assert.False(Get<ToolStripMenuItem>(terminal, "redirectToImageFileToolStripMenuItem1").Checked);
		}

		[Fact]
		public void ChannelModeRunsOnAPlainTcpStream()
		{
			// Port 0 lets the system pick a free loopback port, which is read back from
			// LocalEndpoint.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			TcpClient client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
			using (TcpClient server = listener.AcceptTcpClient())
			{
				// This constructor takes a bare stream instead of an AmtSystem, and in this mode
				// the reset menu is hidden.
				terminal = new TerminalForm(client.GetStream());
				terminal.Show();
				byte[] output = Encoding.ASCII.GetBytes("line one\r\n\x1b[3;5Hxy");
				server.GetStream().Write(output, 0, output.Length);
				// "\x1b[3;5H" moves to row 3, column 5, both counted from 1. "xy" therefore lands
				// at index 2*80+4 = 164 of the 80-column buffer.
				Assert.True(PumpUntil(() => Screen().StartsWith("line one") && Screen().Substring(2 * 80 + 4, 2) == "xy"), Screen());
				Assert.False(Get<ToolStripMenuItem>(terminal, "resetToolStripMenuItem").Visible);
				Click("vT100F1ESCOPToolStripMenuItem");
				// With the VT100 F1 mapping, F1 sends ESC O P. The two typed letters follow,
				// making five bytes in all.
				terminal.TerminalForm_KeyDown(this, new KeyEventArgs(Keys.F1));
				Type("ok");
				Assert.Equal("\x1bOPok", Encoding.ASCII.GetString(Receive(server, 5)));
				// Restores the Intel mapping, since mappings carry over to later windows.
				Click("vT100IntelToolStripMenuItem");
			}
			listener.Stop();
		}

		[Fact]
		public void WrongPasswordShowsTheErrorState()
		{
			Open(password: "wrong", connected: false);
			Assert.True(PumpUntil(() => Label("solLabel") == "Connection error"), Label("solLabel"));
		}

		[Fact]
		public void CertificateOfAnotherThumbprintIsRefused()
		{
			// A HashCheck thumbprint that differs from the device certificate's makes the TLS
			// connection fail. The refusal shows in a dialog answered with OK while the test waits
			// for DISCONNECTED, and no serial driver is created.
			Open(tls: true, setup: t => t.HashCheck = "00112233445566778899AABBCCDDEEFF00112233", connected: false);
			Assert.Contains("Invalid certificate hash. Connection Failed.", Answering(DialogResult.OK, () => PumpUntil(() => terminal.computer.State == AmtSystemObjState.DISCONNECTED)));
			Assert.Null(Get<SerialHighDriver>(terminal, "serial"));
		}

		[Fact]
		public void ScreenFollowsTheEscapeCodes()
		{
			// A bare TerminalControl is fed bytes and escape codes directly, with no form or
			// connection.
			TerminalControl control = new TerminalControl();
			Action<string> write = text => { foreach (byte b in Encoding.GetEncoding(437).GetBytes(text)) control.ProcessChar(b); };
			write("abc\r\ndef");
			// MoveCursor takes the row, then the column, both counted from 1, so {1, 2} puts the
			// cursor over the 'b' of "abc".
			control.ProcessEscape(SerialHighDriver.EscCode.MoveCursor, new[] { 1, 2 });
			write("X");
			Assert.Equal("aXc", new string(control.screen, 0, 3));
			// After X is written the cursor sits at column 2, counted from 0. Moving left 2
			// returns it to column 0, and EraseLine 0 blanks from there to the line end, leaving "
			// ".
			control.ProcessEscape(SerialHighDriver.EscCode.KeyLeft, new[] { 2 });
			control.ProcessEscape(SerialHighDriver.EscCode.EraseLine, new[] { 0 });
			Assert.Equal("   ", new string(control.screen, 0, 3));
			// Row 25, column 80 is the last cell of the 25 by 80 screen. The first z fills it and
			// the second wraps, scrolling up one line. "def" moves to the top row, the first z
			// moves to 23*80+79 = 1919, and the second z sits at 24*80 = 1920.
			control.ProcessEscape(SerialHighDriver.EscCode.MoveCursor, new[] { 25, 80 });
			write("zz");
			Assert.Equal("def", new string(control.screen, 0, 3));
			Assert.Equal('z', control.screen[23 * 80 + 79]);
			Assert.Equal('z', control.screen[24 * 80]);
			control.ProcessEscape(SerialHighDriver.EscCode.ClearScreen, new[] { 2 });
			Assert.True(control.screen.All(c => c == ' '));

			// A null parameter array sends the cursor to the top-left cell.
			control.ProcessEscape(SerialHighDriver.EscCode.MoveCursor, null);
			// Without UTF-8 emulation, each byte fills its own cell through code page 437, so
			// three bytes give three characters.
			foreach (byte b in new byte[] { 0xC3, 0xA9, 0x82 })
			{
				control.ProcessChar(b);
			}
			Assert.Equal("├⌐é", new string(control.screen, 0, 3));
			// With UTF-8 on, the bytes C3 A9 combine into one cell holding é, and the next cell
			// stays blank.
			control.UTF8TerminalEmulation = true;
			control.ResetScreen();
			foreach (byte b in new byte[] { 0xC3, 0xA9 })
			{
				control.ProcessChar(b);
			}
			Assert.Equal("é ", new string(control.screen, 0, 2));
		}

		[Fact]
		public void KeyMappingsSendTheirFunctionKeySequences()
		{
			// KeySequence returns the bytes a key sends under a named mapping, or null for a key
			// with no sequence, such as a letter.
			Assert.Equal("\x1b[OP", Encoding.ASCII.GetString(TerminalForm.KeySequence(Keys.F1, "Intel")));
			Assert.Equal("\x1b" + "1", Encoding.ASCII.GetString(TerminalForm.KeySequence(Keys.F1, "Alternate")));
			Assert.Equal("\x1b!", Encoding.ASCII.GetString(TerminalForm.KeySequence(Keys.F11, "Intel")));
			Assert.Equal("\x1b[15~", Encoding.ASCII.GetString(TerminalForm.KeySequence(Keys.F5, "VT100+")));
			Assert.Equal("\x1b[A", Encoding.ASCII.GetString(TerminalForm.KeySequence(Keys.Up, "Alternate")));
			Assert.Null(TerminalForm.KeySequence(Keys.A, "Intel"));
		}
	}
}
