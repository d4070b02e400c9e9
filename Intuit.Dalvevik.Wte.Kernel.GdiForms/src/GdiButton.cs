/*
 * Hosts a control that is drawn only on request from an owning view, with its own painting and
 * background erase switched off. ControlledPaint scales the stored font size through the view's
 * transformation, renders an Infragistics UltraButton into a bitmap the size of this control, and
 * draws that bitmap into the control's bounds. VirtualClick forwards clicks to the root view as an
 * action event for the associated CavControl. Font name, size and style are kept apart from Font
 * so the font can be rebuilt at a new pixel size.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Infragistics.Win.Misc;

using Button = Infragistics.Win.Misc.UltraButton;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public class GdiButton : UserControl, IGdiControl
    {
        /// <summary>
        /// Zero means any difference between the scaled size and the current font size rebuilds the
        /// font.
        /// </summary>
        private const int FontSizeThreshold = 0;

        private readonly string InitialValue = "Label";
        private readonly Color InitialColor = Color.Black;
        private readonly string InitialFontName = "Arial";
        private readonly int InitialFontSize = 10;

        private System.ComponentModel.IContainer components = null;

        private readonly FontStyle InitialFontStyle;
        private Brush myTextBrush;
        private int myFontSize; // points
        private FontStyle myFontStyle;
        private string myFontName;

        private Rectangle myVirtualBounds;
        private bool myVirtualFocused;
        private CavControl myCavControl;
        private ContentAggregationGdiFormsView myRootControl;

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;

                // The old brush is disposed before it is replaced, so repeated colour changes keep
                // only one brush alive; on the first assignment, in the constructor, there is none
                // yet.
                if(TextBrush != null)
                {
                    TextBrush.Dispose();
                }

                TextBrush = new SolidBrush(base.ForeColor);
            }
        }

        private Brush TextBrush
        {
            get { return myTextBrush; }
            set { myTextBrush = value; }
        }

        public int FontSize
        {
            get { return myFontSize; }
            set { myFontSize = value; }
        }

        public FontStyle FontStyle
        {
            get { return myFontStyle; }
            set { myFontStyle = value; }
        }

        public string FontName
        {
            get { return myFontName; }
            set { myFontName = value; }
        }

        public Rectangle VirtualBounds
        {
            get { return myVirtualBounds; }
            set { myVirtualBounds = value; }
        }

        public bool VirtualFocused
        {
            get { return myVirtualFocused; }
            set { myVirtualFocused = value; }
        }

        public CavControl CavControl
        {
            get { return myCavControl; }
            set { myCavControl = value; }
        }

        public ContentAggregationGdiFormsView RootControl
        {
            get { return myRootControl; }
            set { myRootControl = value; }
        }

        public GdiButton(ContentAggregationGdiFormsView rootControl, CavControl cavControl)
            : base()
        {
            InitializeComponent();

            RootControl = rootControl;
            CavControl = cavControl;

            // With UserPaint off and OnPaint empty, the control never draws itself; it appears
            // only through ControlledPaint.
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.Selectable, false);
            
            FontSize = InitialFontSize;
            FontStyle = InitialFontStyle;
            FontName = InitialFontName;
      
            // FontName and FontSize must be assigned before this line, because the first Font is
            // built from them, in points.
            Font = new Font(FontName, FontSize);
            Text = InitialValue;
            // Assigning ForeColor last also creates the first TextBrush through the property
            // setter.
            ForeColor = InitialColor;
            
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            // Swallowing this message means the background is never cleared before drawing.
            if (m.Msg == 0x14) // WM_ERASEBKGND 
                return;
            base.WndProc(ref m);
        }

        public void VirtualClick(object sender, MouseEventArgs e)
        {
            // RootControl must be set, as the constructor does, or this call fails.
            RootControl.RaiseActionEvent(CavControl);
        }

        public void ControlledPaint(Graphics g, System.Drawing.Drawing2D.Matrix transformation)
        {
            Rectangle bounds = this.Bounds;

            // The vector (0, FontSize) is passed through the transformation, and its Y component
            // becomes the size in pixels; with a scale of 2, a size of 10 becomes 20.
            Point[] size = new Point[1];
            size[0].X = 0;
            size[0].Y = FontSize;
            transformation.TransformVectors(size);
            int realFontSize = size[0].Y;

            // The font is replaced only when the scaled size differs, and the old one is disposed
            // first so fonts are not leaked on each paint.
            if (Math.Abs(realFontSize - Font.Size) > FontSizeThreshold)
            {
                Font.Dispose();
                Font = new Font(FontName, realFontSize, FontStyle, GraphicsUnit.Pixel);
            }
            
            StringFormat format = StringFormat.GenericTypographic.Clone() as StringFormat;
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Far;
            format.Trimming = StringTrimming.Character;
            
            // create a new button control 
            Infragistics.Win.Misc.UltraButton button = new Infragistics.Win.Misc.UltraButton();
            button.Text = this.Text;

            // Set the button attributes 
            button.Height = this.Height;
            button.Width = this.Width;
            button.Left = 0;
            button.Top = 0;

            // Draw the button 
            Bitmap btm = new Bitmap(this.Width, this.Height);
            
            button.DrawToBitmap(btm, new Rectangle(0, 0, this.Width, this.Height));

            g.DrawImage(btm, bounds.Left, bounds.Top, bounds.Width, bounds.Height);            

            // Both the bitmap and the button are created anew on every paint, so both are disposed
            // here.
            btm.Dispose();
            button.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //do nothing, we do our own painting my friend
        }

        public void ControlledPostPaint(Graphics g, System.Drawing.Drawing2D.Matrix transformation)
        { }

        /// <summary>
        /// The empty delegate lets the event be raised without first checking for null subscribers.
        /// </summary>
        public event EventHandler<Intuit.Dalvevik.Wte.Kernel.ContentAggregation.SetValueEventArgs> SetValue = delegate { };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
