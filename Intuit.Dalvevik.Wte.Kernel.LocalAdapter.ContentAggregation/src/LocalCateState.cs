using System;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE properties object that exposes information to the Content API.
    /// </summary>
    public class LocalCateState: LocalCateProperties
    {
        private CavState myCavState;

        /// <summary>
        /// Instantiates a new LocalCateState object using a CTE CateState object and 
        /// empty Content API CavState object.  The data from the CateState object is
        /// transferred to the appropriate fields in the CavState object and the CavState
        /// object is returned via the CavState property. 
        /// </summary>
        /// <param name="cateState">The CTE state object to adapt.</param>
        /// <param name="cavState">The empty CAV object to place the adapted data.</param>
        public LocalCateState(CateState cateState,
                              CavState cavState)
            : base(cateState, cavState)
        {
            // The base constructor has already checked both objects under its own parameter names,
            // so these checks only fire if the base checks are skipped.
            if (cavState == null) { throw new ArgumentNullException("cavState"); }
            if (cateState == null) { throw new ArgumentNullException("cateState"); }

            myCavState = cavState;
        }

        /// <summary>
        /// Returns the Content API CavState object with the data transferred from the CateState
        /// object.
        /// </summary>
        public CavState CavState
        {
            get
            {
                // A state gets only the base properties fields copied: name, width and categories.
                TransferFromCateToCav();
                return myCavState;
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
