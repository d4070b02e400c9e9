using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style.Embedded;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE paragraph node object that exposes information to the Content API.
    /// </summary>
    public class LocalCateParagraphNode : LocalCateStyledNode
    {
        /// <summary>
        /// This class keeps only the typed target and reads nothing from the paragraph node beyond
        /// what the styled-node transfer copies.
        /// </summary>
        private CavParagraphNode myCavParagraphNode;

        /// <summary>
        /// instantiates a new LocalCateParagraphNode object using a CTE CateParagraphNode object and
        /// empty Content API CavParagraphNode object.  The data from the CateParagraphNode object is
        /// transferred to the appropriate fields in the CavParagraphNode object and the
        /// CavParagraphNode object is returned via the CavParagraphNode property.
        /// </summary>
        /// <param name="cateParagraphNode">The CTE node object to adapt.</param>
        /// <param name="cavParagraphNode">The empty CAV object to place the adapted data.</param>
        public LocalCateParagraphNode(CateParagraphNode cateParagraphNode, CavParagraphNode cavParagraphNode)
            : base(cateParagraphNode, cavParagraphNode)
        {
            if (cateParagraphNode == null) { throw new ArgumentNullException("cateParagraphNode"); }
            if (cavParagraphNode == null) { throw new ArgumentNullException("cavParagraphNode"); }

            // The base constructors already stored the same objects and checked them for null.
            myCavParagraphNode = cavParagraphNode;
        }

        /// <summary>
        /// Returns the Content API CavParagraphNode object with the data transferred from the 
        /// CateParoagraphNode object.
        /// </summary>
        public CavParagraphNode CavParagraphNode
        {
            get
            {
                // A paragraph gets exactly the styled-node fields, since the override adds
                // nothing.
                TransferFromCateToCav();
                return myCavParagraphNode;
            }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected override void TransferFromCateToCav()
        {
            base.TransferFromCateToCav();
        }
    }
}
