using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE node object that exposes information to the Content API.
    /// </summary>
    public class LocalCateStyledNode: LocalCateNode
    {
        /// <summary>
        /// The same node the base class holds, kept with its styled type so style fields can be
        /// read without casting.
        /// </summary>
        private CateStyledNode myCateStyledNode;
        private CavStyledNode myCavStyledNode;

        /// <summary>
        /// instantiates a new LocalCateStyledNode object using a CTE CateStyledNode object and
        /// empty Content API CavStyledNode object.  The data from the CateStyledNode object is
        /// transferred to the appropriate fields in the CavStyledNode object and the
        /// CavStyledNode object is returned via the CavStyledNode property.
        /// </summary>
        /// <param name="cateStyledNode">The CTE node object to adapt.</param>
        /// <param name="cavStyledNode">The empty CAV object to place the adapted data.</param>
        public LocalCateStyledNode(CateStyledNode cateStyledNode, CavStyledNode cavStyledNode)
            : base(cateStyledNode, cavStyledNode)
        {
            if (cateStyledNode == null) { throw new ArgumentNullException("cateStyledNode"); }
            if (cavStyledNode == null) { throw new ArgumentNullException("cavStyledNode"); }

            myCateStyledNode = cateStyledNode;
            myCavStyledNode = cavStyledNode;
        }

        /// <summary>
        /// Returns the Content API CavStyledNode object with the data transferred from the 
        /// CateStyledNode object.
        /// </summary>
        public CavStyledNode CavStyledNode
        {
            get
            {
                TransferFromCateToCav();
                return myCavStyledNode;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            // Runs the base node transfer first, so the type and children are filled in before the
            // style fields.
            base.TransferFromCateToCav();
            // HasStyle is copied as the engine reports it and is not derived from whether Style is
            // null.
            myCavStyledNode.HasStyle = myCateStyledNode.HasStyle();
            myCavStyledNode.StyleClass = myCateStyledNode.StyleClass;
            // When the source has no style, the target keeps whatever Style it already had; it is
            // not cleared to null.
            if (myCateStyledNode.Style != null)
            {
                // Need an adapter to adapt the Style object.
                LocalCateStyle localStyle = new LocalCateStyle(myCateStyledNode.Style, new CavStyle());
                myCavStyledNode.Style = localStyle.CavStyle;
            }
        }
    }
}
