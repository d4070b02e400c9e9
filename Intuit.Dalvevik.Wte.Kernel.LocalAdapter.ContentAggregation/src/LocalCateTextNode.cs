using System;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE text node object that exposes information to the Content API.
    /// </summary>
    public class LocalCateTextNode: LocalCateNode
    {
        private CateTextNode myCateTextNode;
        private CavTextNode myCavTextNode;

        /// <summary>
        /// instantiates a new LocalCateTextNode object using a CTE CateTextNode object and
        /// empty Content API CavTextNode object.  The data from the CateTextNode object is
        /// transferred to the appropriate fields in the CavTextNode object and the
        /// CavTextNode object is returned via the CavTextNode property.
        /// </summary>
        /// <param name="cateTextNode">The CTE node object to adapt.</param>
        /// <param name="cavTextNode">The empty CAV object to place the adapted data.</param>
        public LocalCateTextNode(CateTextNode cateTextNode, CavTextNode cavTextNode)
            : base(cateTextNode, cavTextNode)
        {
            if (cateTextNode == null) { throw new ArgumentNullException("cateTextNode"); }
            if (cavTextNode == null) { throw new ArgumentNullException("cavTextNode"); }

            myCateTextNode = cateTextNode;
            // The same instance the base class stores, kept with its text type.
            myCavTextNode = cavTextNode;
        }

        /// <summary>
        /// Returns the Content API CavTextNode object with the data transferred from the 
        /// CateTextNode object.
        /// </summary>
        public CavTextNode CavTextNode
        {
            get
            {
                TransferFromCateToCav();
                return myCavTextNode;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            base.TransferFromCateToCav();
            // Set after the base transfer; text nodes still carry the base type and child list,
            // which the base builds from their children.
            myCavTextNode.Text = myCateTextNode.Text;
        }

    }
}
