// Stand-in for WinDHCP.Library, the outside DHCP server library that 007_Servers' DhcpHost wraps: a small
// working DHCP server with only the members the project calls. DISCOVER gets an OFFER and REQUEST an ACK
// (or a NAK) from the pool; leases are kept in memory; the answers carry the server as next-server and the
// boot file. It reads port 67 on every address (Linux gives broadcasts only to such a socket) and answers to
// the broadcast address of the server's subnet, port 68.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WinDHCP.Library
{
	public class DhcpServer
	{
		private const byte Discover = 1, Offer = 2, Request = 3, Ack = 5, Nak = 6, Release = 7;
		private static readonly byte[] MagicCookie = { 99, 130, 83, 99 };

		private readonly Dictionary<string, uint> _leases = new Dictionary<string, uint>();
		private UdpClient _socket;
		private volatile bool _running;

		/// <summary>The server's own address: server identifier and next-server of the answers</summary>
		public IPAddress ServerAddress { get; set; }
		public IPAddress SubnetMask { get; set; }
		public IPAddress StartAddress { get; set; }
		public IPAddress EndAddress { get; set; }
		public string BootFileName { get; set; }
		public TimeSpan LeaseDuration { get; set; }

		public DhcpServer()
		{
			LeaseDuration = TimeSpan.FromDays(1);
		}

		public void Start()
		{
			_socket = new UdpClient();
			_socket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
			_socket.Client.Bind(new IPEndPoint(IPAddress.Any, 67));
			_socket.EnableBroadcast = true;
			_running = true;
			new Thread(Listen) { IsBackground = true, Name = "DHCP" }.Start();
		}

		public void Stop()
		{
			_running = false;
			_socket.Close();
		}

		private void Listen()
		{
			while (_running)
			{
				IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
				try
				{
					byte[] packet = _socket.Receive(ref from);
					byte[] answer = Answer(packet);
					if (answer != null)
					{
						_socket.Send(answer, answer.Length, new IPEndPoint(new IPAddress(ToBytes(ToUInt(ServerAddress) | ~ToUInt(SubnetMask))), 68));
					}
				}
				catch (SocketException)
				{
				}
				catch (ObjectDisposedException)
				{
					return;
				}
			}
		}

		/// <summary>The reply to one client message, or null when none is due</summary>
		private byte[] Answer(byte[] packet)
		{
			if (packet.Length < 240 || packet[0] != 1 || packet[236] != MagicCookie[0] || packet[239] != MagicCookie[3])
			{
				return null;
			}
			Dictionary<byte, byte[]> options = ReadOptions(packet);
			byte[] type;
			if (!options.TryGetValue(53, out type))
			{
				return null;
			}
			string client = BitConverter.ToString(packet, 28, Math.Min((int)packet[2], 16));
			lock (_leases)
			{
				switch (type[0])
				{
					case Discover:
						uint offered = FindAddress(client);
						return offered == 0 ? null : Reply(packet, Offer, offered);
					case Request:
						byte[] serverId;
						if (options.TryGetValue(54, out serverId) && !new IPAddress(serverId).Equals(ServerAddress))
						{
							return null;
						}
						byte[] requestedOption;
						uint requested = options.TryGetValue(50, out requestedOption) ? ToUInt(new IPAddress(requestedOption)) : ReadUInt(packet, 12);
						if (requested == 0 || requested != FindAddress(client))
						{
							return Reply(packet, Nak, 0);
						}
						_leases[client] = requested;
						Console.WriteLine("DHCP: {0} leased to {1}", new IPAddress(ToBytes(requested)), client);
						return Reply(packet, Ack, requested);
					case Release:
						_leases.Remove(client);
						return null;
				}
			}
			return null;
		}

		/// <summary>The client's lease, else the first free address of the pool (0 when it is full)</summary>
		private uint FindAddress(string client)
		{
			uint leased;
			if (_leases.TryGetValue(client, out leased))
			{
				return leased;
			}
			for (uint address = ToUInt(StartAddress); address <= ToUInt(EndAddress) && address != 0; address++)
			{
				if (!_leases.ContainsValue(address))
				{
					return address;
				}
			}
			return 0;
		}

		private byte[] Reply(byte[] request, byte type, uint address)
		{
			List<byte> reply = new List<byte>(new byte[236]);
			reply[0] = 2;
			for (int i = 1; i < 236; i++)
			{
				// htype, hlen, xid, flags, giaddr and chaddr come back as the client sent them
				if (i < 8 || (i >= 10 && i < 12) || (i >= 24 && i < 44))
				{
					reply[i] = request[i];
				}
			}
			WriteUInt(reply, 16, address);
			if (type != Nak)
			{
				WriteUInt(reply, 20, ToUInt(ServerAddress));
				byte[] file = Encoding.ASCII.GetBytes(BootFileName ?? "");
				for (int i = 0; i < Math.Min(file.Length, 127); i++)
				{
					reply[108 + i] = file[i];
				}
			}
			reply.AddRange(MagicCookie);
			AddOption(reply, 53, new byte[] { type });
			AddOption(reply, 54, ServerAddress.GetAddressBytes());
			if (type != Nak)
			{
				AddOption(reply, 51, ToBytes((uint)LeaseDuration.TotalSeconds));
				AddOption(reply, 1, SubnetMask.GetAddressBytes());
				if (!String.IsNullOrEmpty(BootFileName))
				{
					AddOption(reply, 67, Encoding.ASCII.GetBytes(BootFileName));
				}
			}
			reply.Add(255);
			return reply.ToArray();
		}

		private static Dictionary<byte, byte[]> ReadOptions(byte[] packet)
		{
			Dictionary<byte, byte[]> options = new Dictionary<byte, byte[]>();
			for (int i = 240; i < packet.Length && packet[i] != 255;)
			{
				if (packet[i] == 0)
				{
					i++;
					continue;
				}
				if (i + 1 >= packet.Length || i + 2 + packet[i + 1] > packet.Length)
				{
					break;
				}
				byte[] value = new byte[packet[i + 1]];
				Array.Copy(packet, i + 2, value, 0, value.Length);
				options[packet[i]] = value;
				i += 2 + value.Length;
			}
			return options;
		}

		private static void AddOption(List<byte> reply, byte code, byte[] value)
		{
			reply.Add(code);
			reply.Add((byte)value.Length);
			reply.AddRange(value);
		}

		private static uint ToUInt(IPAddress address)
		{
			return ReadUInt(address.GetAddressBytes(), 0);
		}

		private static byte[] ToBytes(uint value)
		{
			return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
		}

		private static uint ReadUInt(byte[] buffer, int offset)
		{
			return ((uint)buffer[offset] << 24) | ((uint)buffer[offset + 1] << 16) | ((uint)buffer[offset + 2] << 8) | buffer[offset + 3];
		}

		private static void WriteUInt(List<byte> buffer, int offset, uint value)
		{
			byte[] b = ToBytes(value);
			for (int i = 0; i < 4; i++)
			{
				buffer[offset + i] = b[i];
			}
		}
	}
}
