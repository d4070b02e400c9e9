using System;
using System.Collections.Generic;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE node object that exposes information to the Content API.
    /// </summary>
    public class LocalCateNode
    {
        /// <summary>
        /// The tree is walked again from this root on every read of the property.
        /// </summary>
        private CateNode myCateNode;
        private CavNode myCavNode;

        /// <summary>
        /// instantiates a new LocalCateNode object using a CTE CateNode object and
        /// empty Content API CavNode object.  The data from the CateNode object is
        /// transferred to the appropriate fields in the CavNode object and the
        /// CavNode object is returned via the CavNode property.
        /// </summary>
        /// <param name="cateNode">The CTE node object to adapt.</param>
        /// <param name="cavNode">The empty CAV object to place the adapted data.</param>
        public LocalCateNode(CateNode cateNode, CavNode cavNode)
        {
            if (cateNode == null) { throw new ArgumentNullException("cateNode"); }
            if (cavNode == null) { throw new ArgumentNullException("cavNode"); }

            myCateNode = cateNode;
            myCavNode = cavNode;
        }

        /// <summary>
        /// Returns the Content API CavNode object with the data transferred from the 
        /// CateNode object.
        /// </summary>
        public CavNode CavNode
        {
            get 
            {
                TransferFromCateToCav();
                return myCavNode;
            }

            protected set { myCavNode = value; }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected virtual void TransferFromCateToCav()
        {
            // The node type is copied first, so derived adapters, which call this before their own
            // fields, see it already set.
            myCavNode.TypeOfNode = (CavNodeType)myCateNode.TypeOfNode;
            List<CavNode> cavChildNodes = new List<CavNode>();
            if (myCateNode.ChildNodes != null)
            {
                // Each child gets a new adapter and a new target object, so the whole subtree is
                // rebuilt on every transfer and no child objects are reused between reads.
                foreach (CateNode child in myCateNode.ChildNodes)
                {
                    // The cast in each case depends on TypeOfNode matching the concrete class, or
                    // it throws an InvalidCastException. Child types without a case are dropped
                    // from the result.
                    switch (child.TypeOfNode)
                    {
                        case CateNodeType.TEXT:
                            LocalCateTextNode cateTextNode = new LocalCateTextNode((CateTextNode)child,
                                                                                   new CavTextNode());
                            cavChildNodes.Add(cateTextNode.CavTextNode);
                            break;
                        case CateNodeType.STYLE:
                            LocalCateStyledNode cateStyledNode = new LocalCateStyledNode((CateStyledNode)child,
                                                                                         new CavStyledNode());
                            cavChildNodes.Add(cateStyledNode.CavStyledNode);
                            break;
                        case CateNodeType.HYPER:
                            LocalCateHyperNode cateHyperNode = new LocalCateHyperNode((HyperNode)child,
                                                                                      new CavHyperNode());
                            cavChildNodes.Add(cateHyperNode.CavHyperNode);
                            break;
                        case CateNodeType.PARAGRAPH:
                            LocalCateParagraphNode cateParagraphNode = new LocalCateParagraphNode(
                                                                           (CateParagraphNode)child, 
                                                                           new CavParagraphNode());
                            cavChildNodes.Add(cateParagraphNode.CavParagraphNode);
                            break;
                        case CateNodeType.VALUE_OF:
                            // Value-of children (the engine's remaining node kind) are copied only
                            // as plain nodes, so only their type and their own children come through.
                            LocalCateNode cateNode = new LocalCateNode(child, new CavNode());
                            cavChildNodes.Add(cateNode.CavNode);
                            break;
                    }
                }
            }

            // Populate the CAV node so the Content API does not have to do any additional operations
            // to work with the CAV node.
            myCavNode.ChildNodes = cavChildNodes.ToArray();
        }
    }
}
