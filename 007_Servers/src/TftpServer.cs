using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
	/// <summary>TFTP server (RFC 1350): answers read requests in octet mode for the files under one folder.</summary>
	public class TftpServer
	{
		private const ushort OpReadRequest = 1;
		private const ushort OpData = 3;
		private const ushort OpAck = 4;
		private const ushort OpError = 5;
		private const int BlockSize = 512;

		private UdpClient _listener;
		private volatile bool _running;

		/// <summary>Folder whose files are served</summary>
		public string RootFolder { get; private set; }

		/// <summary>Address and port the requests are read on</summary>
		public IPEndPoint EndPoint { get; private set; }

		/// <summary>Constructor, port 69 is the TFTP port</summary>
		public TftpServer(string rootFolder, IPAddress address, int port = 69)
		{
			// Trimmed so the check in Serve adds exactly one separator: C:\tftp\ is stored as
			// C:\tftp.
			RootFolder = Path.GetFullPath(rootFolder).TrimEnd(Path.DirectorySeparatorChar);
			EndPoint = new IPEndPoint(address, port);
		}

		/// <summary>Opens the port and answers requests on a background thread</summary>
		public void Start()
		{
			_listener = new UdpClient(EndPoint);
			_running = true;
			new Thread(Listen) { IsBackground = true, Name = "TFTP" }.Start();
		}

		/// <summary>Closes the port; transfers under way end at their next timeout</summary>
		public void Stop()
		{
			_running = false;
			_listener.Close();
		}

		public bool IsRunning()
		{
			return _running;
		}

		private void Listen()
		{
			while (_running)
			{
				IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
				byte[] request;
				try
				{
					request = _listener.Receive(ref client);
				}
				catch (Exception)
				{
					return;
				}
				new Thread(() => Serve(request, client)) { IsBackground = true }.Start();
			}
		}

		/// <summary>Each transfer runs on its own port, as the RFC asks</summary>
		private void Serve(byte[] request, IPEndPoint client)
		{
			// Port 0 gives each transfer its own system-chosen port, apart from the listener.
			using (UdpClient transfer = new UdpClient(new IPEndPoint(EndPoint.Address, 0)))
			{
				// Receive throws after 2 s of silence; with five sends per block a transfer ends
				// after about 10 s.
				transfer.Client.ReceiveTimeout = 2000;
				// Math.Max keeps a request under 2 bytes from giving a negative count to
				// GetString.
				string[] fields = Encoding.ASCII.GetString(request, 2, Math.Max(0, request.Length - 2)).Split('\0');
				if (request.Length < 4 || ReadUShort(request, 0) != OpReadRequest || fields.Length < 2)
				{
					SendError(transfer, client, 4, "Only read requests are served");
					return;
				}
				if (!fields[1].Equals("octet", StringComparison.OrdinalIgnoreCase))
				{
					SendError(transfer, client, 0, "Only octet mode is served");
					return;
				}
				// Leading slashes are dropped so the name stays relative to RootFolder; names
				// resolving outside it, as with .., get File not found.
				string path = Path.GetFullPath(Path.Combine(RootFolder, fields[0].Replace('\\', '/').TrimStart('/')));
				if (!path.StartsWith(RootFolder + Path.DirectorySeparatorChar) || !File.Exists(path))
				{
					SendError(transfer, client, 1, "File not found");
					return;
				}
				SendFile(transfer, client, File.ReadAllBytes(path));
			}
		}

		/// <summary>Sends each block until it is acknowledged, five tries a block</summary>
		private void SendFile(UdpClient transfer, IPEndPoint client, byte[] data)
		{
			// The <= adds a final short block even at a multiple of 512: 1024 bytes go as 512, 512
			// and 0; an empty file goes as one empty block.
			for (int block = 1; (block - 1) * BlockSize <= data.Length; block++)
			{
				int length = Math.Min(BlockSize, data.Length - (block - 1) * BlockSize);
				byte[] packet = new byte[4 + length];
				WriteUShort(packet, 0, OpData);
				WriteUShort(packet, 2, (ushort)block);
				Array.Copy(data, (block - 1) * BlockSize, packet, 4, length);
				bool acknowledged = false;
				for (int attempt = 0; attempt < 5 && !acknowledged && _running; attempt++)
				{
					transfer.Send(packet, packet.Length, client);
					acknowledged = WaitAck(transfer, client, (ushort)block);
				}
				if (!acknowledged)
				{
					return;
				}
			}
		}

		private static bool WaitAck(UdpClient transfer, IPEndPoint client, ushort block)
		{
			try
			{
				while (true)
				{
					IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
					byte[] answer = transfer.Receive(ref from);
					// Packets from other endpoints or for other blocks are skipped and the wait
					// goes on.
					if (from.Equals(client) && answer.Length >= 4 && ReadUShort(answer, 0) == OpAck && ReadUShort(answer, 2) == block)
					{
						return true;
					}
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}

		private static void SendError(UdpClient transfer, IPEndPoint client, ushort code, string message)
		{
			byte[] text = Encoding.ASCII.GetBytes(message);
			// Opcode, code, text and a zero terminator, which the new array already holds.
			byte[] packet = new byte[5 + text.Length];
			WriteUShort(packet, 0, OpError);
			WriteUShort(packet, 2, code);
			text.CopyTo(packet, 4);
			transfer.Send(packet, packet.Length, client);
		}

		private static ushort ReadUShort(byte[] buffer, int offset)
		{
			return (ushort)((buffer[offset] << 8) | buffer[offset + 1]);
		}

		private static void WriteUShort(byte[] buffer, int offset, ushort value)
		{
			buffer[offset] = (byte)(value >> 8);
			buffer[offset + 1] = (byte)value;
		}
	}
}
