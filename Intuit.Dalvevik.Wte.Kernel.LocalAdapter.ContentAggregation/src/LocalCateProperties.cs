using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Engine.Cate.View.Style;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
    /// <summary>
    /// A wrapper around a CTE properties object that exposes information to the Content API.
    /// </summary>
    public class LocalCateProperties
    {
        private Properties myCateProperties;
        private CavProperties myCavProperties;

        /// <summary>
        /// Instantiates a new LocalCateProperties object using a CTE Properties object and 
        /// empty Content API CavProperties object.  The data from the Properties object is
        /// transferred to the appropriate fields in the CavProperties object and the CavProperties
        /// object is returned via the CavProperties property. 
        /// </summary>
        /// <param name="cateProperties">The CTE properties object to adapt.</param>
        /// <param name="cavProperties">The empty CAV object to place the adapted data.</param>
        public LocalCateProperties(Properties cateProperties,
                                   CavProperties cavProperties)
        {
            if (cateProperties == null) { throw new ArgumentNullException("cateProperties"); }
            if (cavProperties == null) { throw new ArgumentNullException("cavProperties"); }

            myCateProperties = cateProperties;
            myCavProperties = cavProperties;
        }

        /// <summary>
        /// Returns the Content API CavProperties object with the data transferred from the Properties
        /// object.
        /// </summary>
        public CavProperties CavProperties
        {
            get 
            {
                TransferFromCateToCav();
                return myCavProperties; 
            }

            protected set { myCavProperties = value; }
        }

        /// <summary>
        /// Transfer's the data from the CTE object to the CAV object.
        /// </summary>
        protected virtual void TransferFromCateToCav()
        {
            // Width is copied whether or not HasWidth is true, so readers should check the flag
            // before trusting the value.
            myCavProperties.Name = myCateProperties.Name;
            myCavProperties.HasWidth = myCateProperties.HasWidth();
            myCavProperties.Width = myCateProperties.Width;
            myCavProperties.HasCategories = myCateProperties.HasCategories();

            List<CavStyleCategory> cavCategoryList = new List<CavStyleCategory>();
            // Categories is enumerated with no null check, so a null collection throws here,
            // unlike the node and font property transfers.
            foreach (CateStyleCategory category in myCateProperties.Categories)
            {
                switch (category.Category)
                {
                    // The cast relies on the category type matching the concrete class, or it
                    // throws InvalidCastException.
                    case CateStyleCategoryType.FONT:
                        LocalCateFontProperties localFont = new LocalCateFontProperties((FontProperties)category,
                                                                                        new CavFontProperties());
                        // Only the CavFont view is read, yet that getter runs the full font
                        // properties transfer, so the attribute pairs are filled too.
                        cavCategoryList.Add(localFont.CavFont);
                        break;
                    case CateStyleCategoryType.BACKGROUND:
                        LocalCateBackgroundProperties localBackground = new LocalCateBackgroundProperties(
                                                                            (BackgroundProperties)category,
                                                                            new CavBackgroundProperties());
                        cavCategoryList.Add(localBackground.CavBackgroundProperties);
                        break;
                    default:
                        // Other style categories are not adapted.
                        break;
                }
            }
            // The array lists only font and background entries in source order, so its length can
            // be less than the source count.
            myCavProperties.CategoryList = cavCategoryList.ToArray();
        }
    }
}
