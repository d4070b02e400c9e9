/*
 * Draws an editable text field directly onto a shared GDI surface, and creates a real masked-edit
 * Windows control over it only while the user is editing. The owning view paints the field through
 * ControlledPaint and ControlledPostPaint, and calls VirtualClick when a click lands on it.
 * VirtualClick builds the editor with the mask and length rules from the CavControl's validation
 * data, hooks its key and validation events, and asks the view for focus. Validation failures are
 * shown through ValidationIndicatorService, and a successful validation raises SetValue with the
 * edited value and the field's address. Setting VirtualFocused to false copies the value back,
 * removes and disposes the editor, and repaints the area as plain GDI drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Infragistics.Win.UltraWinMaskedEdit;
using MaskMode=Infragistics.Win.UltraWinMaskedEdit.MaskMode;
using System.Text.RegularExpressions;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// Implements IGdiControl so the view can paint it; the pen and brushes are kept in fields and
    /// rebuilt whenever their colour changes.
    /// </summary>
    public class GdiMaskedEdit : UserControl, IGdiControl
    {
        #region Declarations

        /// <summary>
        /// The font is recreated whenever the computed pixel size differs from the current
        /// Font.Size by more than this value; at 0, any whole-number change triggers it, e.g. 14
        /// against 15.
        /// </summary>
        const int FontSizeThreshold = 0; //difference in Font size required to recreate the font

        readonly string InitialValue = "";
        readonly Color InitialForeColor = Color.Black;
        readonly Color InitialBoxColor = Color.Black;
        readonly Color InitialFocusedBackColor = Color.FromArgb(0xcf, 0xe3, 0xfe);
        readonly Color InitialBackColor = Color.FromArgb(0xff, 0xff, 0xee);

        readonly string FontName = "Arial";

        /// <summary>
        /// Fraction of the field's inner height used as the pixel font size when GDI draws the
        /// text; a 19 px inner height gives (int)(19 × 0.85) = 16 px.
        /// </summary>
        readonly float GdiTextHeightRelativeToControl = 0.85f;

        /// <summary>
        /// With a 19 px inner height this gives (int)(19 × 0.75) = 14 px for the editor's font.
        /// </summary>
        readonly float WindowsControlTextHeightRelativeToControl = 0.75f; //seem to need more room between lines of Windows-drawn text

        /// <summary>
        /// Fraction of the inner height used as the text inset on every side when GDI draws the
        /// text.
        /// </summary>
        readonly float InnerPadding = 0.05f;

        Color myBoxColor;
        public Color BoxColor
        {
            get { return myBoxColor; }
            // Replacing the colour disposes the previous pen and builds a new one, because
            // painting uses BoxPen rather than the colour itself.
            set
            {
                myBoxColor = value;
                if (BoxPen != null) BoxPen.Dispose();
                BoxPen = new Pen(myBoxColor);
            }
        }

        private Pen myBoxPen;
        private Pen BoxPen
        {
            get { return myBoxPen; }
            set { myBoxPen = value; }
        }

        public override Color ForeColor
        {
            get { return base.ForeColor; }
            // Rebuilds TextBrush, which ControlledPaint uses to draw Text in GDI mode; the old
            // brush is disposed first.
            set
            {
                base.ForeColor = value;
                if (TextBrush != null) TextBrush.Dispose();
                TextBrush = new SolidBrush(base.ForeColor);
            }
        }

        private Brush myTextBrush = null;
        private Brush TextBrush
        {
            get { return myTextBrush; }
            set { myTextBrush = value; }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            // Rebuilds FillBrush, the GDI-mode background; the editor uses FocusedBackColor
            // instead.
            set
            {
                base.BackColor = value;
                if (FillBrush != null) FillBrush.Dispose();
                FillBrush = new SolidBrush(base.BackColor);
            }
        }

        private Brush myFillBrush = null;
        private Brush FillBrush
        {
            get { return myFillBrush; }
            set { myFillBrush = value; }
        }


        private Color myFocusedBackColor;
        /// <summary>
        /// Applied only to the editor created in VirtualClick; GDI painting uses FillBrush.
        /// </summary>
        public Color FocusedBackColor
        {
            get { return myFocusedBackColor; }
            set { myFocusedBackColor = value; }
        }

        /// <summary>
        /// Non-null only between VirtualClick and VirtualFocused becoming false; ControlledPaint
        /// and ControlledPostPaint test it for null to decide whether the field is being edited.
        /// </summary>
        private UltraMaskedEdit myWindowsControl;

        private UltraMaskedEdit WindowsControl
        {
            get { return myWindowsControl; }
            set { myWindowsControl = value; }
        }

        /// <summary>
        /// Supplies the validation rules (mask, max length, regex, message) and the value address
        /// sent through SetValue.
        /// </summary>
        private CavControl myCavControl;

        private Rectangle myVirtualBounds;
        public Rectangle VirtualBounds
        {
            get { return myVirtualBounds; }
            set { myVirtualBounds = value; }
        }

        private bool myVirtualFocused;
        public bool VirtualFocused
        {
            get { return myVirtualFocused; }
            set
            {
                myVirtualFocused = value;
                // Only the change to false does any work; setting true just records the flag.
                if (myVirtualFocused == false)
                {
                    // Copies the editor's value into Text, which becomes the string
                    // ControlledPaint draws once the editor is gone.
                    Text = WindowsControl.Value.ToString();
                    // The edit was reported when focus was released; removing the editor moves
                    // the focus again, which must not leave or validate it a second time.
                    WindowsControl.Leave -= WindowsControl_Leave;
                    WindowsControl.Validated -= UltraMaskedEdit_Validated;
                    RootControl.Controls.Remove(WindowsControl);
                    if (WindowsControl != null)
                    {
                        WindowsControl.Dispose();
                        WindowsControl = null;
                    }
                    // Invalidating this field's bounds makes the view redraw the spot where the
                    // editor was, now through the GDI path.
                    RootControl.ControlsNeedToRepaint = true;
                    RootControl.Invalidate(this.Bounds);
                }
            }
        }

        private ContentAggregationGdiFormsView myRootControl;
        public ContentAggregationGdiFormsView RootControl
        {
            get { return myRootControl; }
            set { myRootControl = value; }
        }

        #endregion Declarations

        /// <summary>
        /// The colour setters run here so the pen and both brushes exist before the first
        /// ControlledPaint; the 12-point font is replaced by ControlledPaint with a pixel-sized
        /// font that matches the field height.
        /// </summary>
        public GdiMaskedEdit(ContentAggregationGdiFormsView rootControl, CavControl cavControl)
        {
            InitializeComponent();

            RootControl = rootControl;
            
            this.SetStyle(ControlStyles.UserPaint, false);
            // Turning off Selectable keeps this control from taking keyboard focus itself; typing
            // goes to the editor created in VirtualClick.
            this.SetStyle(ControlStyles.Selectable, false);
            
            this.Font = new Font(FontName, 12);
            this.Text = InitialValue;
            ForeColor = InitialForeColor;
            BackColor = InitialBackColor;
            BoxColor = InitialBoxColor;
            FocusedBackColor = InitialFocusedBackColor;
            myCavControl = cavControl;
        }

        #region WndProc
        private const int WM_ERASEBKGND = 0x14;

        //
        // Summary:
        //     Processes Windows messages.
        //
        // Parameters:
        //   m:
        //     The Windows System.Windows.Forms.Message to process.
        //
        // Permissions:
        //   System.Security.Permissions.SecurityPermission for
        //     inheritance from this class. Demand value: System.Security.Permissions.SecurityAction.InheritanceDemand;
        //     Associated enumeration: System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Background-erase messages are swallowed so Windows does not clear this area; every
            // other message goes to the base handler.
            if (m.Msg != WM_ERASEBKGND)
            {
                base.WndProc(ref m);
            }
        }
        #endregion WndProc


        #region VirtualClick
        /// <summary>
        /// called by RootControl's click (tbw) handler when we know we are supposed to own the mouse
        /// think of it as "virtual" click event from the system
        /// because we can't actually capture click events from the windows surface
        /// </summary>
        /// <param name="sender">the superview that contains me, MacSuperview</param>
        /// <param name="e">standard click event args minus location</param>
        public void VirtualClick(object sender, MouseEventArgs e)
        {

            // Validation data is optional; without it the editor gets no mask settings and no
            // Validated or Leave handlers, so it raises no SetValue and leaving it does not
            // release focus.
            CavValidation cavValidation = null; 
            if (myCavControl != null && myCavControl.Validation != null)
            {
                cavValidation = myCavControl.Validation;
            }

            WindowsControl = new UltraMaskedEdit();
            
            WindowsControl.CausesValidation = true;
            // The editor sits 1 px inside the field on every side, so the box drawn by
            // ControlledPaint stays visible around it.
            WindowsControl.Bounds = GetWindowsControlBounds(this.Bounds);
            WindowsControl.Text = this.Text;
            WindowsControl.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            WindowsControl.BackColor = this.FocusedBackColor;
            WindowsControl.ForeColor = this.ForeColor;
            WindowsControl.Font = new Font(this.Font, FontStyle.Regular);//not sure why this is needed but it is because WCF thinks it is null
            WindowsControl.SelectAll();
            WindowsControl.TabStop = false;
            // The editor is a child of the view, not of this control, so its Bounds use the same
            // coordinates as this.Bounds.
            RootControl.Controls.Add(WindowsControl);

            if (cavValidation != null)
            {
                if(!String.IsNullOrEmpty(cavValidation.Mask))
                {
                    WindowsControl.InputMask = cavValidation.Mask;
                }
            }

            WindowsControl.KeyPress += new KeyPressEventHandler(WindowsControl_KeyPress);
            WindowsControl.KeyDown += new KeyEventHandler(WindowsControl_KeyDown);
            WindowsControl.Validating += new CancelEventHandler(UltraMaskedEdit_Validating);

            if (cavValidation != null)
            {
                // Literals and padding are kept in Value, and a space prompt makes empty positions
                // look blank.
                WindowsControl.DisplayMode = MaskMode.IncludeLiteralsWithPadding;
                WindowsControl.PromptChar = ' ';

                // A positive MaxLength replaces any mask with that many 'C' placeholders, e.g.
                // MaxLength 5 gives "CCCCC"; otherwise the validation's Mask is applied.
                if (cavValidation.MaxLengthSpecified && cavValidation.MaxLength.Value > 0)
                {
                    WindowsControl.InputMask = new string('C', cavValidation.MaxLength.Value);
                }
                else
                {
                    WindowsControl.InputMask = cavValidation.Mask;
                }

                WindowsControl.MaskValidationError += new UltraMaskedEdit.MaskValidationErrorEventHandler(UltraMaskedEdit_MaskValidationError);
                WindowsControl.InvalidOperation += new UltraMaskedEdit.InvalidOperationEventHandler(UltraMaskedEdit_InvalidOperation);
                WindowsControl.InvalidChar += new UltraMaskedEdit.InvalidCharEventHandler(UltraMaskedEdit_InvalidChar);

                WindowsControl.Validated += new EventHandler(UltraMaskedEdit_Validated);
                WindowsControl.Leave += new EventHandler(WindowsControl_Leave);
            }

            // Focus is requested from the view before the editor is selected, so the view treats
            // this field as focused by the time the editor gets keyboard focus.
            RootControl.RequestFocus(this);
            WindowsControl.Select();
        }

        /// <summary>
        /// Hands focus back to the view when the editor loses focus.
        /// </summary>
        private void WindowsControl_Leave(object sender, EventArgs e)
        {
            RootControl.ReleaseFocus(this);
        }

        /// <summary>
        /// Runs only when Validating did not cancel; it sends the editor's Value as a string,
        /// together with the CavControl's address, to SetValue subscribers.
        /// </summary>
        private void UltraMaskedEdit_Validated(object sender, EventArgs e)
        {
            SetValueEventArgs eArgs = new SetValueEventArgs();
            eArgs.Value = WindowsControl.Value.ToString();
            eArgs.ValueAddress = new ValueContext();
            eArgs.ValueAddress.ValueAddress = myCavControl.Address;
            this.SetValue(this, eArgs);
        }

        private void WindowsControl_KeyDown(object sender, KeyEventArgs e)
        {
            // On Tab the whole view is validated first; if any child fails, the key is swallowed,
            // so the editor keeps focus and KeyPress never sees that Tab.
            if (e.KeyCode == Keys.Tab)
            {
                if (!RootControl.ValidateChildren())
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }

        private void UltraMaskedEdit_InvalidChar(object sender, InvalidCharEventArgs e)
        {
            UltraMaskedEdit maskedEditor = sender as UltraMaskedEdit;
            // A rejected keystroke shows the validation's own message rather than one from the
            // masked-edit control.
            ShowValidationIndicator(maskedEditor, myCavControl.Validation.InvalidValueMessage);
        }

        /// <summary>
        /// Replaces whatever tooltip the service is showing with one anchored to this editor;
        /// Indicate throws ArgumentNullException when the message is null or empty.
        /// </summary>
        private static void ShowValidationIndicator(UltraMaskedEdit maskedEdit, string message)
        {
            ValidationIndicatorService.Instance.Hide();
            ValidationIndicatorService.Instance.Indicate(maskedEdit, message);
        }

        private void UltraMaskedEdit_InvalidOperation(object sender, InvalidOperationEventArgs e)
        {
            // Silences the beep and shows the masked-edit control's own message instead.
            e.Beep = false;

            UltraMaskedEdit maskedEditor = sender as UltraMaskedEdit;

            ShowValidationIndicator(maskedEditor, e.Message);
        }

        /// <summary>
        /// Checks in two steps and stops at the first failure: every required mask position must be
        /// filled, then non-empty text must match the validation's Regex. Setting Cancel keeps
        /// focus in the editor and prevents Validated, so no SetValue is raised.
        /// </summary>
        private void UltraMaskedEdit_Validating(object sender, CancelEventArgs e)
        {


            UltraMaskedEdit maskedEditor = sender as UltraMaskedEdit;

            // Clears any earlier message, so a value that passes leaves no tooltip behind.
            ValidationIndicatorService.Instance.Hide();

            if (!WindowsControl.IsFullyInput)
            {
                ShowValidationIndicator(maskedEditor, myCavControl.Validation.InvalidValueMessage);
                e.Cancel = true;
                return;
            }

            //validate the content
            if (!string.IsNullOrEmpty(maskedEditor.Text))
            {
                string regex = myCavControl.Validation.Regex;
                if (!string.IsNullOrEmpty(regex))
                {
                    // Regex.IsMatch succeeds on a match anywhere in the text unless the pattern is
                    // anchored; e.g. the pattern \d accepts "a1b".
                    if (!Regex.IsMatch(maskedEditor.Text, regex))
                    {
                        ShowValidationIndicator(maskedEditor, myCavControl.Validation.InvalidValueMessage);
                        e.Cancel = true;
                        return;
                    }
                }
            
            }

        }

        private void UltraMaskedEdit_MaskValidationError(object sender, MaskValidationErrorEventArgs e)
        {
            // Keeps the user's text and the focus in place without a beep, and shows the control's
            // message beside the editor.
            e.Beep = false;
            e.RetainFocus = true;
            e.Revert = false;

            UltraMaskedEdit maskedEditor = sender as UltraMaskedEdit;

            ShowValidationIndicator(maskedEditor, e.Message);
        }

          private void WindowsControl_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Escape puts back the text last stored in this field, discarding the edit, and then
            // releases focus.
            if (e.KeyChar == (char)Keys.Escape)
            {
                //reset value and exit
                WindowsControl.Text = this.Text;
                RootControl.ReleaseFocus(this);
            }

            // Enter and Tab release focus; a Tab only arrives here when KeyDown did not suppress
            // it after a failed validation.
            if (e.KeyChar == '\r' || e.KeyChar == '\t')//enter or tab key was pressed
            {
                RootControl.ReleaseFocus(this);
            }
        }
          #endregion VirtualClick

        #region ControlledPaint

        /// <summary>
        /// Draws in one of two modes. While the editor exists, it matches the editor's font and
        /// bounds to the field, clips the editor to the current paint clip and draws only the box;
        /// otherwise it fills the background, underlines it and draws Text. For a 100×20 field at
        /// (0,0), modBounds is 99×19, the editor font is 14 px and the GDI font is 16 px.
        /// </summary>
        public void ControlledPaint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix transformation)
        {
            // One pixel is taken off the width and height because GDI+ draws a 1 px pen outline
            // one pixel wider and taller than the rectangle, so the outline stays inside Bounds.
            Rectangle modBounds = new Rectangle(this.Bounds.X, this.Bounds.Y, this.Bounds.Width - 1, this.Bounds.Height - 1);

            if (WindowsControl != null)
            {
                int fontSize = (int)(modBounds.Height * WindowsControlTextHeightRelativeToControl);
                if (Math.Abs(fontSize - WindowsControl.Font.Size) > FontSizeThreshold)
                {
                    WindowsControl.Font.Dispose();
                    WindowsControl.Font = new Font(FontName, fontSize, GraphicsUnit.Pixel);
                }

                WindowsControl.Bounds = GetWindowsControlBounds(this.Bounds);
                // The field's rectangle is limited to the current clip, shifted into the field's
                // own coordinates and given to the editor as its region, so the editor shows only
                // inside the area being painted.
                Region = new Region(this.Bounds);
                Region.Intersect(g.Clip);
                Region.Translate(-1 * this.Bounds.X, -1 * this.Bounds.Y);
                WindowsControl.Region = Region;
                
                g.DrawRectangle(BoxPen, modBounds);

                return;
            }

            


            int gdiFontSize = (int)(modBounds.Height * GdiTextHeightRelativeToControl);
            if (Math.Abs(gdiFontSize - this.Font.Size) > FontSizeThreshold)
            {
                this.Font.Dispose();
                this.Font = new Font(FontName, gdiFontSize, GraphicsUnit.Pixel);
            }

            g.FillRectangle(FillBrush, modBounds);
            // In GDI mode only the bottom edge is drawn; the full box appears while editing.
            g.DrawLine(BoxPen, new Point(modBounds.X, modBounds.Bottom), new Point(modBounds.Right, modBounds.Bottom));

            // The inset is rounded to the nearest pixel: 19 × 0.05 + 0.5 = 1.45, so 1 px on each
            // side, leaving a 97×17 text box at (1,1).
            int xPadding = (int)(modBounds.Height * InnerPadding + 0.5);
            Rectangle DestRect = new Rectangle(modBounds.Left + xPadding, modBounds.Top + xPadding, modBounds.Width - xPadding * 2, modBounds.Height - xPadding * 2);
            g.DrawString(this.Text, this.Font, TextBrush, DestRect);
        }

        /// <summary>
        /// Left empty so Windows paint messages draw nothing; all drawing goes through
        /// ControlledPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }


        #endregion ControlledPaint


        #region ControlledPostPaint

        public void ControlledPostPaint(System.Drawing.Graphics g, System.Drawing.Drawing2D.Matrix transformation)
        {
            // Draws a shadow only while editing. The clip extends half a field height below the
            // field. For a field of 100×20 at (0,0), the clip is y 0..30, the square runs y
            // -70..30, and edgeFocus is 20/90 ≈ 0.22. This fades from transparent at the path edge to
            // dim grey 22% of the way toward the centre.
            if (WindowsControl != null)
            {
                //gradient
                Rectangle clipRect = new Rectangle(this.Bounds.X, this.Bounds.Y, this.Bounds.Width, (this.Bounds.Height + (this.Bounds.Height / 2)));
                RectangleF shadowRect = new RectangleF(this.Bounds.X, ((this.Bounds.Bottom - this.Bounds.Width) + ((this.Bounds.Height / 2))), this.Bounds.Width, this.Bounds.Width);
                GraphicsPath roundedRectBoundsPath = GdiHelper.GetRoundedRect(shadowRect, 4.0f);
                
                PathGradientBrush shadowBrush = new PathGradientBrush(roundedRectBoundsPath);
                shadowBrush.WrapMode = WrapMode.Clamp;

                ColorBlend cb = new ColorBlend(3);
                cb.Colors = new Color[] { Color.Transparent, Color.FromArgb(180, Color.DimGray), Color.FromArgb(180, Color.DimGray) };
                float edgeFocus = ((this.Bounds.Height) / (float)(this.Bounds.Width - 10));
                cb.Positions = new float[] { 0.0f, edgeFocus, 1.0f };


                shadowBrush.InterpolationColors = cb;
                // Saves and restores the caller's clip, so later drawing by the view is not
                // limited to the shadow area.
                Region oldClip = g.Clip;
                g.IntersectClip(clipRect);
                g.FillPath(shadowBrush, roundedRectBoundsPath);
                g.Clip = oldClip;
                shadowBrush.Dispose();
            }
        }

              

        #endregion ControlledPostPaint

        #region GetWindowsControlBounds

        /// <summary>
        /// Shrinks a rectangle by 1 px on each side, e.g. (0,0,100,20) becomes (1,1,98,18).
        /// </summary>
        private static Rectangle GetWindowsControlBounds(Rectangle gdiControlBounds)
        {
            return new Rectangle(gdiControlBounds.X + 1, gdiControlBounds.Y + 1, gdiControlBounds.Width - 2, gdiControlBounds.Height - 2);
        }

        #endregion GetWindowsControlBounds

        #region SetValue section
        /// <summary>
        /// Occurs when a node needs to send a value update to the data store
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = EmptySetValueHandler;

        /// <summary>
        /// SetValue starts with this no-op handler, so raising it in UltraMaskedEdit_Validated
        /// works even when there are no subscribers.
        /// </summary>
        private static EventHandler<SetValueEventArgs> EmptySetValueHandler = delegate { };
        #endregion

        #region Dispose section
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion Dispose section
    }
}
