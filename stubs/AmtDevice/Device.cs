// Stand-in for a managed PC's management firmware (stubs/AmtDevice), serving on 127.0.0.1 what the project's
// own client code in 002_ManageabilityStack calls, and keeping the PC's state in memory:
//   WS-Management (SOAP over HTTP with Digest) on --http-port (16992): identity and core version, chassis,
//   power state and power changes, boot capabilities and settings, enabled redirection interfaces, the
//   redirection listener, the user consent (opt-in) state machine, which prints the six-digit code it
//   shows, the screen that shows it, and the agent presence watchdog;
//   the redirection port --redir-port (16994), in the protocol of Redirection.cs: a serial-over-LAN console
//   that echoes what is typed and answers the agent's data blocks (Agent.cs), and IDE redirection, which
//   reads the redirected image while the PC boots from it;
//   the same over TLS on --tls-http-port (16993) and --tls-redir-port (16995), with a certificate it makes.
// It is not firmware: nothing is powered, booted or displayed.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace AmtDevice
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Dictionary<string, string> options = new Dictionary<string, string>();
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				options[args[i].TrimStart('-')] = args[i + 1];
			}
			if (!options.ContainsKey("user") || !options.ContainsKey("password"))
			{
				Console.Error.WriteLine("usage: AmtDevice --user <name> --password <password> [--http-port 16992] [--redir-port 16994] [--tls-http-port 16993] [--tls-redir-port 16995] [--rfb-port 5900]");
				return 1;
			}
			Device device = new Device(options["user"], options["password"]);
			device.Start(Port(options, "http-port", 16992), Port(options, "redir-port", 16994), Port(options, "tls-http-port", 16993), Port(options, "tls-redir-port", 16995), Port(options, "rfb-port", 5900));
			Console.WriteLine("Device stand-in on 127.0.0.1: WS-Management {0}, redirection {1}; over TLS {2} and {3}, certificate {4}; RFB {5}",
				device.HttpPort, device.RedirectionPort, Port(options, "tls-http-port", 16993), Port(options, "tls-redir-port", 16995), device.Certificate.Thumbprint, Port(options, "rfb-port", 5900));
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		private static int Port(Dictionary<string, string> options, string name, int standard)
		{
			string value;
			return options.TryGetValue(name, out value) ? int.Parse(value) : standard;
		}
	}

	/// <summary>The managed PC: its state, and the servers that read and change it</summary>
	public class Device
	{
		public readonly string User, Password;
		public readonly object Lock = new object();

		/// <summary>Instances by class name, each a property bag; the WS-Management view of the PC</summary>
		public readonly Dictionary<string, Dictionary<string, string>> Classes = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>The six-digit code the PC shows while an opt-in is requested; null when none</summary>
		public string OptInCode;

		/// <summary>Bytes read from the redirected image by IDE redirection in the last boot from it</summary>
		public long IderBytesRead;
		/// <summary>The keys and pointer buttons that KVM viewers sent, in order</summary>
		public readonly List<string> KvmEvents = new List<string>();
		/// <summary>What the PC booted to at its last power-up or reset</summary>
		public string LastBoot;

		public readonly List<string> Processes = new List<string> { "4\tSystem", "412\tsmss.exe", "688\twinlogon.exe", "1032\texplorer.exe", "1480\tnotepad.exe" };

		private WsmanServer wsman;
		private RedirectionServer redirection;
		private TlsRelay tlsHttp, tlsRedirection;
		private RfbServer rfb;

		/// <summary>The certificate the TLS ports show</summary>
		public X509Certificate2 Certificate { get; private set; }

		public int HttpPort { get { return wsman.Port; } }
		public int RedirectionPort { get { return redirection.Port; } }

		public Device(string user, string password)
		{
			User = user;
			Password = password;
			Set("CIM_SoftwareIdentity", "InstanceID", "AMT", "VersionString", "8.1.20");
			Set("CIM_Chassis", "PackageType", "3");
			Set("CIM_AssociatedPowerManagementService", "PowerState", "2");
			Set("CIM_PowerManagementService", "Name", "Power Management Service");
			Set("AMT_BootCapabilities", "BIOSSetup", "true", "BIOSPause", "true", "IDER", "true", "SOL", "true", "ForceDiagnosticBoot", "true", "SecureBoot", "true");
			Set("AMT_BootSettingData", "BIOSSetup", "false", "UseIDER", "false", "IDERBootDevice", "0", "UseSOL", "false", "ForceDiagnosticBoot", "false", "SecureBoot", "false");
			Set("AMT_RedirectionService", "EnabledState", "32768", "ListenerEnabled", "false");
			Set("IPS_OptInService", "OptInRequired", "4294967295", "OptInState", "0", "CanModifyOptInPolicy", "true");
			Set("IPS_ScreenSettingData", "DefaultScreen", "0", "ScreenCount", "2");
			Set("AMT_WiFiPortConfigurationService", "LinkPreference", "2", "WirelessEnabled", "true");
			Set("CIM_AssociatedPowerManagementService", "ServiceProvided", "EPR:CIM_PowerManagementService");
			Set("CIM_ComputerSystem", "Name", "ManagedSystem");
			Set("CIM_BootConfigSetting", "InstanceID", "Intel(r) AMT: Boot Configuration 0");
			Set("CIM_BootService", "Name", "Intel(r) AMT Boot Service");
			Set("CIM_BootSourceSetting", "InstanceID", "Intel(r) AMT: Force Hard-drive Boot");
			Set("IPS_SecIOService", "Name", "SecIO");
			Set("CIM_KVMRedirectionSAP", "Name", "KVM Redirection Service Access Point", "EnabledState", "2");
			Set("AMT_AgentPresenceWatchdog", "DeviceID", "agent");
			Set("IPS_KVMRedirectionSettingData", "Is5900PortEnabled", "true", "OptInPolicy", "true", "OptInPolicyTimeout", "300", "SessionTimeout", "10", "RFBPassword", "P@ssw0rd");
		}

		public void Set(string className, params string[] values)
		{
			Dictionary<string, string> instance;
			if (!Classes.TryGetValue(className, out instance))
			{
				Classes[className] = instance = new Dictionary<string, string>();
			}
			for (int i = 0; i + 1 < values.Length; i += 2)
			{
				instance[values[i]] = values[i + 1];
			}
		}

		public string Get(string className, string property)
		{
			return Classes[className][property];
		}

		/// <summary>Starts the servers; the RFB desktop only with a port for it</summary>
		public void Start(int httpPort, int redirectionPort, int tlsHttpPort, int tlsRedirectionPort, int rfbPort = 0)
		{
			Certificate = TlsRelay.Certificate;
			rfb = rfbPort == 0 ? null : new RfbServer(this, rfbPort);
			wsman = new WsmanServer(this, httpPort);
			redirection = new RedirectionServer(this, redirectionPort);
			tlsHttp = new TlsRelay(Certificate, tlsHttpPort, httpPort);
			tlsRedirection = new TlsRelay(Certificate, tlsRedirectionPort, redirectionPort);
		}

		public void Stop()
		{
			wsman.Stop();
			redirection.Stop();
			tlsHttp.Stop();
			tlsRedirection.Stop();
			if (rfb != null)
			{
				rfb.Stop();
			}
		}

		/// <summary>A power change; a start or reset with IDE redirection set reads the redirected image</summary>
		public uint ChangePower(int requested)
		{
			lock (Lock)
			{
				bool on = Get("CIM_AssociatedPowerManagementService", "PowerState") == "2";
				switch (requested)
				{
					case 2:
						if (on)
						{
							return 2;
						}
						break;
					case 8:
						if (!on)
						{
							return 2;
						}
						Set("CIM_AssociatedPowerManagementService", "PowerState", "8");
						return 0;
					case 5:
					case 10:
						break;
					default:
						return 36;
				}
				Set("CIM_AssociatedPowerManagementService", "PowerState", "2");
				LastBoot = Get("AMT_BootSettingData", "BIOSSetup") == "true" ? "BIOS setup" : Get("AMT_BootSettingData", "ForceDiagnosticBoot") == "true" ? "diagnostics"
					: Get("AMT_BootSettingData", "UseIDER") == "true" ? "redirected media" : "disk";
				Console.WriteLine("Power: {0}, boot to {1}", requested == 2 ? "on" : "reset", LastBoot);
				if (Get("AMT_BootSettingData", "UseIDER") == "true")
				{
					redirection.BootFromRedirectedMedia(Get("AMT_BootSettingData", "IDERBootDevice") == "1");
				}
				Set("AMT_BootSettingData", "BIOSSetup", "false", "UseIDER", "false", "ForceDiagnosticBoot", "false", "SecureBoot", "false");
				return 0;
			}
		}
	}
}
