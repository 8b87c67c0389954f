/*
 * Runs the serial and IDE redirection sessions with the managed PC. Both start through Open, which
 * connects, adds TLS when the system asks for it, starts the session type and logs in. Each
 * resulting stream is kept in a field and served by its own background thread: ReadSerial passes
 * incoming serial data to SerialData, and ServeIder answers sector reads from the image files. The
 * stop methods clear the field before closing, so a failing worker can tell a requested stop from
 * a dropped link.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ManageabilityStack
{
    /// <summary>
    /// The redirection sessions with the managed PC, over TCP to its redirection port (TLS on request):
    /// serial-over-LAN, and IDE redirection of a floppy and a CD image that the PC reads while it boots from
    /// them. Messages are little-endian and start with a type byte:
    ///   0x10 0 0 0 "SOL "|"IDER"  start a session; reply 0x11 status 0 0 and the type
    ///   0x13 0 0 0 1 (uint32 n) (n bytes: user length, user, password length, password); reply 0x14 status 0 0
    ///   0x20 0 0 0 start serial; reply 0x21 status 0 0. 0x28 0 0 0 (uint16 n) data to the PC, 0x2A the same
    ///   from it, 0x27 0 0 0 ends serial.
    ///   0x50 device 0 0 (uint32 lba) (uint16 count): the PC reads sectors of the floppy (0) or CD (1);
    ///   reply 0x51 device 0 0 (uint32 lba) (uint16 count) (uint32 n) (n bytes of the image).
    /// Status 0 is success.
    /// </summary>
    public class AmtRedirectorWrapper
    {
        /// <summary>Result of a redirection call; SUCCESS and IMR_RES_OK are one result</summary>
        public enum IMRResult
        {
            IMR_RES_OK = 0,
            SUCCESS = IMR_RES_OK,
            IMR_RES_ERROR = 1,
            IMR_RES_SESSION_REFUSED = 2,
            IMR_RES_AUTH_FAILED = 3,
            IMR_RES_UNKNOWN = 4
        }

        /// <summary>Counters of the IDE redirection session</summary>
        public class RedirectorStats
        {
            public bool data_transfer;
            /// <summary>
            /// Counts reply bytes including each 14-byte header, while data_received counts the 10
            /// bytes of each request.
            /// </summary>
            public long data_sent;
            public long data_received;
        }

        /// <summary>Serial data from the PC; null data means the link dropped</summary>
        public delegate void SerialDataHandler(AmtRedirectorWrapper wrapper, byte[] data, int datalength);
        /// <summary>
        /// Raised on the session's background thread, not on the thread that started the session.
        /// </summary>
        public event SerialDataHandler SerialData;

        private readonly AmtSystem system;
        /// <summary>
        /// Null while no serial session runs; readers copy it into a local once, because another
        /// thread may clear it.
        /// </summary>
        private Stream serial;
        private Stream ider;
        private string floppyImage, cdImage;
        private RedirectorStats stats;

        internal AmtRedirectorWrapper(AmtSystem system)
        {
            this.system = system;
        }

        public IMRResult StartSerialRedirect()
        {
            Stream stream;
            IMRResult result = Open("SOL ", out stream);
            if (result != IMRResult.SUCCESS)
            {
                return result;
            }
            // The session is logged in by now; this asks the PC to start serial traffic, and byte
            // 1 of the 4-byte reply is its status.
            stream.Write(new byte[] { 0x20, 0, 0, 0 }, 0, 4);
            if (Read(stream, 4)[1] != 0)
            {
                stream.Close();
                return IMRResult.IMR_RES_SESSION_REFUSED;
            }
            serial = stream;
            // The thread gets the local stream, not the field, so it can later check whether the
            // field still holds its own session.
            new Thread(() => ReadSerial(stream)) { IsBackground = true, Name = "SOL " + system.HostName }.Start();
            return IMRResult.SUCCESS;
        }

        public IMRResult StopSerialRedirect()
        {
            Stream stream = serial;
            // Cleared before closing, so the reader thread, which fails once the stream closes,
            // finds the field no longer holds its stream and raises no drop notice.
            serial = null;
            if (stream != null)
            {
                try
                {
                    stream.Write(new byte[] { 0x27, 0, 0, 0 }, 0, 4);
                }
                catch (IOException)
                {
                }
                stream.Close();
            }
            return IMRResult.SUCCESS;
        }

        public void Write(byte[] data)
        {
            Stream stream = serial;
            if (stream == null)
            {
                return;
            }
            // The header is 6 bytes: type 0x28, three zero bytes and the data length as uint16.
            // For 3 bytes of data, the message is 9 bytes long, with the length in bytes 4 and 5.
            byte[] message = new byte[6 + data.Length];
            message[0] = 0x28;
            BitConverter.GetBytes((ushort)data.Length).CopyTo(message, 4);
            data.CopyTo(message, 6);
            try
            {
                // Locking the stream stops messages from threads that write at the same time from
                // interleaving on the wire.
                lock (stream)
                {
                    stream.Write(message, 0, message.Length);
                }
            }
            catch (Exception e)
            {
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.Warning, "Serial write failed", e.Message);
            }
        }

        public void Write(string text)
        {
            Write(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>Offers the images to the PC; a null path leaves that drive empty</summary>
        public IMRResult StartIdeRedirect(string floppyImagePath, string cdImagePath)
        {
            Stream stream;
            IMRResult result = Open("IDER", out stream);
            if (result != IMRResult.SUCCESS)
            {
                return result;
            }
            // Set before the thread starts, so its first request already sees the images and fresh
            // counters. A path is only opened when the PC reads that drive, so a missing file ends
            // the session then, not here.
            floppyImage = floppyImagePath;
            cdImage = cdImagePath;
            stats = new RedirectorStats();
            ider = stream;
            new Thread(() => ServeIder(stream)) { IsBackground = true, Name = "IDE-R " + system.HostName }.Start();
            return IMRResult.SUCCESS;
        }

        public void StopIdeRedirect()
        {
            Stream stream = ider;
            ider = null;
            stats = null;
            if (stream != null)
            {
                stream.Close();
            }
        }

        /// <summary>The IDE redirection counters; null while no IDE redirection runs</summary>
        public RedirectorStats GetRedirectorStats()
        {
            return stats;
        }

        internal void Close()
        {
            StopSerialRedirect();
            StopIdeRedirect();
        }

        /// <summary>Connects to the redirection port, starts a session of the type and logs in</summary>
        private IMRResult Open(string type, out Stream stream)
        {
            stream = null;
            try
            {
                TcpClient client = new TcpClient(system.HostName, system.RedirectionPort);
                stream = client.GetStream();
                if (system.UseTls)
                {
                    SslStream tls = new SslStream(stream, false, delegate { return true; });
                    tls.AuthenticateAsClient(system.HostName);
                    stream = tls;
                }
                // The start message is 0x10, three zero bytes, then the session type as four ASCII
                // bytes, which is why "SOL " ends with a space. A longer type makes CopyTo throw,
                // and that ends as IMR_RES_ERROR.
                byte[] start = new byte[8];
                start[0] = 0x10;
                Encoding.ASCII.GetBytes(type).CopyTo(start, 4);
                stream.Write(start, 0, start.Length);
                if (Read(stream, 8)[1] != 0)
                {
                    AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.CallFailed, "Redirection " + type.Trim(), "The device refused the session: its interface or listener is off.");
                    stream.Close();
                    return IMRResult.IMR_RES_SESSION_REFUSED;
                }
                byte[] user = Encoding.UTF8.GetBytes(system.User), password = Encoding.UTF8.GetBytes(system.Password);
                // The 9-byte header holds the payload length as int32 at bytes 5 to 8, followed by
                // a length byte and the user, then a length byte and the password. A 5-byte user
                // and an 8-byte password give a 24-byte message with payload length 15, the
                // password length at byte 15, and the password at bytes 16 to 23.
                byte[] login = new byte[9 + 2 + user.Length + password.Length];
                login[0] = 0x13;
                login[4] = 1;
                BitConverter.GetBytes(2 + user.Length + password.Length).CopyTo(login, 5);
                login[9] = (byte)user.Length;
                user.CopyTo(login, 10);
                login[10 + user.Length] = (byte)password.Length;
                password.CopyTo(login, 11 + user.Length);
                stream.Write(login, 0, login.Length);
                if (Read(stream, 4)[1] != 0)
                {
                    AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.CallFailed, "Redirection " + type.Trim(), "The device refused the login.");
                    stream.Close();
                    return IMRResult.IMR_RES_AUTH_FAILED;
                }
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.CallCompleted, "Redirection " + type.Trim(), "Session started with " + system.HostName);
                return IMRResult.SUCCESS;
            }
            catch (Exception e)
            {
                // Connection and TLS errors, and an EndOfStreamException when the device closes
                // the link mid-handshake, all end here as IMR_RES_ERROR.
                AmtDebugForm.LogEvent(this, AmtDebugForm.EventType.CallFailed, "Redirection " + type.Trim(), e.Message);
                if (stream != null)
                {
                    stream.Close();
                }
                return IMRResult.IMR_RES_ERROR;
            }
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so this loops until count bytes arrive. A
        /// return of 0 means the stream ended and becomes EndOfStreamException, which is how the
        /// worker loops exit.
        /// </summary>
        private static byte[] Read(Stream stream, int count)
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

        private void ReadSerial(Stream stream)
        {
            try
            {
                while (true)
                {
                    byte[] header = Read(stream, 6);
                    // The data of every message is read, whatever its type, so the next header
                    // starts at the right byte; only type 0x2A reaches SerialData.
                    byte[] data = Read(stream, BitConverter.ToUInt16(header, 4));
                    if (header[0] == 0x2A && SerialData != null)
                    {
                        SerialData(this, data, data.Length);
                    }
                }
            }
            catch (Exception)
            {
                // Only a link that dropped while still current is reported, with null data; after
                // a stop or a newer session the field differs and nothing is raised.
                if (serial == stream)
                {
                    serial = null;
                    if (SerialData != null)
                    {
                        SerialData(this, null, 0);
                    }
                }
            }
        }

        /// <summary>Answers the PC's reads with the sectors of the image it reads</summary>
        private void ServeIder(Stream stream)
        {
            try
            {
                while (true)
                {
                    // The 10-byte request is: type, device, two zero bytes, the first sector as
                    // uint32 at byte 4, and the sector count as uint16 at byte 8.
                    byte[] request = Read(stream, 10);
                    RedirectorStats current = stats;
                    current.data_transfer = true;
                    current.data_received += request.Length;
                    // Device 1 is the CD with 2048-byte sectors; any other value is treated as the
                    // floppy with 512-byte sectors.
                    int sector = request[1] == 1 ? 2048 : 512;
                    string image = request[1] == 1 ? cdImage : floppyImage;
                    byte[] data = new byte[0];
                    if (image != null)
                    {
                        using (FileStream file = File.OpenRead(image))
                        {
                            long offset = (long)BitConverter.ToUInt32(request, 4) * sector;
                            // Clamped to the bytes left in the file. A CD read of sector 16, count
                            // 2, starts at 32768 and asks for 4096 bytes, but a 34816-byte image
                            // yields 2048. A start past the end gives 0 bytes.
                            int length = (int)Math.Max(0, Math.Min((long)BitConverter.ToUInt16(request, 8) * sector, file.Length - offset));
                            data = new byte[length];
                            file.Position = Math.Min(offset, file.Length);
                            file.Read(data, 0, length);
                        }
                    }
                    // The reply is the 10 request bytes with the type changed to 0x51, then the
                    // data length as int32 at byte 10, then the data.
                    byte[] reply = new byte[14 + data.Length];
                    Array.Copy(request, reply, 10);
                    reply[0] = 0x51;
                    BitConverter.GetBytes(data.Length).CopyTo(reply, 10);
                    data.CopyTo(reply, 14);
                    stream.Write(reply, 0, reply.Length);
                    current.data_sent += reply.Length;
                    current.data_transfer = false;
                }
            }
            catch (Exception)
            {
                if (ider == stream)
                {
                    ider = null;
                    stats = null;
                }
            }
        }
    }
}
