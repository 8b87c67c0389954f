using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ManageabilityStack;

namespace ManageabilityControls
{
    /// <summary>
    /// The 80x25 ANSI screen of the terminal: characters go into the screen buffer at the cursor, and the
    /// escape codes that SerialHighDriver reports move the cursor, clear and set colours.
    /// </summary>
    public class TerminalControl : Control
    {
        /// <summary>
        /// Cell (x, y) is at index y * Columns + x in both screen and attributes.
        /// </summary>
        public const int Columns = 80, Rows = 25;

        /// <summary>
        /// Indexes 0-7 are the normal colours and 8-15 the bright ones; Attribute adds 8 when
        /// bright is set.
        /// </summary>
        private static readonly Color[] Colors = { Color.Black, Color.FromArgb(170, 0, 0), Color.FromArgb(0, 170, 0), Color.FromArgb(170, 85, 0), Color.FromArgb(0, 0, 170), Color.FromArgb(170, 0, 170), Color.FromArgb(0, 170, 170), Color.FromArgb(170, 170, 170),
                                                   Color.FromArgb(85, 85, 85), Color.FromArgb(255, 85, 85), Color.FromArgb(85, 255, 85), Color.FromArgb(255, 255, 85), Color.FromArgb(85, 85, 255), Color.FromArgb(255, 85, 255), Color.FromArgb(85, 255, 255), Color.White };

        /// <summary>The characters on screen, row after row; the same array for the life of the control.</summary>
        public readonly char[] screen = new char[Columns * Rows];
        // Per cell: the foreground colour index in the low 4 bits and the background one in the next 4.
        private readonly byte[] attributes = new byte[Columns * Rows];
        private int cursorX, cursorY;
        private int foreground = 7, background = 0;
        private bool bright, reverse, lineWrap = true;
        private bool UTF8Emulation;
        /// <summary>
        /// The decoder keeps state between calls, so a multibyte sequence fed one byte at a time
        /// yields its characters only on its last byte.
        /// </summary>
        private readonly Decoder utf8Decoder = Encoding.UTF8.GetDecoder();
        private readonly Encoding extendedAscii = Encoding.GetEncoding(437);
        /// <summary>
        /// Written on the driver's thread and read by the timer on the window's thread.
        /// </summary>
        private volatile bool changed;
        private readonly Timer repaintTimer = new Timer();

        public TerminalControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
            BackColor = Color.Black;
            ResetScreen();
            // Characters arrive on the serial driver's thread: they only mark the screen changed, and
            // this timer repaints it on the window's thread.
            repaintTimer.Interval = 50;
            // changed is cleared before Invalidate, so a change arriving in between is repainted
            // on the next tick.
            repaintTimer.Tick += delegate { if (changed) { changed = false; Invalidate(); } };
            repaintTimer.Start();
        }

        public bool UTF8TerminalEmulation
        {
            get { return UTF8Emulation; }
            set { UTF8Emulation = value; }
        }

        public Size CellSize
        {
            get
            {
                // Every cell is sized from the width of "W"; the Math.Max calls keep a cell from
                // ever being zero-sized.
                Size size = TextRenderer.MeasureText("W", Font, Size.Empty, TextFormatFlags.NoPadding);
                return new Size(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            }
        }

        public void ResetScreen()
        {
            // screen is readonly, so it serves as the lock for all state shared with OnPaint.
            lock (screen)
            {
                foreground = 7; background = 0; bright = false; reverse = false; lineWrap = true;
                Clear(0, screen.Length);
                cursorX = cursorY = 0;
            }
            changed = true;
        }

        /// <summary>One byte of text from the serial driver.</summary>
        public void ProcessChar(byte c)
        {
            lock (screen)
            {
                switch (c)
                {
                    // BEL returns before changed is set, so it triggers no repaint.
                    case 7: return;
                    case 8: if (cursorX > 0) cursorX--; break;
                    // Moves to the next multiple of 8, capped at the last column; for example, 5
                    // goes to 8, 8 to 16 and 75 to 79.
                    case 9: cursorX = Math.Min(Columns - 1, (cursorX / 8 + 1) * 8); break;
                    case 10: NewLine(); break;
                    case 13: cursorX = 0; break;
                    default:
                        // Two slots, since the last byte of a four-byte UTF-8 sequence yields a
                        // surrogate pair.
                        char[] chars = new char[2];
                        int count = UTF8Emulation ? utf8Decoder.GetChars(new byte[] { c }, 0, 1, chars, 0) : extendedAscii.GetChars(new byte[] { c }, 0, 1, chars, 0);
                        for (int i = 0; i < count; i++) Put(chars[i]);
                        break;
                }
            }
            changed = true;
        }

        /// <summary>One escape code from the serial driver, with its numeric arguments.</summary>
        public void ProcessEscape(SerialHighDriver.EscCode code, int[] args)
        {
            // A missing argument counts as 0, while a cursor move of 0 still moves one cell.
            int arg0 = ((args != null) && (args.Length > 0)) ? args[0] : 0;
            int count = Math.Max(arg0, 1);
            lock (screen)
            {
                switch (code)
                {
                    case SerialHighDriver.EscCode.ClearScreen:
                        // Mode 0 clears from the cursor to the end, 1 from the start through the
                        // cursor, and anything else clears all. At x 10, y 2, mode 0 starts at
                        // index 170.
                        if (arg0 == 0) Clear(cursorY * Columns + cursorX, screen.Length - (cursorY * Columns + cursorX));
                        else if (arg0 == 1) Clear(0, cursorY * Columns + cursorX + 1);
                        else Clear(0, screen.Length);
                        break;
                    case SerialHighDriver.EscCode.EraseLine:
                        if (arg0 == 0) Clear(cursorY * Columns + cursorX, Columns - cursorX);
                        else if (arg0 == 1) Clear(cursorY * Columns, cursorX + 1);
                        else Clear(cursorY * Columns, Columns);
                        break;
                    case SerialHighDriver.EscCode.MoveCursor:
                        // Arguments are 1-based row then column, clamped to the screen. For
                        // example, {5, 10} puts the cursor at y 4, x 9, and no arguments gives the
                        // home position.
                        cursorY = Math.Min(Rows, Math.Max(arg0, 1)) - 1;
                        cursorX = Math.Min(Columns, Math.Max(((args != null) && (args.Length > 1)) ? args[1] : 1, 1)) - 1;
                        break;
                    case SerialHighDriver.EscCode.KeyUp: cursorY = Math.Max(0, cursorY - count); break;
                    case SerialHighDriver.EscCode.KeyDown: cursorY = Math.Min(Rows - 1, cursorY + count); break;
                    case SerialHighDriver.EscCode.KeyRight: cursorX = Math.Min(Columns - 1, cursorX + count); break;
                    case SerialHighDriver.EscCode.KeyLeft: cursorX = Math.Max(0, cursorX - count); break;
                    case SerialHighDriver.EscCode.ScreenAttribs:
                        // No arguments means the same as a 0 argument, which resets all
                        // attributes.
                        if ((args == null) || (args.Length == 0)) args = new int[] { 0 };
                        foreach (int a in args)
                        {
                            if (a == 0) { foreground = 7; background = 0; bright = false; reverse = false; }
                            else if (a == 1) bright = true;
                            else if (a == 7) reverse = true;
                            else if ((a >= 30) && (a <= 37)) foreground = a - 30;
                            else if ((a >= 40) && (a <= 47)) background = a - 40;
                        }
                        break;
                    case SerialHighDriver.EscCode.ResetDevice:
                        foreground = 7; background = 0; bright = false; reverse = false; lineWrap = true;
                        Clear(0, screen.Length);
                        cursorX = cursorY = 0;
                        break;
                    case SerialHighDriver.EscCode.EnableLineWrap: lineWrap = true; break;
                    case SerialHighDriver.EscCode.DisableLineWrap: lineWrap = false; break;
                }
            }
            changed = true;
        }

        private void Put(char c)
        {
            // cursorX can equal Columns after writing the last column, so the wrap is deferred to
            // the next character. With wrap off, that character overwrites the last column
            // instead.
            if (cursorX >= Columns)
            {
                if (!lineWrap) { cursorX = Columns - 1; }
                else { cursorX = 0; NewLine(); }
            }
            screen[cursorY * Columns + cursorX] = c;
            attributes[cursorY * Columns + cursorX] = Attribute();
            cursorX++;
        }

        private void NewLine()
        {
            if (cursorY < Rows - 1) { cursorY++; return; }
            // Scrolls up one row in both arrays and blanks the bottom row.
            Array.Copy(screen, Columns, screen, 0, screen.Length - Columns);
            Array.Copy(attributes, Columns, attributes, 0, attributes.Length - Columns);
            Clear(screen.Length - Columns, Columns);
        }

        private byte Attribute()
        {
            int fg = foreground + (bright ? 8 : 0), bg = background;
            if (reverse) { int t = fg; fg = bg; bg = t; }
            // For example, foreground 3 with bright on a background of 4 gives 11 | 4 << 4 = 0x4B.
            return (byte)(fg | (bg << 4));
        }

        private void Clear(int start, int length)
        {
            // Cleared cells take the current background with foreground 7.
            byte blank = (byte)(7 | (background << 4));
            // Clipped at the end of the buffer, so a length running past it is harmless.
            for (int i = start; i < start + length && i < screen.Length; i++) { screen[i] = ' '; attributes[i] = blank; }
        }

        // Every key and character goes to the terminal; Alt combinations stay with the menus.
        protected override bool IsInputKey(Keys keyData)
        {
            return (keyData & Keys.Alt) == 0;
        }

        protected override bool IsInputChar(char charCode)
        {
            return true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Size cell = CellSize;
            // The control is sized to exactly 80 x 25 cells of the new font.
            Size = new Size(cell.Width * Columns, cell.Height * Rows);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size cell = CellSize;
            lock (screen)
            {
                for (int y = 0; y < Rows; y++)
                {
                    for (int x = 0; x < Columns; x++)
                    {
                        int i = y * Columns + x;
                        Rectangle r = new Rectangle(x * cell.Width, y * cell.Height, cell.Width, cell.Height);
                        Color bg = Colors[attributes[i] >> 4], fg = Colors[attributes[i] & 15];
                        // The cursor is drawn with swapped colours only while focused, and gray
                        // keeps it visible when both colours are equal. A deferred-wrap cursor at
                        // x 80 is not drawn.
                        if ((x == cursorX) && (y == cursorY) && Focused) { Color t = fg; fg = bg; bg = t; if (fg == bg) bg = Color.Gray; }
                        using (SolidBrush brush = new SolidBrush(bg)) e.Graphics.FillRectangle(brush, r);
                        if (screen[i] != ' ') TextRenderer.DrawText(e.Graphics, screen[i].ToString(), Font, r, fg, TextFormatFlags.NoPadding | TextFormatFlags.HorizontalCenter);
                    }
                }
            }
        }

        /// <summary>
        /// Repaints so the cursor appears or disappears with focus.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        protected override void Dispose(bool disposing)
        {
            // Stops the repaint ticks once the control is gone.
            if (disposing) repaintTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
