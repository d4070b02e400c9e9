using System;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE hyper node object that exposes information to the Content API.
    /// </summary>
    public class LocalCateHyperNode : LocalCateStyledNode
    {
        private HyperNode myCateHyperNode;
        private CavHyperNode myCavHyperNode;

        /// <summary>
        /// instantiates a new LocalCateHyperNode object using a CTE HyperNode object and
        /// empty Content API CavHyperNode object.  The data from the HyperNode object is
        /// transferred to the appropriate fields in the CavHyperNode object and the
        /// CavHyperNode object is returned via the CavHyperNode property.
        /// </summary>
        /// <param name="cateHyperNode">The CTE node object to adapt.</param>
        /// <param name="cavHyperNode">The empty CAV object to place the adapted data.</param>
        public LocalCateHyperNode(HyperNode cateHyperNode, CavHyperNode cavHyperNode)
            : base(cateHyperNode, cavHyperNode)
        {
            if (cateHyperNode == null) { throw new ArgumentNullException("cateHyperNode"); }
            if (cavHyperNode == null) { throw new ArgumentNullException("cavHyperNode"); }

            myCateHyperNode = cateHyperNode;
            myCavHyperNode = cavHyperNode;
        }

        /// <summary>
        /// Returns the Content API CavHyperNode object with the data transferred from the 
        /// HyperNode object.
        /// </summary>
        public CavHyperNode CavHyperNode
        {
            get
            {
                TransferFromCateToCav();
                return myCavHyperNode;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            base.TransferFromCateToCav();
            // Base transfers run first, so a hyper node target also carries the type, children and
            // style fields before its destination is set.
            myCavHyperNode.Destination = myCateHyperNode.Destination;
            myCavHyperNode.DestinationType = (CavHyperDestinationType)myCateHyperNode.DestinationType;
        }
    }
}
