/*
 * Draws static text at a pixel size derived from FontSize through the view's transform. The text
 * is centred vertically in Bounds and cut off with an ellipsis when it does not fit, and nothing
 * is drawn when the scaled size rounds to zero or below.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// Static text on a form, drawn by the root view at FontSize points scaled by its zoom.
    /// </summary>
    public class GdiLabel : GdiControl
    {
        private readonly string InitialFontName = "Arial";
        /// <summary>
        /// Size used until a caller sets FontSize.
        /// </summary>
        private readonly int InitialFontSize = 10;

        private int myFontSize;
        private FontStyle myFontStyle = FontStyle.Regular;

        public GdiLabel()
        {
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.Selectable, false);
            FontSize = InitialFontSize;
            ForeColor = Color.Black;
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

        public override void ControlledPaint(Graphics g, Matrix transformation)
        {
            // FontSize is in virtual units; the transform's scale gives the size in pixels.
            Point[] size = { new Point(0, FontSize) };
            // TransformVectors applies scale and rotation but not translation; with a zoom of 1.5,
            // a FontSize of 10 becomes (0, 15), a 15 pixel font.
            transformation.TransformVectors(size);
            // A Font of size zero or less throws, so very small zooms skip drawing instead.
            if (size[0].Y <= 0)
            {
                return;
            }
            using (Font font = new Font(InitialFontName, size[0].Y, FontStyle, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(Text, font, brush, Bounds, format);
            }
        }
    }
}
