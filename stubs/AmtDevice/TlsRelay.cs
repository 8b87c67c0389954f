// Part of the device stand-in (stubs/AmtDevice): the TLS ports. Each takes TLS connections with a
// self-signed certificate for 127.0.0.1 that the device makes at start (through openssl) and relays them to
// its plain port: WS-Management on --tls-http-port (16993), redirection on --tls-redir-port (16995).
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace AmtDevice
{
	/// <summary>
	/// Accepts TLS connections on a loopback port and relays each one to a plain connection on
	/// plainPort, copying bytes both ways on two threads until either side closes. The certificate
	/// is made once per run by calling openssl in a temporary folder.
	/// </summary>
	public class TlsRelay
	{
		private readonly TcpListener listener;
		private readonly X509Certificate2 certificate;
		private readonly int plainPort;

		public TlsRelay(X509Certificate2 certificate, int port, int plainPort)
		{
			this.certificate = certificate;
			this.plainPort = plainPort;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() => RedirectionServer.Accept(listener, Relay)) { IsBackground = true, Name = "TLS " + port }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		private static readonly Lazy<X509Certificate2> madeCertificate = new Lazy<X509Certificate2>(MakeCertificate);

		/// <summary>The device's certificate, made once a run</summary>
		public static X509Certificate2 Certificate { get { return madeCertificate.Value; } }

		/// <summary>A new self-signed certificate for 127.0.0.1, with its key</summary>
		private static X509Certificate2 MakeCertificate()
		{
			string folder = Path.Combine(Path.GetTempPath(), "amtdevice-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Openssl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 365 -subj /CN=127.0.0.1");
			Openssl(folder, "pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -out device.pfx -inkey key.pem -in cert.pem -passout pass:device");
			X509Certificate2 certificate = new X509Certificate2(File.ReadAllBytes(Path.Combine(folder, "device.pfx")), "device");
			Directory.Delete(folder, true);
			return certificate;
		}

		private static void Openssl(string folder, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true };
			using (Process process = Process.Start(start))
			{
				process.StandardError.ReadToEnd();
				process.WaitForExit();
			}
		}

		private void Relay(TcpClient client)
		{
			try
			{
				using (client)
				using (SslStream tls = new SslStream(client.GetStream()))
				using (TcpClient plain = new TcpClient("127.0.0.1", plainPort))
				{
					tls.AuthenticateAsServer(certificate);
					Thread back = new Thread(() => Pump(plain.GetStream(), tls)) { IsBackground = true };
					back.Start();
					Pump(tls, plain.GetStream());
					back.Join(1000);
				}
			}
			catch (Exception)
			{
			}
		}

		private static void Pump(Stream from, Stream to)
		{
			byte[] buffer = new byte[8192];
			try
			{
				int n;
				while ((n = from.Read(buffer, 0, buffer.Length)) > 0)
				{
					to.Write(buffer, 0, n);
					to.Flush();
				}
			}
			catch (Exception)
			{
			}
			try
			{
				to.Close();
			}
			catch (Exception)
			{
			}
		}
	}
}
