// Part of the device stand-in (stubs/AmtDevice): the redirection port. Its protocol, which 002's
// AmtRedirectorWrapper speaks, has little-endian messages that each start with a type byte:
//   0x10 0 0 0 <"SOL "|"IDER"|"KVMR">   start a session        0x11 <status> 0 0 <type>   its reply
//   (after the login, a KVMR session carries RFB, as RfbServer serves it)
//   0x13 0 0 0 1 <uint32 n> <n bytes: user length, user, password length, password>
//                                        authenticate           0x14 <status> 0 0         its reply
//   0x20 0 0 0  start serial-over-LAN    0x21 <status> 0 0
//   0x28 0 0 0 <uint16 n> <n bytes>      keys to the console    0x2A 0 0 0 <uint16 n> <n>  console output
//   0x27 0 0 0  end serial-over-LAN
//   0x50 <device> 0 0 <uint32 lba> <uint16 count>   IDE redirection: the PC reads sectors (0 floppy, 1 CD)
//   0x51 <device> 0 0 <uint32 lba> <uint16 count> <uint32 n> <n bytes>   the sectors, from the image
// Status 0 is success; 1 means the session type is off (interface or listener) or the login is wrong.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AmtDevice
{
	public class RedirectionServer
	{
		private readonly Device device;
		private readonly TcpListener listener;
		private Stream ider;
		public int Port { get; private set; }

		public RedirectionServer(Device device, int port)
		{
			this.device = device;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(() => Accept(listener, Session)) { IsBackground = true, Name = "Redirection" }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		/// <summary>Serves each client of the listener on its own thread, until the listener stops</summary>
		public static void Accept(TcpListener listener, Action<TcpClient> session)
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => session(client)) { IsBackground = true }.Start();
			}
		}

		public static byte[] Read(Stream stream, int count)
		{
			byte[] data = new byte[count];
			for (int read = 0; read < count;)
			{
				int n = stream.Read(data, read, count - read);
				if (n <= 0)
				{
					throw new EndOfStreamException();
				}
				read += n;
			}
			return data;
		}

		private void Session(TcpClient client)
		{
			using (client)
			{
				Stream stream = client.GetStream();
				try
				{
					byte[] start = Read(stream, 8);
					string type = Encoding.ASCII.GetString(start, 4, 4);
					bool enabled;
					lock (device.Lock)
					{
						int interfaces = int.Parse(device.Get("AMT_RedirectionService", "EnabledState"));
						enabled = start[0] == 0x10 && device.Get("AMT_RedirectionService", "ListenerEnabled") == "true"
							&& ((type == "SOL " && (interfaces & 2) != 0) || (type == "IDER" && (interfaces & 1) != 0) || (type == "KVMR" && device.Get("CIM_KVMRedirectionSAP", "EnabledState") == "2"));
					}
					stream.Write(new byte[] { 0x11, (byte)(enabled ? 0 : 1), 0, 0 }, 0, 4);
					stream.Write(start, 4, 4);
					if (!enabled)
					{
						return;
					}
					byte[] header = Read(stream, 9);
					byte[] login = Read(stream, BitConverter.ToInt32(header, 5));
					string user = Encoding.UTF8.GetString(login, 1, login[0]);
					string password = Encoding.UTF8.GetString(login, 2 + login[0], login[1 + login[0]]);
					bool accepted = header[0] == 0x13 && user == device.User && password == device.Password;
					stream.Write(new byte[] { 0x14, (byte)(accepted ? 0 : 1), 0, 0 }, 0, 4);
					if (!accepted)
					{
						return;
					}
					Console.WriteLine("Redirection: {0} session for {1}", type.Trim(), user);
					if (type == "SOL ")
					{
						SerialOverLan(stream);
					}
					else if (type == "KVMR")
					{
						RfbServer.Serve(device, stream);
					}
					else
					{
						lock (this)
						{
							ider = stream;
						}
						while (client.Connected && stream == ider)
						{
							Thread.Sleep(200);
						}
					}
				}
				catch (Exception)
				{
				}
				finally
				{
					lock (this)
					{
						if (ider == stream)
						{
							ider = null;
						}
					}
				}
			}
		}

		private void SerialOverLan(Stream stream)
		{
			byte[] start = Read(stream, 4);
			stream.Write(new byte[] { 0x21, (byte)(start[0] == 0x20 ? 0 : 1), 0, 0 }, 0, 4);
			Agent agent = new Agent(device, data =>
			{
				byte[] message = new byte[6 + data.Length];
				message[0] = 0x2A;
				BitConverter.GetBytes((ushort)data.Length).CopyTo(message, 4);
				data.CopyTo(message, 6);
				try
				{
					lock (stream)
					{
						stream.Write(message, 0, message.Length);
					}
				}
				catch (Exception)
				{
				}
			});
			agent.Banner();
			while (true)
			{
				byte[] header = Read(stream, 4);
				if (header[0] == 0x27)
				{
					return;
				}
				byte[] length = Read(stream, 2);
				agent.Input(Read(stream, BitConverter.ToUInt16(length, 0)));
			}
		}

		/// <summary>The PC boots from the redirected floppy or CD: it reads the first sectors of the image</summary>
		public void BootFromRedirectedMedia(bool cd)
		{
			Stream stream;
			lock (this)
			{
				stream = ider;
			}
			if (stream == null)
			{
				Console.WriteLine("Boot from redirected media: no IDE redirection session");
				return;
			}
			int sector = cd ? 2048 : 512;
			device.IderBytesRead = 0;
			try
			{
				for (uint lba = 0; lba < 16; lba += 4)
				{
					byte[] request = new byte[10];
					request[0] = 0x50;
					request[1] = (byte)(cd ? 1 : 0);
					BitConverter.GetBytes(lba).CopyTo(request, 4);
					BitConverter.GetBytes((ushort)4).CopyTo(request, 8);
					stream.Write(request, 0, request.Length);
					byte[] header = Read(stream, 14);
					int length = BitConverter.ToInt32(header, 10);
					Read(stream, length);
					device.IderBytesRead += length;
					if (length < 4 * sector)
					{
						break;
					}
				}
				Console.WriteLine("Boot from redirected {0}: {1} bytes read", cd ? "CD" : "floppy", device.IderBytesRead);
			}
			catch (IOException)
			{
				Console.WriteLine("Boot from redirected media: the session ended");
			}
		}
	}
}
