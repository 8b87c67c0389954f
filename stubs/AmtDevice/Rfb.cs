// Part of the device stand-in (stubs/AmtDevice): the managed PC's desktop over RFB 3.8 (RFC 6143), on its own
// port (5900) and inside a KVM redirection session of the redirection port. It asks for VNC authentication
// with the RFB password of IPS_KVMRedirectionSettingData, serves a small framebuffer in raw encoding in the
// pixel format the viewer asks for, and draws on it the keys and pointer events it receives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace AmtDevice
{
	/// <summary>
	/// Serves RFB viewers on a loopback port, but only while CIM_KVMRedirectionSAP's EnabledState
	/// is not 3 and Is5900PortEnabled is true, and also inside KVM redirection sessions through
	/// Serve. Each Session runs the RFB 3.8 handshake with VNC authentication against RFBPassword.
	/// It then answers update requests with one raw whole-screen frame that lists the last twelve
	/// key and button-change events, which also go to Device.KvmEvents.
	/// </summary>
	public class RfbServer
	{
		public const int Width = 640, Height = 400;
		public const string DesktopName = "Managed PC (device stand-in)";
		private readonly Device device;
		private readonly TcpListener listener;

		public RfbServer(Device device, int port)
		{
			this.device = device;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			new Thread(() => RedirectionServer.Accept(listener, Viewer)) { IsBackground = true, Name = "RFB" }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		/// <summary>A viewer on the standard port, while KVM and that port are on</summary>
		private void Viewer(TcpClient client)
		{
			using (client)
			{
				bool enabled;
				lock (device.Lock)
				{
					enabled = device.Get("CIM_KVMRedirectionSAP", "EnabledState") != "3" && device.Get("IPS_KVMRedirectionSettingData", "Is5900PortEnabled") == "true";
				}
				if (enabled)
				{
					Serve(device, client.GetStream());
				}
			}
		}

		/// <summary>One viewer's session, until it leaves</summary>
		public static void Serve(Device device, Stream stream)
		{
			try
			{
				new Session(device, stream).Run();
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException)
			{
			}
		}

		/// <summary>The DES key of VNC authentication: the password's first 8 bytes, each with its bits reversed</summary>
		public static byte[] Challenge(string password, byte[] challenge)
		{
			byte[] key = new byte[8];
			byte[] text = Encoding.ASCII.GetBytes(password ?? "");
			for (int i = 0; i < 8 && i < text.Length; i++)
			{
				byte b = text[i], r = 0;
				for (int bit = 0; bit < 8; bit++)
				{
					r |= (byte)(((b >> bit) & 1) << (7 - bit));
				}
				key[i] = r;
			}
			using (DES des = DES.Create())
			{
				des.Mode = CipherMode.ECB;
				des.Padding = PaddingMode.None;
				return des.CreateEncryptor(key, new byte[8]).TransformFinalBlock(challenge, 0, challenge.Length);
			}
		}

		private class Session
		{
			private readonly Device device;
			private readonly Stream stream;
			private readonly List<string> events = new List<string>();
			private int bitsPerPixel = 32, redMax = 255, greenMax = 255, blueMax = 255, redShift = 16, greenShift = 8, blueShift = 0;
			private bool bigEndian;
			private int buttons = -1;
			// A viewer's update request waits for a change; a change waits for the next request
			private bool pending, changed;

			public Session(Device device, Stream stream)
			{
				this.device = device;
				this.stream = stream;
			}

			public void Run()
			{
				Write(Encoding.ASCII.GetBytes("RFB 003.008\n"));
				// The viewer's version string is read but not checked, so every viewer gets the
				// 3.8 handshake, whereas RFC 6143 has a server use the older security handshake
				// for 3.3 viewers.
				RedirectionServer.Read(stream, 12);
				Write(new byte[] { 1, 2 });
				RedirectionServer.Read(stream, 1);
				byte[] challenge = new byte[16];
				new Random().NextBytes(challenge);
				Write(challenge);
				byte[] response = RedirectionServer.Read(stream, 16);
				string password;
				lock (device.Lock)
				{
					password = device.Get("IPS_KVMRedirectionSettingData", "RFBPassword");
				}
				if (Convert.ToBase64String(response) != Convert.ToBase64String(Challenge(password, challenge)))
				{
					byte[] reason = Encoding.ASCII.GetBytes("Authentication failed: wrong RFB password");
					Write(new byte[] { 0, 0, 0, 1 });
					Write(BigEndian(reason.Length, 4));
					Write(reason);
					Console.WriteLine("KVM: wrong RFB password");
					return;
				}
				Write(new byte[4]);
				RedirectionServer.Read(stream, 1);
				byte[] name = Encoding.UTF8.GetBytes(DesktopName);
				MemoryStream init = new MemoryStream();
				init.Write(BigEndian(Width, 2), 0, 2);
				init.Write(BigEndian(Height, 2), 0, 2);
				init.Write(new byte[] { 32, 24, 0, 1, 0, 255, 0, 255, 0, 255, 16, 8, 0, 0, 0, 0 }, 0, 16);
				init.Write(BigEndian(name.Length, 4), 0, 4);
				init.Write(name, 0, name.Length);
				Write(init.ToArray());
				Console.WriteLine("KVM: viewer connected");
				while (true)
				{
					byte type = RedirectionServer.Read(stream, 1)[0];
					switch (type)
					{
						case 0:
							byte[] format = RedirectionServer.Read(stream, 19);
							// The true-colour flag in format[6] is never read, so pixels always go
							// out as true colour, whereas RFC 6143 has a server send colour-map
							// indices when that flag is off.
							bitsPerPixel = format[3];
							bigEndian = format[5] != 0;
							redMax = (format[7] << 8) | format[8];
							greenMax = (format[9] << 8) | format[10];
							blueMax = (format[11] << 8) | format[12];
							redShift = format[13];
							greenShift = format[14];
							blueShift = format[15];
							break;
						case 2:
							// The viewer's encoding list is discarded and frames are always raw,
							// which RFC 6143 requires every viewer to accept.
							byte[] count = RedirectionServer.Read(stream, 3);
							RedirectionServer.Read(stream, 4 * ((count[1] << 8) | count[2]));
							break;
						case 3:
							// The requested rectangle is ignored, and every answer is the whole
							// screen.
							byte[] request = RedirectionServer.Read(stream, 9);
							// A full request, or changes since the last frame, are answered at once; otherwise
							// the answer waits for the next change
							if (request[0] == 0 || changed)
							{
								SendFrame();
								changed = false;
							}
							else
							{
								pending = true;
							}
							break;
						case 4:
							byte[] key = RedirectionServer.Read(stream, 7);
							uint keysym = (uint)((key[3] << 24) | (key[4] << 16) | (key[5] << 8) | key[6]);
							Event(String.Format("key {0} {1}", key[0] != 0 ? "down" : "up", KeyName(keysym)));
							Changed();
							break;
						case 5:
							byte[] pointer = RedirectionServer.Read(stream, 5);
							if (pointer[0] != buttons)
							{
								buttons = pointer[0];
								Event(String.Format("pointer buttons {0} at {1},{2}", buttons, (pointer[1] << 8) | pointer[2], (pointer[3] << 8) | pointer[4]));
								Changed();
							}
							break;
						case 6:
							byte[] cut = RedirectionServer.Read(stream, 7);
							RedirectionServer.Read(stream, (cut[3] << 24) | (cut[4] << 16) | (cut[5] << 8) | cut[6]);
							break;
						default:
							throw new IOException("Unknown RFB message " + type);
					}
				}
			}

			/// <summary>After a change: the frame goes to a waiting request, or is owed to the next one</summary>
			private void Changed()
			{
				if (pending)
				{
					SendFrame();
					pending = false;
				}
				else
				{
					changed = true;
				}
			}

			private void Event(string text)
			{
				Console.WriteLine("KVM: " + text);
				lock (device.KvmEvents)
				{
					device.KvmEvents.Add(text);
				}
				events.Add(text);
				if (events.Count > 12)
				{
					events.RemoveAt(0);
				}
			}

			private static string KeyName(uint keysym)
			{
				switch (keysym)
				{
					case 0xffe3: return "Control_L";
					case 0xffe9: return "Alt_L";
					case 0xffff: return "Delete";
					case 0xff0d: return "Return";
				}
				return keysym >= 0x20 && keysym < 0x7f ? ((char)keysym).ToString() : "0x" + keysym.ToString("x");
			}

			/// <summary>The whole screen as one raw rectangle</summary>
			private void SendFrame()
			{
				string screen;
				lock (device.Lock)
				{
					screen = device.Get("IPS_ScreenSettingData", "DefaultScreen");
				}
				using (Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppRgb))
				{
					using (Graphics g = Graphics.FromImage(bitmap))
					using (Font font = new Font(FontFamily.GenericMonospace, 11))
					{
						g.Clear(Color.FromArgb(0, 64, 128));
						g.DrawString(DesktopName + " - screen " + screen, font, Brushes.White, 10, 10);
						for (int i = 0; i < events.Count; i++)
						{
							g.DrawString(events[i], font, Brushes.Yellow, 10, 40 + 22 * i);
						}
					}
					BitmapData data = bitmap.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppRgb);
					byte[] pixels = new byte[Width * Height * 4];
					System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
					bitmap.UnlockBits(data);
					int size = bitsPerPixel / 8;
					byte[] message = new byte[16 + Width * Height * size];
					message[3] = 1;
					BigEndian(Width, 2).CopyTo(message, 8);
					BigEndian(Height, 2).CopyTo(message, 10);
					for (int i = 0, o = 16; i < pixels.Length; i += 4, o += size)
					{
						uint value = (uint)((((pixels[i + 2] * redMax + 127) / 255) << redShift) | (((pixels[i + 1] * greenMax + 127) / 255) << greenShift) | (((pixels[i] * blueMax + 127) / 255) << blueShift));
						for (int b = 0; b < size; b++)
						{
							message[o + (bigEndian ? size - 1 - b : b)] = (byte)(value >> (8 * b));
						}
					}
					Write(message);
				}
			}

			private void Write(byte[] data)
			{
				stream.Write(data, 0, data.Length);
			}
		}

		private static byte[] BigEndian(int value, int size)
		{
			byte[] data = new byte[size];
			for (int i = 0; i < size; i++)
			{
				data[size - 1 - i] = (byte)(value >> (8 * i));
			}
			return data;
		}
	}
}
