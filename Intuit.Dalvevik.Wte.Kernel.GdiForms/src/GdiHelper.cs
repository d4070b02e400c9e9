using System.Drawing;
using System.Drawing.Drawing2D;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// Drawing helpers shared by the GDI controls and the forms view.
    /// </summary>
    internal static class GdiHelper
    {
        /// <summary>
        /// A closed path around the rectangle with corners rounded by the radius. The radius is
        /// capped at half the shorter side; a radius of zero or less gives square corners.
        /// </summary>
        public static GraphicsPath GetRoundedRect(RectangleF bounds, float radius)
        {
            GraphicsPath path = new GraphicsPath();
            float diameter = System.Math.Min(radius * 2, System.Math.Min(bounds.Width, bounds.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(bounds);
                return path;
            }

            path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
            path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
            path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
            path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
