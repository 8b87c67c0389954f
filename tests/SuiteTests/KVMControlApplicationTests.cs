/*
 * Drives the KVM control application end to end against a Device started on fixed local ports.
 * Each test points the shared Configuration singleton at that device, then opens the application's
 * forms or calls its WsmanOperation, KVMLibSDK and WirelessControl members, reaching private
 * controls and handlers through FormDriver's reflection helpers. Message boxes are answered by
 * FormDriver.Answering and their texts are asserted. Waits go through PumpUntil so the forms keep
 * handling their messages. Configuration outlives each test, so the constructor resets the fields
 * most tests touch, and several tests restore the other settings they change before ending.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AmtDevice;
using Intel.Manageability.KVM;
using KVMControlApplication;
using RealVNC.VNCViewerControl;
using Xunit;
using static Intel.Manageability.KVM.Configuration;
using static SuiteTests.FormDriver;

namespace SuiteTests
{
	/// <summary>003's jobs through its own forms and classes, against the device stand-in on the standard ports of 127.0.0.1</summary>
	public class KVMControlApplicationTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so each test gets its own device,
		/// started in the constructor and stopped in Dispose.
		/// </summary>
		private readonly Device device = new Device("admin", "P@ssw0rd");

		public KVMControlApplicationTests()
		{
			// WrongRfbPassword and RemoteMachineSettings stop this device and start it again with
			// this same list of ports.
			device.Start(16992, 16994, 16993, 16995, 5900);
			// No wireless session (and its message box) unless a test turns the radio on
			device.Set("AMT_WiFiPortConfigurationService", "WirelessEnabled", "false");
			// Configuration is a singleton that keeps its values between tests, so these fields
			// are set again on every construction. A plain default-port session with TLS, CIRA and
			// Windows authentication off is the case Session() expects by default.
			BasicSettings basic = Configuration.GetInstance().Basic;
			basic.AmtHost = "127.0.0.1";
			basic.AmtUsername = "admin";
			basic.AmtPassword = "P@ssw0rd";
			basic.RFBPassword = "P@ssw0rd";
			basic.PortMode = KVM_PORT_MODE.KVM_PORT_MODE_DEFAULT;
			basic.TlsEnable = basic.CIRAEnable = basic.WindowsAuthentication = false;
			Configuration.GetInstance().RFB.ColorLevel = COLOR_LEVEL.COLOR_LEVEL_FULL;
		}

		public void Dispose()
		{
			// The list is copied first because closing a form removes it from
			// Application.OpenForms while the loop runs. Each close is answered Yes in case the
			// form asks before closing.
			foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
			{
				Answering(DialogResult.Yes, form.Close);
			}
			// A null callback is passed because nothing waits for the wireless session to end;
			// this stops any session a test started.
			WirelessControl.GetInstance().BeginStop(null);
			device.Stop();
		}

		/// <summary>The session window, once its first attempt to connect has ended with the title given</summary>
		private static RemoteSessionForm Session(string title = "Conectado a 127.0.0.1")
		{
			RemoteSessionForm form = new RemoteSessionForm();
			form.Show();
			Assert.True(PumpUntil(() => form.Text.StartsWith("Tentativa")), form.Text);
			Assert.True(PumpUntil(() => form.Text == title), form.Text);
			return form;
		}

		private static Bitmap Desktop(RemoteSessionForm form)
		{
			// Both steps read private fields: the viewer control from the form, then its desktop
			// bitmap.
			return Get<Bitmap>(Get<VNCViewerControl>(form, "_viewerPanel"), "desktop");
		}

		private static Color Pixel(RemoteSessionForm form)
		{
			Bitmap desktop = Desktop(form);
			// The pixel at (5, 5) stands for the whole desktop colour, and it is read while
			// holding a lock on the bitmap object.
			lock (desktop)
			{
				return desktop.GetPixel(5, 5);
			}
		}

		private bool Received(params string[] events)
		{
			lock (device.KvmEvents)
			{
				// Every event named must be present, in any order and with other events between
				// them. The list is read under a lock on itself.
				return events.All(device.KvmEvents.Contains);
			}
		}

		[Fact]
		public void DefaultPortSessionShowsTheDesktopCarriesKeysAndStops()
		{
			// A default-port session must report a 640x400 desktop, show the colour (0, 64, 128)
			// at the sampled pixel and carry keys. Stopping it must then raise exactly one message
			// box.
			RemoteSessionForm form = Session();
			Assert.Equal(new Size(640, 400), Get<VNCViewerControl>(form, "_viewerPanel").ServerDesktopDisplaySize);
			// Polled rather than checked once, since the pixel only changes once a desktop update
			// has been drawn.
			Assert.True(PumpUntil(() => Pixel(form).ToArgb() == Color.FromArgb(0, 64, 128).ToArgb()));

			Call(form, "itemCrtlAltDel_Click", this, EventArgs.Empty);
			Assert.True(PumpUntil(() => Received("key down Control_L", "key down Alt_L", "key down Delete", "key up Delete")));
			ToolStripMenuItem alt = Get<ToolStripMenuItem>(form, "itemAlt");
			// The handler is called directly instead of through a click, so the item is checked by
			// hand first to give the handler the state a click would leave. The last event must
			// then be Alt pressed and not yet released.
			alt.Checked = true;
			Call(form, "itemAlt_Click", alt, EventArgs.Empty);
			Assert.True(PumpUntil(() => device.KvmEvents.Last() == "key down Alt_L"));

			// Single makes the test fail if stopping shows more than one message box.
			Assert.Contains("A conexão com a máquina remota foi encerrada", Answering(DialogResult.OK, () =>
			{
				Call(form, "toolStripButtonStop_Click", this, EventArgs.Empty);
				Assert.True(PumpUntil(() => form.Text == "Desconectado"));
			}).Single());
		}

		[Fact]
		public void DroppedSessionThatIsNotReconnectedEndsInTheReadyState()
		{
			RemoteSessionForm form = Session();
			Assert.Contains("Deseja tentar reconectar-se?", Answering(DialogResult.No, () =>
			{
				// Shutting down the viewer's private socket drops the session from the client
				// side. The answer No to the reconnect question must then leave the title
				// Desconectado.
				Get<System.Net.Sockets.TcpClient>(Get<VNCViewerControl>(form, "_viewerPanel"), "client").Client.Shutdown(System.Net.Sockets.SocketShutdown.Both);
				Assert.True(PumpUntil(() => form.Text == "Desconectado"));
				// Keeps pumping inside Answering, so a message box raised after the title change
				// is still answered and counted.
				Pump(500);
			}));
			// The private _lastState is compared by its name, as its type is not reached here.
			Assert.Equal("KVM_VIEWER_READY", Get<object>(form, "_lastState").ToString());
		}

		[Fact]
		public void RedirectionPortSessionRunsThroughKVMLib()
		{
			// With the device's 5900 port off and its redirection listener on, a session can only
			// come up through the redirection port mode.
			device.Set("IPS_KVMRedirectionSettingData", "Is5900PortEnabled", "false");
			device.Set("AMT_RedirectionService", "ListenerEnabled", "true");
			Configuration.GetInstance().Basic.PortMode = KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION;
			RemoteSessionForm form = Session();
			// A fresh checked item stands in for the menu entry; the handler only needs its
			// Checked state.
			Call(form, "itemCrtl_Click", new ToolStripMenuItem { Checked = true }, EventArgs.Empty);
			Assert.True(PumpUntil(() => Received("key down Control_L")));
		}

		[Fact]
		public void RedirectionPortSessionRunsOverTlsThroughKVMLibAndRefusesAnotherRootCertificate()
		{
			device.Set("IPS_KVMRedirectionSettingData", "Is5900PortEnabled", "false");
			device.Set("AMT_RedirectionService", "ListenerEnabled", "true");
			Configuration.GetInstance().Basic.PortMode = KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION;
			Configuration.GetInstance().Basic.TlsEnable = true;
			RemoteSessionForm form = null;
			// First run: TLS with the default root certificate setting must connect without any
			// message box and show the desktop colour.
			Assert.Empty(Answering(DialogResult.OK, () => form = Session()));
			Assert.True(PumpUntil(() => Pixel(form).ToArgb() == Color.FromArgb(0, 64, 128).ToArgb()));
			Answering(DialogResult.Yes, form.Close);

			// GetTempFileName creates the file. openssl then writes a one-day self-signed
			// certificate for CN=other into it and the key beside it with .key appended.
			string other = System.IO.Path.GetTempFileName();
			Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout " + other + ".key -out " + other + " -days 1 -subj /CN=other");
			Configuration.GetInstance().Certificate.RootCertificate = other;
			try
			{
				// A root that did not sign the device's certificate must make the session end
				// Desconectado with a single TLS failure message.
				Assert.Contains("Motivo: Falha ao estabelecer uma conexão TLS", Answering(DialogResult.OK, () => Session("Desconectado")).Single());
			}
			finally
			{
				// Restored in finally so a failed assertion does not hand the other root
				// certificate to later tests.
				Configuration.GetInstance().Certificate.RootCertificate = string.Empty;
			}
		}

		[Fact]
		public void ViewOptionsScaleFullScreenColourAndConnectionData()
		{
			RemoteSessionForm form = Session();
			VNCViewerControl viewer = Get<VNCViewerControl>(form, "_viewerPanel");
			// The handler reads the Checked state of the item it is given. Unchecked turns scaling
			// off, leaving the viewer undocked with scroll bars; checked docks it to fill the form
			// again.
			Call(form, "itemScaling_Click", new ToolStripMenuItem { Checked = false }, EventArgs.Empty);
			Assert.Equal(DockStyle.None, viewer.Dock);
			Assert.True(viewer.AutoScroll);
			Call(form, "itemScaling_Click", new ToolStripMenuItem { Checked = true }, EventArgs.Empty);
			Assert.Equal(DockStyle.Fill, viewer.Dock);

			// Each call toggles full screen: the first removes the border, the second brings back
			// a sizable one.
			Call(form, "toolStripButtonFullScreen_Click", this, EventArgs.Empty);
			Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
			Call(form, "toolStripButtonFullScreen_Click", this, EventArgs.Empty);
			Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);

			// The colour submenu is the first drop-down item of the options menu, and the entry is
			// found by its exact text.
			ToolStripItem veryLow = ((ToolStripMenuItem)Get<ToolStripMenuItem>(form, "optionsToolStripMenuItem").DropDownItems[0]).DropDownItems.Find("Muito baixo (8 cores)", false).Single();
			Assert.Contains("Alterado Nível de Cor para Muito baixo (8 cores)", Answering(DialogResult.OK, () => Call(form, "handleColorLevel", veryLow, EventArgs.Empty)));
			Assert.Equal(COLOR_LEVEL.COLOR_LEVEL_VERY_LOW, Configuration.GetInstance().RFB.ColorLevel);
			// The new level comes with the next update of the desktop, here after a key
			Call(form, "itemCrtl_Click", new ToolStripMenuItem { Checked = true }, EventArgs.Empty);
			Assert.True(PumpUntil(() => Pixel(form).ToArgb() == Color.Blue.ToArgb()));
			form.RefreshScreen();

			ToolStripMenuItem relative = Get<ToolStripMenuItem>(form, "itemRelPtr");
			relative.Checked = true;
			Call(form, "itemRelPtr_Click", relative, EventArgs.Empty);
			// Both handlers are given checked items. The scancode setting must reach both the
			// viewer and the shared RFBSettings, and relative pointer mode must appear as viewer
			// parameter RelativePtr = "1".
			Call(form, "itemScanCode_Click", new ToolStripMenuItem { Checked = true }, EventArgs.Empty);
			Assert.True(viewer.RelativePointerMonitor && viewer.UseScancodeExtension && RFBSettings.GetInstance().UseScancodeExtension);
			Assert.Equal("1", viewer.Viewer.GetParameter("RelativePtr"));

			// getConnectionDataParameters fills three out parameters. Reflection writes them back
			// into this array, whose first slot holds the size text ending in the 640x400 resize.
			object[] data = new object[3];
			typeof(RemoteSessionForm).GetMethod("getConnectionDataParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, data);
			Assert.EndsWith("redimensionado para 640x400", (string)data[0]);
			ConnectionDataForm connectionData = new ConnectionDataForm((string)data[0], (string)data[1], (string)data[2]);
			Assert.Equal("127.0.0.1", Get<Label>(connectionData, "amT_LableRemoteMachineValue").Text);
			// The connection data dialog is built from those three strings and must show the host
			// and Raw as the last encoding.
			Assert.Equal("Raw", Get<Label>(connectionData, "amT_LableLastUseEncodingValue").Text);
		}

		[Fact]
		public void WrongRfbPasswordAndStoppedDeviceEndInTheErrorAndTheReadyState()
		{
			// A wrong RFB password must fail with the authentication reason after the second line
			// break of the message.
			Configuration.GetInstance().Basic.RFBPassword = "wrong";
			RemoteSessionForm form = null;
			Assert.Contains("Não foi possível conectar-se à máquina remota\nMotivo: Authentication failed: wrong RFB password", Answering(DialogResult.OK, () => form = Session("Desconectado")));
			form.Close();
			// With the device stopped, the next session must report the refused connection in a
			// single box.
			device.Stop();
			Assert.Contains("Motivo: Conexão recusada", Answering(DialogResult.OK, () => Session("Desconectado")).Single());
			// Started again with the constructor's ports.
			device.Start(16992, 16994, 16993, 16995, 5900);
		}

		[Fact]
		public void KVMLibReportsItsStatusesAndAsksForTheTarget()
		{
			string reason = null;
			// KVMStatusCallback is private and static, so it is invoked through reflection with
			// DisconnectedAuthFailed and 1u. The handler is removed before the assertion, so a
			// failure does not leave it on the static event.
			KVMLibSDK.StatusCallback handler = r => reason = r;
			KVMLibSDK.OnStatusCallback += handler;
			typeof(KVMLibSDK).GetMethod("KVMStatusCallback", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { KVMLibSDK.ConnectionStatus.DisconnectedAuthFailed, 1u });
			KVMLibSDK.OnStatusCallback -= handler;
			Assert.Equal("Desconectado pois a autenticação falhou", reason);

			BasicSettings basic = Configuration.GetInstance().Basic;
			// A backslash in the user name splits it into domain and user. With CIRA and TLS on,
			// the connection info must carry port 16995 and the SOCKS proxy host and port from the
			// Proxy settings.
			basic.AmtUsername = @"DOM\operator";
			basic.CIRAEnable = true;
			basic.TlsEnable = true;
			Configuration.GetInstance().Proxy.ProxyHostSocks = "proxy.local";
			// ConnectionInfo is passed in an array because the method fills it through its
			// parameter, and reflection hands the result back in info[0].
			object[] info = { new KVMLibSDK.ConnectionInfo() };
			typeof(KVMLibSDK).GetMethod("doGetConnectionInfo", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, info);
			KVMLibSDK.ConnectionInfo target = (KVMLibSDK.ConnectionInfo)info[0];
			Assert.Equal(new object[] { "DOM", "operator", (ushort)16995, "proxy.local", Configuration.GetInstance().Proxy.ProxyPortSocks }, new object[] { target.domain, target.user, target.host_port, target.proxy, target.proxy_port });
			// Puts the SOCKS host back; the user name, CIRA and TLS flags are reset by the next
			// test's constructor.
			Configuration.GetInstance().Proxy.ProxyHostSocks = string.Empty;
		}

		[Fact]
		public void ConnectionDialogRefusesAnEmptyHostAndWritesTheSettings()
		{
			KVMConsoleForm dialog = new KVMConsoleForm(KVMConsoleForm.FormStartType.MainScreen);
			dialog.Show();
			// A host of a single space counts as empty: OK shows the prompt and leaves
			// DialogResult other than OK.
			Get<TextBox>(dialog, "textBoxHost").Text = " ";
			Assert.Contains("Favor informar o nome ou o endereço da máquina remota", Answering(DialogResult.OK, () => Call(dialog, "amT_ButtonOK_Click", this, EventArgs.Empty)));
			Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
			Get<TextBox>(dialog, "textBoxHost").Text = "pc-7";
			Get<TextBox>(dialog, "textBoxUsername").Text = "operator";
			// Index 1 of the port mode list must select redirection mode, and OK must also add the
			// host to NamesCollection.
			Get<ComboBox>(dialog, "comboBoxPortMode").SelectedIndex = 1;
			Call(dialog, "amT_ButtonOK_Click", this, EventArgs.Empty);
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.Equal(new object[] { "pc-7", "operator", KVM_PORT_MODE.KVM_PORT_MODE_REDIRECTION, true }, new object[] { Configuration.GetInstance().Basic.AmtHost, Configuration.GetInstance().Basic.AmtUsername, Configuration.GetInstance().Basic.PortMode, Configuration.GetInstance().NamesCollection.Contains("pc-7") });

			KVMConsoleForm signIn = new KVMConsoleForm(KVMConsoleForm.FormStartType.SignIn);
			// In SignIn mode an empty host box keeps the host saved before (pc-7), while the user
			// name is still taken from the form.
			Get<TextBox>(signIn, "textBoxHost").Text = "";
			Get<TextBox>(signIn, "textBoxUsername").Text = "admin";
			Call(signIn, "amT_ButtonOK_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "pc-7", "admin" }, new[] { Configuration.GetInstance().Basic.AmtHost, Configuration.GetInstance().Basic.AmtUsername });

			CIRAConnectionSettings cira = new CIRAConnectionSettings();
			Get<TextBox>(cira, "textBoxHostSocks").Text = "proxy.local";
			// 70000 does not fit a port number, so validation must replace it with 8090 before a
			// valid port is entered.
			Get<TextBox>(cira, "textBoxPortSocks").Text = "70000";
			Call(cira, "textBoxPortSocks_Validating", this, new System.ComponentModel.CancelEventArgs());
			Assert.Equal("8090", Get<TextBox>(cira, "textBoxPortSocks").Text);
			Get<TextBox>(cira, "textBoxPortSocks").Text = "1080";
			Call(cira, "amT_ButtonOK_Click", this, EventArgs.Empty);
			Assert.Equal("proxy.local:1080", Configuration.GetInstance().Proxy.FullProxyNameSocks);
			Configuration.GetInstance().Proxy.ProxyHostSocks = string.Empty;

			TLSConnectionSettings tls = new TLSConnectionSettings();
			// The paths are stored as typed; the files need not exist.
			Get<TextBox>(tls, "textBoxTrustedRootCertificate").Text = "/tmp/root.cer";
			Get<TextBox>(tls, "textBoxRemoteClientCertificate").Text = "/tmp/client.pem";
			Call(tls, "amT_ButtonOK_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "/tmp/root.cer", "/tmp/client.pem" }, new[] { Configuration.GetInstance().Certificate.RootCertificate, Configuration.GetInstance().Certificate.PersonalCertificate });
			Configuration.GetInstance().Certificate.RootCertificate = Configuration.GetInstance().Certificate.PersonalCertificate = string.Empty;
		}

		[Fact]
		public void RemoteControlChangesThePowerStateAndRefusesPowerUpWhileOn()
		{
			RemoteSessionForm form = Session();
			// The item's text Ligar picks power-up, which must be refused with the AMT state
			// message while the device is on.
			Assert.Contains("A operação requisitada não é permitida no estado atual do sistema AMT.", Answering(DialogResult.OK, () => Call(form, "handleRemoteControl_Click", new ToolStripMenuItem("Ligar"), EventArgs.Empty)));
			string err = string.Empty;
			// A reset must succeed and make the device boot from disk.
			Assert.Equal(0, WsmanOperation.InvokeRemoteControl(REMOTE_CONTROL_OPERATION.REMOTE_CONTROL_OPERATION_RESET, ref err));
			Assert.Equal("disk", device.LastBoot);
			// After ChangePower(8) on the device, the application must read the state as SoftOff.
			// Power-up must then succeed and leave PowerState at "2".
			device.ChangePower(8);
			Assert.Equal(RemoteControlWsman.PowerState.SoftOff, WsmanOperation.GetSystemPowerState(ref err));
			Assert.Equal(0, WsmanOperation.InvokeRemoteControl(REMOTE_CONTROL_OPERATION.REMOTE_CONTROL_OPERATION_POWER_UP, ref err));
			Assert.Equal("2", device.Get("CIM_AssociatedPowerManagementService", "PowerState"));

			// With VersionString 10.0.5, InvokeChangeDefaultScreen must succeed twice in a row,
			// after which DefaultScreen reads "2".
			device.Set("CIM_SoftwareIdentity", "VersionString", "10.0.5");
			Assert.Equal(0, WsmanOperation.InvokeChangeDefaultScreen(ref err));
			Assert.Equal(0, WsmanOperation.InvokeChangeDefaultScreen(ref err));
			Assert.Equal("2", device.Get("IPS_ScreenSettingData", "DefaultScreen"));
		}

		[Fact]
		public void RemoteMachineSettingsAreReadAndWritten()
		{
			AdditionalOptionsForm options = new AdditionalOptionsForm();
			string err = string.Empty;
			// Reads the device settings into the form: KVM on all ports and an opt-in timeout of
			// 300.
			Assert.Equal(0, options.TryUpdateFields(ref err));
			ComboBox state = Get<ComboBox>(options, "comboBoxKVMState");
			Assert.Equal("Habilitado - todas as portas", state.SelectedItem);
			Assert.Equal(300, Get<NumericUpDown>(options, "numericUpDownOptInTimeout").Value);

			state.SelectedItem = "Habilitado - portas de redirecionamento";
			Get<NumericUpDown>(options, "numericUpDownOptInTimeout").Value = 120;
			Get<RadioButton>(options, "amT_RadioButtonExternalScreen").Checked = true;
			Get<TextBox>(options, "textBoxRFBPassword").Text = "N3wPassw";
			// extractSettingsFromUI is private and builds the KVMCapabilities from the edited
			// controls. Writing them must change all five device values asserted next.
			Assert.Equal(0, WsmanOperation.InvokeSetCapabilities((KVMCapabilities)Call(options, "extractSettingsFromUI"), ref err));
			Assert.Equal(string.Empty, err);
			Assert.Equal(new[] { "2", "false", "120", "N3wPassw", "1" }, new[] { device.Get("CIM_KVMRedirectionSAP", "EnabledState"), device.Get("IPS_KVMRedirectionSettingData", "Is5900PortEnabled"),
				device.Get("IPS_KVMRedirectionSettingData", "OptInPolicyTimeout"), device.Get("IPS_KVMRedirectionSettingData", "RFBPassword"), device.Get("IPS_ScreenSettingData", "DefaultScreen") });
			// Reading back must select the same KVM state and the external-screen radio button.
			Assert.Equal(0, options.TryUpdateFields(ref err));
			Assert.Equal("Habilitado - portas de redirecionamento", state.SelectedItem);
			Assert.True(Get<RadioButton>(options, "amT_RadioButtonExternalScreen").Checked);

			// A wrong AMT password must make the read fail with 401 in the error text.
			Configuration.GetInstance().Basic.AmtPassword = "wrong";
			Assert.Equal(1, options.TryUpdateFields(ref err));
			Assert.Contains("401", err);
			Configuration.GetInstance().Basic.AmtPassword = "P@ssw0rd";
			// A stopped device must make the write fail with a refused-connection error; the
			// device is then started again with the same ports.
			device.Stop();
			err = string.Empty;
			Assert.Equal(1, WsmanOperation.InvokeSetCapabilities(new KVMCapabilities(), ref err));
			Assert.Contains("refused", err, StringComparison.OrdinalIgnoreCase);
			device.Start(16992, 16994, 16993, 16995, 5900);
		}

		[Fact]
		public void WsmanRequestsGoThroughTheHttpProxyOnlyWhileCiraIsOn()
		{
			// The host is an address of this machine other than loopback, which a proxy is not bypassed for
			Run("sh", "-c \"ip link del vproxy0; ip link add vproxy0 type veth peer name vproxy1 && ip addr add 10.213.9.1/24 dev vproxy0 && ip link set vproxy0 up\" 2>&1");
			System.Net.Sockets.TcpListener proxy = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			proxy.Start();
			int connections = 0;
			new System.Threading.Thread(() => { try { while (true) { System.Net.Sockets.TcpClient client = proxy.AcceptTcpClient(); System.Threading.Interlocked.Increment(ref connections); client.Close(); } } catch (System.Net.Sockets.SocketException) { } }) { IsBackground = true }.Start();
			Configuration.GetInstance().Basic.AmtHost = "10.213.9.1";
			Configuration.GetInstance().Proxy.ProxyHostHttp = "127.0.0.1";
			Configuration.GetInstance().Proxy.ProxyPortHttp = (ushort)((System.Net.IPEndPoint)proxy.LocalEndpoint).Port;
			try
			{
				Configuration.GetInstance().Basic.CIRAEnable = true;
				// With CIRA on, the request must fail, and at least one connection must have
				// reached the proxy.
				Assert.ThrowsAny<Exception>(() => WsmanOperation.GetInstance().GetCoreVersion());
				int throughProxy = connections;
				Assert.True(throughProxy > 0);
				// With CIRA off, the request still fails, but the count must not grow, which shows
				// it went straight to the host.
				Configuration.GetInstance().Basic.CIRAEnable = false;
				Assert.ThrowsAny<Exception>(() => WsmanOperation.GetInstance().GetCoreVersion());
				Assert.Equal(throughProxy, connections);
			}
			finally
			{
				// Restored in finally, together with removing the link, so a failure does not
				// leave a proxy setting or the extra address behind.
				Configuration.GetInstance().Basic.CIRAEnable = false;
				Configuration.GetInstance().Proxy.ProxyHostHttp = string.Empty;
				proxy.Stop();
				Run("ip", "link del vproxy0");
			}
		}

		[Fact]
		public void WirelessSessionFollowsTheRadioAndSetsTheLinkPreference()
		{
			// Clears any handler an earlier test left on the singleton's OnStateChanged.
			WirelessControl.GetInstance().OnStateChanged = null;
			WirelessConfigurationState shown = WirelessConfigurationState.GetInstance();
			WirelessControl.WirelessControlState? reached = null;
			// With the radio off (set in the constructor), BeginStart must end in Ended and leave
			// the shown state at DISABLE.
			WirelessControl.GetInstance().BeginStart(result => reached = (WirelessControl.WirelessControlState)result);
			Assert.True(PumpUntil(() => reached != null));
			Assert.Equal(WirelessControl.WirelessControlState.Ended, reached);
			Assert.Equal(WirelessConfigurationState.WIRELESS_CONTROL_STATE.DISABLE, shown.WirelessControlState);

			device.Set("AMT_WiFiPortConfigurationService", "WirelessEnabled", "true");
			System.Collections.Generic.List<WirelessConfigurationState.WIRELESS_CONTROL_STATE> states = new System.Collections.Generic.List<WirelessConfigurationState.WIRELESS_CONTROL_STATE>();
			WirelessConfigurationState.StateChange listener = s => { lock (states) states.Add(s); };
			shown.OnStateChanged += listener;
			reached = null;
			WirelessControl.GetInstance().BeginStart(result => reached = (WirelessControl.WirelessControlState)result);
			// With the radio on, the session must reach Running with the host link preference, and
			// a new configuration form must show the host preference button checked.
			Assert.True(PumpUntil(() => reached == WirelessControl.WirelessControlState.Running));
			Assert.Equal(LINK_PREFERENCE.Host, shown.LinkPreference);
			WirelessConfigurationForm form = new WirelessConfigurationForm();
			form.Show();
			Assert.Contains("Permitir", Get<RadioButton>(form, "amT_RadioButtonHostPreference").Text);
			Assert.True(Get<RadioButton>(form, "amT_RadioButtonHostPreference").Checked);

			// The message box the ME choice raises is answered OK. The device must then hold
			// LinkPreference "1", and the shown state must follow it.
			Answering(DialogResult.OK, () => Get<RadioButton>(form, "amT_RadioButtonMEPreference").PerformClick());
			Assert.True(PumpUntil(() => device.Get("AMT_WiFiPortConfigurationService", "LinkPreference") == "1" && shown.LinkPreference == LINK_PREFERENCE.ME));
			// The listener must have seen an operation in progress and then ENABLE as its last
			// state. The form's description must report the running session with the ME
			// preference.
			Assert.True(PumpUntil(() => { lock (states) return states.Contains(WirelessConfigurationState.WIRELESS_CONTROL_STATE.OPERATION_IN_PROGRESS) && states.Last() == WirelessConfigurationState.WIRELESS_CONTROL_STATE.ENABLE; }));
			Assert.True(PumpUntil(() => Get<TextBox>(form, "textBoxDescription").Text == "Sessão wireless em execução. Preferência de link: ME"));
			shown.OnStateChanged -= listener;

			// A closed window no longer follows the state that outlives it
			form.Close();
			// Changes made from a pool thread after the form has closed must not throw, since
			// Wait() would rethrow any failure. The state is then set back to ENABLE on this
			// thread.
			System.Threading.Tasks.Task.Run(() => { shown.WirelessControlState = WirelessConfigurationState.WIRELESS_CONTROL_STATE.OPERATION_IN_PROGRESS; shown.Message = "closed"; }).Wait();
			shown.WirelessControlState = WirelessConfigurationState.WIRELESS_CONTROL_STATE.ENABLE;
		}
	}
}
