/*
 * Renders a fixed-size virtual page of controls into an offscreen bitmap, with zoom and scrolling,
 * inside a toolbar-topped user control. Display builds the control tree through ControlFactory and
 * re-adds the scroll bars, options button and zoom bar. RefreshDisplay only marks the cache stale
 * and invalidates; OnPaint then redraws the background, shadow and controls into the bitmap and
 * copies it to the screen. GetTransformMatrix maps virtual page coordinates to screen pixels;
 * painting uses it forward, and mouse clicks use its inverse to hit-test VirtualBounds.
 * RequestFocus and ReleaseFocus track one virtually focused control and forward only its SetValue
 * events to this view's SetValue event.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    public class ContentAggregationGdiFormsView : UserControl, IContentAggregationViewForms
    {
        #region Private Fields

        /// <summary>
        /// Scroll offsets are applied before scaling, so each scroll unit moves 10 virtual units;
        /// at 200% zoom a vertical value of 5 shifts the page 100 screen pixels.
        /// </summary>
        private readonly int PixelsPerVerticalScrollUnit = 10;
        private readonly int PixelsPerHorizontalScrollUnit = 10;
        /// <summary>
        /// The zoom bar value (20 to 300) divided by this gives the scale factor, from 0.2 to 3.0.
        /// </summary>
        private readonly int ScalingDivisor = 100;
        /// <summary>
        /// Size of the virtual page in unscaled units; the control factory lays out the root
        /// element in this rectangle, and centering and the shadow are computed from it.
        /// </summary>
        private readonly int VirtualFormWidth = 850;
        private readonly int VirtualFormHeight = 1100;
        private readonly Color ToolBarColor = Color.FromArgb(195, 217, 255);
        /// <summary>
        /// Page content is shifted down by this height, and control painting is clipped below it
        /// plus the 2-pixel gradient line.
        /// </summary>
        private readonly int ToolBarHeight = 28;

        private UltraButton myOptionsButton;

        private TrackBar myScaleBar;
        private Label labelScaleMin;
        private Label labelScaleMax;

        private VScrollBar myVertScroll;
        private HScrollBar myHorizScroll;
        /// <summary>
        /// Created on Resize and drawn into by every paint step; it stays null until the first
        /// Resize with a positive area, and OnPaint falls back to base painting until then.
        /// </summary>
        private Graphics myOffscreenContext;
        private Bitmap myOffscreenBitmap;
        /// <summary>
        /// When false, OnPaint skips redrawing and just copies the cached bitmap, so repaints
        /// caused by other windows stay cheap.
        /// </summary>
        private bool myControlsNeedToRepaint = false;
        private IGdiControl myCurrentlyFocusedControl;

        private System.ComponentModel.IContainer components = null;
        #endregion Private Fields

        #region Private Properties
        private VScrollBar VertScroll
        {
            get { return myVertScroll; }
            set { myVertScroll = value; }
        }

        private HScrollBar HorizScroll
        {
            get { return myHorizScroll; }
            set { myHorizScroll = value; }
        }

        private Graphics OffscreenContext
        {
            get { return myOffscreenContext; }
            set { myOffscreenContext = value; }
        }
        private Bitmap OffscreenBitmap
        {
            get { return myOffscreenBitmap; }
            set { myOffscreenBitmap = value; }
        }
        public bool ControlsNeedToRepaint
        {
            get { return myControlsNeedToRepaint; }
            set { myControlsNeedToRepaint = value; }
        }
        #endregion Private Properties

        #region Public Methods
        /// <summary>
        /// AddStandardControls must run before anything reads VertScroll or myScaleBar, because the
        /// Resize handler and GetTransformMatrix dereference them.
        /// </summary>
        public ContentAggregationGdiFormsView()
        {
            InitializeComponent();

            // User painting with double buffering, together with the suppressed background erase
            // in WndProc, lets the bitmap copy replace the whole client area in one step.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.MouseClick += new MouseEventHandler(this.ContentAggregationGdiFormsView_MouseClick);
            this.Resize += new System.EventHandler(ContentAggregationGdiFormsView_Resize);

            AddStandardControls();
            
            RefreshDisplay();
        }

        private void myScaleBar_ValueChanged(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        private void VerticalScroll_Scroll(object sender, ScrollEventArgs e)
        {
            RefreshDisplay();
        }

        private void ContentAggregationGdiFormsView_Resize(object sender, EventArgs e)
        {
            // Bitmap size example: a 400x300 client area with a 17-pixel scroll bar gives a
            // 403x320 bitmap, 20 pixels spare in each direction.
            int scrollbarWidth = this.VertScroll.Width;
            // Skips zero or negative sizes, such as a minimized control, since a Bitmap cannot be
            // created with non-positive dimensions.
            if (this.ClientRectangle.Width - scrollbarWidth > 0 && this.ClientRectangle.Height > 0)
            {
                // The old context and bitmap are disposed before replacement so each resize
                // releases its GDI resources.
                if (this.OffscreenContext != null)
                {
                    this.OffscreenContext.Dispose();
                }
                if (this.OffscreenBitmap != null)
                {
                    this.OffscreenBitmap.Dispose();
                }
                this.OffscreenBitmap = new System.Drawing.Bitmap(this.ClientRectangle.Width - scrollbarWidth + 20, this.ClientRectangle.Height + 20);
                this.OffscreenContext = System.Drawing.Graphics.FromImage(this.OffscreenBitmap);
                this.OffscreenContext.SmoothingMode = SmoothingMode.HighQuality;
                this.OffscreenContext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

                RefreshDisplay();
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int WM_ERASEBKGND = 0x14;

            // Ignoring the erase message stops Windows from painting the background before
            // OnPaint, which would show between erase and bitmap copy.
            if (m.Msg == WM_ERASEBKGND)
            {
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.OffscreenContext == null)
            {
                base.OnPaint(e);
                return;
            }
            Matrix m = GetTransformMatrix();

            // Redraw order matters: background and toolbar, then shadow, then a paint pass and a
            // post-paint pass, so anything drawn in the post-paint pass lands above every
            // control's normal paint.
            if (this.ControlsNeedToRepaint)
            {
                DrawBaseWindow();

                PaintFormEffects(m);

                // The clip starts at ToolBarHeight + 2, below the toolbar and its 2-pixel
                // gradient, so scrolled content never covers the toolbar.
                OffscreenContext.SetClip(new Rectangle(this.ClientRectangle.X,
                    this.ClientRectangle.Y + ToolBarHeight + 2,
                    this.ClientRectangle.Width, this.ClientRectangle.Height - (ToolBarHeight + 2)));

                PaintControls(this.Controls, e.ClipRectangle, m);
                PostPaintControls(this.Controls, e.ClipRectangle, m);

                OffscreenContext.ResetClip();

                this.ControlsNeedToRepaint = false;
            }

            int scrollbarWidth = VertScroll.Width;
            // Excludes everything from the vertical scroll bar's left edge rightward, so the
            // bitmap copy does not draw over the scroll bar.
            e.Graphics.ExcludeClip(new Rectangle(this.ClientRectangle.Right - scrollbarWidth, 
                this.ClientRectangle.Top, this.ClientRectangle.Right, this.ClientRectangle.Bottom));
            // The bitmap is drawn unscaled at the origin because zoom and scroll were already
            // applied when drawing into it.
            e.Graphics.DrawImage(this.OffscreenBitmap, new Point(0, 0));                
            base.OnPaint(e);
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Clears the whole bitmap, fills the toolbar band across the control's width, then draws a
        /// 2-pixel gradient strip straddling the toolbar's bottom edge.
        /// </summary>
        private void DrawBaseWindow()
        {
            OffscreenContext.Clear(Color.Gainsboro);

            //create the toolbar
            Brush toolbarbrush = new SolidBrush(ToolBarColor);
            Rectangle toolbarbox = new Rectangle(0, 0, this.Bounds.Width, ToolBarHeight);
            OffscreenContext.FillRectangle(toolbarbrush, toolbarbox);

            //create a gradient underneath the toolbar
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(new Rectangle(toolbarbox.X, toolbarbox.Bottom - 1, toolbarbox.Width, 2));
            PathGradientBrush brush = new PathGradientBrush(gp);
            brush.WrapMode = WrapMode.TileFlipX;
            ColorBlend cb = new ColorBlend(3);
            cb.Colors = new Color[]{ Color.FromArgb(14, 6, 157), Color.FromArgb(133, 234, 252), Color.FromArgb(255, 255, 255)};
            // For a path gradient, position 0 is the path boundary and 1 its center, so the strip
            // is dark blue at its edges and white along its middle.
            cb.Positions = new float[]{ 0.0F, 0.75F, 1.0F};
            brush.InterpolationColors = cb;
            OffscreenContext.FillPath(brush, gp);
            brush.Dispose();
        }

        /// <summary>
        /// Draws a drop shadow below the page: virtual points (10,10), (840,1120) and (10,1100) are
        /// transformed to screen space, and a rounded rectangle spanning the first two is filled
        /// with a gradient.
        /// </summary>
        private void PaintFormEffects(Matrix m)
        {
            //make sure the alpha blend rectangle fully covers the form
            Point[] pts = new Point[] { new Point(10, 10), 
                new Point(VirtualFormWidth - 10, VirtualFormHeight+20), 
                new Point(10, VirtualFormHeight) };
            m.TransformPoints(pts);
            RectangleF rectf = new RectangleF(pts[0].X, pts[0].Y, pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);
            // shadowArea is only the strip from the bottom of the form to 20 units below it. The clip
            // limits the shadow to that strip, so it shows under the form and not behind it.
            Rectangle shadowArea = new Rectangle(pts[2].X, pts[2].Y, pts[1].X - pts[2].X, pts[1].Y-pts[2].Y);

            // Corner radius is a fifth of the shadow strip height; at 100% zoom that strip is 20
            // pixels, giving a radius of 4.
            GraphicsPath gp = GdiHelper.GetRoundedRect(rectf, shadowArea.Height / 5);

            PathGradientBrush brush = new PathGradientBrush(gp);
            brush.WrapMode = WrapMode.Clamp;
            ColorBlend cb = new ColorBlend(3);
            cb.Colors = new Color[] { Color.Transparent, Color.FromArgb(180, 64, 64, 64), 
                Color.FromArgb(180, 64, 64, 64) };
            // Transparent at the path boundary, reaching semi-opaque gray (alpha 180) within the
            // first 3.6% toward the center, so the shadow edge is soft.
            cb.Positions = new float[] { 0.0F, 0.036F, 1.0F };
            brush.InterpolationColors = cb;

            OffscreenContext.SetClip(shadowArea);
            OffscreenContext.FillPath(brush, gp);
            OffscreenContext.ResetClip();
        }

        /// <summary>
        /// Normal pass: each visible control's ControlledPaint.
        /// </summary>
        private void PaintControls( ControlCollection controls, Rectangle clipRectangle, Matrix m)
        {
            PaintControls(controls, clipRectangle, m, false);
        }

        /// <summary>
        /// Second pass over the same tree calling ControlledPostPaint, run after all normal
        /// painting.
        /// </summary>
        private void PostPaintControls(ControlCollection controls, Rectangle clipRectangle, Matrix m)
        {
            PaintControls(controls, clipRectangle, m, true);
        }

        /// <summary>
        /// draws all visible GdiControls contained in the passed Control.Controls collection
        /// </summary>
        private void PaintControls(ControlCollection controls, Rectangle clipRectangle, Matrix m, bool postPaint)
        {

            // Besides painting, every IGdiControl gets its Bounds recomputed from VirtualBounds
            // each pass, so its WinForms bounds follow zoom and scroll. Controls outside the clip
            // rectangle are repositioned but not painted.
            foreach (Control ctrl in controls)
            {
                IGdiControl child = ctrl as IGdiControl;
                if (child != null)
                {
                    // Transform the virtual position of the child object into its actual display position
                    Point[] pts = { new Point(child.VirtualBounds.Left, child.VirtualBounds.Top),
                        new Point(child.VirtualBounds.Right, child.VirtualBounds.Bottom) };
                    m.TransformPoints(pts);
                    // Example: at 200% zoom, no scroll and no centering, VirtualBounds
                    // (100,50)-(200,70) becomes screen (200,128)-(400,168), that is Bounds
                    // 200,128,200,40, after the 28-pixel toolbar shift.
                    ctrl.Bounds = new Rectangle(pts[0].X, pts[0].Y, pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);

                    if (clipRectangle.IntersectsWith(ctrl.Bounds))
                    {
                        if (postPaint)
                        {
                            child.ControlledPostPaint(OffscreenContext, m);
                        }
                        else
                        {
                            child.ControlledPaint(OffscreenContext, m);
                        }
                    }
                }
                // Recursion visits children of any control, including ones that are not
                // IGdiControl, so nested GDI controls are still reached.
                if (ctrl.Controls.Count > 0)
                {
                    PaintControls(ctrl.Controls, clipRectangle, m, postPaint);
                }
            }
        }

        private void ContentAggregationGdiFormsView_MouseClick(object sender, MouseEventArgs e)
        {
            Matrix m = GetTransformMatrix();
            // The inverse matrix turns the click back into page coordinates; at 200% with no
            // scroll or centering, a click at (300,228) maps to (150,100).
            m.Invert();
            Point[] pts = { new Point(e.X, e.Y) };
            m.TransformPoints(pts);
            Point virtualPoint = pts[0];
        
            ClickCorrectControl(this.Controls, virtualPoint, sender, e);
        }

        /// <summary>
        /// Builds the page-to-screen transform in order: scroll offset in virtual units, zoom
        /// scale, horizontal and vertical centering when the scaled page is smaller than the view,
        /// then the toolbar shift. Painting and click mapping must both use it so they agree.
        /// </summary>
        private Matrix GetTransformMatrix()
        {
            Matrix m = new Matrix();
            m.Translate((float)(HorizScroll.Value * -PixelsPerHorizontalScrollUnit), (float)(VertScroll.Value * -PixelsPerVerticalScrollUnit),
                        MatrixOrder.Append);
            float scaling = 0;
            
            scaling = (float)myScaleBar.Value / (float)ScalingDivisor;

            m.Scale(scaling, scaling, MatrixOrder.Append);// scale
            int scrollbarWidth = VertScroll.Width;

            // The page plus a 20-unit margin for the shadow is scaled to decide whether centering
            // is needed.
            Point[] scaledPoints = { new Point(0, 0), new Point(this.VirtualFormWidth+20, this.VirtualFormHeight+20) };
            m.TransformPoints(scaledPoints);
            Rectangle formRect = new Rectangle(scaledPoints[0].X, scaledPoints[0].Y, scaledPoints[1].X - scaledPoints[0].X, scaledPoints[1].Y - scaledPoints[0].Y);



            if (this.ClientRectangle.Width - scrollbarWidth > formRect.Width)
            {
                // Example: at 50% zoom the page is 435 pixels wide; with 600 pixels free beside
                // the scroll bar the offset is (600 - 435) / 2 = 82, using integer division.
                m.Translate((float)((this.ClientRectangle.Width - scrollbarWidth - formRect.Width) / 2), 0.0F, MatrixOrder.Append);//translate x
            }
            // Vertical centering compares against the full client height, without subtracting the
            // toolbar, and the toolbar shift is added afterwards.
            if (this.ClientRectangle.Height > formRect.Height)
            {
                m.Translate(0.0F, (float)((this.ClientRectangle.Height - formRect.Height) / 2), MatrixOrder.Append);//translate y
            }
            m.Translate(0.0F, ToolBarHeight, MatrixOrder.Append);

            return m;
        }

        /// <summary>
        /// Hit-tests only this collection and, for a GdiTable, its children, against the same
        /// virtual point. The first control containing the point wins and the loop stops, so
        /// earlier controls take precedence over overlapping later ones.
        /// </summary>
        private void ClickCorrectControl(ControlCollection controls, Point virtualPoint, object sender, System.Windows.Forms.MouseEventArgs e)
        {
            foreach (Control ctrl in controls)
            {
                IGdiControl child = ctrl as IGdiControl;
                if (child != null)
                {
                    if (child.VirtualBounds.Contains(virtualPoint))
                    {
                        child.VirtualClick(sender, e);
                        // A table forwards the click to its children and is not marked focused
                        // itself; any other hit control is marked focused.
                        if (ctrl is GdiTable)
                        {
                            ClickCorrectControl(ctrl.Controls, virtualPoint, sender, e);
                        }
                        else
                        {
                            child.VirtualFocused = true;
                        }
                        break;
                    }
                }
            }
            // Runs at each recursion level, so a click inside a table requests more than one
            // refresh; they collapse into one paint because RefreshDisplay only invalidates.
            RefreshDisplay();
        }

        /// <summary>
        /// gets the IGdiControl whose VirtualFocus property is true
        /// </summary>
        private IGdiControl CurrentlyFocusedControl
        {
            get { return myCurrentlyFocusedControl; }
            set { myCurrentlyFocusedControl = value; }
        }

        /// <summary>
        /// requests that the calling control gain virtual focus
        /// </summary>
        /// <param name="requester"></param>
        internal void RequestFocus(IGdiControl requester)
        {
            // Asking again for the focus already held does nothing, and a null requester is
            // ignored. Switching focus requires ValidateChildren to pass; if it fails, the old
            // control keeps focus. With no current focus, the requester gains it without
            // validation.
            if (CurrentlyFocusedControl == requester)
            {//already has focus! just leave 
                return;
            }

            if (requester != null)
            {//no request can be made to release focus
                if (CurrentlyFocusedControl != null)
                {//release focus to the old control
                    if (!this.ValidateChildren())
                    {//dynamically created objects can't request focus on their first try
                        return;
                    }
                    // Detaching the old handler before attaching the new one ensures only the
                    // focused control's SetValue events reach this view.
                    CurrentlyFocusedControl.SetValue -= CurrentlyFocusedControl_SetValue;
                    CurrentlyFocusedControl.VirtualFocused = false;
                }

                CurrentlyFocusedControl = requester;
                CurrentlyFocusedControl.VirtualFocused = true;

                //allows the new control to update the model when changes are made to it
                CurrentlyFocusedControl.SetValue += new EventHandler<Intuit.Dalvevik.Wte.Kernel.ContentAggregation.SetValueEventArgs>(CurrentlyFocusedControl_SetValue);
            }
        }

        private void CurrentlyFocusedControl_SetValue(object sender, Intuit.Dalvevik.Wte.Kernel.ContentAggregation.SetValueEventArgs e)
        {
            // Re-raised with this view as sender; the event starts with an empty delegate, so it
            // can be invoked with no subscribers.
            SetValue(this, e);
        }

        /// <summary>
        /// allows a control to give up the focus.
        /// </summary>
        /// <param name="releaser"></param>
        internal void ReleaseFocus(IGdiControl releaser)
        {
            // If validation fails, the control stays focused. On success, the tracked focus is
            // cleared whatever control it held, and Select returns keyboard focus to this view,
            // which the constructor made selectable.
            if (releaser != null)
            {
                if (!this.ValidateChildren())
                {//dynamically created objects can't release the focus while still getting edited
                    return;
                }
                releaser.SetValue -= CurrentlyFocusedControl_SetValue;
                releaser.VirtualFocused = false;
                this.CurrentlyFocusedControl = null;
                this.Select();
                RefreshDisplay();
            }
        }

        public void UpdateControl(ControlContext controlContext, CavControl cavControl)
        {
        }

        public void UpdateValue(ValueContext valueContext, string value)
        {
        }

        public void Display(CavView cavView)
        {
            // A null view is ignored and leaves the current display as it is.
            if (cavView != null)
            {
                this.Dock = DockStyle.Fill;

                Rectangle r = new Rectangle(0, 0, VirtualFormWidth, VirtualFormHeight);
                // The controls are copied out before Clear so they can be disposed afterwards.
                // This also disposes the scroll bars, zoom bar, button and labels, so zoom returns
                // to 100% and scrolling to 0 once AddStandardControls recreates them.
                Control[] oldControls = new Control[this.Controls.Count];
                this.Controls.CopyTo(oldControls, 0);
                this.Controls.Clear();
                foreach (Control oldControl in oldControls)
                {
                    oldControl.Dispose();
                }
                Control c = ControlFactory.CreateElement(cavView, this, r);
                this.Controls.Add(c);
                AddStandardControls();
                RefreshDisplay();
            }
        }

        /// <summary>
        /// Creates new standard controls each call and replaces the field references, so it must
        /// follow any clearing of Controls, as in Display.
        /// </summary>
        private void AddStandardControls()
        {
            // Suspend the layout and apply of control styles until it is complete
            this.SuspendLayout();

            //Initialize Vertical Scrollbar
            VertScroll = new System.Windows.Forms.VScrollBar();
            VertScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(VerticalScroll_Scroll);
            VertScroll.Minimum = 0;
            // With the default LargeChange of 10, user scrolling reaches at most 91, which is 910
            // virtual units of offset.
            VertScroll.Maximum = 100;
            VertScroll.Parent = this;
            VertScroll.Dock = DockStyle.Right;
            VertScroll.Visible = true;
            VertScroll.Enabled = true;

            //Initialize Horizontal Scrollbar
            HorizScroll = new System.Windows.Forms.HScrollBar();
            HorizScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(HorizScroll_Scroll);
            HorizScroll.Minimum = 0;
            HorizScroll.Maximum = 100;
            HorizScroll.Parent = this;
            HorizScroll.Dock = DockStyle.Bottom;
            HorizScroll.Visible = true;
            HorizScroll.Enabled = true;

            myOptionsButton = new UltraButton();
            myOptionsButton.Parent = this;
            myOptionsButton.Location = new System.Drawing.Point(1, 1);
            myOptionsButton.Name = "myOptionsButton";
            myOptionsButton.Size = new System.Drawing.Size(75, 23);
            myOptionsButton.TabIndex = 0;
            myOptionsButton.Text = "Options";
            myOptionsButton.Click += new EventHandler(myOptionsButton_Click);
            myOptionsButton.Visible = true;
            myOptionsButton.Enabled = true;

            //reflect different zoom levels
            myScaleBar = new TrackBar();
            myScaleBar.BeginInit();
            myScaleBar.AutoSize = false;
            myScaleBar.LargeChange = 50;
            myScaleBar.Location = new Point(125, 0);
            // The minimum and maximum match the 20% and 300% labels; the starting value 100 means
            // a scale of 1.0.
            myScaleBar.Minimum = 20;
            myScaleBar.Maximum = 300;
            myScaleBar.Name = "myScaleBar";
            myScaleBar.Size = new Size(104, 23);
            myScaleBar.SmallChange = 10;
            myScaleBar.TabIndex = 0;
            myScaleBar.TickStyle = TickStyle.None;
            myScaleBar.Value = 100;
            myScaleBar.BackColor = ToolBarColor;
            myScaleBar.ValueChanged += new EventHandler(myScaleBar_ValueChanged);
            myScaleBar.Parent = this;
            myScaleBar.Visible = true;
            myScaleBar.Enabled = true;
            myScaleBar.EndInit();

            labelScaleMin = new Label();
            labelScaleMin.Parent = this;
            labelScaleMin.AutoSize = true;
            labelScaleMin.Location = new Point(100, 5);
            labelScaleMin.Name = "labelScaleMin";
            labelScaleMin.Size = new System.Drawing.Size(27, 13);
            labelScaleMin.TabIndex = 1;
            labelScaleMin.Text = "20%";
            labelScaleMin.BackColor = ToolBarColor;
            labelScaleMin.Visible = true;
            labelScaleMin.Enabled = true;

            labelScaleMax = new Label();
            labelScaleMax.Parent = this;
            labelScaleMax.AutoSize = true;
            labelScaleMax.Location = new Point(230, 5);
            labelScaleMax.Name = "labelScaleMax";
            labelScaleMax.Size = new System.Drawing.Size(33, 13);
            labelScaleMax.TabIndex = 2;
            labelScaleMax.Text = "300%";
            labelScaleMax.BackColor = ToolBarColor;
            labelScaleMax.Visible = true;
            labelScaleMax.Enabled = true;

            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Copies the control's action value, type and address into a new context and raises Action
        /// with this view as sender; Action starts with an empty delegate, so it never has zero
        /// subscribers.
        /// </summary>
        internal void RaiseActionEvent(CavControl cavControl)
        {
            ActionEventArgs args = new ActionEventArgs();
            args.ActionContext = new ActionContext();
            args.ActionContext.ActionValue = cavControl.ActionValue;
            args.ActionContext.Type = cavControl.ActionType;
            args.ActionContext.Address = cavControl.Address;
            Action(this, args);
        }

        private void HorizScroll_Scroll(object sender, ScrollEventArgs e)
        {
            RefreshDisplay();
        }

        /// <summary>
        /// Only marks the cached bitmap stale and invalidates without child controls; the actual
        /// redraw happens in the next OnPaint, so several calls before a paint cost one redraw.
        /// </summary>
        public void RefreshDisplay()
        {
            this.ControlsNeedToRepaint = true;
            Invalidate(false);
        }


        /// <summary>
        /// Raised whenever a child control needs a GridView control to retrieve some kind of data on its behalf.
        /// </summary>
        public event EventHandler<SetValueEventArgs> GetValue = delegate { };

        /// <summary>
        /// Raised whenever a child control needs a GridView control to execute some kind of function on its behalf.
        /// </summary>
        public event EventHandler<ActionEventArgs> Action = delegate { };

        /// <summary>
        /// Raised whenever a child control needs a GridView control to save control values to the data model.
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = delegate { };

        public void SetStyleSheet(string fileName)
        {
        }
        #endregion Private Methods

        #region Temporary stuff

        private void myOptionsButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("clicked");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs first in the constructor and sets only the name and default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "ContentAggregationGdiFormsView";
            this.Size = new System.Drawing.Size(271, 222);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
