using System;
using Intuit.Engine.Cate.View.Style;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE style category object that exposes information to the Content API.
    /// </summary>
    public class LocalCateStyleCategory
    {
        /// <summary>
        /// Holds the engine object to read from; the same instance is read again on every transfer,
        /// so later changes to it show up on the next property read.
        /// </summary>
        private CateStyleCategory myCateStyleCategory;
        /// <summary>
        /// The target object is filled in place and handed out, so every caller of the property
        /// gets this same instance rather than a copy.
        /// </summary>
        private CavStyleCategory myCavStyleCategory;

        /// <summary>
        /// Instantiates a new LocalCateStyleCategory object using a CTE CateStyleCategory object and 
        /// empty Content API CavStyleCategory object.  The data from the CateStyleCategory object is
        /// transferred to the appropriate fields in the CavStyleCategory object and the CavStyleCategory
        /// object is returned via the CavStyleCategory property. 
        /// </summary>
        /// <param name="cateStyleCategory">The CTE style category object to adapt.</param>
        /// <param name="cavStyleCategory">The empty CAV object to place the adapted data.</param>
        public LocalCateStyleCategory(CateStyleCategory cateStyleCategory,
                                      CavStyleCategory cavStyleCategory)
        {
            // Both arguments are checked before either is stored, so a failed constructor leaves
            // no half-built adapter behind.
            if (cateStyleCategory == null) { throw new ArgumentNullException("cateStyleCategory"); }
            if (cavStyleCategory == null) { throw new ArgumentNullException("cavStyleCategory"); }

            myCateStyleCategory = cateStyleCategory;
            myCavStyleCategory = cavStyleCategory;
        }

        /// <summary>
        /// Returns the Content API CavStyleCategory object with the data transferred from the CateStyleCategory
        /// object.
        /// </summary>
        public CavStyleCategory CavStyleCategory
        {
            get 
            {
                // The transfer runs on every read, so the returned object always reflects the
                // engine object's current values and overwrites any edits made to it since the
                // last read.
                TransferFromCateToCav();
                return myCavStyleCategory;
            }

            protected set { myCavStyleCategory = value; }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected virtual void TransferFromCateToCav()
        {
            // Derived adapters call this first, so the category value is always set before their
            // own fields are copied.
            myCavStyleCategory.Category = (CavStyleCategoryType)myCateStyleCategory.Category;
        }
    }
}
