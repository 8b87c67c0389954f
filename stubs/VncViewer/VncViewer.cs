// Stand-in for the VNC viewer control SDK that 003_KVMControlApplication uses (namespaces RealVNC.VNCViewerSDK
// and RealVNC.VNCViewerControl): only the members RemoteSessionForm calls. It speaks RFB 3.8 to the host
// (RFC 6143): VNC authentication with the password that OnCredentialsCallback gives, ServerInit, raw
// framebuffer updates in the pixel format of the chosen colour level (a new level once the next update has
// come), key and pointer events. It connects
// directly or through a SOCKS5 proxy ("ProxyType" "socks", "ProxyServer" "host:port"), draws the desktop
// scaled to the control or at its own size with scroll bars, and reports the end of a session (or a failed
// connection) once through OnStatusCallback. The licence key is kept, not checked; the scan-code extension
// and relative pointer are settings it reports back and does not act on.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RealVNC.VNCViewerSDK;

namespace RealVNC.VNCViewerSDK
{
    public interface IVNCViewerEvents
    {
    }

    public enum VNCViewerStatus { ccReady, ccNotReached, ccRefused, ccClosed, ccAuthenticationFailed }

    public enum VNCKeyEventType { vkePress, vkeRelease }

    public enum VNCViewerProperty { ccPropertyScaleWidth, ccPropertyScaleHeight, ccPropertyLastUsedEncoding }

    public enum VNCEncoding { Raw = 0, ZRLE = 16 }

    /// <summary>The pixel formats of the colour levels: 24-bit, 15-bit (32768 colours), 8-bit (256) and 3-bit (8)</summary>
    public enum ViewerPixelFormat { Full = 135174, Medium = 135173, Low = 198659, VeryLow = 5197634 }

    public class VNCPixelFormat
    {
        public int BitsPerPixel, Depth, RedMax, GreenMax, BlueMax, RedShift, GreenShift, BlueShift;
        public bool BigEndian;

        public static VNCPixelFormat Of(ViewerPixelFormat format)
        {
            switch (format)
            {
                case ViewerPixelFormat.Medium: return new VNCPixelFormat { BitsPerPixel = 16, Depth = 15, RedMax = 31, GreenMax = 31, BlueMax = 31, RedShift = 10, GreenShift = 5, BlueShift = 0 };
                case ViewerPixelFormat.Low: return new VNCPixelFormat { BitsPerPixel = 8, Depth = 8, RedMax = 7, GreenMax = 7, BlueMax = 3, RedShift = 0, GreenShift = 3, BlueShift = 6 };
                case ViewerPixelFormat.VeryLow: return new VNCPixelFormat { BitsPerPixel = 8, Depth = 3, RedMax = 1, GreenMax = 1, BlueMax = 1, RedShift = 2, GreenShift = 1, BlueShift = 0 };
                default: return new VNCPixelFormat { BitsPerPixel = 32, Depth = 24, RedMax = 255, GreenMax = 255, BlueMax = 255, RedShift = 16, GreenShift = 8, BlueShift = 0 };
            }
        }

        public Color ToColor(uint value)
        {
            return Color.FromArgb((int)((value >> RedShift) & RedMax) * 255 / RedMax, (int)((value >> GreenShift) & GreenMax) * 255 / GreenMax, (int)((value >> BlueShift) & BlueMax) * 255 / BlueMax);
        }
    }

    public delegate void ServerInitCallback(IVNCViewerEvents sender, Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat);
    public delegate void StatusCallback(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason);
    public delegate void CredentialsCallback(IVNCViewerEvents sender, bool usernameRequired, out string username, bool passwordRequired, out string password);
    public delegate void DesktopResizeCallback(IVNCViewerEvents sender, Size size);

    public class VNCViewerEvents : IVNCViewerEvents
    {
        public event ServerInitCallback OnServerInitCallback;
        public event StatusCallback OnStatusCallback;
        public event CredentialsCallback OnCredentialsCallback;
        public event DesktopResizeCallback OnDesktopResizeCallback;

        internal void ServerInit(Size size, string name, VNCPixelFormat format) { if (OnServerInitCallback != null) OnServerInitCallback(this, size, name, format); }
        internal void Status(VNCViewerStatus status, string reason) { if (OnStatusCallback != null) OnStatusCallback(this, status, reason); }
        internal void DesktopResize(Size size) { if (OnDesktopResizeCallback != null) OnDesktopResizeCallback(this, size); }

        internal string Password()
        {
            string username = "", password = "";
            if (OnCredentialsCallback != null) OnCredentialsCallback(this, false, out username, true, out password);
            return password;
        }
    }

    public static class VNCViewerSDK
    {
        /// <summary>The X keysym of a Windows virtual key</summary>
        public static uint SpecialKeyToXKeySymbol(uint virtualKey)
        {
            switch ((Keys)virtualKey)
            {
                case Keys.ControlKey: return 0xffe3;
                case Keys.Menu: return 0xffe9;
                case Keys.ShiftKey: return 0xffe1;
                case Keys.Delete: return 0xffff;
                case Keys.Return: return 0xff0d;
                case Keys.Back: return 0xff08;
                case Keys.Tab: return 0xff09;
                case Keys.Escape: return 0xff1b;
                case Keys.Left: return 0xff51;
                case Keys.Up: return 0xff52;
                case Keys.Right: return 0xff53;
                case Keys.Down: return 0xff54;
            }
            if ((Keys)virtualKey >= Keys.F1 && (Keys)virtualKey <= Keys.F12) return 0xffbe + virtualKey - (uint)Keys.F1;
            return virtualKey;
        }
    }

    /// <summary>The viewer's session settings and key input</summary>
    public class Viewer
    {
        private readonly RealVNC.VNCViewerControl.VNCViewerControl control;
        internal string License;

        internal Viewer(RealVNC.VNCViewerControl.VNCViewerControl control)
        {
            this.control = control;
        }

        public void SetLicense(string key)
        {
            License = key;
        }

        public string GetParameter(string name)
        {
            return control.GetParameter(name);
        }

        public void SendKeyEvent(VNCKeyEventType type, uint keysym)
        {
            control.Send(new byte[] { 4, (byte)(type == VNCKeyEventType.vkePress ? 1 : 0), 0, 0, (byte)(keysym >> 24), (byte)(keysym >> 16), (byte)(keysym >> 8), (byte)keysym });
        }
    }
}

namespace RealVNC.VNCViewerControl
{
    public class VNCViewerControl : UserControl
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string> { { "PreferredEncoding", "Raw" } };
        private readonly object sendLock = new object();
        private TcpClient client;
        private Stream stream;
        private Bitmap desktop;
        private VNCPixelFormat format = VNCPixelFormat.Of(ViewerPixelFormat.Full);
        private ViewerPixelFormat pixelFormat = ViewerPixelFormat.Full;
        private volatile bool closing;
        // A new colour level is sent after the next update, when no update request is outstanding, so that no
        // update in the old format can follow it (RFC 6143, SetPixelFormat)
        private volatile bool formatChanged;
        private int buttons;

        public VNCViewerEvents ViewerEvents { get; private set; }
        public Viewer Viewer { get; private set; }
        public bool DisplayUpdatesEnabled { get; set; }
        public bool RelativePointerMonitor { get; set; }
        public bool UseScancodeExtension { get; set; }
        public Size ServerDesktopDisplaySize { get; private set; }

        public VNCViewerControl()
        {
            ViewerEvents = new VNCViewerEvents();
            Viewer = new Viewer(this);
            DisplayUpdatesEnabled = true;
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        public void SetParameter(string name, string value)
        {
            parameters[name] = value;
        }

        public string GetParameter(string name)
        {
            if (name == "RelativePtr") return RelativePointerMonitor ? "1" : "0";
            string value;
            return parameters.TryGetValue(name, out value) ? value : "";
        }

        public object GetProperty(VNCViewerProperty property)
        {
            switch (property)
            {
                case VNCViewerProperty.ccPropertyScaleWidth: return Scaled ? ClientSize.Width : ServerDesktopDisplaySize.Width;
                case VNCViewerProperty.ccPropertyScaleHeight: return Scaled ? ClientSize.Height : ServerDesktopDisplaySize.Height;
                // The last used encoding is always reported as raw in this stub, whatever the
                // session used.
                default: return (int)VNCEncoding.Raw;
            }
        }

        private bool Scaled
        {
            get { return Dock == DockStyle.Fill; }
        }

        /// <summary>Connects to "host" or "host:port" (5900 when none is given)</summary>
        public void Connect(string address)
        {
            Disconnect();
            closing = false;
            int colon = address.LastIndexOf(':');
            string host = colon > 0 ? address.Substring(0, colon) : address;
            int port = colon > 0 ? int.Parse(address.Substring(colon + 1)) : 5900;
            new Thread(() => Run(host, port)) { IsBackground = true, Name = "VNC viewer" }.Start();
        }

        public void Disconnect()
        {
            closing = true;
            TcpClient current = client;
            if (current != null) current.Close();
        }

        public void RefreshScreen()
        {
            RequestUpdate(false);
        }

        public void SetPixelFormat(ViewerPixelFormat pixelFormat)
        {
            this.pixelFormat = pixelFormat;
            formatChanged = stream != null;
        }

        private void SendPixelFormat()
        {
            VNCPixelFormat f = VNCPixelFormat.Of(pixelFormat);
            lock (sendLock)
            {
                format = f;
                Send(new byte[] { 0, 0, 0, 0, (byte)f.BitsPerPixel, (byte)f.Depth, 0, 1, (byte)(f.RedMax >> 8), (byte)f.RedMax, (byte)(f.GreenMax >> 8), (byte)f.GreenMax, (byte)(f.BlueMax >> 8), (byte)f.BlueMax, (byte)f.RedShift, (byte)f.GreenShift, (byte)f.BlueShift, 0, 0, 0 });
            }
        }

        private void RequestUpdate(bool incremental)
        {
            Size size = ServerDesktopDisplaySize;
            Send(new byte[] { 3, (byte)(incremental ? 1 : 0), 0, 0, 0, 0, (byte)(size.Width >> 8), (byte)size.Width, (byte)(size.Height >> 8), (byte)size.Height });
        }

        internal void Send(byte[] message)
        {
            Stream current = stream;
            if (current == null) return;
            try
            {
                lock (sendLock) current.Write(message, 0, message.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }

        private void Run(string host, int port)
        {
            VNCViewerStatus status = VNCViewerStatus.ccClosed;
            string reason = "";
            try
            {
                client = Open(host, port);
                Stream s = client.GetStream();
                Read(s, 12);
                Write(s, Encoding.ASCII.GetBytes("RFB 003.008\n"));
                byte[] types = Read(s, Read(s, 1)[0]);
                // Only VNC authentication (type 2) or no authentication (type 1) is offered in
                // this stub, and a username is never asked for; the SDK also handles other
                // security types.
                if (Array.IndexOf(types, (byte)2) >= 0)
                {
                    Write(s, new byte[] { 2 });
                    Write(s, Challenge(ViewerEvents.Password(), Read(s, 16)));
                }
                else
                {
                    Write(s, new byte[] { 1 });
                }
                if (BigEndian(Read(s, 4)) != 0)
                {
                    status = VNCViewerStatus.ccAuthenticationFailed;
                    reason = Encoding.UTF8.GetString(Read(s, (int)BigEndian(Read(s, 4))));
                    return;
                }
                Write(s, new byte[] { 1 });
                byte[] init = Read(s, 24);
                Size size = new Size((init[0] << 8) | init[1], (init[2] << 8) | init[3]);
                string name = Encoding.UTF8.GetString(Read(s, (int)BigEndian(new[] { init[20], init[21], init[22], init[23] })));
                ServerDesktopDisplaySize = size;
                desktop = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppRgb);
                stream = s;
                SendPixelFormat();
                // Only the raw encoding is asked for (SetEncodings with one entry, 0), and
                // ReadUpdate ends the session on any other encoding; the SDK also decodes
                // compressed encodings such as ZRLE.
                Send(new byte[] { 2, 0, 0, 1, 0, 0, 0, 0 });
                // The callback always gets the fixed 24-bit format here, not the native pixel
                // format the server sent in its ServerInit message.
                ViewerEvents.ServerInit(size, name, VNCPixelFormat.Of(ViewerPixelFormat.Full));
                ViewerEvents.DesktopResize(size);
                RequestUpdate(false);
                while (true)
                {
                    byte type = Read(s, 1)[0];
                    if (type == 0)
                    {
                        ReadUpdate(s);
                        if (formatChanged)
                        {
                            formatChanged = false;
                            SendPixelFormat();
                            RequestUpdate(false);
                        }
                        else if (DisplayUpdatesEnabled) RequestUpdate(true);
                    }
                    else if (type == 1)
                    {
                        byte[] map = Read(s, 5);
                        Read(s, 6 * ((map[3] << 8) | map[4]));
                    }
                    else if (type == 3)
                    {
                        // The server's clipboard text is read and dropped in this stub rather than
                        // placed on the local clipboard.
                        Read(s, 3);
                        Read(s, (int)BigEndian(Read(s, 4)));
                    }
                    else if (type != 2)
                    {
                        throw new IOException("Unknown RFB message " + type);
                    }
                }
            }
            catch (SocketException e)
            {
                status = e.SocketErrorCode == SocketError.ConnectionRefused ? VNCViewerStatus.ccRefused : VNCViewerStatus.ccNotReached;
            }
            catch (Exception e)
            {
                // The connection ended; so did the window, when the session outlives it
                reason = (closing || e is EndOfStreamException || e is InvalidOperationException) ? "" : e.Message;
            }
            finally
            {
                stream = null;
                if (client != null) client.Close();
                client = null;
                try
                {
                    ViewerEvents.Status(status, reason);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>A direct connection, or one through the SOCKS5 proxy of the parameters</summary>
        private TcpClient Open(string host, int port)
        {
            string proxy = GetParameter("ProxyServer");
            if (GetParameter("ProxyType") != "socks" || proxy == "") return new TcpClient(host, port);
            int colon = proxy.LastIndexOf(':');
            TcpClient tcp = new TcpClient(proxy.Substring(0, colon), int.Parse(proxy.Substring(colon + 1)));
            Stream s = tcp.GetStream();
            Write(s, new byte[] { 5, 1, 0 });
            if (Read(s, 2)[1] != 0) throw new IOException("The SOCKS proxy refused the connection");
            byte[] name = Encoding.ASCII.GetBytes(host);
            MemoryStream request = new MemoryStream();
            request.Write(new byte[] { 5, 1, 0, 3, (byte)name.Length }, 0, 5);
            request.Write(name, 0, name.Length);
            request.Write(new byte[] { (byte)(port >> 8), (byte)port }, 0, 2);
            Write(s, request.ToArray());
            byte[] reply = Read(s, 4);
            if (reply[1] != 0) throw new IOException("The SOCKS proxy could not reach " + host);
            Read(s, reply[3] == 1 ? 6 : reply[3] == 4 ? 18 : Read(s, 1)[0] + 2);
            return tcp;
        }

        private void ReadUpdate(Stream s)
        {
            int count = (int)BigEndian(Read(s, 3)) & 0xffff;
            VNCPixelFormat f = format;
            int size = f.BitsPerPixel / 8;
            for (int r = 0; r < count; r++)
            {
                byte[] header = Read(s, 12);
                int x = (header[0] << 8) | header[1], y = (header[2] << 8) | header[3], w = (header[4] << 8) | header[5], h = (header[6] << 8) | header[7];
                if (BigEndian(new[] { header[8], header[9], header[10], header[11] }) != 0) throw new IOException("Only raw encoding is understood");
                byte[] data = Read(s, w * h * size);
                int[] pixels = new int[w * h];
                for (int i = 0; i < w * h; i++)
                {
                    uint value = 0;
                    for (int b = 0; b < size; b++) value |= (uint)data[i * size + b] << (8 * (f.BigEndian ? size - 1 - b : b));
                    pixels[i] = f.ToColor(value).ToArgb();
                }
                lock (desktop)
                {
                    BitmapData bits = desktop.LockBits(new Rectangle(x, y, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                    for (int row = 0; row < h; row++) System.Runtime.InteropServices.Marshal.Copy(pixels, row * w, bits.Scan0 + row * bits.Stride, w);
                    desktop.UnlockBits(bits);
                }
            }
            // A control not shown yet paints the desktop when it shows
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(Invalidate));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Bitmap current = desktop;
            if (current == null) return;
            lock (current)
            {
                if (Scaled) e.Graphics.DrawImage(current, ClientRectangle);
                else e.Graphics.DrawImage(current, AutoScrollPosition.X, AutoScrollPosition.Y, current.Width, current.Height);
            }
            if (!Scaled) AutoScrollMinSize = current.Size;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        /// <summary>
        /// Only keys whose keysym is 0xff00 or above are sent from key down and up; printable
        /// characters go through OnKeyPress as an immediate press and release, so in this stub a
        /// held character key does not stay down on the host.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            uint keysym = VNCViewerSDK.VNCViewerSDK.SpecialKeyToXKeySymbol((uint)e.KeyCode);
            if (keysym >= 0xff00) Viewer.SendKeyEvent(VNCKeyEventType.vkePress, keysym);
            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            uint keysym = VNCViewerSDK.VNCViewerSDK.SpecialKeyToXKeySymbol((uint)e.KeyCode);
            if (keysym >= 0xff00) Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, keysym);
            base.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar >= 0x20)
            {
                Viewer.SendKeyEvent(VNCKeyEventType.vkePress, e.KeyChar);
                Viewer.SendKeyEvent(VNCKeyEventType.vkeRelease, e.KeyChar);
            }
            base.OnKeyPress(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) { Focus(); buttons |= Button(e.Button); Pointer(e); base.OnMouseDown(e); }

        protected override void OnMouseUp(MouseEventArgs e) { buttons &= ~Button(e.Button); Pointer(e); base.OnMouseUp(e); }

        protected override void OnMouseMove(MouseEventArgs e) { Pointer(e); base.OnMouseMove(e); }

        /// <summary>
        /// Only the left, middle and right buttons map to RFB bits 1, 2 and 4; wheel movement is
        /// not sent to the host in this stub.
        /// </summary>
        private static int Button(MouseButtons button)
        {
            return button == MouseButtons.Left ? 1 : button == MouseButtons.Middle ? 2 : button == MouseButtons.Right ? 4 : 0;
        }

        private void Pointer(MouseEventArgs e)
        {
            Size size = ServerDesktopDisplaySize;
            if (size.Width == 0 || ClientSize.Width == 0 || ClientSize.Height == 0) return;
            int x = Scaled ? e.X * size.Width / ClientSize.Width : e.X - AutoScrollPosition.X;
            int y = Scaled ? e.Y * size.Height / ClientSize.Height : e.Y - AutoScrollPosition.Y;
            x = Math.Max(0, Math.Min(size.Width - 1, x));
            y = Math.Max(0, Math.Min(size.Height - 1, y));
            Send(new byte[] { 5, (byte)buttons, (byte)(x >> 8), (byte)x, (byte)(y >> 8), (byte)y });
        }

        private static byte[] Challenge(string password, byte[] challenge)
        {
            byte[] key = new byte[8];
            byte[] text = Encoding.ASCII.GetBytes(password ?? "");
            for (int i = 0; i < 8 && i < text.Length; i++)
            {
                byte b = text[i], r = 0;
                for (int bit = 0; bit < 8; bit++) r |= (byte)(((b >> bit) & 1) << (7 - bit));
                key[i] = r;
            }
            using (DES des = DES.Create())
            {
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.None;
                return des.CreateEncryptor(key, new byte[8]).TransformFinalBlock(challenge, 0, challenge.Length);
            }
        }

        private static uint BigEndian(byte[] data)
        {
            uint value = 0;
            foreach (byte b in data) value = (value << 8) | b;
            return value;
        }

        private static void Write(Stream s, byte[] data)
        {
            s.Write(data, 0, data.Length);
        }

        private static byte[] Read(Stream s, int count)
        {
            byte[] data = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(data, read, count - read);
                if (n <= 0) throw new EndOfStreamException();
                read += n;
            }
            return data;
        }
    }
}
