// Part of the device stand-in (stubs/AmtDevice): the serial console of the managed PC and the agent on it.
// Typed text is echoed, with a prompt after each line. The agent talks to 002's SerialHighDriver in its
// packets, ESC [ <command> ; <length> @ <data>: a data block is sent as 1 (name), 2 (size), 3 (data)... and
// 4 (end); 6 is a ping, answered by 7. Blocks it answers: INFO (what the agent offers), PLST (the process
// list), PKIL <pid> (ends a process, answers with the list), TCPO <id><port> / TCPD <id><data> / TCPC <id>
// (a TCP connection to a port of 127.0.0.1, its data and its end; ids are 4 bytes, the port 2, little-endian),
// SKEY (a special key, shown as text). It answers INFO with the block names it serves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace AmtDevice
{
	public class Agent
	{
		private readonly Device device;
		private readonly Action<byte[]> send;
		private readonly Dictionary<uint, TcpClient> tunnels = new Dictionary<uint, TcpClient>();
		private readonly MemoryStream escape = new MemoryStream();
		private byte[] packet;
		private int packetCommand, packetFill;
		private string blockName;
		private MemoryStream block;

		public Agent(Device device, Action<byte[]> send)
		{
			this.device = device;
			this.send = send;
		}

		private void Text(string text)
		{
			send(Encoding.UTF8.GetBytes(text));
		}

		public void Banner()
		{
			Text("\r\nManaged PC console (device stand-in)\r\n> ");
		}

		public void Input(byte[] data)
		{
			foreach (byte b in data)
			{
				if (packet != null)
				{
					packet[packetFill++] = b;
					if (packetFill == packet.Length)
					{
						Packet(packetCommand, packet);
						packet = null;
					}
				}
				else if (escape.Length > 0 || b == 27)
				{
					escape.WriteByte(b);
					Escape();
				}
				else if (b == '\r')
				{
					Text("\r\n> ");
				}
				else
				{
					send(new[] { b });
				}
			}
		}

		/// <summary>An escape sequence: a packet header starts a packet, any other sequence is echoed</summary>
		private void Escape()
		{
			string text = Encoding.ASCII.GetString(escape.ToArray());
			char last = text[text.Length - 1];
			if (text.Length == 1 || (text.Length == 2 && last == '[') || (text.Length > 2 && (Char.IsDigit(last) || last == ';')))
			{
				return;
			}
			escape.SetLength(0);
			string[] numbers = text.Length > 2 ? text.Substring(2, text.Length - 3).Split(';') : new string[0];
			if (last == '@' && numbers.Length == 2)
			{
				packetCommand = int.Parse(numbers[0]);
				int length = int.Parse(numbers[1]);
				if (length == 0)
				{
					Packet(packetCommand, new byte[0]);
				}
				else
				{
					packet = new byte[length];
					packetFill = 0;
				}
				return;
			}
			send(Encoding.ASCII.GetBytes(text));
		}

		private void Packet(int command, byte[] data)
		{
			switch (command)
			{
				case 1:
					blockName = Encoding.UTF8.GetString(data);
					block = new MemoryStream();
					break;
				case 3:
					block.Write(data, 0, data.Length);
					break;
				case 4:
					Block(blockName, block.ToArray());
					break;
				case 6:
					SendPacket(7, null);
					break;
			}
		}

		private void SendPacket(int command, byte[] data)
		{
			int length = data == null ? 0 : data.Length;
			byte[] header = Encoding.ASCII.GetBytes(String.Format("\x1b[{0};{1}@", command, length));
			byte[] message = new byte[header.Length + length];
			header.CopyTo(message, 0);
			if (data != null)
			{
				data.CopyTo(message, header.Length);
			}
			send(message);
		}

		public void SendBlock(string name, byte[] data)
		{
			lock (this)
			{
				SendPacket(1, Encoding.UTF8.GetBytes(name));
				SendPacket(2, Encoding.UTF8.GetBytes(data.Length.ToString()));
				for (int i = 0; i < data.Length; i += 512)
				{
					byte[] part = new byte[Math.Min(512, data.Length - i)];
					Array.Copy(data, i, part, 0, part.Length);
					SendPacket(3, part);
				}
				SendPacket(4, null);
			}
		}

		private void Block(string name, byte[] data)
		{
			switch (name)
			{
				case "INFO":
					SendBlock("INFO", Encoding.UTF8.GetBytes("Agent=device stand-in\nBlocks=INFO,PLST,PKIL,TCPO,TCPD,TCPC,SKEY\n"));
					break;
				case "PKIL":
					lock (device.Lock)
					{
						device.Processes.RemoveAll(p => p.StartsWith(Encoding.UTF8.GetString(data) + "\t"));
					}
					goto case "PLST";
				case "PLST":
					lock (device.Lock)
					{
						SendBlock("PLST", Encoding.UTF8.GetBytes(String.Join("\n", device.Processes) + "\n"));
					}
					break;
				case "TCPO":
					OpenTunnel(BitConverter.ToUInt32(data, 0), BitConverter.ToUInt16(data, 4));
					break;
				case "TCPD":
					TcpClient tunnel;
					lock (tunnels)
					{
						tunnels.TryGetValue(BitConverter.ToUInt32(data, 0), out tunnel);
					}
					if (tunnel != null)
					{
						tunnel.GetStream().Write(data, 4, data.Length - 4);
					}
					break;
				case "TCPC":
					CloseTunnel(BitConverter.ToUInt32(data, 0), false);
					break;
				case "SKEY":
					Text(String.Format("[key {0} {1:X4} {2:X4} {3:X4}]", data[0] == 1 ? "down" : "up", (data[1] << 8) | data[2], (data[3] << 8) | data[4], (data[5] << 8) | data[6]));
					break;
			}
		}

		private void OpenTunnel(uint id, ushort port)
		{
			TcpClient tunnel = new TcpClient();
			try
			{
				tunnel.Connect("127.0.0.1", port);
			}
			catch (SocketException)
			{
				SendBlock("TCPC", BitConverter.GetBytes(id));
				return;
			}
			lock (tunnels)
			{
				tunnels[id] = tunnel;
			}
			new Thread(() =>
			{
				byte[] buffer = new byte[4096];
				try
				{
					int n;
					while ((n = tunnel.GetStream().Read(buffer, 0, buffer.Length)) > 0)
					{
						byte[] data = new byte[4 + n];
						BitConverter.GetBytes(id).CopyTo(data, 0);
						Array.Copy(buffer, 0, data, 4, n);
						SendBlock("TCPD", data);
					}
				}
				catch (Exception)
				{
				}
				CloseTunnel(id, true);
			}) { IsBackground = true }.Start();
		}

		private void CloseTunnel(uint id, bool tell)
		{
			TcpClient tunnel;
			lock (tunnels)
			{
				if (!tunnels.TryGetValue(id, out tunnel))
				{
					return;
				}
				tunnels.Remove(id);
			}
			tunnel.Close();
			if (tell)
			{
				SendBlock("TCPC", BitConverter.GetBytes(id));
			}
		}
	}
}
