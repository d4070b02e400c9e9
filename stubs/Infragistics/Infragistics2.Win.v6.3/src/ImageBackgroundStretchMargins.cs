// Stand-in: Infragistics.Win.ImageBackgroundStretchMargins, written from the project's callers (015
// UltraButtonPropertySetter). The margins are the image edges kept unscaled when a background image is
// stretched; Appearance.DrawBackground uses them.
using System;

namespace Infragistics.Win
{
    /// <summary>
    /// Left, top, right and bottom widths (in image pixels) of the border of a stretched image that
    /// keep their size; only the part between them is stretched.
    /// </summary>
    public class ImageBackgroundStretchMargins
    {
        #region Member vars
        private readonly int myLeft;
        private readonly int myTop;
        private readonly int myRight;
        private readonly int myBottom;
        #endregion

        #region Constructors
        public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
        {
            myLeft = Math.Max(0, left);
            myTop = Math.Max(0, top);
            myRight = Math.Max(0, right);
            myBottom = Math.Max(0, bottom);
        }
        #endregion

        #region Properties
        internal int Left
        {
            get { return myLeft; }
        }

        internal int Top
        {
            get { return myTop; }
        }

        internal int Right
        {
            get { return myRight; }
        }

        internal int Bottom
        {
            get { return myBottom; }
        }
        #endregion
    }
}
