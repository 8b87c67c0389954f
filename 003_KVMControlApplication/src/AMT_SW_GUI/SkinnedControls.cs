/*
 * Provides the skinned WinForms controls that the dialogs use. InnerPane paints its own rounded,
 * filled and outlined background, and repaints whenever one of its three appearance properties
 * changes. The button, label, check box and radio button subclasses add themselves to a component
 * container when constructed. AMT_RadioButton also corrects click handling under Mono.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace AMT_SW_GUI
{
    /// <summary>
    /// A pane drawn as a rounded rectangle: filled with FillColor and outlined with BorderColor.
    /// </summary>
    public class InnerPane : Panel
    {
        private Color _borderColor = Color.Gray;
        private Color _fillColor = Color.White;
        private int _roundCorners = 5;

        public InnerPane()
        {
            // ResizeRedraw repaints the whole pane on resize so the corners move with the edges,
            // double buffering cuts flicker, and transparent BackColor support lets the area
            // outside the arcs show the parent.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            // Invalidate makes each change appear at the next paint.
            set { _borderColor = value; Invalidate(); }
        }

        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; Invalidate(); }
        }

        public int RoundCorners
        {
            get { return _roundCorners; }
            set { _roundCorners = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // RoundCorners is a radius, and each corner arc sits in a square twice that size, so 5
            // gives 10-pixel squares.
            int diameter = 2 * _roundCorners;
            // One pixel less than the size keeps the right and bottom border strokes inside the
            // control.
            Rectangle bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            using (GraphicsPath path = new GraphicsPath())
            {
                // A radius of zero or less draws a plain rectangle instead.
                if (diameter > 0)
                {
                    // The arcs run clockwise from the top-left corner; the path joins their ends
                    // with straight edges, and CloseFigure adds the last left edge.
                    path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
                    path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
                    path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
                    path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
                    path.CloseFigure();
                }
                else
                {
                    path.AddRectangle(bounds);
                }
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (SolidBrush fill = new SolidBrush(_fillColor))
                using (Pen border = new Pen(_borderColor))
                {
                    // The fill goes first so the outline is drawn over the fill's edge.
                    e.Graphics.FillPath(fill, path);
                    e.Graphics.DrawPath(border, path);
                }
            }
        }
    }

    /// <summary>The dialogs' main buttons.</summary>
    public class AMT_OuterButton : Button
    {
        /// <summary>
        /// Joining the container lets the form's Dispose release this control along with its other
        /// components.
        /// </summary>
        public AMT_OuterButton(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>The buttons inside panes; CanBeWide lets the button grow with its text.</summary>
    public class AMT_InnerButton : Button
    {
        public AMT_InnerButton(IContainer container)
        {
            container.Add(this);
        }

        public bool CanBeWide
        {
            // CanBeWide is AutoSize under another name.
            get { return AutoSize; }
            set { AutoSize = value; }
        }
    }

    public class AMT_Lable : Label
    {
        public AMT_Lable(IContainer container)
        {
            container.Add(this);
        }
    }

    public class AMT_CheckBox : CheckBox
    {
        public AMT_CheckBox(IContainer container)
        {
            container.Add(this);
        }
    }

    public class AMT_RadioButton : RadioButton
    {
        public AMT_RadioButton(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Mono's RadioButton turns Checked over on a click even when AutoCheck is false; turned over
        /// here first, it stays as it was, so the Click handlers decide, as AutoCheck false means.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
            // Type.GetType("Mono.Runtime") finds a type only under Mono, so on .NET the click goes
            // straight to the base.
            if (!AutoCheck && System.Type.GetType("Mono.Runtime") != null)
            {
                Checked = !Checked;
            }
            base.OnClick(e);
        }
    }
}
