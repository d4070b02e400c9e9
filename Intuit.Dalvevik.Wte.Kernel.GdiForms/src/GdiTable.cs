using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.GdiForms.ContentAggregation
{
    /// <summary>
    /// A view's grid on the form: it holds the view's controls and sub views as children, gives
    /// the pixel extents of its columns and rows (relative to the table) for placing them, and
    /// paints its area as the page. Like the other GDI controls it is drawn by the root view, so
    /// its own window stays hidden.
    /// </summary>
    public class GdiTable : GdiControl
    {
        /// <summary>
        /// Rows are as high as an even share of the table, but no higher than one line of a form.
        /// </summary>
        private const int MaximumRowHeight = 24;

        private Extent[] myColumnExtents;
        private Extent[] myRowExtents;

        public GdiTable(CavView view, Rectangle bounds)
        {
            VirtualBounds = bounds;
            Bounds = bounds;
            Visible = false;
            BackColor = Color.White;

            ColumnExtents = GetColumnExtents(view, bounds.Width);
            RowExtents = GetRowExtents(view, bounds.Height);
        }

        public Extent[] ColumnExtents
        {
            get { return myColumnExtents; }
            set { myColumnExtents = value; }
        }

        public Extent[] RowExtents
        {
            get { return myRowExtents; }
            set { myRowExtents = value; }
        }

        /// <summary>
        /// Absolute columns take their width in pixels and percent columns their share of the
        /// table; weighted columns share what is left by their weights (evenly when all weights
        /// are zero). Columns the view does not describe count as weighted.
        /// </summary>
        private static Extent[] GetColumnExtents(CavView view, int width)
        {
            int count = Math.Max(view.GridWidth, view.Columns == null ? 0 : view.Columns.Length);
            count = Math.Max(count, 1);
            int[] widths = new int[count];
            int remaining = width;
            int totalWeight = 0;
            int weightedCount = 0;
            for (int i = 0; i < count; i++)
            {
                CavColumn column = (view.Columns != null && i < view.Columns.Length) ? view.Columns[i] : null;
                if (column != null && column.SizeType == WidthType.Absolute)
                {
                    widths[i] = column.Width;
                    remaining -= widths[i];
                }
                else if (column != null && column.SizeType == WidthType.Percent)
                {
                    widths[i] = width * column.Width / 100;
                    remaining -= widths[i];
                }
                else
                {
                    weightedCount++;
                    totalWeight += column == null ? 0 : column.Width;
                }
            }
            for (int i = 0; i < count; i++)
            {
                CavColumn column = (view.Columns != null && i < view.Columns.Length) ? view.Columns[i] : null;
                if (column == null || column.SizeType == WidthType.Weighted)
                {
                    widths[i] = Math.Max(0, totalWeight > 0
                        ? remaining * (column == null ? 0 : column.Width) / totalWeight
                        : remaining / weightedCount);
                }
            }

            Extent[] extents = new Extent[count];
            int start = 0;
            for (int i = 0; i < count; i++)
            {
                extents[i] = new Extent(start, start + widths[i]);
                start += widths[i];
            }
            return extents;
        }

        private static Extent[] GetRowExtents(CavView view, int height)
        {
            int count = Math.Max(view.GridHeight, 1);
            int rowHeight = Math.Min(height / count, MaximumRowHeight);
            Extent[] extents = new Extent[count];
            for (int i = 0; i < count; i++)
            {
                extents[i] = new Extent(i * rowHeight, (i + 1) * rowHeight);
            }
            return extents;
        }

        public override void ControlledPaint(Graphics g, Matrix transformation)
        {
            using (Brush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, Bounds);
            }
        }
    }
}
