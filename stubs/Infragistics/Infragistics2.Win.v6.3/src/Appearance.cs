// Stand-in: Infragistics.Win.Appearance, written from the project's callers (005 designers, 013
// TreeTopicNavigator, 015 UltraButtonPropertySetter). An appearance is a bag of colours, gradient, text
// trimming and background image that the stand-in controls read when they paint.
// Callers always write it fully qualified, because System.Windows.Forms.Appearance exists as well.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Infragistics2.Win.Misc.v6.3")]
[assembly: InternalsVisibleTo("Infragistics2.Win.UltraWinEditors.v6.3")]
[assembly: InternalsVisibleTo("Infragistics2.Win.UltraWinMaskedEdit.v6.3")]
[assembly: InternalsVisibleTo("Infragistics2.Win.UltraWinListView.v6.3")]
[assembly: InternalsVisibleTo("Infragistics2.Win.UltraWinTree.v6.3")]

namespace Infragistics.Win
{
    /// <summary>
    /// Colours, gradient, trimming and background image used to draw a control or a part of it.
    /// Unset colours are Color.Empty, and the control's own colour is used for them.
    /// </summary>
    public class Appearance
    {
        #region Member vars
        private Color myBackColor = Color.Empty;
        private Color myBackColor2 = Color.Empty;
        private Color myForeColor = Color.Empty;
        private GradientStyle myBackGradientStyle = GradientStyle.Default;
        private TextTrimming myTextTrimming = TextTrimming.Default;
        private Image myImageBackground;
        private ImageBackgroundStyle myImageBackgroundStyle = ImageBackgroundStyle.Default;
        private ImageBackgroundStretchMargins myImageBackgroundStretchMargins;
        #endregion

        #region Properties
        public Color BackColor
        {
            get { return myBackColor; }
            set { myBackColor = value; }
        }

        /// <summary>
        /// The second colour of a gradient background.
        /// </summary>
        public Color BackColor2
        {
            get { return myBackColor2; }
            set { myBackColor2 = value; }
        }

        public GradientStyle BackGradientStyle
        {
            get { return myBackGradientStyle; }
            set { myBackGradientStyle = value; }
        }

        public Color ForeColor
        {
            get { return myForeColor; }
            set { myForeColor = value; }
        }

        public TextTrimming TextTrimming
        {
            get { return myTextTrimming; }
            set { myTextTrimming = value; }
        }

        public Image ImageBackground
        {
            get { return myImageBackground; }
            set { myImageBackground = value; }
        }

        public ImageBackgroundStyle ImageBackgroundStyle
        {
            get { return myImageBackgroundStyle; }
            set { myImageBackgroundStyle = value; }
        }

        public ImageBackgroundStretchMargins ImageBackgroundStretchMargins
        {
            get { return myImageBackgroundStretchMargins; }
            set { myImageBackgroundStretchMargins = value; }
        }

        /// <summary>
        /// True when the appearance sets anything that changes how the background is drawn.
        /// </summary>
        internal bool HasBackground
        {
            get { return !myBackColor.IsEmpty || myImageBackground != null; }
        }
        #endregion

        #region Drawing
        /// <summary>
        /// Fills bounds with the background colour or gradient (or fallbackBackColor when none is
        /// set), then draws the background image over it.
        /// </summary>
        internal void DrawBackground(Graphics g, Rectangle bounds, Color fallbackBackColor)
        {
            FillBackground(g, bounds, fallbackBackColor);
            DrawImageBackground(g, bounds);
        }

        internal void FillBackground(Graphics g, Rectangle bounds, Color fallbackBackColor)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            Color color1 = myBackColor.IsEmpty ? fallbackBackColor : myBackColor;
            if (color1.IsEmpty)
            {
                return;
            }

            // Any gradient style other than Default blends top to bottom; a missing second colour
            // means a plain fill.
            if (myBackGradientStyle != GradientStyle.Default && !myBackColor2.IsEmpty)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(bounds, color1, myBackColor2, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(color1))
                {
                    g.FillRectangle(brush, bounds);
                }
            }
        }

        /// <summary>
        /// Stretched draws the image over the whole of bounds, keeping the stretch margins at their
        /// own size (a nine-part stretch); Default draws it unscaled in the centre.
        /// </summary>
        internal void DrawImageBackground(Graphics g, Rectangle bounds)
        {
            Image image = myImageBackground;
            if (image == null || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            if (myImageBackgroundStyle != ImageBackgroundStyle.Stretched)
            {
                g.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
                return;
            }

            ImageBackgroundStretchMargins margins = myImageBackgroundStretchMargins;
            int left = margins == null ? 0 : Math.Min(margins.Left, Math.Min(image.Width, bounds.Width) / 2);
            int right = margins == null ? 0 : Math.Min(margins.Right, Math.Min(image.Width, bounds.Width) / 2);
            int top = margins == null ? 0 : Math.Min(margins.Top, Math.Min(image.Height, bounds.Height) / 2);
            int bottom = margins == null ? 0 : Math.Min(margins.Bottom, Math.Min(image.Height, bounds.Height) / 2);

            int[] sourceX = { 0, left, image.Width - right, image.Width };
            int[] sourceY = { 0, top, image.Height - bottom, image.Height };
            int[] targetX = { bounds.Left, bounds.Left + left, bounds.Right - right, bounds.Right };
            int[] targetY = { bounds.Top, bounds.Top + top, bounds.Bottom - bottom, bounds.Bottom };

            InterpolationMode oldMode = g.InterpolationMode;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                // Tile-flipping keeps the stretched edges from blending with transparent pixels.
                attributes.SetWrapMode(WrapMode.TileFlipXY);
                for (int row = 0; row < 3; row++)
                {
                    for (int column = 0; column < 3; column++)
                    {
                        Rectangle source = Rectangle.FromLTRB(sourceX[column], sourceY[row], sourceX[column + 1], sourceY[row + 1]);
                        Rectangle target = Rectangle.FromLTRB(targetX[column], targetY[row], targetX[column + 1], targetY[row + 1]);
                        if (source.Width <= 0 || source.Height <= 0 || target.Width <= 0 || target.Height <= 0)
                        {
                            continue;
                        }
                        g.DrawImage(image, target, source.X, source.Y, source.Width, source.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
            g.InterpolationMode = oldMode;
        }

        /// <summary>
        /// The appearance's text colour, or fallback when it sets none.
        /// </summary>
        internal Color GetForeColor(Color fallback)
        {
            return myForeColor.IsEmpty ? fallback : myForeColor;
        }
        #endregion
    }
}
