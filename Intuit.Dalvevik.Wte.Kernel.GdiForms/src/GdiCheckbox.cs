/*
 * Draws a check box with its caption and, on each click, flips its state and raises SetValue. The
 * event carries the bound control's address, its first option's address when there is one, and
 * either the checked value or null. The state starts from whether the bound control already holds
 * a value, and every painted size is scaled from the side of the square box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// A check box on a form, drawn by the root view. A click toggles it and reports the new
    /// value: when checked, the value of its option (or its text when the option has none);
    /// when cleared, no value.
    /// </summary>
    public class GdiCheckbox : GdiControl
    {
        /// <summary>
        /// Caption font family; its pixel height comes from the box side.
        /// </summary>
        private readonly string FontName = "Arial";
        /// <summary>
        /// Caption height as a share of the box side: a 20 pixel side gives (int)(20 * 0.7) = 14
        /// pixel text.
        /// </summary>
        private readonly float TextHeightRelativeToControl = 0.7f;

        private bool myChecked;
        private CavControl myCavControl;
        private ContentAggregationGdiFormsView myRootControl;

        public GdiCheckbox(ContentAggregationGdiFormsView rootControl, CavControl cavControl)
        {
            // The control neither paints itself nor takes selection; its look comes only from
            // ControlledPaint.
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.Selectable, false);
            ForeColor = Color.Black;
            myRootControl = rootControl;
            myCavControl = cavControl;
            // Only a checked box has a value.
            myChecked = !string.IsNullOrEmpty(cavControl.Value);
        }

        public bool Checked
        {
            get { return myChecked; }
            set { myChecked = value; }
        }

        /// <summary>
        /// The value the box stands for when checked.
        /// </summary>
        private string CheckedValue
        {
            get
            {
                // An option with an empty value counts as none, so the caption text is reported
                // instead; VirtualClick still sends that option's address.
                if (myCavControl.Options != null && myCavControl.Options.Length > 0
                    && !string.IsNullOrEmpty(myCavControl.Options[0].Value))
                {
                    return myCavControl.Options[0].Value;
                }
                return Text;
            }
        }

        public override void VirtualClick(object sender, MouseEventArgs e)
        {
            // Focus is taken so the root view passes the value on, and given back once it has.
            myRootControl.RequestFocus(this);
            Checked = !Checked;

            SetValueEventArgs args = new SetValueEventArgs();
            args.ValueAddress = new ValueContext();
            args.ValueAddress.ValueAddress = myCavControl.Address;
            if (myCavControl.Options != null && myCavControl.Options.Length > 0)
            {
                args.ValueAddress.OptionAddress = myCavControl.Options[0].Address;
            }
            args.Value = Checked ? CheckedValue : null;
            OnSetValue(args);

            myRootControl.ReleaseFocus(this);
        }

        public override void ControlledPaint(Graphics g, Matrix transformation)
        {
            // DrawRectangle covers width plus one pixels, hence the minus one: for Bounds of 100
            // by 21 the side is min(20, 99) = 20, placed with (21 - 1 - 20) / 2 = 0 pixels of
            // vertical offset.
            int side = Math.Min(Bounds.Height - 1, Bounds.Width - 1);
            if (side <= 0)
            {
                return;
            }
            Rectangle box = new Rectangle(Bounds.X, Bounds.Y + (Bounds.Height - 1 - side) / 2, side, side);
            using (Pen pen = new Pen(ForeColor))
            {
                g.FillRectangle(Brushes.White, box);
                g.DrawRectangle(pen, box);
                if (Checked)
                {
                    // The tick runs through fifths of the side: for side 20, from (4, 10) to (8,
                    // 16) and on to (16, 4), measured from the box's top left corner.
                    g.DrawLine(pen, box.Left + side / 5, box.Top + side / 2, box.Left + side * 2 / 5, box.Bottom - side / 5);
                    g.DrawLine(pen, box.Left + side * 2 / 5, box.Bottom - side / 5, box.Right - side / 5, box.Top + side / 5);
                }
            }

            int fontHeight = (int)(side * TextHeightRelativeToControl);
            if (fontHeight > 0 && !string.IsNullOrEmpty(Text))
            {
                // The caption starts a third of the side past the box and spans the full control
                // height.
                Rectangle textRect = new Rectangle(box.Right + side / 3, Bounds.Y, Bounds.Right - box.Right - side / 3, Bounds.Height);
                using (Font font = new Font(FontName, fontHeight, GraphicsUnit.Pixel))
                using (Brush brush = new SolidBrush(ForeColor))
                using (StringFormat format = new StringFormat())
                {
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(Text, font, brush, textRect, format);
                }
            }
        }
    }
}
