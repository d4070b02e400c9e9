/*
 * Draws a text field straight onto a host view with GDI+, and puts a real Windows Forms TextBox
 * over it only while the field is being edited. A click (VirtualClick) builds that TextBox, adds
 * the length and regex checks from the control's validation settings, asks the root view for focus
 * and selects the box. ESC, Enter, Tab or leaving the box release focus to the root. Setting
 * VirtualFocused to false copies the edited text back, then removes and disposes the box and
 * repaints. Passing validation raises SetValue with the text and the control's address.
 * ControlledPaint draws either the plain field or the frame around the live box, and
 * ControlledPostPaint adds a shadow under it during editing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Security.Permissions;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Drawing;
using Intuit.Dalvevik.Wte.Kernel.Drawing.Gdi;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// Implements IGdiControl, so the host paints it through ControlledPaint and
    /// ControlledPostPaint and passes clicks and focus changes to it.
    /// </summary>
    public class GdiTextBox : Control, IGdiControl
    {
        #region Private Constants
        /// <summary>
        /// With zero, any size difference rebuilds the font. For example, a computed height of 17
        /// against a Font.Size of 16 gives 1 &gt; 0, so a new font is made.
        /// </summary>
        private const int FontSizeThreshold = 0;
        /// <summary>
        /// Window message id for background erasing, which WndProc swallows.
        /// </summary>
        private const int WM_ERASEBKGND = 0x14;
        #endregion Private Constants

        #region Initialization Values
        private readonly string InitialValue = "TextBox";

        private readonly Color InitialForeColor = Color.Black;
        private readonly Color InitialBoxColor = Color.Black;
        private readonly Color InitialFocusedBackColor = Color.FromArgb(207, 227, 254);
        private readonly Color InitialBackColor = Color.FromArgb(255, 255, 238);

        private readonly string FontName = "Arial";
        /// <summary>
        /// Fraction of the inner height used as the pixel font size when drawn by GDI. An inner
        /// height of 20 gives a 17 px font.
        /// </summary>
        private readonly float GdiTextHeightRelativeToControl = 0.85f;
        /// <summary>
        /// Same fraction for the editing TextBox. An inner height of 20 gives 15 px.
        /// </summary>
        private readonly float WindowsControlTextHeightRelativeToControl = 0.75f;
        /// <summary>
        /// Padding fraction. An inner height of 20 gives (int)(1.0 + 0.5) = 1 px on each side.
        /// </summary>
        private readonly float InnerPadding = 0.05f;
        #endregion Initialization Values

        #region Methods
        /// <summary>
        /// The colors go through their property setters, so the pen and brushes that
        /// ControlledPaint needs exist from the start.
        /// </summary>
        public GdiTextBox(ContentAggregationGdiFormsView rootControl,CavControl cavControl)
        {
            InitializeComponent();
            RootControl = rootControl;

            // Painting is not done in OnPaint, and the control itself cannot take focus; keyboard
            // input goes to the temporary TextBox.
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.Selectable, false);

            Font = new Font(FontName, 12);
            Text = InitialValue;
            ForeColor = InitialForeColor;
            BackColor = InitialBackColor;
            BoxColor = InitialBoxColor;
            FocusedBackColor = InitialFocusedBackColor;
            myCavControl = cavControl;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Returning without calling base skips the background erase, so the host's GDI drawing
            // is not cleared under the control.
            if (m.Msg == WM_ERASEBKGND)
            {
                return;
            }
            base.WndProc(ref m);
        }
        #endregion Methods

        #region Properties

        #region IGdiControl Impl

        /// <summary>
        /// The setter disposes the previous pen before making a new one, so the control only ever
        /// holds one BoxPen.
        /// </summary>
        public Color BoxColor
        {
            get { return myBoxColor; }
            set
            {
                myBoxColor = value;
                if (BoxPen != null) { BoxPen.Dispose(); }
                BoxPen = new Pen(myBoxColor);
            }
        }

        private Pen BoxPen {
            get { return myBoxPen; }
            set { myBoxPen = value; }
        }

        /// <summary>
        /// Each color change replaces TextBrush, which static drawing uses for the text.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                if (TextBrush != null) { TextBrush.Dispose(); }
                TextBrush = new SolidBrush(base.ForeColor);
            }
        }

        private Brush TextBrush {
            get { return myTextBrush; }
            set { myTextBrush = value; }
        }

        /// <summary>
        /// Keeps FillBrush in step. Only static drawing uses it; while editing, the box uses
        /// FocusedBackColor.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                if (FillBrush != null) { FillBrush.Dispose(); }
                FillBrush = new SolidBrush(base.BackColor);
            }
        }

        private Brush FillBrush {
            get { return myFillBrush; }
            set { myFillBrush = value; }
        }

        /// <summary>
        /// Read only when VirtualClick creates the TextBox, so a change shows on the next edit.
        /// </summary>
        public Color FocusedBackColor
        {
            get { return myFocusedBackColor; }
            set { myFocusedBackColor = value; }
        }

        /// <summary>
        /// Holds a value only while editing; both paint methods branch on it.
        /// </summary>
        private TextBox WindowsControl {
            get { return myWindowsControl; }
            set { myWindowsControl = value; }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public Rectangle VirtualBounds {
            get { return myVirtualBounds; }
            set { myVirtualBounds = value; }
        }

        /// <summary>
        /// Setting true only stores the flag. Setting false ends editing and dereferences
        /// WindowsControl, so an editing box must exist at that point.
        /// </summary>
        public bool VirtualFocused
        {
            get { return myVirtualFocused; }
            set
            {
                myVirtualFocused = value;
                if (!myVirtualFocused)
                {
                    // The text is copied before the box is disposed, so the static drawing shows
                    // the edited value.
                    Text = WindowsControl.Text;
                    // The edit was reported when focus was released; removing the box moves the
                    // focus again, which must not leave or validate it a second time.
                    WindowsControl.Leave -= WindowsControl_Leave;
                    WindowsControl.Validated -= WindowsControl_Validated;
                    RootControl.Controls.Remove(WindowsControl);
                    if (WindowsControl != null)
                    {
                        WindowsControl.Dispose();
                        WindowsControl = null;
                    }
                    // Marks the host's controls for repaint and invalidates this area, so the
                    // field is drawn again in its static form.
                    RootControl.ControlsNeedToRepaint = true;
                    RootControl.Invalidate(Bounds);
                }
            }
        }

        public ContentAggregationGdiFormsView RootControl
        {
            get { return myRootControl; }
            set { myRootControl = value; }
        }

        /// <summary>
        /// A new TextBox is built on every click and inset by one pixel, so the frame drawn in
        /// ControlledPaint stays visible around it.
        /// </summary>
        public void VirtualClick(Object sender, MouseEventArgs e)
        {
            WindowsControl = new TextBox();
            WindowsControl.CausesValidation = true;
            WindowsControl.Multiline = true;
            WindowsControl.Bounds = GetWindowsControlBounds(Bounds);
            WindowsControl.Text = Text;
            WindowsControl.BorderStyle = BorderStyle.None;
            WindowsControl.BackColor = FocusedBackColor;
            WindowsControl.ForeColor = ForeColor;
            WindowsControl.HideSelection = true;
            // Gives the box its own font object; ControlledPaint later disposes and replaces it
            // without touching this control's Font.
            WindowsControl.Font = new Font(Font, FontStyle.Regular);
            WindowsControl.SelectAll();
            WindowsControl.TabStop = false;

            if (myCavControl.Validation != null)
            {
                if (myCavControl.Validation.MaxLengthSpecified)
                {
                    // The box takes one character more than the configured maximum. With a maximum
                    // of 10, MaxLength is 11, and KeyDown blocks further keys once the text
                    // reaches 11.
                    WindowsControl.MaxLength = myCavControl.Validation.MaxLength.Value + 1;
                    WindowsControl.KeyDown += new KeyEventHandler(WindowsControl_KeyDown);
                }

                // The regex is checked only in Validating, which runs as focus leaves because
                // CausesValidation is true.
                if (!String.IsNullOrEmpty(myCavControl.Validation.Regex))
                {
                    WindowsControl.Validating += new CancelEventHandler(WindowsControl_Validating);
                }
            }

            // The box is added to the root before Select, because Select needs a parent.
            RootControl.Controls.Add(WindowsControl);
            WindowsControl.KeyPress += new KeyPressEventHandler(WindowsControl_KeyPress);
            WindowsControl.Validated += new EventHandler(WindowsControl_Validated);
            WindowsControl.Leave += new EventHandler(WindowsControl_Leave);

            // The root is told that this control owns focus before keyboard focus moves into the
            // box.
            RootControl.RequestFocus(this);
            WindowsControl.Select();
        }

        /// <summary>
        /// Losing focus, for example to a click elsewhere, ends editing through the root.
        /// </summary>
        private void WindowsControl_Leave(object sender, EventArgs e)
        {
            RootControl.ReleaseFocus(this);
        }

        /// <summary>
        /// Runs only when Validating was not cancelled. It sends the text together with the
        /// control's address to SetValue subscribers.
        /// </summary>
        void WindowsControl_Validated(object sender, EventArgs e)
        {
            SetValueEventArgs setValueEventArgs = new SetValueEventArgs();
            setValueEventArgs.Value = WindowsControl.Text;
            setValueEventArgs.ValueAddress = new Kernel.ContentAggregation.Data.ValueContext();
            setValueEventArgs.ValueAddress.ValueAddress = myCavControl.Address;

            SetValue(this, setValueEventArgs);
        }

        /// <summary>
        /// Attached only when a maximum length is set. For Tab, the root validates all its children
        /// first, and a failure swallows the key so editing continues.
        /// </summary>
        void WindowsControl_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (e.KeyCode == Keys.Tab)
            {
                if (!RootControl.ValidateChildren())
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    return;
                }
            }

            // At the limit, deleting and arrow keys still work, so the user can move and shorten
            // the text.
            if (textBox.Text.Length == textBox.MaxLength &&
                e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete &&
                e.KeyCode != Keys.Left && e.KeyCode != Keys.Right &&
                e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
            {
                // Any earlier indicator is hidden before the message is shown on this box.
                ValidationIndicatorService.Instance.Hide();
                e.SuppressKeyPress = true;
                e.Handled = true;
                ValidationIndicatorService.Instance.Indicate(textBox, myCavControl.Validation.InvalidValueMessage);
            }
        }

        /// <summary>
        /// Empty text passes without a regex check. Non-empty text must contain a match, because
        /// IsMatch does not require the whole string to match unless the pattern is anchored.
        /// Cancel keeps focus in the box and blocks Validated.
        /// </summary>
        void WindowsControl_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            ValidationIndicatorService.Instance.Hide();
            if (!String.IsNullOrEmpty(textBox.Text))
            {
                string regEx = myCavControl.Validation.Regex;
                if (!Regex.IsMatch(textBox.Text, regEx))
                {
                    ValidationIndicatorService.Instance.Indicate(textBox, myCavControl.Validation.InvalidValueMessage);
                    e.Cancel = true;
                }
            }                
        }

        void WindowsControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            { // ESC
                // Putting the stored text back means the copy made when focus ends leaves the
                // value unchanged.
                WindowsControl.Text = Text;
                RootControl.ReleaseFocus(this);
            }

            if (e.KeyChar == '\r' || // ENTER
                e.KeyChar == '\t')   // TAB
            {
                RootControl.ReleaseFocus(this);                
            }
        }

        public void ControlledPaint(Graphics g, Matrix transformation)
        {
            // Width and height are reduced by 1 so that the right and bottom edges of
            // DrawRectangle stay inside Bounds.
            Rectangle innerRect = new Rectangle(Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
            if (WindowsControl != null)
            {                
                // Example: Bounds height 21, inner 20, gives a 15 px font for the box.
                int windowsControlGdiHeight = (int)(innerRect.Height * WindowsControlTextHeightRelativeToControl);
                if (Math.Abs(windowsControlGdiHeight - WindowsControl.Font.Size) > FontSizeThreshold)
                {
                    WindowsControl.Font.Dispose();
                    // The new font is sized in pixels, while Font.Size is compared as a bare
                    // number.
                    WindowsControl.Font = new Font(FontName, windowsControlGdiHeight, GraphicsUnit.Pixel);
                }

                WindowsControl.Bounds = GetWindowsControlBounds(Bounds);

                // The visible part of Bounds inside the current clip, moved to the box's own
                // coordinates, becomes the region of both this control and the box. The box then
                // shows only where the host is painting.
                Region = new Region(Bounds);
                Region.Intersect(g.Clip);
                Region.Translate(-Bounds.X * 1, -Bounds.Y * 1);
                WindowsControl.Region = Region;

                // While editing, a full frame is drawn. The static form draws only the bottom
                // line.
                g.DrawRectangle(BoxPen, innerRect);
            }
            else
            {
                int fontHeight = (int)(innerRect.Height * GdiTextHeightRelativeToControl);
                if (Math.Abs(fontHeight - Font.Size) > FontSizeThreshold)
                {
                    Font.Dispose();
                    Font = new Font(FontName, fontHeight, GraphicsUnit.Pixel);
                }

                // Static form: background fill, an underline, then the text inside the padded
                // area.
                g.FillRectangle(FillBrush, innerRect);
                g.DrawLine(BoxPen, new Point(innerRect.X, innerRect.Bottom), new Point(innerRect.Right, innerRect.Bottom));

                int padding = (int)((innerRect.Height * InnerPadding) + 0.5);
                Rectangle paddedRect = new Rectangle(innerRect.Left + padding, innerRect.Top + padding,
                                                     innerRect.Width - padding * 2, innerRect.Height - padding * 2);
                g.DrawString(Text, Font, TextBrush, paddedRect);
            }
        }

        /// <summary>
        /// Left empty because the host does all drawing through ControlledPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Draws only while editing, after the main paint, so the shadow lies over neighbouring
        /// content.
        /// </summary>
        public void ControlledPostPaint(Graphics g, Matrix transformation)
        {
            if (WindowsControl != null)
            {
                // clip the drawing of the shadow to the GdiTextBox plus half its height below it
                Rectangle rectClip = new Rectangle(Bounds.X,
                                                   Bounds.Y,
                                                   Bounds.Width,
                                                   Bounds.Height + (Bounds.Height / 2));

                // we will draw the shadow outside our inner bounds a bit
                RectangleF rectShadow = new RectangleF(Bounds.X,
                                                       Bounds.Bottom + (Bounds.Height / 2) - Bounds.Width,
                                                       Bounds.Width,
                                                       Bounds.Width);

                // use the helper to create a graphics path with a rounded rectangle
                GraphicsPath path = GdiHelper.GetRoundedRect(rectShadow, 4f);

                PathGradientBrush pgb = new PathGradientBrush(path);

                pgb.WrapMode = WrapMode.Clamp;

                ColorBlend cb = new ColorBlend(3);
                cb.Colors = new Color[] { Color.Transparent, Color.FromArgb(180, Color.DimGray), Color.FromArgb(180, Color.DimGray) };
                // For Bounds 100 x 20, edgeFocus = 20 / 90 ≈ 0.22. The shadow goes from
                // transparent at the path edge to 180-alpha gray about 22% of the way inward.
                float edgeFocus = Bounds.Height / (float)(Bounds.Width - 10);
                cb.Positions = new float[] { 0f, edgeFocus, 1f };

                pgb.InterpolationColors = cb;

                // intersect the clipping region with the clip rectangle then draw the shadow
                Region region = g.Clip;
                g.IntersectClip(rectClip);
                g.FillPath(pgb, path);
                g.Clip = region;

                pgb.Dispose();
            }
        }

        /// <summary>
        /// Insets one pixel on each side. For example, (10, 10, 100, 20) becomes (11, 11, 98, 18).
        /// </summary>
        private static Rectangle GetWindowsControlBounds(Rectangle gdiControlBounds)
        {
            return new Rectangle(gdiControlBounds.X + 1,
                                 gdiControlBounds.Y + 1,
                                 gdiControlBounds.Width - 2,
                                 gdiControlBounds.Height - 2);
        }

        #region member fields
        private Color myBoxColor;
        private Pen myBoxPen;
        private Brush myTextBrush;
        private Brush myFillBrush;

        private Color myFocusedBackColor;

        private TextBox myWindowsControl;

        private Rectangle myVirtualBounds;
        private bool myVirtualFocused;

        private CavControl myCavControl;
        #endregion member fields
        #endregion
        #endregion Propeties

        #region Events
        /// <summary>
        /// Starts with an empty delegate, so raising it in WindowsControl_Validated works with no
        /// subscribers.
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = delegate { };
        #endregion Events

        #region Properties - IGdiControl
        private ContentAggregationGdiFormsView myRootControl;

        #endregion Properties - IGdiControl

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
    #region IGdiControl private interface
    /// <summary>
    /// The members the host view uses to paint these controls, pass clicks to them, change their
    /// focus, and receive edited values.
    /// </summary>
    internal interface IGdiControl
    {
        Rectangle VirtualBounds { get; set; }
        bool VirtualFocused { get; set; }

        void VirtualClick(Object sender, MouseEventArgs e);
        void ControlledPaint(Graphics g, Matrix transformation);
        void ControlledPostPaint(Graphics g, Matrix transformation);

        event EventHandler<SetValueEventArgs> SetValue;
    }
    #endregion IGdiControl private interface
}
