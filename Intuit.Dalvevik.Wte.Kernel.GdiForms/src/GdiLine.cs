/*
 * Draws a single line across the middle of Bounds in the fore colour; any orientation other than
 * Horizontal is drawn vertically.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// A rule on a form: a line through the middle of its cells, across them or down them.
    /// </summary>
    public class GdiLine : GdiControl
    {
        private Orientation myLineOrientation;

        public GdiLine()
        {
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.Selectable, false);
            ForeColor = Color.Black;
        }

        public Orientation LineOrientation
        {
            get { return myLineOrientation; }
            set { myLineOrientation = value; }
        }

        public override void ControlledPaint(Graphics g, Matrix transformation)
        {
            // The pen is one pixel wide, and the transformation is not used; only Bounds place the
            // line.
            using (Pen pen = new Pen(ForeColor))
            {
                if (LineOrientation == Orientation.Horizontal)
                {
                    // Integer halving rounds down: Bounds with Top 10 and Height 5 give y = 10 + 2
                    // = 12.
                    int y = Bounds.Top + Bounds.Height / 2;
                    g.DrawLine(pen, Bounds.Left, y, Bounds.Right, y);
                }
                else
                {
                    int x = Bounds.Left + Bounds.Width / 2;
                    g.DrawLine(pen, x, Bounds.Top, x, Bounds.Bottom);
                }
            }
        }
    }
}
