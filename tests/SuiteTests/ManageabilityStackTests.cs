/*
 * Exercises AmtSystem and the serial, IDE and TCP redirection drivers over real sockets against an
 * in-process Device on 127.0.0.1. The tests check both the values the calls return and what the
 * device then records. Most tests start from Connect, which begins the asynchronous connection,
 * waits for the state to settle and asserts the exact sequence of state events. ConnectRedirection
 * then turns on the listener and the serial and IDE interfaces that redirection sessions need.
 * Drivers and redirectors are disposed in finally blocks inside the AmtSystem's using block, and
 * Dispose stops the device after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AmtDevice;
using ManageabilityStack;
using Xunit;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	/// <summary>The stack's jobs through AmtSystem and the drivers, against the device stand-in on 127.0.0.1</summary>
	public class ManageabilityStackTests : IDisposable
	{
		/// <summary>
		/// These ports differ from the terminal tests' ports, so the two classes' devices do not
		/// collide.
		/// </summary>
		private const int HttpPort = 26992, RedirectionPort = 26994, TlsHttpPort = 26993, TlsRedirectionPort = 26995;
		private readonly Device device = new Device("admin", "P@ssw0rd");

		public ManageabilityStackTests()
		{
			device.Start(HttpPort, RedirectionPort, TlsHttpPort, TlsRedirectionPort);
		}

		public void Dispose()
		{
			device.Stop();
		}

		/// <summary>
		/// Waits up to 100 polls of 50 ms, five seconds, while the state is CONNECTING. The
		/// recorded events must be exactly CONNECTING and then the expected state, so a missing,
		/// extra or repeated transition fails.
		/// </summary>
		private static AmtSystem Connect(string password = "P@ssw0rd", AmtSystemObjState expected = AmtSystemObjState.CONNECTED, bool tls = false)
		{
			AmtSystem system = new AmtSystem("127.0.0.1", "admin", password, tls) { HttpPort = tls ? TlsHttpPort : HttpPort, RedirectionPort = tls ? TlsRedirectionPort : RedirectionPort };
			List<AmtSystemObjState> states = new List<AmtSystemObjState>();
			// The handler and the final ToArray both go through the list, and the handler locks it
			// while adding.
			system.OnStateChanged += s => { lock (states) { states.Add(s.State); } };
			system.Connect();
			for (int i = 0; i < 100 && system.State == AmtSystemObjState.CONNECTING; i++)
			{
				Thread.Sleep(50);
			}
			Assert.Equal(expected, system.State);
			Assert.Equal(new[] { AmtSystemObjState.CONNECTING, expected }, states.ToArray());
			return system;
		}

		/// <summary>
		/// Polls for up to five seconds, then returns one last evaluation, so a condition that
		/// turns true during the final sleep still passes.
		/// </summary>
		private static bool WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
			{
				Thread.Sleep(50);
			}
			return condition();
		}

		[Fact]
		public void ConnectsAndReadsTheFirmwareAndPowerState()
		{
			using (AmtSystem system = Connect())
			{
				Assert.Equal(8, system.AmtRev);
				Assert.Equal(8.1, system.CoreVersion);
				Assert.False(system.IsMobile);
				AmtRemoteControl.AmtPowerStates state;
				bool battery, lockup;
				Assert.Equal(AmtCallStatus.SUCCESS, system.Remote.GetSystemPowerStateEx(out state, out battery, out lockup));
				Assert.Equal(AmtRemoteControl.AmtPowerStates.On, state);
				Assert.True(system.Remote.GetBootCapabilities().ForceDiagnosticBoot);
				// The watchdog reference carries a single selector key whose value the device sets
				// to "agent".
				Assert.Equal("agent", system.Watchdog.referenceParameters.keys.Single().Value);
			}
			// Without that class on the device, connecting still succeeds but leaves Watchdog
			// null.
			device.Classes.Remove("AMT_AgentPresenceWatchdog");
			using (AmtSystem system = Connect())
			{
				Assert.Null(system.Watchdog);
			}
		}

		[Fact]
		public void PowerDownThenUpChangesWhatTheDeviceReports()
		{
			using (AmtSystem system = Connect())
			{
				Assert.Equal(AmtCallStatus.SUCCESS, system.Remote.PowerDown());
				Assert.Equal("8", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));
				Assert.Equal(AmtCallStatus.SUCCESS, system.Remote.PowerUp());
				Assert.Equal("2", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));
				// With the system already up, a second PowerUp is refused as NOT_PERMITTED.
				Assert.Equal(AmtCallStatus.NOT_PERMITTED, system.Remote.PowerUp());
			}
		}

		[Fact]
		public void EnablesTheListenerAndTheSerialAndIdeInterfaces()
		{
			using (AmtSystem system = Connect())
			{
				// On a fresh device the serial interface starts disabled, so the set call below is
				// what enables it.
				Assert.False(system.SecurityAdmin.GetEnabledInterfaces().SerialOverLAN);
				Assert.Equal(AmtCallStatus.SUCCESS, system.Redirection.SetRedirectionListenerState(true));
				Assert.Equal(AmtCallStatus.SUCCESS, system.SecurityAdmin.SetEnabledInterfaces(new AmtSecurityAdmin.EnabledInterfaces { SerialOverLAN = true, IdeRedirection = true }));
				AmtSecurityAdmin.EnabledInterfaces interfaces = system.SecurityAdmin.GetEnabledInterfaces();
				Assert.True(interfaces.SerialOverLAN && interfaces.IdeRedirection);
				Assert.Equal("true", device.Get("AMT_RedirectionService", "ListenerEnabled"));
			}
		}

		/// <summary>
		/// Enables the listener and both interfaces needed by redirection sessions; their results
		/// are not checked here.
		/// </summary>
		private static AmtSystem ConnectRedirection(bool tls = false)
		{
			AmtSystem system = Connect(tls: tls);
			system.Redirection.SetRedirectionListenerState(true);
			system.SecurityAdmin.SetEnabledInterfaces(new AmtSecurityAdmin.EnabledInterfaces { SerialOverLAN = true, IdeRedirection = true });
			return system;
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SerialSessionShowsTheConsoleEchoesTypingAndCarriesDataBlocks(bool tls)
		{
			using (AmtSystem system = ConnectRedirection(tls))
			{
				// Over TLS, the first certificate seen must carry the device's thumbprint; over
				// plain TCP the list is null. The object cast gives both branches a common type.
				Assert.Equal(tls ? device.Certificate.Thumbprint : null, tls ? system.GetTlsCertificates()[0].Thumbprint : (object)system.GetTlsCertificates());
				SerialHighDriver serial = new SerialHighDriver(system.RedirectorWrapper);
				StringBuilder screen = new StringBuilder();
				Dictionary<string, string> blocks = new Dictionary<string, string>();
				serial.ProcessCharEvent += (s, c) => { lock (screen) { screen.Append((char)c); } };
				// A data block with no payload is stored as null rather than decoded. Every read
				// and write of either buffer takes that buffer's lock.
				serial.ProcessDataBlockEvent += (s, name, data) => { lock (blocks) { blocks[name] = data == null ? null : Encoding.UTF8.GetString(data); } };
				try
				{
					Assert.Equal(AmtRedirectorWrapper.IMRResult.SUCCESS, serial.Start());
					Assert.True(WaitFor(() => { lock (screen) { return screen.ToString().Contains("Managed PC console"); } }));
					serial.Write("dir\r");
					Assert.True(WaitFor(() => { lock (screen) { return screen.ToString().Contains("dir\r\n> "); } }));
					// An empty INFO block and a ping each draw a named block in reply. The INFO
					// reply lists Blocks=INFO,PLST.
					serial.WriteDataBlock("INFO", new byte[0]);
					serial.Ping();
					Assert.True(WaitFor(() => { lock (blocks) { return blocks.ContainsKey("INFO") && blocks.ContainsKey("PONG"); } }));
					Assert.Contains("Blocks=INFO,PLST", blocks["INFO"]);
				}
				finally
				{
					serial.Dispose();
				}
			}
		}

		[Fact]
		public void LowDriverSendsEscapesAndPacketsWithTheirCommandOnAPlainStream()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			using (TcpClient client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
			using (TcpClient server = listener.AcceptTcpClient())
			{
				// The low-level driver is reached by its type name and called through reflection.
				Type low = typeof(SerialHighDriver).Assembly.GetType("ManageabilityStack.SerialLowDriver");
				object driver = Activator.CreateInstance(low, client.GetStream());
				low.GetMethod("WriteEsc", new[] { typeof(byte), typeof(int) }).Invoke(driver, new object[] { (byte)'J', 2 });
				low.GetMethod("WritePacket").Invoke(driver, new object[] { 5, Encoding.ASCII.GetBytes("abc") });
				// WriteEsc('J', 2) gives ESC [2J, 4 bytes. WritePacket(5, "abc") gives ESC [5;3@
				// then the data, where 3 is the data length, 9 bytes. That makes 13 bytes in all.
				Assert.Equal("\x1b[2J\x1b[5;3@abc", Encoding.ASCII.GetString(Receive(server, 13)));
			}
			listener.Stop();
		}

		[Fact]
		public void SerialSessionIsRefusedWhileTheInterfaceIsOff()
		{
			using (AmtSystem system = Connect())
			{
				system.Redirection.SetRedirectionListenerState(true);
				SerialHighDriver serial = new SerialHighDriver(system.RedirectorWrapper);
				// Only the listener is on, and with the serial interface still disabled the device
				// refuses the session.
				Assert.Equal(AmtRedirectorWrapper.IMRResult.IMR_RES_SESSION_REFUSED, serial.Start());
				serial.Dispose();
			}
		}

		[Fact]
		public void OptInRefusesAWrongCodeAndGrantsTheShownOne()
		{
			using (AmtSystem system = Connect())
			{
				AmtUserConsent consent = system.UserConsent;
				// A fresh device requires consent for all of redirection, and starting opt-in goes
				// straight to CodeEntered.
				Assert.Equal(AmtUserConsent.OptInRequiredValues.All, consent.OptInRequired);
				Assert.True(consent.StartOptIn());
				Assert.Equal(AmtUserConsent.OptInStates.CodeEntered, consent.OptInState);
				uint shown = uint.Parse(device.OptInCode);
				// Adding one and wrapping at a million keeps the wrong code within six digits and
				// always different from the shown one; for example, 999999 becomes 0.
				Assert.False(consent.SendUserCode((shown + 1) % 1000000));
				Assert.True(consent.SendUserCode(shown));
				Assert.Equal(AmtUserConsent.OptInStates.KVMComplete, consent.OptInState);
				Assert.True(consent.SwitchSpriteMonitor());
				// Switching the sprite monitor sets the device's DefaultScreen to 1.
				Assert.Equal("1", device.Get("IPS_ScreenSettingData", "DefaultScreen"));
				Assert.True(consent.CancelOptIn());
				Assert.Equal(AmtUserConsent.OptInStates.NotStarted, consent.OptInState);
			}
		}

		[Fact]
		public void BootFromTheRedirectedCdReadsTheImageAndTheCountersShowIt()
		{
			string image = Path.GetTempFileName();
			// The image is 64 sectors of 2048 bytes, of which the boot reads only the first 16.
			File.WriteAllBytes(image, new byte[64 * 2048]);
			using (AmtSystem system = ConnectRedirection())
			{
				// Stats stay null until an IDE session has started.
				Assert.Null(system.RedirectorWrapper.GetRedirectorStats());
				Assert.Equal(AmtRedirectorWrapper.IMRResult.SUCCESS, system.RedirectorWrapper.StartIdeRedirect(null, image));
				Thread.Sleep(200);
				Assert.Equal(AmtCallStatus.SUCCESS, system.Remote.ResetToRedirectedMedia(true));
				Assert.Equal(16 * 2048, device.IderBytesRead);
				// The session's sent count is above the 16 sectors, 32768 bytes, that the device
				// read.
				Assert.True(system.RedirectorWrapper.GetRedirectorStats().data_sent > 16 * 2048);
				// After the redirected boot, the device has UseIDER back at false.
				Assert.Equal("false", device.Get("AMT_BootSettingData", "UseIDER"));
				system.RedirectorWrapper.StopIdeRedirect();
			}
		}

		[Fact]
		public void TcpRedirectionReachesAServerOfTheManagedSideAndRemovingTheMappingEndsIt()
		{
			TcpListener server = new TcpListener(IPAddress.Loopback, 0);
			server.Start();
			// A one-shot managed-side server reads five bytes, answers with "pong:" plus those
			// bytes (ten bytes), and holds the connection half a second. A SocketException from
			// the accept after server.Stop ends the thread quietly.
			new Thread(() =>
			{
				try
				{
					using (TcpClient peer = server.AcceptTcpClient())
					{
						byte[] buffer = new byte[5];
						peer.GetStream().Read(buffer, 0, 5);
						peer.GetStream().Write(Encoding.ASCII.GetBytes("pong:" + Encoding.ASCII.GetString(buffer)), 0, 10);
						Thread.Sleep(500);
					}
				}
				catch (SocketException)
				{
				}
			}) { IsBackground = true }.Start();
			using (AmtSystem system = ConnectRedirection())
			{
				SerialHighDriver serial = new SerialHighDriver(system.RedirectorWrapper);
				// The mapping "26900:port" listens locally on 26900 and reaches the server's port
				// through the serial session. It reports as mapped once Start succeeds.
				TcpRedirector redirector = new TcpRedirector(serial, "26900:" + ((IPEndPoint)server.LocalEndpoint).Port);
				try
				{
					Assert.Equal(AmtRedirectorWrapper.IMRResult.SUCCESS, serial.Start());
					Assert.True(redirector.IsMapped(26900));
					using (TcpClient client = new TcpClient("127.0.0.1", 26900))
					{
						client.GetStream().Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
						Assert.Equal("pong:hello", Encoding.ASCII.GetString(Receive(client, 10)));
					}
					int connections, sent, received;
					redirector.GetStats(out connections, out sent, out received);
					// The counters record the 5 bytes sent and the 10 received over the one
					// connection.
					Assert.Equal(new[] { 5, 10 }, new[] { sent, received });
					Assert.Equal("26900:" + ((IPEndPoint)server.LocalEndpoint).Port, redirector.GetMappingString());
					// Removing the mapping closes its local listener, so a new connection to 26900
					// is refused with a SocketException.
					redirector.RemoteMapping(26900);
					Assert.False(redirector.IsMapped(26900));
					Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 26900));
				}
				finally
				{
					redirector.Dispose();
					serial.Dispose();
					server.Stop();
				}
			}
		}

		[Fact]
		public void WrongPasswordEndsInTheErrorStateWithTheDevicesAnswerLogged()
		{
			using (AmtSystem system = Connect("wrong", AmtSystemObjState.ERROR))
			{
				// The device's rejection is written to the event log, which GetLastEvents(5) reads
				// back.
				Assert.Contains("Unauthorized: the user name or the password is wrong.", AmtDebugForm.GetLastEvents(5));
			}
		}

		[Fact]
		public void DeviceGoneEndsInTheErrorState()
		{
			// With the device stopped, nothing answers on its ports, so the connection ends in
			// ERROR.
			device.Stop();
			using (AmtSystem system = Connect(expected: AmtSystemObjState.ERROR))
			{
				Assert.Contains("Connection to 127.0.0.1 failed", AmtDebugForm.GetLastEvents(5));
			}
		}

		[Fact]
		public void EventLogWindowListsTheLoggedCalls()
		{
			using (AmtSystem system = Connect())
			{
				AmtDebugForm.ShowForm();
				Pump();
				Form form = Application.OpenForms.OfType<AmtDebugForm>().Single();
				ListView events = Get<ListView>(form, "eventListView");
				// Each logged call is a row whose third column names the call, and the row's Tag
				// holds the full event with its body.
				ListViewItem identity = events.Items.Cast<ListViewItem>().First(item => item.SubItems[2].Text == "Get CIM_SoftwareIdentity");
				Assert.Contains("Endpoint: Reference:AMT", ((AmtDebugForm.LogEventClass)identity.Tag).body);

				// A date among a call's values is logged as a date
				AmtDebugForm.LogWebCall("http://127.0.0.1/wsman", "Schedule", new object[] { new DateTime(2026, 12, 14) }, null);
				// The expected text builds the value with DateTime's default ToString, so it
				// follows the current culture.
				Assert.Contains("Call Param 1: " + new DateTime(2026, 12, 14), AmtDebugForm.GetLastEvents(1));

				// The visible events are saved to a file of their own while the log streams to another
				string streamed = Path.GetTempFileName(), saved = Path.GetTempFileName() + ".csv";
				// From here on, every logged event is also appended to the streamed file.
				AmtDebugForm.StartDebugLog(streamed);
				SaveFileDialog dialog = Get<SaveFileDialog>(form, "saveFileDialog");
				Func<string, object> part = name => typeof(FileDialog).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
				// The save dialog is modal, so this Windows Forms timer ticks on the UI thread
				// during the dialog's message loop. Once the dialog's form is visible, it fills in
				// the file name and presses save through private FileDialog fields read by
				// reflection.
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 100 };
				answer.Tick += delegate
				{
					if (part("form") != null && ((Form)part("form")).Visible)
					{
						answer.Stop();
						((ComboBox)part("fileNameComboBox")).Text = saved;
						((Button)part("openSaveButton")).PerformClick();
					}
				};
				answer.Start();
				Get<ToolStripMenuItem>(form, "saveVisibleEventsToolStripMenuItem").PerformClick();
				// PerformClick returns only after the dialog has closed, so the timer has done its
				// job.
				answer.Dispose();
				// This event is logged after the save, so it must reach the streamed log but not
				// the saved file.
				AmtDebugForm.LogEvent(null, AmtDebugForm.EventType.Information, "after the save");
				Assert.Contains("Get CIM_SoftwareIdentity", File.ReadAllText(saved));
				Assert.DoesNotContain("after the save", File.ReadAllText(saved));
				// The log file is still open for writing, so it is read with ReadWrite sharing.
				using (StreamReader log = new StreamReader(new FileStream(streamed, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					Assert.Contains("after the save", log.ReadToEnd());
				}
				// Clicks the stream-to-file item before closing the window.
				Get<ToolStripMenuItem>(form, "streamToFileToolStripMenuItem").PerformClick();
				form.Close();
			}
		}
	}
}
