using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

namespace ManageabilityStack
{
	public class SerialHighDriver
	{
		private const int LOOP_TIMEOUT = 100;
		private const int PACKET_SIZE = 50;
		private const int WRITEBUFFER_WATERMARK = 1024;

		// Packet commands exchanged with the serial driver
		private const int PACKET_BLOCKSTART = 1;
		private const int PACKET_BLOCKSIZE = 2;
		private const int PACKET_BLOCKPACKET = 3;
		private const int PACKET_BLOCKEND = 4;
		private const int PACKET_EXIT = 5;
		private const int PACKET_PING = 6;
		private const int PACKET_PONG = 7;
		private const int PACKET_QUIT = int.MaxValue;

		private bool exitting = false;
		/// <summary>
		/// Setting this stops the sending loop of every instance, not just one.
		/// </summary>
		public static bool globalexit = false;

		private SerialLowDriver serial;
		private Thread serialThread;

		private class TransferBlock
		{
			public string name;
			public byte[] data;
			public int offset;
			public int length;
		}
		private ArrayList PendingBlocks = new ArrayList();
		private TransferBlock CurrentBlock = null;
		private int CurrentBlockPtr = 0;
		private int CurrentBlockSize = 0;

		private string inboundBlockName = null;
		private int inboundBlockSize = 0;
		private MemoryStream inboundBlock = null;

		/// <summary>
		/// The raw protocol data of this session, captured and saved to a file.
		/// </summary>
		public FileStream RawCaptureStream
		{
			get { return serial.RawCaptureStream; }
			set { serial.RawCaptureStream = value; }
		}

		public SerialHighDriver(AmtRedirectorWrapper port)
		{
			serial = new SerialLowDriver(port);
			serial.ProcessCharEvent += new SerialLowDriver.ProcessCharHandler(ProcessCharEventSink);
			serial.ProcessEscapeEvent += new SerialLowDriver.ProcessEscapeHandler(ProcessEscapeEventSink);
			serial.ProcessPacketEvent += new SerialLowDriver.ProcessPacketHandler(ProcessPacketEventSink);
			serial.ProcessSpecialEvent += new SerialLowDriver.ProcessSpecialHandler(ProcessSpecialEventSink);

			serialThread = new Thread(new ThreadStart(SerialLoop));
			serialThread.Start();
		}

		public SerialHighDriver(System.Net.Sockets.NetworkStream NetStream)
		{
			serial = new SerialLowDriver(NetStream);
			serial.ProcessCharEvent += new SerialLowDriver.ProcessCharHandler(ProcessCharEventSink);
			serial.ProcessEscapeEvent += new SerialLowDriver.ProcessEscapeHandler(ProcessEscapeEventSink);
			serial.ProcessPacketEvent += new SerialLowDriver.ProcessPacketHandler(ProcessPacketEventSink);
			serial.ProcessSpecialEvent += new SerialLowDriver.ProcessSpecialHandler(ProcessSpecialEventSink);

			serialThread = new Thread(new ThreadStart(SerialLoop));
			serialThread.Start();
		}

		public void Dispose()
		{
			// Dispose is safe to call twice; the second call sees a null driver and does nothing.
			if (serial != null)
			{
				exitting = true;
				int retry = 0;

				// Waits at most 20 times 50 ms, about one second, for the sending thread to notice
				// the exit flag, then detaches and disposes the driver even if it is still
				// running.
				while (serialThread.IsAlive && retry++ < 20) {
					Thread.Sleep(50);
				}
				serialThread = null;

				serial.ProcessCharEvent -= new SerialLowDriver.ProcessCharHandler(ProcessCharEventSink);
				serial.ProcessEscapeEvent -= new SerialLowDriver.ProcessEscapeHandler(ProcessEscapeEventSink);
				serial.ProcessPacketEvent -= new SerialLowDriver.ProcessPacketHandler(ProcessPacketEventSink);
				serial.ProcessSpecialEvent -= new SerialLowDriver.ProcessSpecialHandler(ProcessSpecialEventSink);
				serial.Dispose();
				serial = null;
			}
		}

		/// <summary>
		/// Returns the unknown result once the object has been disposed.
		/// </summary>
		public AmtRedirectorWrapper.IMRResult Start()
		{
			if(serial != null)
				return serial.Start();
			return AmtRedirectorWrapper.IMRResult.IMR_RES_UNKNOWN;
		}

		/// <summary>
		/// Runs on its own thread for the life of the object and is the only place queued blocks
		/// are turned into packets.
		/// </summary>
		private void SerialLoop()
		{
			while (!exitting && !globalexit)
			{
				// Keep writing more data as long as we are below the buffer watermark. We don't want to submit
				// writes to the serial driver, if it's higher than the watermark.
				if (serial.BytesToWrite < WRITEBUFFER_WATERMARK)
				{
					// Check if we do not have a current transfer block
					if (CurrentBlock == null)
					{
						// The block is taken and its start and size packets written while holding
						// the queue lock, so a block queued from another thread during that time
						// waits behind it.
						lock (PendingBlocks)
						{
							if (PendingBlocks.Count > 0)
							{
								CurrentBlock = (TransferBlock)PendingBlocks[0];
								PendingBlocks.RemoveAt(0);
								CurrentBlockPtr = CurrentBlock.offset;							
								CurrentBlockSize = CurrentBlock.length;

								// Write staring control packets
								byte[] data1 = System.Text.UTF8Encoding.UTF8.GetBytes(CurrentBlock.name);
								WritePacket(PACKET_BLOCKSTART, data1);
								byte[] data2 = System.Text.UTF8Encoding.UTF8.GetBytes(CurrentBlockSize.ToString());
								WritePacket(PACKET_BLOCKSIZE, data2);

								// If this is an empty block, complete right away
								if (CurrentBlockSize == 0)
								{
									// Write the ending control data
									WritePacket(PACKET_BLOCKEND, null);
									CurrentBlock = null;
									CurrentBlockPtr = 0;
								}
							}
							else
							{
								// The exit flags are checked again before sleeping so Dispose does
								// not wait a full loop timeout when the queue is empty. The wait
								// releases the queue lock, so WriteDataBlock can queue meanwhile.
								if ((exitting == true) || (globalexit == true)) return;
								Monitor.Wait(PendingBlocks, LOOP_TIMEOUT);
							}
						}
					}

					// Check if we have a block transfer to run
					if (CurrentBlock != null)
					{
						// Each pass sends at most 50 bytes, so a 120-byte block goes out as
						// packets of 50, 50 and 20, with a progress event after each and the end
						// packet after the last.
						int sendSize = Math.Min(PACKET_SIZE, CurrentBlockSize);
						byte[] buf = new byte[sendSize];
						Array.Copy(CurrentBlock.data, CurrentBlockPtr, buf, 0, sendSize);
						WritePacket(PACKET_BLOCKPACKET, buf);
						CurrentBlockPtr += sendSize;
						CurrentBlockSize -= sendSize;

						// If needed, send progress event
						if (ProcessDataBlockProgressEvent != null)
							ProcessDataBlockProgressEvent(this, false, CurrentBlock.name, CurrentBlock.length, CurrentBlock.length - CurrentBlockSize);

						// If we are done with this block, terminate it
						if (CurrentBlockSize == 0)
						{
							WritePacket(PACKET_BLOCKEND, null);
							CurrentBlock = null;
							CurrentBlockPtr = 0;
						}
					}
				}
				else
				{
					if ((exitting == true) || (globalexit == true)) return;
					Thread.Sleep(LOOP_TIMEOUT);
				}
			}
		}

		#region Serial Driver Processing

		private void ProcessCharEventSink(SerialLowDriver sender, byte c)
		{
			if (ProcessCharEvent != null) ProcessCharEvent(this, c);
		}

		private void ProcessEscapeEventSink(SerialLowDriver sender, byte code, int[] args)
		{
			// Remap the 'f' cursor position command to the move cursor command.
			if (code == 0x66) { code = (byte)EscCode.MoveCursor; }

			if (ProcessEscapeEvent != null) ProcessEscapeEvent(this, (EscCode)code, args);
		}

		private void ProcessPacketEventSink(SerialLowDriver sender, int command, byte[] data)
		{
			switch (command)
			{
				case PACKET_BLOCKSTART:
					inboundBlockName = System.Text.UTF8Encoding.UTF8.GetString(data);
					break;
				case PACKET_BLOCKSIZE:
					// The size arrives as decimal text; text that does not parse makes int.Parse
					// throw on the serial driver's callback.
					inboundBlockSize = int.Parse(System.Text.UTF8Encoding.UTF8.GetString(data));
					// A new size packet always starts a fresh buffer, dropping any bytes collected
					// for an earlier block that never ended.
					inboundBlock = new MemoryStream();
					if (ProcessDataBlockProgressEvent != null) ProcessDataBlockProgressEvent(this, true, inboundBlockName, inboundBlockSize, (int)inboundBlock.Length);
					break;
				case PACKET_BLOCKPACKET:
					// Data arriving without a size packet is still collected, with the size left
					// at its previous value.
					if (inboundBlock == null) inboundBlock = new MemoryStream();
					inboundBlock.Write(data, 0, data.Length);
					if (ProcessDataBlockProgressEvent != null) ProcessDataBlockProgressEvent(this, true, inboundBlockName, inboundBlockSize, (int)inboundBlock.Length);
					break;
				case PACKET_BLOCKEND:
					// The block is only delivered if a start packet named it; the name is never
					// cleared here, so a later block without a start packet reuses the earlier
					// name.
					if ((inboundBlockName != null) && (ProcessDataBlockEvent != null)) ProcessDataBlockEvent(this, inboundBlockName, inboundBlock.ToArray());
					inboundBlock = null;
					inboundBlockSize = 0;
					break;
				case PACKET_EXIT:
					// Exit, ping, pong and quit are reported through the data block event under
					// fixed names with null data, so listeners must check the name before using
					// the data.
					if (ProcessDataBlockEvent != null) ProcessDataBlockEvent(this, "EXIT", null);
					inboundBlock = null;
					inboundBlockSize = 0;
					break;
				case PACKET_PING:
					if (ProcessDataBlockEvent != null) ProcessDataBlockEvent(this, "PING", null);
					// Every ping is answered at once with a pong, and listeners are told of the
					// ping first.
					WritePacket(PACKET_PONG, null);
					break;
				case PACKET_PONG:
					if (ProcessDataBlockEvent != null) ProcessDataBlockEvent(this, "PONG", null);
					break;
				case PACKET_QUIT:
					if (ProcessDataBlockEvent != null) ProcessDataBlockEvent(this, "QUIT", null);
					inboundBlock = null;
					inboundBlockSize = 0;
					break;
			}
		}

		private void ProcessSpecialEventSink(SerialLowDriver sender, SerialLowDriver.SpecialCommand command)
		{
			// The low driver's command is cast by number, so the two enums must keep the same
			// order.
			if (ProcessSpecialEvent != null) ProcessSpecialEvent(this, (SpecialCommand)command);
		}

		#endregion

		#region Data Stream Sending

		/// <summary>
		/// Send a ping command down
		/// </summary>
		public void Ping() 
		{
			WritePacket(PACKET_PING, null);
		}

		/// <summary>
		/// Write a packet to the serial driver
		/// </summary>
		/// <param name="command">Command to write</param>
		/// <param name="data">Buffer, can be null.</param>
		private void WritePacket(int command, byte[] data)
		{
			// The header and the payload are written under one lock so another thread's keystroke
			// or escape cannot land between them and break the packet framing.
			lock (serial)
			{
				if ((data != null) && (data.Length > 0))
				{
					// The packet command and payload length travel as the two arguments of an
					// escape sequence, and the receiver reads exactly that many bytes after it.
					WriteEsc((byte)0x40, command, data.Length);
					Write(data);
				}
				else
				{
					WriteEsc((byte)0x40, command, 0);
				}
			}
		}

		// Write a single character or command.
		public void Write(byte text)
		{
			lock (serial)
			{
				serial.Write(text);
			}
		}

		// Write text to the serial driver.
		public void Write(string text)
		{
			lock (serial)
			{
				serial.Write(text);
			}
		}

		// Write a chunk of data.
		public void Write(byte[] buffer)
		{
			lock (serial)
			{
				serial.Write(buffer);
			}
		}

		// Write a standard escape command without arguments
		public void WriteEsc(byte code)
		{
			lock (serial)
			{
				serial.Write(new byte[] { 0x1b, 0x5b, code });
			}
		}

		// Write a standard escape command with a string argument
		public void WriteEsc(byte code, string args)
		{
			lock (serial)
			{
				serial.Write("\x1b[" + args + (char)code);
			}
		}

		// Write a standard escape command with an integer argument
		public void WriteEsc(byte code, int arg)
		{
			lock (serial)
			{
				serial.Write("\x1b[" + arg.ToString() + (char)code);
			}
		}

		// Write a standard escape command with 2 integer arguments
		public void WriteEsc(byte code, int arg1, int arg2)
		{
			lock (serial)
			{
				serial.Write("\x1b[" + arg1.ToString() + ";" + arg2.ToString() + (char)code);
			}
		}


		public void WriteEsc(byte code, int arg1, int arg2, int arg3)
		{
			lock (serial)
			{
				serial.Write("\x1b[" + arg1.ToString() + ";" + arg2.ToString() + ";" + arg3.ToString() + (char)code);
			}
		}

		// Instruct the rendering engine to clear the screen
		public void WriteClearScreen()
		{
			WriteEsc((byte)EscCode.ClearScreen, 2);
		}

		// Write the up arrow key code
		public void WriteKeyUp() { Write(new byte[] { 0x1b, 0x5b, 0x41 }); }

		// Write the down arrow key code
		public void WriteKeyDown() { Write(new byte[] { 0x1b, 0x5b, 0x42 }); }

		// Write the right arrow key code
		public void WriteKeyRight() { Write(new byte[] { 0x1b, 0x5b, 0x43 }); }

		// Write the left arrow key code
		public void WriteKeyLeft() { Write(new byte[] { 0x1b, 0x5b, 0x44 }); }

		// Write the home key code
		public void WriteKeyHome() { Write(new byte[] { 0x1b, 0x5b, 0x48 }); }

		// Write the end key code
		public void WriteKeyEnd() { Write(new byte[] { 0x1b, 0x5b, 0x4b }); }

		// Write the insert key code
		public void WriteKeyInsert() { Write(new byte[] { 0x1b, 0x5b, 0x40 }); }

		// Write the delete key code
		public void WriteKeyDelete() { Write(new byte[] { 0x1b, 0x5b, 0x50 }); }

		// Write the page up key code
		public void WriteKeyPageUp() { Write(new byte[] { 0x1b, 0x5b, 0x3f }); }

		// Write the page down key code
		public void WriteKeyPageDown() { Write(new byte[] { 0x1b, 0x5b, 0x2f }); }

		// Write the F1 key code
		public void WriteKeyF1() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x50 }); }

		// Write the F2 key code
		public void WriteKeyF2() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x51 }); }

		// Write the F3 key code
		public void WriteKeyF3() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x77 }); }

		// Write the F4 key code
		public void WriteKeyF4() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x78 }); }

		// Write the F5 key code
		public void WriteKeyF5() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x74 }); }

		// Write the F6 key code
		public void WriteKeyF6() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x75 }); }

		// Write the F7 key code
		public void WriteKeyF7() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x71 }); }

		// Write the F8 key code
		public void WriteKeyF8() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x72 }); }

		// Write the F9 key code
		public void WriteKeyF9() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x70 }); }

		// Write the F10 key code
		public void WriteKeyF10() { Write(new byte[] { 0x1b, 0x5b, 0x4f, 0x4d }); }

		// Write a special key, press or release
		public void WriteSpecialKey(bool press, ushort control, ushort key, ushort scan)
		{
			byte[] buffer = new byte[7];
			if (press == true) buffer[0] = 0x01;
			buffer[1] = (byte)(control >> 8);
			buffer[2] = (byte)(control);
			buffer[3] = (byte)(key >> 8);
			buffer[4] = (byte)(key);
			buffer[5] = (byte)(scan >> 8);
			buffer[6] = (byte)(scan);
			// Special keys go through the block queue, so they are sent in order after any block
			// transfer already queued rather than written straight to the driver.
			WriteDataBlock("SKEY", buffer);
		}

		// Write the Alt down key code
		public void WriteAltDown() { WriteSpecialKey(true, 0, 0, 0x12); }

		// Write the Alt up key code
		public void WriteAltUp() { WriteSpecialKey(false, 0x02, 0, 0x12); }

		// Write the Ctrl down key code
		public void WriteCtrlDown() { WriteSpecialKey(true, 0, 0, 0x11); }

		// Write the Ctrl up key code
		public void WriteCtrlUp() { WriteSpecialKey(false, 0x08, 0, 0x11); }

		public void WriteDataBlock(string name, byte[] data)
		{
			TransferBlock transferBlock = new TransferBlock();
			transferBlock.name = name;
			transferBlock.data = data;
			transferBlock.offset = 0;
			// A null array is queued as an empty block so the sending loop never copies from it.
			if (data != null) transferBlock.length = data.Length; else transferBlock.length = 0;
			lock (PendingBlocks) { PendingBlocks.Add(transferBlock); }
		}

		/// <summary>
		/// Offset and length are not checked here; they must lie within the array or the copy in
		/// the sending loop throws on that thread.
		/// </summary>
		public void WriteDataBlock(string name, byte[] data, int offset, int length)
		{
			TransferBlock transferBlock = new TransferBlock();
			transferBlock.name = name;
			transferBlock.data = data;
			transferBlock.offset = offset;
			transferBlock.length = length;
			lock (PendingBlocks) { PendingBlocks.Add(transferBlock); }
		}

		/// <summary>
		/// Replay a capture file through the serial driver.
		/// </summary>
		/// <param name="stream">File stream of the capture file</param>
		public void ReplayStream(FileStream stream)
		{
			if (serial != null)
			{
				serial.ReplayStream(stream);
			}
		}

		public enum EscCode
		{
			ClearScreen = 0x4a,
			MoveCursor = 0x48,
			ScreenAttribs = 0x6d,
			KeyUp = 0x41,
			KeyDown = 0x42,
			KeyRight = 0x43,
			KeyLeft = 0x44,
			EraseLine = 0x4b,
			ResetDevice = 0x63,
			EnableLineWrap = 0x68,
			DisableLineWrap = 0x6c,
		}
		#endregion

		public delegate void ProcessCharHandler(SerialHighDriver sender, byte c);
		public event ProcessCharHandler ProcessCharEvent;

		public delegate void ProcessEscapeHandler(SerialHighDriver sender, EscCode code, int[] args);
		public event ProcessEscapeHandler ProcessEscapeEvent;

		public delegate void ProcessDataBlockProgressHandler(SerialHighDriver sender, bool inbound, string name, int total, int current);
		public event ProcessDataBlockProgressHandler ProcessDataBlockProgressEvent;

		public delegate void ProcessDataBlockHandler(SerialHighDriver sender, string name, byte[] data);
		public event ProcessDataBlockHandler ProcessDataBlockEvent;

		public enum SpecialCommand { REPAINT, DISCONNECT }
		public delegate void ProcessSpecialHandler(SerialHighDriver sender, SpecialCommand command);
		public event ProcessSpecialHandler ProcessSpecialEvent;
	}
}
