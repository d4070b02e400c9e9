using Intuit.Engine.Cate.View;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// An object that represents a region on the screen where a given child view is to be drawn.
    /// </summary>
    public class LocalCateRegion
    {
        #region private members
        /// <summary>
        /// Stores only the given values, with no check, so a null region or any coordinate is
        /// accepted.
        /// </summary>
        private CateRegion myCateRegion;
        private int myXPos;
        private int myYPos;
        #endregion

        #region constructors
        /// <summary>
        /// constructor
        /// </summary>
        public LocalCateRegion(CateRegion cateRegion, int xPos, int yPos)
        {
            myCateRegion = cateRegion;
            myXPos = xPos;
            myYPos = yPos;
        }
        #endregion

        #region accessors
        /// <summary>
        /// gets or sets
        /// </summary>
        public CateRegion InnerCateRegion
        {
            get { return myCateRegion; }
            set { myCateRegion = value; }
        }
        /// <summary>
        /// gets or sets
        /// </summary>
        public int XPos
        {
            get { return myXPos; }
            set { myXPos = value; }
        }
        /// <summary>
        /// gets or sets
        /// </summary>
        public int YPos
        {
            get { return myYPos; }
            set { myYPos = value; }
        }
        #endregion
    }
}
